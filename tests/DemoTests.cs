/*
 * Drives the help demo through the Run harness: tapping help on the title loads the demo board,
 * and each 1.5-second wait moves it one step on, through a bomb, a blast and two pushes, until the
 * scene loads again. Tapping the background instead opens level 1 gameplay with the demo flag
 * cleared.
 */
using UnityEngine;
using Xunit;

public class DemoTests
{
	[Fact]
	public void TheDemoBlastsTheWallPushesTheCrateUpTwiceAndStartsAgain()
	{
		Run run = new Run().Do("tap backHelp");
		Animations demo = Run.Script<Animations>();
		Assert.Equal(new[] { "######", "###.##", "######", "###$##", "###@##", "######" }, run.Board);
		run.Do("wait 1.5");
		Assert.Equal(1, Run.Named("bomb(Clone)"));
		run.Do("wait 1.5");
		Assert.Equal("### ##", run.Board[2]);
		Assert.StartsWith("texts: 0 |", run.Texts);
		run.Do("wait 1.5");
		Assert.Equal(new[] { "###.##", "###$##", "###@##" }, run.Board[1..4]);
		run.Do("wait 1.5");
		Assert.Equal(new[] { "###*##", "###@##", "### ##" }, run.Board[1..4]);
		run.Do("wait 1.5");
		Assert.Equal("Animation", run.Scene);
		// The scene name stays "Animation" before and after the reload, so a new script instance
		// is what shows that the demo started again.
		Assert.NotSame(demo, Run.Script<Animations>());
		Assert.Equal("######", run.Board[2]);
	}

	[Fact]
	public void TappingTheBackgroundOpensTheFirstLevelWithoutTheDemo()
	{
		Run run = new Run().Do("tap backPlay", "tap 1", "tap Background");
		Assert.Equal("GamePlay", run.Scene);
		Assert.False(Global.getInstace.isRunDemo);
		Assert.StartsWith("texts: Level 1 |", run.Texts);
	}
}
