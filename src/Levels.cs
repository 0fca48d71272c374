/// <summary>
/// Holds a fixed, in-memory catalogue of 100 grid puzzles. The constructor builds the catalogue
/// once per object, and callers reach it through the shared static instance. Each puzzle is a list
/// of strings: the grid rows from top to bottom, then two numeric strings. In the entries written
/// here, the final string equals both the number of rows and the length of each row, so a reader
/// can size the board before walking the rows. Entries are found only by their position in the
/// list, which follows the order of the Add calls. Nothing in the class checks a grid's shape, so
/// that shape depends entirely on the data as written.
/// </summary>
public class Levels
{
	/// <summary>
	/// Rebuilds the whole catalogue from literal data on each call. Every Levels object therefore
	/// owns its own independent lists, and editing one object's levels leaves any other object
	/// unchanged, including the shared one in getInstace.
	/// </summary>
	public Levels ()
	{
		// The field has no initializer, so it must be assigned before any Add call. Without this
		// line, the first Add would throw a NullReferenceException.
		levels_map=new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
		
		// Index 0 shows the layout of an entry. Its Count is 8. Elements 0 to 5 are six rows of
		// six characters, element 6 is "1", and element 7 is "6", which matches both the row count
		// and the row width. In general, grid rows occupy positions 0 through Count-3, the
		// second-to-last string sits at Count-2, and the size sits at Count-1. Both trailing
		// values are text, so a reader has to convert them before using them as numbers.
		levels_map.Add(new System.Collections.Generic.List<string>() {"######" ,"# +  #" ,"######" ,"#  $ #" ,"#    #" ,"######","1","6"});
		// Index 1 keeps the 6-by-6 size of index 0 and changes only the interior. The grids mix
		// '#', spaces and the symbols '$', '.', '@', '+' and '*', and later entries add '%' and
		// '!'. What each symbol means is decided by whatever code reads these rows, not by this
		// class.
		levels_map.Add(new System.Collections.Generic.List<string>() {"######" ,"##+ ##" ,"###  #" ,"#  $ #" ,"#   ##" ,"######","1","6"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"#######" ,"#.#@ ##" ,"# #   #" ,"# $#  #" ,"#  #  #" ,"#######","1","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"###   #" ,"#  @  #" ,"#   ###" ,"### $ #" ,"##.   #" ,"#######","0","7"});
		// At index 4, the second-to-last string is "2". This is the first entry where that value
		// is neither "0" nor "1". Across the catalogue it takes values from "0" to "6", and this
		// class never interprets it.
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"#    .#" ,"# @ $##" ,"## ####" ,"#   # #" ,"#     #" ,"#######","2","7"});
		// Index 5 is the first entry with eight rows. Its size string "8" again equals both the
		// row count and the row width, so a board sized from the last element comes out 8 by 8.
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"###  + #" ,"### #$ #" ,"#  # ###" ,"#  #   #" ,"#      #" ,"##  #  #" ,"########","1","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"###  . #" ,"### $#@#" ,"#### ###" ,"####   #" ,"#  #   #" ,"#   #  #" ,"########","1","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"#  #.###" ,"#  # @ #" ,"#  #   #" ,"##  $  #" ,"#   ## #" ,"#   ####" ,"########","1","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"#. @###" ,"##$ ###" ,"# #####" ,"#    ##" ,"##   ##" ,"#######","1","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"#.#   #" ,"# #  ##" ,"# #@ ##" ,"#   $##" ,"#    ##" ,"#######","1","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"#  #.###" ,"#  # @ #" ,"#  #   #" ,"##$ #  #" ,"#   #  #" ,"#   ####" ,"########","1","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"### #  ##" ,"# $     #" ,"# +###  #" ,"###### ##" ,"#   ##  #" ,"#       #" ,"#####  ##" ,"#########","1","9"});
		// Index 12 has ten rows of ten characters and the size "10". Its last two rows are both
		// solid '#', which keeps the row count equal to the width.
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"#  .     #" ,"# $      #" ,"##########" ,"#   # # ##" ,"#   ### @#" ,"##  #    #" ,"##  ##  ##" ,"##########" ,"##########","2","10"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"###.   ###" ,"#####    #" ,"#@  # #  #" ,"#        #" ,"#  # #   #" ,"####   $ #" ,"####  ####" ,"##########" ,"##########","0","10"});
		// Index 14 is the first entry of size "11". That is the largest size anywhere in the
		// catalogue, so no grid here is bigger than 11 by 11.
		levels_map.Add(new System.Collections.Generic.List<string>() {"###########" ,"#######.###" ,"#  ##  ####" ,"#  # @   ##" ,"#      # ##" ,"##    #  ##" ,"##  # $  ##" ,"#  ###   ##" ,"#       ###" ,"##  #   ###" ,"###########","1","11"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"###########" ,"###### .  #" ,"######$#  #" ,"######    #" ,"###  #    #" ,"##   #   ##" ,"##   #  ###" ,"#######   #" ,"#####   @ #" ,"#####   ###" ,"###########","1","11"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"###########" ,"###.  @####" ,"#####    ##" ,"#####    ##" ,"######## ##" ,"##   #   ##" ,"##    $ ###" ,"#######  ##" ,"#######  ##" ,"#######  ##" ,"###########","1","11"});
		// Sizes do not grow steadily with the index: index 17 returns to a 6-by-6 grid after
		// several 11-by-11 ones. This entry contains two '$' and two '.' characters.
		levels_map.Add(new System.Collections.Generic.List<string>() {"######" ,"# @  #" ,"## $ #" ,"### $#" ,"#.  .#" ,"######","1","6"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"#. #  #" ,"## #  #" ,"#@$   #" ,"#. $ ##" ,"#######" ,"#######","1","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"#.#. ##" ,"#  #$##" ,"#     #" ,"#  #$@#" ,"#  #  #","#######","1","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"###  .##" ,"##  + ##" ,"##$   ##" ,"# #$####" ,"# #  ###" ,"#    ###","########","1","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"########" ,"##  # @#" ,"##  # .#" ,"#  #$  #" ,"#  #$  #" ,"#  # . #","########","1","8"});
		// Index 22 is the first entry whose second-to-last string is "3". Its first two rows are
		// both solid '#', which keeps the count at nine rows for size "9".
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"#########" ,"## ######" ,"## $#  ##" ,"##     ##" ,"#.#$# . #" ,"# # #   #" ,"##@###  #","#########","3","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"#########" ,"###   #.#" ,"## $ @# #" ,"##  ##  #" ,"###     #" ,"#    ## #" ,"#  $  #.#","#########","1","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"#.#  #####" ,"###    ###" ,"###    .##" ,"#####  $##" ,"##  ##  ##" ,"# $     ##" ,"#  ##  ###" ,"#@ #######","##########","1","10"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"##########" ,"######  ##" ,"#   #    #" ,"#  #### ##" ,"##$  ## ##" ,"##    $@##" ,"### .#   #" ,"####.#   #","##########","1","10"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"###########" ,"###########" ,"#  ##### .#" ,"#     ##  #" ,"#     #   #" ,"#######   #" ,"## $$#### #" ,"##        #" ,"##  @    .#","###########","###########","1","11"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"###########" ,"#  ########" ,"#         #" ,"#    # #  #" ,"###      ##" ,"#  #     ##" ,"#+# ##  $##" ,"#   ###  ##" ,"##  $    ##" ,"## .###  ##" ,"##### #####","1","11"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"#########" ,"#########" ,"###  ####" ,"#    #$##" ,"# #  #$ #" ,"# . .#@ #" ,"#########","#########","2","9"});
		// Index 29 is the first entry that uses '*', placed in row 3 between '.' and '$'. Its two
		// bottom rows are solid '#', which keeps eight rows for size "8".
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"########" ,"#      #" ,"# .**$@#" ,"#      #" ,"###### #" ,"########","########","1","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"##     #" ,"## .$. #" ,"## $@$ #" ,"## .$. #" ,"#      #" ,"########","########","1","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"#... ##" ,"#  $ ##" ,"###$###" ,"#  $ ##" ,"#  @ ##","#######","1","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"#.  ###" ,"#@$$###" ,"##   ##" ,"###  ##" ,"####.##","#######","1","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"# @ ###" ,"#...###" ,"#$$$###" ,"#   ###" ,"#   ###","#######","2","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"### @ ##" ,"###   ##" ,"####$ ##" ,"## ...##" ,"## $$ ##","########","########","2","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"# #####" ,"# $$ ##" ,"#... ##" ,"# @$ ##" ,"#  ####","#######","2","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"#### @##" ,"##  $ ##" ,"##  *.##" ,"##  *.##" ,"####$ ##" ,"####  ##","########","2","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"###   ###" ,"### . ###" ,"### *####" ,"##  *####" ,"##  @####" ,"### $ ###" ,"###   ###","#########","1","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"##. #####" ,"##.@ ####" ,"##. $####" ,"###$ ####" ,"### $  ##" ,"###    ##" ,"### #####","#########","1","9"});
		// At index 39, the last two rows are again solid walls. This brings the grid to seven rows
		// so that it matches the size "7".
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"# #   #" ,"# # # #" ,"#. $*@#" ,"#   ###","#######","#######","1","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"##     ##" ,"##. .  ##" ,"## ## ###" ,"####$ ###" ,"####$ ###" ,"####@ ###" ,"####  ###","#########","2","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"#  ####" ,"# . . #" ,"# $$#@#" ,"##  ###","#######","#######","2","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"##   ####" ,"##. .  ##" ,"##  #####" ,"### #  ##" ,"###@$$ ##" ,"###    ##" ,"###  ####","#########","1","9"});
		// Index 43 is the first entry containing '%', and the first whose second-to-last string is
		// "4".
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"#  *  #" ,"#     #" ,"###%###" ,"##$@.##","#######","#######","4","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"###   #" ,"###$$@#" ,"#  ####" ,"#     #" ,"# . . #","#######","1","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"##  ###" ,"## $$ #" ,"##...##" ,"#  @$ #" ,"#   ###","#######","1","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"#   .##" ,"# ## ##" ,"#  $$@#" ,"# #####" ,"#.  ###","#######","3","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"#   ###" ,"# @ ###" ,"# $$###" ,"##.#. #" ,"####  #","#######","3","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"###  ##" ,"##@$.##" ,"# $$# #" ,"##.#. #" ,"###   #","#######","3","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"##  ###" ,"#   ###" ,"#.**$@#" ,"##  ###" ,"##  ###","#######","3","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"#. #  #" ,"#  $ ##" ,"#. $%@#" ,"#  $###" ,"#. #  #","#######","3","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"##   ##" ,"## # ##" ,"# $$$ #" ,"# .+. #" ,"#######","#######","1","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"#####  #" ,"#####@ #" ,"#####$.#" ,"##   $.#" ,"## ##$.#" ,"##    ##","########","1","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"###    #" ,"##  ## #" ,"## ##$ #" ,"##  *#.#" ,"### #@##" ,"###   ##","########","1","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"##. .##" ,"# *#* #" ,"# ### #" ,"# $#$ #" ,"## @ ##","#######","4","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"#   ###" ,"#  $# #" ,"##*#. #" ,"## # @#","#######","#######","3","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#######" ,"#  ####" ,"#.*$  #" ,"# .$# #" ,"## @# #" ,"##  ###","#######","2","7"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"#   ####" ,"# #  ###" ,"#@$*.###" ,"####. ##" ,"###$# ##" ,"###   ##","########","1","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"###########" ,"###   #####" ,"####. #####" ,"###.@.#####" ,"####.#  ###" ,"### #$  ###" ,"### $#  ###" ,"####$$  ###" ,"####  #####" ,"####  #####","###########","3","11"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"##   ###" ,"# .$. ##" ,"##$.$ ##" ,"# .$.###" ,"# $.$ ##" ,"## @ ###","########","2","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"#  #.. #" ,"#  @$$ #" ,"########" ,"####  ##" ,"####  ##" ,"####  ##","########","2","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"########" ,"#     ##" ,"#@$$$###" ,"## #...#" ,"##  # ##","########","########","3","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"#  @ ###" ,"#  #####" ,"# .## ##" ,"# .$$$ #" ,"# .##  #" ,"####   #","########","1","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"## @  ####" ,"## $# ####" ,"## $# ####" ,"## $######" ,"##########" ,"###  #  ##" ,"###...  ##" ,"###     ##","##########","3","10"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"#  #####" ,"# #  ###" ,"#  $*@ #" ,"####.# #" ,"### #  #","########","########","3","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"###  ####" ,"###@ ####" ,"#### ####" ,"#########" ,"#    * ##" ,"#  $   ##" ,"#####. ##","#########","2","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"## @ #####" ,"##      ##" ,"## $ $$ ##" ,"###$##  ##" ,"##########" ,"## ..  ###" ,"###..  ###" ,"#####  ###","##########","3","10"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"##  ######" ,"## $$ $ ##" ,"## #    ##" ,"###### ###" ,"##...#@###" ,"## ### ###" ,"##      ##" ,"##  #   ##","##########","2","10"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"#   ####" ,"# .#####" ,"##*#$  #" ,"# .# $ #" ,"# @## ##" ,"#     ##","########","3","8"});
		// Index 69 is the first entry that uses '!', which appears three times in this grid. Many
		// of the later entries also use it.
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"##    ####" ,"## $ $!###" ,"### $$! ##" ,"### #   ##" ,"### ###!##" ,"###  . .##" ,"### @. .##" ,"###  #####","##########","3","10"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"#@  ! ##" ,"# .$$. #" ,"# $..$ #" ,"# $..$ #" ,"# .$$. #" ,"## #  ##","########","2","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"# @#  ##" ,"#.$#  ##" ,"#. # $##" ,"#.$#   #" ,"#. ! $ #" ,"#  #   #","########","1","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"### . ##" ,"### $  #" ,"# .!$#@#" ,"# #$ . #" ,"#  $ ###" ,"## . ###","########","1","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"########" ,"#     ##" ,"# $***##" ,"# *  * #" ,"#!*  * #" ,"# ***. #" ,"#     @#","########","1","8"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"###########" ,"###########" ,"###########" ,"#######.  #" ,"#######.# #" ,"#######.! #" ,"# @ $ $ $ #" ,"# ###!# ###" ,"#       ###","###########","###########","2","11"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"###    ##" ,"### ##@##" ,"### # $ #" ,"# ..#!$ #" ,"#       #" ,"#  ######","#########","#########","1","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"#   #####" ,"# $ !####" ,"## $!####" ,"####@.  #" ,"###  .# #" ,"###     #","#########","#########","2","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"#########" ,"######@##" ,"#    .* #" ,"#   # !!#" ,"#####$# #" ,"#####   #","#########","#########","2","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"#     ###" ,"#  @$$..#" ,"####!!# #" ,"####    #" ,"###  ####" ,"###  ####","#########","#########","2","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"#########" ,"###!!####" ,"#      ##" ,"#@$***.##" ,"#      ##","#########","#########","#########","2","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"#######.#" ,"#   ###.#" ,"#   $!#.#" ,"# $  $! #" ,"#####@# #" ,"#####   #","#########","#########","2","9"});
		// Index 81 combines '!' cells with the value "4" and has size "9". Like every 9-size
		// entry, each of its nine rows is nine characters long.
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"###### @#" ,"######  #" ,"######!.#" ,"#   $!!.#" ,"#  $$#!.#" ,"#    ####" ,"###  ####","#########","4","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"#      ###" ,"# ####!###" ,"# #...@###" ,"# ###$####" ,"# #     ##" ,"#  $$ $ ##" ,"####!  ###" ,"####.#####","##########","2","10"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"###    ##" ,"###  $ ##" ,"#####$ ##" ,"## $ $ ##" ,"#....#!##" ,"#    !@ #" ,"##  #!  #","#########","3","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"#####  ##" ,"###!$   #" ,"## $! # #" ,"# @#$$  #" ,"# ..  ###" ,"# ..#####" ,"#########","#########","2","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"######  ##" ,"#       ##" ,"#  ... .##" ,"##$#######" ,"# $!!#####" ,"#   $#####" ,"##  $  ###" ,"### @  ###","##########","2","10"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"# @!#   #" ,"# $!$   #" ,"##$### ##" ,"# !...  #" ,"#   #   #" ,"######  #" ,"#########","#########","3","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"#####   #" ,"#   !$  #" ,"#  $#$#@#" ,"###!#!  #" ,"### ... #" ,"#####  ##" ,"#####  ##" ,"#########","3","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"###  ####" ,"### $####" ,"###.!.  #" ,"# $!#!$ #" ,"#  .!.###" ,"####$ ###" ,"#### @###" ,"#########","4","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"###    ###" ,"###!##  ##" ,"## $$ # ##" ,"## @$ # ##" ,"##    # ##" ,"####!#  ##" ,"#  ... ###" ,"#     ####","##########","2","10"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"##     ##" ,"## ###$##" ,"#.$!  @ #" ,"# ..!#$ #" ,"#.##  $ #" ,"#    ####" ,"#########","#########","2","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"###  ####" ,"###! ####" ,"###$.$! #" ,"#  .@.  #" ,"# !$.$###" ,"#### !###" ,"####  ###" ,"#########","4","9"});
		// At index 92, many '.' and '$' characters alternate across the interior rows, and the
		// second-to-last string is "1".
		levels_map.Add(new System.Collections.Generic.List<string>() {"#########" ,"### .  ##" ,"# .$$$.##" ,"# $. .$ #" ,"#.$ @ $.#" ,"# $. .$ #" ,"#!.$$$. #" ,"##  . ###" ,"#########","1","9"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"##########" ,"##  ######" ,"##     ###" ,"## ##   ##" ,"#. .##@$##" ,"#   !!$$ #" ,"#  .#!   #" ,"##########","##########","3","10"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"####  ####" ,"###.!$####" ,"###.$ ####" ,"###.$ ####" ,"###.$ ####" ,"###.!$####" ,"###  !@###" ,"####   ###","##########","3","10"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"##########" ,"##########" ,"#        #" ,"# ##.### #" ,"# # $$!. #" ,"# . @$## #" ,"#####!!  #" ,"##########","##########","3","10"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"#   ######" ,"# # #!.###" ,"#   !$!###" ,"### #$.  #" ,"#   #@   #" ,"# # ######" ,"#   ######" ,"##########","##########","3","10"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"##########" ,"##########" ,"###  #####" ,"# !$! @..#" ,"# $!   # #" ,"### #### #" ,"###      #" ,"##########","##########","3","10"});
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"##########" ,"# @ #  ###" ,"#    !!###" ,"#####$!###" ,"#####  ###" ,"#####$ ..#" ,"#####  ###" ,"##########","##########","3","10"});
		// Index 99 is the final entry and the only one whose second-to-last string is "6". Valid
		// indices therefore run from 0 to 99, and reading levels_map[100] throws an
		// ArgumentOutOfRangeException.
		levels_map.Add(new System.Collections.Generic.List<string>() {"##########" ,"##       #" ,"##@##### #" ,"#  #   # #" ,"#  # !!$.#" ,"# !##$##.#" ,"##$##  #.#" ,"# !!$! #.#" ,"#   #  ###" ,"##########","6","10"});
		
	}
	
	
	/// <summary>
	/// The static field initializer creates this instance when the type is first initialized, so
	/// the catalogue is built once before any caller can read it through this field. The field is
	/// public and not readonly, so assigning it replaces the shared catalogue for every later
	/// reader.
	/// </summary>
	public static Levels getInstace=new Levels();
	/// <summary>
	/// The outer list and each inner list are public and mutable. Any holder can add, remove or
	/// overwrite entries, and because getInstace is shared, those changes reach every other code
	/// path that reads through it. Within an inner list, positions 0 to Count-3 are grid rows, and
	/// Count-2 and Count-1 are the two numeric strings.
	/// </summary>
	public System.Collections.Generic.List<System.Collections.Generic.List<string>> levels_map;
}
