/*
 * Opens and closes story screens and passes ad calls on to AdNetwork. Awake publishes the instance
 * through the static Instance, which Story reads. StartStory builds the layout, attaches a Story
 * for the current chapter and keeps the object, so any End method destroys that story.
 */
using UnityEngine;

public class MainManager : MonoBehaviour
{
	public enum Mode { proStory, epiStory, collection, setting };

	public static MainManager Instance;
	public Camera mainCamera;
	public int round;
	public int chapter;
	Mode mode;
	GameObject story;

	void Awake()
	{
		Instance = this;
	}

	public Mode GetMode()
	{
		return mode;
	}

	/// <summary>
	/// Opens the story screen of the current chapter in the given mode; Story.Start runs on the
	/// next frame.
	/// </summary>
	public Story StartStory(Mode mode, bool epilogue)
	{
		// Set first, because Story.Start reads this mode back through GetMode.
		this.mode = mode;
		story = StoryLayout.Create();
		Story component = story.AddComponent<Story>();
		component.Init(chapter, epilogue);
		// Only setting mode switches the story to the manual script.
		if(mode == Mode.setting){
			component.InitSettingManual();
		}
		return component;
	}

	public void EndProStory()
	{
		Destroy(story);
	}
	public void EndEpiStory()
	{
		Destroy(story);
	}
	public void EndSettingStory()
	{
		Destroy(story);
	}

	public void ShowAdvertisingInterstitial(int spot)
	{
		AdNetwork.ShowInterstitial(spot);
	}
	public void SetVisibilityAdvertisingBanner(bool visible)
	{
		AdNetwork.SetBannerVisible(visible);
	}
}
