// The host's part of the main scene: creates the camera and the three managers, opens a story and
// plays it as a player would, printing what the screen shows.
//   dotnet run --project example -- <pro|epi|setting|collection> <chapter> [round] [--all] [--skip] [--epi]
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens one story from the command line the way the main scene would, then plays it by driving
/// Engine.RunFrame and tapping whenever the page waits. At each wait, PrintScreen writes the
/// visible UI to the console. The tap then goes to the share panel's next button if that panel
/// shows, and to NextPage otherwise. The run ends when the story's object is destroyed, when --skip
/// finds the Skip control, when a tap on a waiting page changes nothing, or after 100000 frames.
/// </summary>
class Program
{
	static void Main(string[] args)
	{
		// args[0] and args[1] are required; with fewer arguments, indexing throws before any
		// object is created.
		string kind = args[0];
		bool all = Array.IndexOf(args, "--all") >= 0;
		bool skip = Array.IndexOf(args, "--skip") >= 0;
		// The epilogue flag can also be set for another kind; for example, "collection 2 --epi"
		// passes epilogue true with the album mode.
		bool epilogue = kind == "epi" || Array.IndexOf(args, "--epi") >= 0;

		// Each AddComponent runs the behaviour's Awake at once, so ResourceSprite.Instance and
		// SoundManager.Instance are set before StartStory runs.
		Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
		MainManager mm = new GameObject("MainManager").AddComponent<MainManager>();
		new GameObject("ResourceSprite").AddComponent<ResourceSprite>();
		new GameObject("SoundManager").AddComponent<SoundManager>();
		mm.mainCamera = camera;
		mm.chapter = int.Parse(args[1]);
		// A third argument counts as the round only when it is not a flag. "pro 1 2" gives round
		// 2, and "pro 1 --all" gives round 0.
		mm.round = args.Length > 2 && !args[2].StartsWith("--") ? int.Parse(args[2]) : 0;

		// In the order of MainManager.Mode.
		MainManager.Mode mode = (MainManager.Mode)Array.IndexOf(new string[] { "pro", "epi", "collection", "setting" }, kind);
		// Story is a UnityEngine.Object, so once its object is destroyed the story == null checks
		// below turn true, even though the variable still holds it.
		Story story = mm.StartStory(mode, epilogue);
		Transform ui = story.transform.FindChild("UI");
		// The review object is looked up once. Its activeSelf before and after a tap tells whether
		// that tap opened the review screen.
		GameObject review = ui.FindChild("RequestReview").gameObject;
		// PlayAll here, and again after each tap, makes every page show its full text at once
		// instead of typing it.
		if (all)
		{
			story.PlayAll();
		}

		// The cap stops a story that neither waits nor closes.
		for (int frame = 1; frame <= 100000; frame++)
		{
			Engine.RunFrame();
			if (story == null)
			{
				Console.WriteLine("== the story closed after " + frame + " frames ==");
				return;
			}
			// An epilogue shows the Skip control only with its share panel, whose next button goes on.
			if (skip && !epilogue && ui.FindChild("Skip").gameObject.activeSelf)
			{
				Console.WriteLine("-- tap: Skip --");
				story.ProStoryTutorialSkip();
				// The outcome is read back from story, not assumed, because the skip may close the
				// story or leave it open.
				Console.WriteLine(story == null ? "== the story closed ==" : "== skipped past the last page; the story stays open ==");
				return;
			}
			// While a page types or its moves and fades run, frames just pass; taps happen only in
			// the wait mode.
			if (story.GetMode() != Story.Mode.wait)
			{
				continue;
			}

			PrintScreen(ui);
			// This is recorded before the tap so the check after it can tell a new review screen
			// from the one already showing.
			bool reviewShown = review.activeSelf;
			if (ui.FindChild("ShareBack").gameObject.activeSelf)
			{
				Console.WriteLine("-- tap: next --");
				story.EpiLastNext();
			}
			else
			{
				Console.WriteLine("-- tap --");
				story.NextPage();
			}
			if (story == null)
			{
				Console.WriteLine("== the story closed after " + frame + " frames ==");
				return;
			}
			// If the story still waits and the review screen is unchanged, the tap reached the
			// last page and did nothing, and looping would tap it forever.
			if (story.GetMode() == Story.Mode.wait && review.activeSelf == reviewShown)
			{
				Console.WriteLine("== the tap on the last page opened nothing new; the story stays open ==");
				return;
			}
			if (all)
			{
				story.PlayAll();
			}
		}
		Console.WriteLine("== still running after 100000 frames ==");
	}

