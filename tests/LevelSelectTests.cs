/*
 * Checks the level-select page. Tiles are found by the number in their child TextMesh, and a tile
 * counts as unlocked only when it carries a Level component. The tests cover which tiles a saved
 * LastUnlockLevel unlocks, paging with next and prev across LevelScreen 0 to 3, and which taps
 * open a level, the demo or nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
	static GameObject Tile(int number)
	{
		// Single throws when no tile, or more than one tile, shows the number, so a duplicate tile
		// on the page also fails the test.
		return Engine.Objects.Single(go => go.name.StartsWith("Level") && ((TextMesh)go.GetComponentInChildren(typeof(TextMesh))).text == number.ToString());
	}

	static int[] Tiles(bool unlocked)
	{
		return Engine.Objects.Where(go => go.name.StartsWith("Level") && (go.GetComponent<Level>() != null) == unlocked)
			.Select(go => int.Parse(((TextMesh)go.GetComponentInChildren(typeof(TextMesh))).text)).OrderBy(n => n).ToArray();
	}

	[Fact]
	public void APageShowsTwentyFiveTilesUnlockedBelowTheSavedLevel()
	{
		Run run = new Run("LastUnlockLevel=3").Do("tap backPlay");
		Assert.Equal(new[] { 1, 2, 3 }, Tiles(true));
		// With LastUnlockLevel 3, Range(4, 22) yields 4 through 25, so together with the three
		// unlocked tiles a page holds 25.
		Assert.Equal(Enumerable.Range(4, 22), Tiles(false));
		Assert.Equal(Tile(1).transform.position.x, GameObject.Find("prev").transform.position.x);
		Assert.Equal(Tile(5).transform.position.x, GameObject.Find("next").transform.position.x);
		Assert.Equal(0, Run.Named("particle(Clone)"));
		run.Do("wait 2.5");
		// Particles appear only after the wait, one for each unlocked tile.
		Assert.Equal(3, Run.Named("particle(Clone)"));
		Assert.Equal("title", run.Do("key escape").Scene);
	}

	[Fact]
	public void NextAndPrevTurnThePagesWithinTheFirstFour()
	{
		Run run = new Run().Do("tap backPlay", "tap next");
		Assert.Equal(1, Global.getInstace.LevelScreen);
		Assert.Equal(Enumerable.Range(26, 25), Tiles(false));
		run.Do("tap next", "tap next", "tap next");
		Assert.Equal(3, Global.getInstace.LevelScreen);
		Assert.Equal(Enumerable.Range(76, 25), Tiles(false));
		run.Do("tap prev", "tap prev", "tap prev", "tap prev");
		Assert.Equal(0, Global.getInstace.LevelScreen);
		// After four prev taps from page 3 the page is 0 again, and with default prefs only tile 1
		// is unlocked, leaving 2 to 25 locked.
		Assert.Equal(Enumerable.Range(2, 24), Tiles(false));
	}

	[Fact]
	public void AnUnlockedTileOpensItsLevelAndALockedOneDoesNothing()
	{
		Run run = new Run("LastUnlockLevel=2").Do("tap backPlay", "tap 3");
		Assert.Equal("NewLevels", run.Scene);
		run.Do("tap 2");
		Assert.Equal("GamePlay", run.Scene);
		Assert.Equal(1, Global.getInstace.level);
		Assert.False(Global.getInstace.isRunDemo);
		Assert.Contains("Level 2", run.Texts);
	}

	[Fact]
	public void TheFirstLevelShowsTheDemoFirst()
	{
		Run run = new Run().Do("tap backPlay", "tap 1");
		Assert.Equal("Animation", run.Scene);
		// Global.level is one less than the tile number: tile 1 stores 0, just as tile 2 stores 1
		// in the test above.
		Assert.Equal(0, Global.getInstace.level);
		Assert.True(Global.getInstace.isRunDemo);
	}
}
