/*
 * Plays the shipped scenarios through StoryTestBase and checks each mode that
 * MainManager.StartStory opens: prologue, epilogue, manual and album replay. Each test opens a
 * story, then runs frames to each wait and taps as a player would. It asserts on page texts,
 * positions, sprites, the review and share panels, and on what Output caught. Whether the story
 * closed is read from story == null, which turns true once its object is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job, with the shipped scenario.
public class JobTests : StoryTestBase
{
	[Fact]
	public void PrologueTypesItsPagesAndEndProStoryClosesIt()
	{
		Open(MainManager.Mode.proStory, false, 1, 0);
		RunToWait();
		// Chapter index 1 shows "2" as its title number on the first page.
		Assert.Equal("2", TextOf("Title/Num(Text)"));
		Assert.Equal(TextAnchor.UpperCenter, ui.FindChild("Scenario(Text)").GetComponent<Text>().alignment);
		// This tap leaves the title page; the next wait is the page with the king's name plate and
		// portrait.
		Tap();
		RunToWait();
		Assert.Equal("国王", TextOf("Plate(Text)"));
		Assert.Equal("portrait_king", ImageOf("Picture(Image)").sprite.name);

		// PlayThrough starts by recording the page already waiting, so the king's page is the
		// first of the four.
		List<string> pages = PlayThrough();

		Assert.Equal(new List<string> { "下一个四天王躲在城堡的深处。", "……又要加班吗？", "听说它有一颗坚硬的核心。", "兄妹二人向城堡出发了。" }, pages);
		Assert.True(story == null);
	}

	[Fact]
	public void FirstRoundScrollsTheOutlineAndSplicesTheTutorial_LaterRoundsDropItsThreePages()
	{
		Open(MainManager.Mode.proStory, false, 0, 0);
		RunToWait();
		Assert.Equal("兄妹二人一边给国王送货，一边向魔王城前进。", TextOf("Outline/Outline1(Text)"));
		// The outline starts at y 0 before it scrolls.
		Assert.Equal(0f, ui.FindChild("Outline/Outline1(Text)").localPosition.y);
		Tap();
		RunToWait();
		Assert.False(Shown("Outline"));
		// After the tap, the outline is hidden and its cover has faded to alpha 0 or below.
		Assert.True(ImageOf("Outline/Cover(Image)").color.a <= 0f);

		List<string> first = PlayThrough();
		// The checks are offsets from the lead-in line: +1 is the first tutorial page, +15 the
		// last, and +16 the line after the tutorial.
		int lead = first.IndexOf("我先教你们传送带的用法。");
		Assert.Equal("这是送货用的传送带。", first[lead + 1]);
		Assert.Equal("最上面是传送带的体力。", first[lead + 15]);
		Assert.Equal("说明就到这里，出发吧！", first[lead + 16]);
		Assert.True(story == null);

		// Opening round 1 of the same chapter checks that the run ends on these three pages.
		Open(MainManager.Mode.proStory, false, 0, 1);
		List<string> later = PlayThrough();
		Assert.Equal(new List<string> { "国王把一张奇怪的送货单交给了两人。", "就这样，两人踏上了送货的旅途。", "一定要打倒四天王！" }, later.GetRange(later.Count - 3, 3));
	}

	// Each epilogue plays its chapter's moves; a move that never ends fails RunToWait.
	[Theory]
	[InlineData(0, 380f, -80f, 380f, -200f)]
	[InlineData(1, 380f, 200f, 380f, -200f)]
	[InlineData(2, 380f, 200f, 380f, 80f)]
	[InlineData(3, 380f, 200f, 380f, -200f)]
	[InlineData(4, 650f, 200f, 650f, 80f)]
	public void EpilogueRunsItsMovesToTheirEndsAndCloses(int chapter, float heroX, float heroY, float heroineX, float heroineY)
	{
		Open(MainManager.Mode.epiStory, true, chapter, 1);
		RunToWait();
		// The epilogue opens with the enemy's bar already below full.
		Assert.True(ImageOf("Character/Enemy/Bar/On").fillAmount < 1f);

		PlayUntil(() => Shown("ShareBack"));

		// Each data row gives where the moves leave the two characters; for example, chapter 4
		// leaves both at x 650.
		Assert.Equal(new Vector3(heroX, heroY), ui.FindChild("Character/Hero").localPosition);
		Assert.Equal(new Vector3(heroineX, heroineY), ui.FindChild("Character/Heroine").localPosition);
		// With the share panel shown, Tap calls EpiLastNext, which in round 1 closes the story at
		// once.
		Tap();
		Assert.True(story == null);
	}

	[Fact]
	public void EpilogueNextButtonShowsTheReviewFirstInRoundZero()
	{
		Open(MainManager.Mode.epiStory, true, 0, 0);
		PlayUntil(() => Shown("ShareBack"));

		// In round 0, the first next button opens the review screen and keeps the story open; the
		// second one closes it.
		story.EpiLastNext();
		Assert.True(Shown("RequestReview"));
		Assert.Equal("review", ImageOf("RequestReview/Review(Image)").sprite.name);
		Assert.True(story != null);
		story.EpiLastNext();
		Assert.True(story == null);
	}

	[Fact]
	public void ChapterFourEpilogueTakesTheLastPagesBeforeItsFinalPageInRoundZeroOnly()
	{
		Open(MainManager.Mode.epiStory, true, 4, 0);
		List<string> first = PlayThrough();
		// GetRange(Count - 5, 4) skips the final page and checks the four before it.
		Assert.Equal(new List<string> { "于是，世界恢复了和平。", "勇者们，辛苦了！", "……终于可以休息了。", "魔王路西法被打倒了。" }, first.GetRange(first.Count - 5, 4));

		Open(MainManager.Mode.epiStory, true, 4, 1);
		Assert.DoesNotContain("勇者们，辛苦了！", PlayThrough());
	}

	[Fact]
	public void ManualPlaysTheWholeTutorialThenEndSettingStoryShowsTheBanner()
	{
		Open(MainManager.Mode.setting, false, 0, 0);
		RunToWait();
		Assert.Equal("那么，再讲一遍操作方法吧。", TextOf("Scenario(Text)"));
		Assert.False(Shown("Character/Hero"));
		PlayTo("看，这就是魔法阵。");
		Image circle = ImageOf("Tutorial/Magicalroad(Image)");
		string sprite = circle.sprite.name;
		float arrow = ui.FindChild("Tutorial/Flick(Image)").localPosition.y;
		// Ten frames are enough for the circle's sprite to change and the arrow to move down.
		for (int i = 0; i < 10; i++)
		{
			Engine.RunFrame();
		}
		Assert.NotEqual(sprite, circle.sprite.name);
		Assert.True(ui.FindChild("Tutorial/Flick(Image)").localPosition.y < arrow);

		List<string> pages = PlayThrough();

		Assert.Equal("有不懂的地方随时来问朕吧。", pages[pages.Count - 2]);
		Assert.True(story == null);
		// Output holds what AdNetwork printed, since the base class redirected the console.
		Assert.Contains("[ad] banner shown", Output.ToString());
	}

	[Fact]
	public void AlbumReplayOfAPrologueRequestsTheInterstitialAndStaysOpen()
	{
		Open(MainManager.Mode.collection, false, 1, 0);
		RunToWait();
		Assert.True(Shown("Skip"));

		PlayThrough();

		// An album replay stays open at the end; PlayThrough stopped on a tap that opened nothing
		// new.
		Assert.True(story != null);
		Assert.Contains("[ad] interstitial at spot 4", Output.ToString());
		Assert.Contains("[ad] banner shown", Output.ToString());
	}

	[Fact]
	public void PlayAllShowsTheRestOfThePageAtOnce()
	{
		Open(MainManager.Mode.proStory, false, 1, 0);
		RunToWait();
		Tap();
		// A single frame after PlayAll is enough for the page to reach wait with its whole text.
		story.PlayAll();
		Engine.RunFrame();
		Assert.Equal(Story.Mode.wait, story.GetMode());
		Assert.Equal("下一个四天王躲在城堡的深处。", TextOf("Scenario(Text)"));
	}

	[Fact]
	public void SkipControlEndsTheFirstRoundPrologueAtOnce()
	{
		Open(MainManager.Mode.proStory, false, 0, 0);
		// The Skip control appears partway through round 0's prologue; tapping it closes the story
		// at once.
		PlayUntil(() => Shown("Skip"));
		story.ProStoryTutorialSkip();
		Assert.True(story == null);
	}

	[Fact]
	public void SoundsGoThroughSoundManagerToAnAudioSource()
	{
		Open(MainManager.Mode.epiStory, true, 3, 1);
		PlayThrough();
		// Round 1 of chapter 3's epilogue plays the looping BGM, the numbered effects se0 to se3,
		// and one named effect through PlaySE(se).
		foreach (string line in new string[] { "play bgm1 (loop)", "play se0", "play se1", "play se2", "play se3", "play SE_BATTLE_BOSS_DIE" })
		{
			Assert.Contains("[sound] " + line, Output.ToString());
		}
	}
}
