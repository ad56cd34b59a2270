using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The story screen's layout: the objects that Story looks up by name, in drawing order. A name
/// ending in "(Text)" gets a Text, one ending in "(Image)", Background and On get an Image, and UI
/// gets the Canvas.
/// </summary>
public static class StoryLayout
{
	static readonly string[] screenPaths = {
		"UI",
		"UI/Background",
		"UI/Character",
		"UI/Picture(Image)",
		"UI/ScenarioBack(Image)",
		"UI/Scenario(Text)",
		"UI/PlateBack(Image)",
		"UI/Plate(Text)",
		"UI/Cursor(Image)",
		"UI/Title",
		"UI/Title/Num(Text)",
		"UI/Title/Title(Text)",
		"UI/Tutorial",
		"UI/Tutorial/Conveyor(Image)",
		"UI/Tutorial/Magicalroad(Image)",
		"UI/Tutorial/Flick(Image)",
		"UI/Tutorial/FlickBaggageLeft(Image)",
		"UI/Tutorial/FlickBaggageRight(Image)",
		"UI/Outline",
		"UI/Outline/Outline(Image)",
		"UI/Outline/Cover(Image)",
		"UI/Outline/Outline1(Text)",
		"UI/Outline/Outline2(Text)",
		"UI/Share",
		"UI/ShareBack",
		"UI/ShareBack/Share(Image)",
		"UI/ShareBack/Share(Text)",
		"UI/ShareBack/Continue(Text)",
		"UI/RequestReview",
		"UI/RequestReview/Review(Image)",
		"UI/Skip",
		"UI/Skip/Skip(Text)",
		"UI/Fade(Image)"
	};
	// Each character takes the first parts of characterPaths that its PlayerObj, EnemyObj, KingObj
	// or OkanObj reads: the king has no bar, and Okan neither number nor bar.
	static readonly string[] characters = { "Hero", "Heroine", "Enemy", "King", "Okan" };
	static readonly int[] partCounts = { 10, 10, 10, 8, 2 };
	static readonly string[] characterPaths = {
		"Character(Image)",
		"Eff(Image)",
		"Num",
		"Num/Num0(Image)",
		"Num/Num1(Image)",
		"Num/Num2(Image)",
		"Num/Num3(Image)",
		"Num/Num4(Image)",
		"Bar",
		"Bar/On"
	};

	public static GameObject Create()
	{
		GameObject root = new GameObject("Story");
		foreach(string path in screenPaths){
			Add(root.transform, path);
			if(path == "UI/Character"){
				for(int i = 0; i < characters.Length; i++){
					Add(root.transform, path + "/" + characters[i]);
					for(int j = 0; j < partCounts[i]; j++){
						Add(root.transform, path + "/" + characters[i] + "/" + characterPaths[j]);
					}
				}
				Add(root.transform, path + "/Enemy/Dmg(Image)");
			}
		}
		return root;
	}

	static void Add(Transform root, string path)
	{
		int slash = path.LastIndexOf('/');
		GameObject obj = new GameObject(path.Substring(slash + 1));
		obj.transform.SetParent(slash < 0 ? root : root.FindChild(path.Substring(0, slash)));
		if(obj.name.EndsWith("(Text)")){
			obj.AddComponent<Text>();
		}else if(obj.name.EndsWith("(Image)") || obj.name == "Background" || obj.name == "On"){
			obj.AddComponent<Image>();
		}else if(obj.name == "UI"){
			obj.AddComponent<Canvas>();
		}
	}
}
