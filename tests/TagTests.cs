/*
 * Checks each scenario tag by running it through the story UI. UseScenario supplies the pages,
 * Open starts a mode, and RunToWait advances frames until reading waits for input, returning a
 * count that some tests check against a range. Tap moves on to the next page. The tests query UI
 * state by path, through Shown, ImageOf and TextOf.
 */
using System.Text.RegularExpressions;
using Xunit;

// The rules of the scenario's tags, each on a scenario of its own.
public class TagTests : StoryTestBase
{
	// The first frame runs in any case, since the layout shows everything before Story.Start.
	void RunUntilShown(string path)
	{
		// The loop stops after 500 frames even if the path never shows, so a missing path ends in
		// failed assertions rather than a hang.
		int frames = 0;
		do
		{
			UnityEngine.Engine.RunFrame();
			frames++;
		} while (!Shown(path) && frames < 500);
	}

	bool[] DigitsShown(string character)
	{
		// There are five digit slots, Num0 to Num4; a two-digit number fills only the last two.
		bool[] shown = new bool[5];
		for (int i = 0; i < 5; i++)
		{
			shown[i] = Shown("Character/" + character + "/Num/Num" + i + "(Image)");
		}
		return shown;
	}

	[Fact]
	public void AttackAndDamageTagsApplyDamageOnceFlooredAtZeroAndShowItsDigits()
	{
		// In the final page, "{a1[d300,5]}" has no "u" entry, which is the malformed tag the error
		// check expects.
		UseScenario("epilogue0", "{m11}{a0[c0,e0,d58,u1]}", "{a1[d99999,u2]}", "{d[c0,e0,d80,u3][c1,e0,d1200,u3]}", "{a1[d300,5]}继续", "{s01}");
		Open(MainManager.Mode.epiStory, true, 0, 1);

		// {a0}: the hero walks in, the effect plays, then 58 shows on the last two digits.
		RunUntilShown("Character/Enemy/Num");
		// For 58, only Num3 and Num4 show, holding "5" and "8".
		Assert.Equal(new bool[] { false, false, false, true, true }, DigitsShown("Enemy"));
		Assert.Equal("numA5", ImageOf("Character/Enemy/Num/Num3(Image)").sprite.name);
		Assert.Equal("numA8", ImageOf("Character/Enemy/Num/Num4(Image)").sprite.name);
		RunToWait();
		// 58 damage taken from 2000 leaves 1942, so the bar fills to 1942/2000.
		Assert.Equal(1942f / 2000f, ImageOf("Character/Enemy/Bar/On").fillAmount, 4);
		Assert.Equal(new UnityEngine.Vector3(380f, 200f), ui.FindChild("Character/Hero").localPosition);

		// {a1}: more damage than is left floors the enemy at 0.
		Tap();
		RunToWait();
		// 99999 is more than the 1942 left, so the fill stops at 0 and does not go negative.
		Assert.Equal(0f, ImageOf("Character/Enemy/Bar/On").fillAmount);

		// {d}: each entry hits its own hero; the second digit starts bouncing 5 frames after the first.
		Tap();
		RunUntilShown("Character/Hero/Num");
		Assert.Equal(new bool[] { false, false, false, true, true }, DigitsShown("Hero"));
		// Num3 has already risen while Num4 still sits at 0, which shows the 5-frame delay before
		// the second digit bounces.
		Assert.True(ui.FindChild("Character/Hero/Num/Num3(Image)").localPosition.y > 0f);
		Assert.Equal(0f, ui.FindChild("Character/Hero/Num/Num4(Image)").localPosition.y);
		RunToWait();
		// 0.92 fits 80 damage taken from 1000, and the heroine's 1200 floors her bar at 0.
		Assert.Equal(0.92f, ImageOf("Character/Hero/Bar/On").fillAmount, 4);
		Assert.Equal(0f, ImageOf("Character/Heroine/Bar/On").fillAmount);
		Assert.Equal("battleHero3", ImageOf("Character/Hero/Character(Image)").sprite.name);
		Assert.Equal("battleHeroine5", ImageOf("Character/Heroine/Character(Image)").sprite.name);

		// A tag missing its "u" logs one error, and reading goes on after it.
		Tap();
		RunToWait();
		// Exactly one match is required, so the bad tag must be logged once and not on every
		// frame.
		Assert.Single(Regex.Matches(Output.ToString(), @"\[error\] Error!!"));
		Assert.Equal("继续", TextOf("Scenario(Text)"));
	}

