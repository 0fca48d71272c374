/*
 * Plays levels through swipes, taps, bomb drags and waits, and reads the board back as text rows
 * in Sokoban notation: # wall, $ crate, . target, * crate on target, @ player, + player on target.
 * Map rebuilds a level's expected rows from its level data so a freshly built board can be
 * compared with it. The tests cover pushing, blocked moves, winning after a delay, bombs that
 * blast inner walls or fall back, undo, restart and escape.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	/// <summary>The level's map rows, top row first, with hint walls shown as the walls they are.</summary>
	static string[] Map(int number)
	{
		var map = Levels.getInstace.levels_map[number - 1];
		// Leaves out the last two entries of the level data and reverses the rest, so the rows
		// read top first, as the board prints them.
		return map.Take(map.Count - 2).Reverse().Select(row => row.Replace('!', '#')).ToArray();
	}

	[Theory]
	[InlineData(44, "4")]
	[InlineData(100, "6")]
	public void TheLevelIsBuiltFromItsMap(int number, string bombs)
	{
		Run run = Run.Level(number);
		Assert.Equal(Map(number), run.Board);
		// The texts line gives level, moves and then the bomb count, so level 44 starts with 4
		// bombs and level 100 with 6.
		Assert.StartsWith("texts: Level " + number + " | Moves:0 | " + bombs + " |", run.Texts);
	}

	[Fact]
	public void SwipesMoveAndPushUntilEveryTargetHoldsACrate()
	{
		// The first ten solution steps are the bomb tap, its drag and eight swipes; the bomb costs
		// no move, so the count reads Moves:8 with one push left.
		Run run = Run.Level(2).Do(Run.SolveLevel2.Take(10).ToArray());
		Assert.Equal("##$  #", run.Board[3]);
		Assert.Contains("Moves:8", run.Texts);
		run.Do("swipe down");
		Assert.Equal("##@  #", run.Board[3]);
		Assert.Equal("##* ##", run.Board[4]);
		Assert.Contains("Audio: play win", run.Printed);
		Assert.Equal("GamePlay", run.Scene);
		// The win sound plays at once, but the win scene loads only after the 1.5-second wait.
		Assert.Equal("win", run.Do("wait 1.5").Scene);
	}

	[Fact]
	public void Level75GivesABombForEachOfItsTwoHintWallsAndIsWonThroughThem()
	{
		// Each bomb is taken from the button and dragged onto one of the level's two hint walls,
		// at 8,5 and then 5,7.
		Run run = Run.Level(75).Do("tap BombButton", "drag bomb 8 5", "tap BombButton", "drag bomb 5 7");
		run.Do(("left up up right right right right down down right left up up right right down down down right right up left down left " +
			"down up up left left up up right right down down down up left left up up left left left left down down right right right " +
			"right right left up up right right down down").Split(' ').Select(way => "swipe " + way).ToArray());
		Assert.Equal("win", run.Do("wait 1.5").Scene);
	}

	[Fact]
	public void OneCrateOnATargetIsNoWinWhileAnotherTargetIsFree()
	{
		Run run = Run.Level(18).Do("swipe right", "swipe right", "swipe up", "swipe up", "wait 1.5");
		Assert.Equal("#.  *#", run.Board[1]);
		Assert.Equal("GamePlay", run.Scene);
	}

	[Theory]
	[InlineData(44, "swipe left")]
	[InlineData(44, "swipe down")]
	[InlineData(18, "swipe up,swipe right,swipe down,swipe right,swipe up")]
	[InlineData(51, "tap BombButton,drag bomb 5 2,swipe down,swipe left,swipe left,swipe left,swipe up,swipe right")]
	public void AWallAHardWallOrASecondCrateBlocksTheMove(int number, string swipes)
	{
		// Each case is a comma-separated list whose last move should be blocked; board and texts
		// are captured just before it, so that move must change neither, not even the move count.
		string[] moves = swipes.Split(',');
		Run run = Run.Level(number).Do(moves.SkipLast(1).ToArray());
		string[] board = run.Board;
		string texts = run.Texts;
		run.Do(moves.Last());
		Assert.Equal(board, run.Board);
		Assert.Equal(texts, run.Texts);
	}

	[Fact]
	public void StepsOnAndOffTargetsKeepTheTarget()
	{
		Run run = Run.Level(44).Do("swipe right");
		Assert.Equal("##$ +##", run.Board[2]);
		run.Do("swipe left");
		Assert.Equal("##$@.##", run.Board[2]);
		Assert.Contains("Moves:2", run.Texts);
	}

	[Fact]
	public void TappingThePlayerMakesItActiveUnderTheSelector()
	{
		Run run = Run.Level(2).Do("swipe right", "wait 1", "tap player");
		GamePlay play = Run.Script<GamePlay>();
		Assert.Same(GameObject.Find("player(Clone)").transform, play.active_player);
		Assert.Same(play.active_player.gameObject, play.ActivePlayer.go);
		Assert.Equal(play.active_player.position, GameObject.Find("selector(Clone)").transform.position);
	}

	[Fact]
	public void ABombDroppedOnAnInnerWallBlastsIt()
	{
		Run run = Run.Level(2).Do("tap BombButton");
		Assert.Equal(1, Run.Named("bomb(Clone)"));
		Assert.True(Global.getInstace.isActiveBomb);
		// A second tap while a bomb is active adds no second bomb.
		run.Do("tap BombButton");
		Assert.Equal(1, Run.Named("bomb(Clone)"));
		// Dropping the bomb on the inner wall at 2,2 opens it, removes the bomb, spawns one
		// explosion and uses level 2's only bomb, so the texts show 0 bombs.
		run.Do("drag bomb 2 2");
		Assert.Equal("##   #", run.Board[3]);
		Assert.Equal(0, Run.Named("bomb(Clone)"));
		Assert.Equal(1, Run.Named("explosion(Clone)"));
		Assert.Contains("Audio: play boom", run.Printed);
		Assert.Contains("Level 2 | Moves:0 | 0", run.Texts);
		Assert.False(Global.getInstace.isActiveBomb);
		run.Do("wait 1");
		Assert.Equal(0, Run.Named("explosion(Clone)"));
	}

	[Theory]
	[InlineData(2, 0, 3)]
	[InlineData(2, 3, 1)]
	[InlineData(44, 3, 3)]
	public void ABombReleasedOnABorderWallAHardWallOrFloorFallsAndComesBack(int number, int x, int y)
	{
		Run run = Run.Level(number);
		string[] board = run.Board;
		string texts = run.Texts;
		// The board is compared straight after the drop; the bomb is gone only after the
		// two-second wait, with no boom and the bomb count unchanged.
		run.Do("tap BombButton", "drag bomb " + x + " " + y);
		Assert.Equal(board, run.Board);
		run.Do("wait 2");
		Assert.Equal(0, Run.Named("bomb(Clone)"));
		Assert.Equal(texts, run.Texts);
		Assert.False(Global.getInstace.isActiveBomb);
		Assert.DoesNotContain("Audio: play boom", run.Printed);
	}

	[Fact]
	public void UndoRevertsPushesStepsAndBlastsThenDoesNothing()
	{
		Run run = Run.Level(2);
		string[] start = run.Board;
		// Seven steps are the blast and five swipes, leaving the crate just left of the player in
		// row 2.
		run.Do(Run.SolveLevel2.Take(7).ToArray());
		Assert.Equal("# $@ #", run.Board[2]);
		run.Do("tap UndoButton");
		Assert.Equal("#  $@#", run.Board[2]);
		// Four more undos walk the player back and restore the crate, but the blasted wall in row
		// 3 stays open.
		run.Do("tap UndoButton", "tap UndoButton", "tap UndoButton", "tap UndoButton");
		Assert.Equal("##+ ##", run.Board[4]);
		Assert.Equal("##   #", run.Board[3]);
		// The last undo rebuilds the wall and gives the bomb back, so the board matches the start
		// and the texts show 1 bomb.
		run.Do("tap UndoButton");
		Assert.Equal(start, run.Board);
		Assert.Contains("| 1 | Undo", run.Texts);
		// With nothing left to undo, a further tap changes nothing and logs no error, and the
		// active player is back at 2,1.
		run.Do("tap UndoButton");
		Assert.Equal(start, run.Board);
		Assert.DoesNotContain("Error", run.Printed);
		GamePlay play = Run.Script<GamePlay>();
		Assert.Equal(new[] { 2, 1 }, new[] { play.ActivePlayer.x, play.ActivePlayer.y });
	}

	[Fact]
	public void RestartStartsTheLevelAgain()
	{
		Run run = Run.Level(2);
		string[] start = run.Board;
		// Restart keeps the GamePlay scene and resets the board, the move count and the bomb
		// count.
		run.Do("swipe right", "swipe up", "tap RestartButton");
		Assert.Equal("GamePlay", run.Scene);
		Assert.Equal(start, run.Board);
		Assert.Contains("Level 2 | Moves:0 | 1", run.Texts);
	}

	[Fact]
	public void EscapeGoesBackToTheLevelSelect()
	{
		Assert.Equal("NewLevels", Run.Level(2).Do("key escape").Scene);
	}
}
