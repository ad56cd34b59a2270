/*
 * Builds one story scene: Awake reads each scenario text asset into a list of pages, and Start
 * chooses and edits one of those lists into scenarioList, then sets up the scene. The choice
 * depends on the manual, epilogue and chapter fields, plus the mode and round held by MainManager.
 * Start then finds the UI children, places the hero, heroine, enemy, king and okan models with
 * their view objects, and adds chapter-specific effect objects for epilogues. It calls SetInitText
 * only after scenarioList is chosen. Awake must run before Start, because Start splices the lists
 * it loaded.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class Story : MonoBehaviour {
	// Fresh lists for each story, since Start inserts into and removes from them.
	void Awake () {
		scenarioPrologueList = new List<string>[5];
		scenarioEpilogueList = new List<string>[5];
		for (int i = 0; i < 5; i++) {
			// Loads prologue0 to prologue4 and epilogue0 to epilogue4, so chapter must be 0 to 4
			// when Start indexes these arrays.
			scenarioPrologueList[i] = LoadScenario("prologue" + i);
			scenarioEpilogueList[i] = LoadScenario("epilogue" + i);
		}
		scenarioLastList     = LoadScenario("last");
		scenarioTutorialList = LoadScenario("tutorial");
		scenarioOutlineList  = LoadScenario("outline");
	}

	// One page a line; blank lines are skipped.
	List<string> LoadScenario (string name) {
		// The asset must exist under a Resources/Scenario folder; otherwise Resources.Load returns
		// null and reading .text throws.
		string text = Resources.Load<TextAsset>("Scenario/" + name).text;
		// Splitting on both '\r' and '\n' handles CRLF files: "a\r\nb" gives an empty piece
		// between the two characters, which is dropped, leaving ["a","b"].
		return new List<string>(text.Split(new char[]{'\r', '\n'}, System.StringSplitOptions.RemoveEmptyEntries));
	}

	void Start () {
		mm = MainManager.Instance;
		rs = ResourceSprite.Instance;

		// Points the UI canvas at the main camera so it renders through that camera.
		transform.FindChild("UI").GetComponent<Canvas>().worldCamera = mm.mainCamera;
	
		frame          = transform.FindChild("UI/Scenario(Text)").gameObject;
		plate          = transform.FindChild("UI/Plate(Text)").gameObject;
		pic            = transform.FindChild("UI/Picture(Image)").gameObject;
		fade           = transform.FindChild("UI/Fade(Image)").gameObject;
		cursor         = transform.FindChild("UI/Cursor(Image)").gameObject;
		frameBack      = transform.FindChild("UI/ScenarioBack(Image)").gameObject;
		plateBack      = transform.FindChild("UI/PlateBack(Image)").gameObject;
		title          = transform.FindChild("UI/Title").gameObject;
		share          = transform.FindChild("UI/Share").gameObject;
		shareBack      = transform.FindChild("UI/ShareBack").gameObject;
		requestReview  = transform.FindChild("UI/RequestReview").gameObject;
		background     = transform.FindChild("UI/Background").gameObject;
		character      = transform.FindChild("UI/Character").gameObject;
		skip           = transform.FindChild("UI/Skip").gameObject;
		tutorial       = transform.FindChild("UI/Tutorial").gameObject;
		outline        = transform.FindChild("UI/Outline").gameObject;

		outlineCoverChild = outline.transform.FindChild("Cover(Image)").gameObject;
		outlineTextChildList= new GameObject[]{
			outline.transform.FindChild("Outline1(Text)").gameObject,
			outline.transform.FindChild("Outline2(Text)").gameObject
		}; 

		epiMove        = EPI_MOVE_NONE;
		scenarioIndex  = 0;

		frame.GetComponent<Text>().text = string.Empty;
		fade.SetActive(true);
		cursor.SetActive(false);
		title.SetActive(false);
		share.SetActive(false);
		shareBack.SetActive(false);
		requestReview.SetActive(false);
		tutorial.SetActive(false);
		outline.SetActive(false);
			
		// The skip control shows only in collection and setting modes.
		skip.SetActive(mm.GetMode() == MainManager.Mode.collection || mm.GetMode() == MainManager.Mode.setting);

		if (manual) {
			// scenarioList refers to the same list object as scenarioTutorialList, so the insert
			// and add below change the tutorial list itself.
			scenarioList = scenarioTutorialList;
			scenarioList.Insert(0, "{t05}{n}{f2}{v}");//改行一回挿入でスキップできなくなるバグ修正のために挿入
			scenarioList.Add("{f3}");
		}else{
			if(epilogue){
				scenarioList = scenarioEpilogueList[chapter];
				if(chapter == 4 && mm.round == 0){
					// On chapter 4 in round 0, the last pages go in before the final epilogue
					// page, which stays last. With 10 pages, they land at index 9.
					scenarioList.InsertRange(scenarioList.Count-1, scenarioLastList);
				}
			}else{
				scenarioList = scenarioPrologueList[chapter];

				if(chapter == 0){
					if(mm.GetMode() == MainManager.Mode.proStory && mm.round == 0){
						// The tutorial's first page and its last two pages are dropped. The rest
						// goes in ahead of the prologue's third-from-last page.
						scenarioTutorialList.RemoveAt(0);
						scenarioTutorialList.RemoveAt(scenarioTutorialList.Count-1);
						scenarioTutorialList.RemoveAt(scenarioTutorialList.Count-1);
						scenarioList.InsertRange(scenarioList.Count-3, scenarioTutorialList);
					}else{
						// Count shrinks after each removal, so these three calls remove different
						// pages. With 10 pages they remove indices 7, 6 and 5 in turn, keeping the
						// final two.
						scenarioList.RemoveAt(scenarioList.Count-3);
						scenarioList.RemoveAt(scenarioList.Count-3);
						scenarioList.RemoveAt(scenarioList.Count-3);
					}

					// Only chapter 0 prologues show the outline overlay; isOutline records that it
					// is active.
					outline.SetActive(true);
					isOutline = true;
				}
			}
		}

		playerList      = new Player[]{new Player(), new Player()};
		enemy           = new Enemy();
		king            = new King();
		okan            = new Okan();

		playerObjList   = new PlayerObj[]{
			new PlayerObj(character.transform.FindChild("Hero").gameObject), 
			new PlayerObj(character.transform.FindChild("Heroine").gameObject)
		};
		enemyObj        = new EnemyObj(character.transform.FindChild("Enemy").gameObject);
		kingObj         = new KingObj(character.transform.FindChild("King").gameObject);
		okanObj         = new OkanObj(character.transform.FindChild("Okan").gameObject);

		// Heroes stand on the right at y = ±200 and the enemy on the left at x = -380, in
		// canvas-local units.
		playerList[0].position = new Vector3(380f, 200f);
		playerList[1].position = new Vector3(380f, -200f);
		// Both heroes start on the image index from EpiloguePlayerWalkNum.
		playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
		playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
		playerList[0].InitHitpoint(1000);
		playerList[1].InitHitpoint(1000);

		enemy.position = new Vector3(-380f, 0f);
		enemy.InitHitpoint(2000);

		king.position  = new Vector3(0f, 600f);
		king.imageNum  = King.IMAGE_TALK_TATE;
		okan.position  = new Vector3(650f, 0f);
		okan.visible   = false;

		// Prologues hide the enemy and move the king into its left-hand slot, facing sideways.
		// Tutorials also hide both heroes.
		if(!epilogue){
			enemy.visible = false;
			king.position = new Vector3(-380f, 0f);
			king.imageNum = King.IMAGE_TALK_YOKO;

			if(manual){
				playerList[0].visible = false;
				playerList[1].visible = false;
			}
		}

		if(epilogue){
			Sprite monster = null;
			if(chapter == 0){
				monster = rs.monster_17;
				// Sibling index 0 makes the trap draw first, behind every other character under
				// the same parent.
				trap = new GameObject("Trap");
				trap.AddComponent<Image>().sprite = rs.battleTrap0;
				trap.GetComponent<Image>().SetNativeSize();
				trap.transform.SetParent(character.transform);
				trap.transform.SetSiblingIndex(0);
				trap.transform.localPosition = new Vector3(200f, -100f);
				trap.transform.localScale = Vector3.one;

				dokkiri = new GameObject("Dokkiri");
				dokkiri.AddComponent<Image>().sprite = rs.battleDokkiri;
				dokkiri.GetComponent<Image>().SetNativeSize();
				// Parenting to the hero's chaObj makes the hidden marker follow the hero's sprite.
				dokkiri.transform.SetParent(playerObjList[0].chaObj.transform);
				dokkiri.transform.localPosition = new Vector3(-26f, 34f);
				dokkiri.transform.localScale = Vector3.one;
				dokkiri.SetActive(false);
			}else if(chapter == 1){
				monster = rs.monster_18;
				core = new GameObject("Core");
				core.AddComponent<Image>().sprite = rs.battleCore;
				core.GetComponent<Image>().SetNativeSize();
				// The core sits on the enemy's character sprite. Blow and explosion attach to the
				// enemy's root object and start hidden.
				core.transform.SetParent(enemyObj.chaObj.transform);
				core.transform.localPosition = new Vector3(33f, -15f);
				core.transform.localScale = Vector3.one;

				blow = new GameObject("Blow");
				blow.AddComponent<Image>().sprite = rs.battleBlow;
				blow.GetComponent<Image>().SetNativeSize();
				blow.transform.SetParent(enemyObj.obj.transform);
				blow.transform.localPosition = Vector3.zero;
				blow.transform.localScale = Vector3.one;
				blow.SetActive(false);

				explosion = new GameObject("Explosion");
				explosion.AddComponent<Image>().sprite = rs.battleExplosion;
				explosion.GetComponent<Image>().SetNativeSize();
				explosion.transform.SetParent(enemyObj.obj.transform);
				explosion.transform.localPosition = Vector3.one;
				explosion.transform.localScale = Vector3.one;
				explosion.SetActive(false);
			}else if(chapter == 2){
				monster = rs.monster_19;
				barrier = new GameObject("Barrier");
				barrier.AddComponent<Image>().sprite = rs.battleBarrier;
				barrier.GetComponent<Image>().SetNativeSize();
				barrier.transform.SetParent(character.transform);
				barrier.transform.SetSiblingIndex(0);
				barrier.transform.localPosition = new Vector3(-220f, 0f);
				barrier.transform.localScale = Vector3.one;
				barrier.SetActive(false);

				meteo = new GameObject("Meteo");
				meteo.AddComponent<Image>().sprite = rs.battleMeteo;
				meteo.GetComponent<Image>().SetNativeSize();
				meteo.transform.SetParent(character.transform);
				// The higher sibling indices (meteo 10, explosion 11) draw these effects after,
				// and therefore over, the lower-indexed characters.
				meteo.transform.SetSiblingIndex(10);
				meteo.transform.localPosition = new Vector3(600f, 1100f);
				meteo.transform.localScale = Vector3.one;
				meteo.SetActive(false);

				explosion = new GameObject("Explosion");
				explosion.AddComponent<Image>().sprite = rs.battleExplosion;
				explosion.GetComponent<Image>().SetNativeSize();
				explosion.transform.SetParent(character.transform);
				explosion.transform.SetSiblingIndex(11);
				explosion.transform.localPosition = new Vector3(-200f, 0f);
				explosion.transform.localScale = Vector3.one;
				explosion.SetActive(false);
			}else if(chapter == 3){
				// Chapters 3 and 4 only swap the monster sprite and add no effect objects.
				monster = rs.monster_20;
			}else if(chapter == 4){
				monster = rs.monster_21;
			}

			// The same monster sprite goes to both the character and effect images, each resized
			// to the sprite's native size.
			enemyObj.chaObj.GetComponent<Image>().sprite = monster;
			enemyObj.chaObj.GetComponent<Image>().SetNativeSize();
			enemyObj.effObj.GetComponent<Image>().sprite = monster;
			enemyObj.effObj.GetComponent<Image>().SetNativeSize();
		}

		// Runs after scenarioList is final, since the opening text comes from it.
		SetInitText();

		// Stops any music and sound effects still playing when the scene starts.
		SoundManager.Instance.StopBGM();
		SoundManager.Instance.StopSE();
	}
}