	/// <summary>
	/// Prints the visible parts in screen order. FindChild also finds inactive children, so every
	/// path that StoryLayout creates resolves whether or not it is shown.
	/// </summary>
	static void PrintScreen(Transform ui)
	{
		if (ui.FindChild("Outline").gameObject.activeSelf)
		{
			Console.WriteLine("[outline] " + ui.FindChild("Outline/Outline1(Text)").GetComponent<Text>().text + " / " + ui.FindChild("Outline/Outline2(Text)").GetComponent<Text>().text);
		}
		if (ui.FindChild("Title").gameObject.activeSelf)
		{
			Console.WriteLine("[title] " + ui.FindChild("Title/Num(Text)").GetComponent<Text>().text + " " + ui.FindChild("Title/Title(Text)").GetComponent<Text>().text);
		}
		string plate = ui.FindChild("Plate(Text)").GetComponent<Text>().text;
		// The name plate is wrapped in 【】 only when it holds text, so narration prints with no
		// plate.
		Console.WriteLine((plate == string.Empty ? "" : "【" + plate + "】") + ui.FindChild("Scenario(Text)").GetComponent<Text>().text);
		if (ui.FindChild("Tutorial").gameObject.activeSelf)
		{
			string shown = "";
			foreach (string name in new string[] { "Magicalroad(Image)", "Flick(Image)", "FlickBaggageLeft(Image)", "FlickBaggageRight(Image)" })
			{
				Transform part = ui.FindChild("Tutorial/" + name);
				// Each visible part adds its name and local position; hidden parts add nothing,
				// which leaves "[tutorial]" alone when none shows.
				shown += part.gameObject.activeSelf ? " " + name + " at " + part.localPosition : "";
			}
			Console.WriteLine("[tutorial]" + shown);
		}
		foreach (string name in new string[] { "Hero", "Heroine", "Enemy", "King", "Okan" })
		{
			Transform character = ui.FindChild("Character/" + name);
			if (!character.gameObject.activeSelf)
			{
				continue;
			}
			// A character can be active with no sprite set, which prints "no sprite".
			Sprite sprite = character.FindChild("Character(Image)").GetComponent<Image>().sprite;
			// StoryLayout gives the king and Okan no Bar child, so bar is null for them and no
			// fill is printed.
			Transform bar = character.FindChild("Bar");
			Console.WriteLine("  " + name + " at " + character.localPosition + ": " + (sprite == null ? "no sprite" : sprite.name)
				+ (bar != null && bar.gameObject.activeSelf ? ", bar " + bar.FindChild("On").GetComponent<Image>().fillAmount.ToString("0.00") : ""));
		}
		if (ui.FindChild("ShareBack").gameObject.activeSelf)
		{
			Console.WriteLine("[share panel] " + ui.FindChild("ShareBack/Continue(Text)").GetComponent<Text>().text
				+ (ui.FindChild("ShareBack/Share(Image)").gameObject.activeSelf ? " (share button)" : " (no share button)"));
		}
		if (ui.FindChild("RequestReview").gameObject.activeSelf)
		{
			// This assumes the review image always has a sprite while the review screen shows.
			Console.WriteLine("[review] " + ui.FindChild("RequestReview/Review(Image)").GetComponent<Image>().sprite.name);
		}
	}
}