	[Theory]
	[InlineData(MainManager.Mode.epiStory, "{s05}", "完", true)]
	[InlineData(MainManager.Mode.collection, "{s01}", "待续・・・", false)]
	public void ShareTagShowsTheEndMarkAndNoShareButtonInTheAlbum(MainManager.Mode mode, string tag, string mark, bool shareButton)
	{
		UseScenario("epilogue1", tag + "结束");
		// In epiStory, "{s05}" shows "完" with the share button. In collection, "{s01}" shows
		// "待续・・・" with no button.
		Open(mode, true, 1, 1);
		RunToWait();
		Assert.True(Shown("ShareBack"));
		Assert.Equal(mark, TextOf("ShareBack/Continue(Text)"));
		Assert.Equal(shareButton, Shown("ShareBack/Share(Image)"));
		Assert.Equal(shareButton, Shown("ShareBack/Share(Text)"));
	}

	[Fact]
	public void TitleTagShowsTheChapterTitleFromSettingData()
	{
		UseScenario("prologue1", "{q04}A", "{q00}B");
		Open(MainManager.Mode.proStory, false, 1, 0);
		RunToWait();
		Assert.Equal("4", TextOf("Title/Num(Text)"));
		// "{q04}" reads index 3, one below the tag's number, and the same value is stored in
		// UIDetail.chapter.
		Assert.Equal(SettingData.storyTitle[3], TextOf("Title/Title(Text)"));
		Assert.Equal(3, UIDetail.chapter);
		Tap();
		RunToWait();
		Assert.False(Shown("Title"));
	}

	[Fact]
	public void FadeTagsCoverAndUncoverTheScreen()
	{
		UseScenario("prologue1", "{f1}A", "{f2}B", "{f3}C", "{f0}D");
		Open(MainManager.Mode.proStory, false, 1, 0);
		RunToWait();
		Assert.True(Shown("Fade(Image)"));
		Assert.Equal(1f, ImageOf("Fade(Image)").color.a);

		Tap();
		// "{f2}" takes about 64 to 67 frames to fade out.
		Assert.InRange(RunToWait(), 64, 67);
		Assert.False(Shown("Fade(Image)"));

		Tap();
		RunToWait();
		Assert.True(Shown("Fade(Image)"));
		Assert.True(ImageOf("Fade(Image)").color.a >= 1f);

		Tap();
		RunToWait();
		Assert.False(Shown("Fade(Image)"));
	}

	[Fact]
	public void PauseTagHoldsReadingForItsTenthsOfASecond()
	{
		UseScenario("prologue1", "{t15}A");
		Open(MainManager.Mode.proStory, false, 1, 0);
		// "{t15}" pauses for 15 tenths of a second, and the range leaves a few frames of slack.
		Assert.InRange(RunToWait(), 91, 94);
		Assert.Equal("A", TextOf("Scenario(Text)"));
	}

	[Fact]
	public void NoWaitTagGoesOnToTheNextPageWithoutATap()
	{
		UseScenario("prologue1", "{v}A", "B");
		Open(MainManager.Mode.proStory, false, 1, 0);
		// With "{v}", a single RunToWait reaches page "B" with no Tap.
		RunToWait();
		Assert.Equal("B", TextOf("Scenario(Text)"));
	}

	[Fact]
	public void BarsTagShowsThePlayersAndTheEnemyBarsApart()
	{
		// In "{m10}" the first digit controls the players' bars, and in "{m01}" the second digit
		// controls the enemy's bar.
		UseScenario("epilogue1", "{m10}A", "{m01}B");
		Open(MainManager.Mode.epiStory, true, 1, 1);
		RunToWait();
		Assert.True(Shown("Character/Hero/Bar"));
		Assert.True(Shown("Character/Heroine/Bar"));
		Assert.False(Shown("Character/Enemy/Bar"));
		Tap();
		RunToWait();
		Assert.False(Shown("Character/Hero/Bar"));
		Assert.True(Shown("Character/Enemy/Bar"));
	}
}
