using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Opens a story as the host does and plays it through the stand-in's frame loop; what the story
// prints (sounds, ads, errors) is caught in Output.
public abstract class StoryTestBase : IDisposable
{
	protected readonly StringWriter Output = new StringWriter();
	protected Story story;
	protected Transform ui;
	readonly TextWriter console = Console.Out;
	readonly string shippedResources = Resources.folder;
	readonly List<GameObject> created = new List<GameObject>();

	protected StoryTestBase()
	{
		Console.SetOut(Output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		if (Resources.folder != shippedResources)
		{
			Directory.Delete(Resources.folder, true);
			Resources.folder = shippedResources;
		}
		if (story != null)
		{
			UnityEngine.Object.Destroy(story.gameObject);
		}
		foreach (GameObject obj in created)
		{
			UnityEngine.Object.Destroy(obj);
		}
	}

	protected void Open(MainManager.Mode mode, bool epilogue, int chapter, int round)
	{
		Camera camera = Create<Camera>();
		MainManager mm = Create<MainManager>();
		Create<ResourceSprite>();
		Create<SoundManager>();
		mm.mainCamera = camera;
		mm.chapter = chapter;
		mm.round = round;
		story = mm.StartStory(mode, epilogue);
		ui = story.transform.FindChild("UI");
	}

	T Create<T>() where T : Component, new()
	{
		GameObject obj = new GameObject(typeof(T).Name);
		created.Add(obj);
		return obj.AddComponent<T>();
	}

	// Points Resources at a copy of the shipped folder in which one scenario holds these pages.
	protected void UseScenario(string name, params string[] pages)
	{
		string folder = Path.Combine(Path.GetTempPath(), "story-test-" + Guid.NewGuid());
		foreach (string file in Directory.GetFiles(shippedResources, "*", SearchOption.AllDirectories))
		{
			string copy = Path.Combine(folder, Path.GetRelativePath(shippedResources, file));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(file, copy);
		}
		File.WriteAllLines(Path.Combine(folder, "Scenario", name + ".txt"), pages);
		Resources.folder = folder;
	}

	// Runs frames until the page waits for a tap or the story closes, and returns how many ran. A
	// move or fade that never ends fails here.
	protected int RunToWait()
	{
		int frames = 0;
		for (; frames < 5000 && story != null && story.GetMode() != Story.Mode.wait; frames++)
		{
			Engine.RunFrame();
		}
		Assert.True(story == null || story.GetMode() == Story.Mode.wait, "the page never finished");
		return frames;
	}

	// Taps as a player does: the share panel's next button while it shows, else the page.
	protected void Tap()
	{
		if (Shown("ShareBack"))
		{
			story.EpiLastNext();
		}
		else
		{
			story.NextPage();
		}
	}

	protected void PlayUntil(Func<bool> reached)
	{
		RunToWait();
		while (!reached())
		{
			Tap();
			RunToWait();
			Assert.True(story != null, "the story closed first");
		}
	}

	protected void PlayTo(string text)
	{
		PlayUntil(() => TextOf("Scenario(Text)") == text);
	}

	// Plays to the end and returns each finished page's text; the end is where the story closes or
	// a tap opens nothing new.
	protected List<string> PlayThrough()
	{
		List<string> pages = new List<string>();
		while (true)
		{
			RunToWait();
			if (story == null)
			{
				return pages;
			}
			pages.Add(TextOf("Scenario(Text)"));
			bool review = Shown("RequestReview");
			Tap();
			if (story == null || (story.GetMode() == Story.Mode.wait && Shown("RequestReview") == review))
			{
				return pages;
			}
		}
	}

	protected bool Shown(string path)
	{
		return ui.FindChild(path).gameObject.activeSelf;
	}

	protected string TextOf(string path)
	{
		return ui.FindChild(path).GetComponent<Text>().text;
	}

	protected Image ImageOf(string path)
	{
		return ui.FindChild(path).GetComponent<Image>();
	}
}
