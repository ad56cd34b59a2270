using System;
using UnityEngine;
using UnityEngine.UI;
#if UNITY_IOS
using UnityEngine.iOS;
#endif
using System.Linq;

public partial class Story : MonoBehaviour
{
	public enum Mode { play, pause, wait, fadein, fadeout, attack, specialAttack, damage, chapterEffect };

	public class Player
	{
		public Vector3 position;
		public Vector3 speed;
		public int hitpoint;
		public int maxHitpoint;
		public int barHitpoint;
		public int imageNum;
		public bool visible = true;
		public Vector3 imagePosition = Vector3.zero;
		public Vector3 imageSpeed = Vector3.zero;
		public Vector3 imageScale = Vector3.one;
		public float[] numYList = new float[5];
		public float[] numVYList = new float[5];
		public float[] numDelayList = new float[5];
		public void InitHitpoint(int hitpoint)
		{
			this.hitpoint = hitpoint;
			this.maxHitpoint = hitpoint;
			this.barHitpoint = hitpoint;
		}
		public void StartJump()
		{
			imagePosition = Vector3.zero;
			imageSpeed = new Vector3(0, 10, 0);
		}
		public bool ActionJump()
		{
			imagePosition.y += imageSpeed.y;
			if(imagePosition.y < 0)
			{
				imagePosition.y = 0;
				imageSpeed.y = 0;
				return false; 
			}
			imageSpeed.y -= 1;
			return true;
		}
		public void StartNum( int delay )
		{
			for(int i = 0; i < 5; i++){
				numYList[i] = 0;
				numVYList[i] = 10;
				numDelayList[i] = 0;
			}
			int cnt = 0;
			for(int i = delay; i < 5; i++){
				numDelayList[i] = cnt;
				cnt += 5;
			}
		}
		public void ActionNum( int count )
		{
			for(int i = 0; i < 5; i++){
				if(count >= numDelayList[i]){
					numYList[i] += numVYList[i];
					if(numYList[i] < 0){
						numYList[i] = 0;
						if(Mathf.Abs(numVYList[i]) < 2){
							numYList[i] = 0;
						}else{
							numVYList[i] *= -0.5f;
						}
					}else{
						numVYList[i]--;
					}
				}
			}
		}
	}
	public class Enemy
	{
		public Vector3 position;
		public Vector3 speed;
		public int hitpoint;
		public int maxHitpoint;
		public int barHitpoint;
		public bool visible = true;
		public Vector3 imagePosition = Vector3.zero;
		public Vector3 imageSpeed = Vector3.zero;
		public Vector3 imageScale = Vector3.one;
		public float[] numYList = new float[5];
		public float[] numVYList = new float[5];
		public float[] numDelayList = new float[5];
		public void InitHitpoint(int hitpoint)
		{
			this.hitpoint = hitpoint;
			this.maxHitpoint = hitpoint;
			this.barHitpoint = hitpoint;
		}
		public void StartJump()
		{
			imagePosition = Vector3.zero;
			imageSpeed = new Vector3(0, 10, 0);
		}
		public bool ActionJump()
		{
			imagePosition.y += imageSpeed.y;
			if(imagePosition.y < 0)
			{
				imagePosition.y = 0;
				imageSpeed.y = 0;
				return false; 
			}
			imageSpeed.y -= 1;
			return true;
		}
		public void StartNum( int delay )
		{
			for(int i = 0; i < 5; i++){
				numYList[i] = 0;
				numVYList[i] = 10;
				numDelayList[i] = 0;
			}
			int cnt = 0;
			for(int i = delay; i < 5; i++){
				numDelayList[i] = cnt;
				cnt += 5;
			}
		}
		public void ActionNum( int count )
		{
			for(int i = 0; i < 5; i++){
				if(count >= numDelayList[i]){
					numYList[i] += numVYList[i];
					if(numYList[i] < 0){
						numYList[i] = 0;
						if(Mathf.Abs(numVYList[i]) < 2){
							numVYList[i] = 0;
						}else{
							numVYList[i] *= -0.5f;
						}
					}else{
						numVYList[i]--;
					}
				}
			}
		}
	}
	public class King
	{
		public const int IMAGE_WALK_TATE_0 = 0;
		public const int IMAGE_WALK_TATE_1 = 1;
		public const int IMAGE_WALK_YOKO_0 = 2;
		public const int IMAGE_WALK_YOKO_1 = 3;
		public const int IMAGE_TALK_TATE = 4;
		public const int IMAGE_TALK_YOKO = 5;
		public const int IMAGE_ATTACK = 6;
		public const int IMAGE_OTHER = 7;

		public Vector3 position;
		public Vector3 speed;
		public int imageNum;
		public bool visible = true;
		public Vector3 imagePosition = Vector3.zero;
		public Vector3 imageSpeed = Vector3.zero;
		public Vector3 imageScale = Vector3.one;
		public float[] numYList = new float[5];
		public float[] numVYList = new float[5];
		public float[] numDelayList = new float[5];
		public void StartJump()
		{
			imagePosition = Vector3.zero;
			imageSpeed = new Vector3(0, 10, 0);
		}
		public bool ActionJump()
		{
			imagePosition.y += imageSpeed.y;
			if(imagePosition.y < 0)
			{
				imagePosition.y = 0;
				imageSpeed.y = 0;
				return false; 
			}
			imageSpeed.y -= 1;
			return true;
		}
		public void StartNum( int delay )
		{
			for(int i = 0; i < 5; i++){
				numYList[i] = 0;
				numVYList[i] = 10;
				numDelayList[i] = 0;
			}
			int cnt = 0;
			for(int i = delay; i < 5; i++){
				numDelayList[i] = cnt;
				cnt += 5;
			}
		}
		public void ActionNum( int count )
		{
			for(int i = 0; i < 5; i++){
				if(count >= numDelayList[i]){
					numYList[i] += numVYList[i];
					if(numYList[i] < 0){
						numYList[i] = 0;
						if(Mathf.Abs(numVYList[i]) < 2){
							numYList[i] = 0;
						}else{
							numVYList[i] *= -0.5f;
						}
					}else{
						numVYList[i]--;
					}
				}
			}
		}
	}
	public class Okan
	{
		public Vector3 position;
		public Vector3 speed;
		public int imageNum;
		public bool visible = true;
		public Vector3 imageScale = Vector3.one;
	}

	public class PlayerObj
	{
		public GameObject obj;
		public GameObject chaObj;
		public GameObject effObj;
		public GameObject numObj;
		public GameObject barObj;
		public PlayerObj(GameObject obj)
		{
			this.obj = obj;
			this.chaObj = obj.transform.FindChild("Character(Image)").gameObject;
			this.effObj = obj.transform.FindChild("Eff(Image)").gameObject;
			this.numObj = obj.transform.FindChild("Num").gameObject;
			this.barObj = obj.transform.FindChild("Bar").gameObject;
			effObj.SetActive(false);
			numObj.SetActive(false);
			barObj.SetActive(false);
		}
	}
	public class EnemyObj
	{
		public GameObject obj;
		public GameObject chaObj;
		public GameObject effObj;
		public GameObject dmgObj;
		public GameObject numObj;
		public GameObject barObj;
		public EnemyObj(GameObject obj)
		{
			this.obj = obj;
			this.chaObj = obj.transform.FindChild("Character(Image)").gameObject;
			this.effObj = obj.transform.FindChild("Eff(Image)").gameObject;
			this.dmgObj = obj.transform.FindChild("Dmg(Image)").gameObject;
			this.numObj = obj.transform.FindChild("Num").gameObject;
			this.barObj = obj.transform.FindChild("Bar").gameObject;
			effObj.SetActive(false);
			dmgObj.SetActive(false);
			numObj.SetActive(false);
			barObj.SetActive(false);
		}
	}
	public class KingObj
	{
		public GameObject obj;
		public GameObject chaObj;
		public GameObject effObj;
		public GameObject numObj;
		public KingObj(GameObject obj)
		{
			this.obj = obj;
			this.chaObj = obj.transform.FindChild("Character(Image)").gameObject;
			this.effObj = obj.transform.FindChild("Eff(Image)").gameObject;
			this.numObj = obj.transform.FindChild("Num").gameObject;
			effObj.SetActive(false);
			numObj.SetActive(false);
		}
	}
	public class OkanObj
	{
		public GameObject obj;
		public GameObject chaObj;
		public GameObject effObj;
		public OkanObj(GameObject obj)
		{
			this.obj = obj;
			this.chaObj = obj.transform.FindChild("Character(Image)").gameObject;
			this.effObj = obj.transform.FindChild("Eff(Image)").gameObject;
			effObj.SetActive(false);
		}
	}
	public struct PlayerAttack
	{
		public int playerIndex;
		public int attackNum;
		public int effectIndex;
		public int soundIndex;
	}
	public struct EnemyAttack
	{
		public int playerIndex;
		public int attackNum;
		public int effectIndex;
		public int soundIndex;
	}

	void LateUpdate()
	{
		SetText();
	}

	public Mode GetMode()
	{
		return mode;
	}
	public void SetMode( Mode mode )
	{
		this.mode = mode;
		count = 0;
	}

	public void Init(int chapter, bool epilogue)
	{
		this.chapter = chapter;
		this.epilogue = epilogue;
	}
	public void InitSettingManual()
	{
		manual = true;
	}

	public void NextPage()
	{
		scenarioPage++;
		if(scenarioPage >= scenarioList.Count)
		{
			if(mm.GetMode() == MainManager.Mode.proStory){
				mm.EndProStory();
			}else if(mm.GetMode() == MainManager.Mode.epiStory){
				if(epiMove == EPI_MOVE_NEXT){
					mm.EndEpiStory();
				}
			}else if(mm.GetMode() == MainManager.Mode.collection){
				if(!epilogue){
					mm.ShowAdvertisingInterstitial(4);
					mm.SetVisibilityAdvertisingBanner(true);
				}
			}else if(mm.GetMode() == MainManager.Mode.setting){
				mm.EndSettingStory();
				mm.SetVisibilityAdvertisingBanner(true);
			}
		}else{
			PlayScenario();
		}
	}
	public void PlayScenario()
	{
		scenarioIndex = 0;
		frame.GetComponent<Text>().alignment = TextAnchor.UpperLeft;
		frame.GetComponent<Text>().text = string.Empty;
		share.SetActive(false);
		shareBack.SetActive(false);
		cursor.SetActive(false);
		SetMode(Mode.play);

		//メモリ解放
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
	}
	public void ProStoryTutorialSkip()
	{
		scenarioPage = scenarioList.Count;
		NextPage();
	}
	public void EpiLastNext()
	{
		if(mm.round == 0){
			if(mm.chapter == 0){
				if(reviewFlag){
					epiMove = EPI_MOVE_NEXT;
					NextPage();
				}else{
					//ReviewDialogUI
					requestReview.SetActive(true);
					requestReview.transform.FindChild("Review(Image)").GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/review");
					reviewFlag = true;
				}
			}else if(mm.chapter == 4){
				if(reviewFlag){
					epiMove = EPI_MOVE_NEXT;
					NextPage();
				}else{
					//ReviewDialogUI
					requestReview.SetActive(true);
					requestReview.transform.FindChild("Review(Image)").GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/review");
					reviewFlag = true;
				}
			}else{
				epiMove = EPI_MOVE_NEXT;
				NextPage();
			}
		}else{
			epiMove = EPI_MOVE_NEXT;
			NextPage();
		}
	}
	public void PlayAll()
	{
		allFlag = true;
	}

	private void SetInitText()
	{
		for(int i = 0; i < playerObjList.Length; i++){
			Player p = playerList[i];
			PlayerObj o = playerObjList[i];
			o.obj.transform.localPosition = p.position;
			o.barObj.transform.FindChild("On").GetComponent<Image>().fillAmount = 1.0f * p.barHitpoint / p.maxHitpoint;
		}
		enemyObj.obj.transform.localPosition = enemy.position;
		enemyObj.barObj.transform.FindChild("On").GetComponent<Image>().fillAmount = 1.0f * enemy.barHitpoint / enemy.maxHitpoint;
		kingObj.obj.transform.localPosition = king.position;
	}
	private void SetText()
	{
		for(int i = 0; i < playerObjList.Length; i++){
			Player p = playerList[i];
			PlayerObj o = playerObjList[i];
			if(o.obj.transform.localPosition != p.position){
				o.obj.transform.localPosition = p.position;
			}
			if(p.barHitpoint > p.hitpoint){
				p.barHitpoint -= (int)(p.maxHitpoint * 0.015f);
				if(p.barHitpoint < p.hitpoint){
					p.barHitpoint = p.hitpoint;
				}
				o.barObj.transform.FindChild("On").GetComponent<Image>().fillAmount = 1.0f * p.barHitpoint / p.maxHitpoint;
			}
			if(o.obj.activeSelf != p.visible){
				o.obj.SetActive(p.visible);
			}
			if(o.chaObj.transform.localPosition != p.imagePosition){
				o.chaObj.transform.localPosition = p.imagePosition;
			}
			if(o.chaObj.transform.localScale != p.imageScale){
				o.chaObj.transform.localScale = p.imageScale;
			}
			Image img = o.chaObj.GetComponent<Image>();
			if(img.sprite != rs.battleCharaAllList[i][p.imageNum]){
				img.sprite = rs.battleCharaAllList[i][p.imageNum];
			}
		}
		if(enemyObj.obj.transform.localPosition != enemy.position){
			enemyObj.obj.transform.localPosition = enemy.position;
		}
		if(enemy.barHitpoint > enemy.hitpoint){
			enemy.barHitpoint -= (int)(enemy.maxHitpoint * 0.015f);
			if(enemy.barHitpoint < enemy.hitpoint){
				enemy.barHitpoint = enemy.hitpoint;
			}
			enemyObj.barObj.transform.FindChild("On").GetComponent<Image>().fillAmount = 1.0f * enemy.barHitpoint / enemy.maxHitpoint;
		}
		else if(enemy.barHitpoint < enemy.hitpoint){
			enemy.barHitpoint += (int)(enemy.maxHitpoint * 0.015f);
			if(enemy.barHitpoint > enemy.hitpoint){
				enemy.barHitpoint = enemy.hitpoint;
			}
			enemyObj.barObj.transform.FindChild("On").GetComponent<Image>().fillAmount = 1.0f * enemy.barHitpoint / enemy.maxHitpoint;
		}
		if(enemyObj.obj.activeSelf != enemy.visible){
			enemyObj.obj.SetActive(enemy.visible);
		}
		if(enemyObj.chaObj.transform.localPosition != enemy.imagePosition){
			enemyObj.chaObj.transform.localPosition = enemy.imagePosition;
		}
		if(enemyObj.chaObj.transform.localScale != enemy.imageScale){
			enemyObj.chaObj.transform.localScale = enemy.imageScale;
		}
		if(kingObj.obj.transform.localPosition != king.position){
			kingObj.obj.transform.localPosition = king.position;
		}
		if(kingObj.obj.activeSelf != king.visible){
			kingObj.obj.SetActive(king.visible);
		}
		if(kingObj.chaObj.transform.localPosition != king.imagePosition){
			kingObj.chaObj.transform.localPosition = king.imagePosition;
		}
		if(kingObj.chaObj.transform.localScale != king.imageScale){
			kingObj.chaObj.transform.localScale = king.imageScale;
		}	
		Image imgK = kingObj.chaObj.GetComponent<Image>();
		if(imgK.sprite != rs.battleKingList[king.imageNum]){
			imgK.sprite = rs.battleKingList[king.imageNum];
			imgK.SetNativeSize();
		}
		if(okanObj.obj.activeSelf != okan.visible){
			okanObj.obj.SetActive(okan.visible);
		}
		if(okanObj.obj.transform.localPosition != okan.position){
			okanObj.obj.transform.localPosition = okan.position;
		}
		if(okanObj.chaObj.transform.localScale != okan.imageScale){
			okanObj.chaObj.transform.localScale = okan.imageScale;
		}
	}

	private int GetWalkNum(int cnt)
	{
		int num = cnt / CHA_INTERVAL;
		return num%2;
	}
	private int EpiloguePlayerWalkNum()
	{
		return epilogue? 3: 0;
	}
	private int GetKingWalkTateNum(int cnt)
	{
		int num = cnt / CHA_INTERVAL;
		return num%2;
	}
	private int GetKingWalkYokoNum(int cnt)
	{
		int num = cnt / CHA_INTERVAL;
		return num%2 + King.IMAGE_WALK_YOKO_0;
	}
	
	private bool ActionAttackEnemy(int cnt)
	{
		if(cnt == 0){
			enemyObj.effObj.SetActive(true);
			enemyObj.effObj.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
		}
		int interval = 5;
		byte alpha = 150;
		bool evenFlag = Mathf.Floor(cnt / interval) % 2 == 0;
		if(evenFlag){
			float r = 1.0f * (cnt % interval) / interval;
			byte a = (byte)(alpha * r);
			enemyObj.effObj.GetComponent<Image>().color = new Color32(255, 255, 255, a);
		}else{
			float r = 1.0f * (interval - (cnt % interval)) / interval;
			byte a = (byte)(alpha * r);
			enemyObj.effObj.GetComponent<Image>().color = new Color32(255, 255, 255, a);
		}
		if(cnt >= interval * 6)
		{
			enemyObj.effObj.SetActive(false);
			return false;
		}
		return true;
	}
	private bool ActionDefeatEnemy(int cnt)//激しく消える
	{
		if(cnt == 0){
			SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_BOSS_DIE);
		}
		if(cnt <= 70){
			//点滅し続ける
			bool oddFlag = Mathf.Floor(cnt / 10) % 2 == 1;
			enemyObj.chaObj.SetActive(oddFlag);
		}else{
			//徐々に透明になる
			float a = enemyObj.chaObj.GetComponent<Image>().color.a;
			a -= 0.01f;
			enemyObj.chaObj.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, a);
			if(a <= 0.0f)
			{
				return false;
			}
		}
		return true;
	}
	private bool ActionExplosion(int cnt)
	{
		if(explosion == null){
			return false;
		}
		if(cnt == 0){
			explosion.SetActive(true);
			SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_EXPLOSION);
		}
		explosion.transform.localScale += Vector3.one * 0.015f;
		float a = explosion.GetComponent<Image>().color.a;
		a -= 0.015f;
		explosion.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, a);
		if(a <= 0.0f)
		{
			explosion.SetActive(false);
			return false;
		}
		return true;
	}
	private bool ActionBarrier(int cnt)
	{
		if(barrier == null){
			return false;
		}
		if(cnt == 0){
			barrier.SetActive(true);
			barrier.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
			SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_BARRIRE);
		}
		float a = barrier.GetComponent<Image>().color.a;
		a += 0.01f;
		barrier.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, a);
		if(a >= 1.0f)
		{
			return false;
		}
		return true;
	}
	private bool ActionChangeSkyColor()
	{
		float gb = background.GetComponent<Image>().color.b;
		gb -= 0.005f;
		background.GetComponent<Image>().color = new Color(1.0f, gb, gb);
		if(gb <= 0.5f)
		{
			return false;
		}
		return true;
	}
	private bool ActionShakeGround(int cnt)
	{
		Vector3 pos;
		bool b;
		if(cnt > 20){
			pos = Vector3.zero;
			b = false;
		}else if(cnt > 15){
			pos = new Vector3(-10, 10);
			b = true;
		}else if(cnt > 10){
			pos = new Vector3(10, -10);
			b = true;
		}else if(cnt > 5){
			pos = new Vector3(-10, -10);
			b = true;
		}else{
			pos = new Vector3(10, 10);
			b = true;
		}
		background.transform.localPosition = pos;
		character.transform.localPosition = pos;
		return b;
	}
	private bool ActionFrame(int cnt)
	{
		if(cnt == 0){
			initFramePos = frame.transform.localPosition;
			initFrameBackPos = frameBack.transform.localPosition;
		}
		Vector3 pos;
		bool b;
		if(cnt > 20){
			pos = Vector3.zero;
			b = false;
		}else if(cnt > 15){
			pos = new Vector3(-10, 10);
			b = true;
		}else if(cnt > 10){
			pos = new Vector3(10, -10);
			b = true;
		}else if(cnt > 5){
			pos = new Vector3(-10, -10);
			b = true;
		}else{
			pos = new Vector3(10, 10);
			b = true;
		}
		frame.transform.localPosition = initFramePos + pos;
		frameBack.transform.localPosition = initFrameBackPos + pos;
		return b;
	}
	private bool ActionOutline(int cnt)
	{
		if(cnt == 0){
			for(int i = 0; i < 2; i++){
				int index = (outlineTextIndex + i) % 2;
				outlineTextChildList[index].transform.localPosition = new Vector3(0, -1720 + 1720 * i);
			}
		}else{
			//移動
			for(int i = 0; i < 2; i++){
				outlineTextChildList[i].transform.localPosition += new Vector3(0, 2, 0);
			}
			bool endFlag = false;
			if(outlineAllFlag){
				outlineAllFlag = false;
				endFlag = true;
			}
			//後ろの文章のy座標が0になったら終了
			if(outlineTextChildList[outlineTextIndex].transform.localPosition.y >= 0){
				endFlag = true;
			}
			//終了処理
			if(endFlag){
				for(int i = 0; i < 2; i++){
					int index = (outlineTextIndex + i) % 2;
					outlineTextChildList[index].transform.localPosition = new Vector3(0, 1720 * i);
				}
				return false;
			}
		}
		return true;
	}
	private bool ActionOutlineCover(int cnt)
	{
		float a = outlineCoverChild.GetComponent<Image>().color.a;
		a -= 0.015f;
		outlineCoverChild.GetComponent<Image>().color = new Color(0.0f, 0.0f, 0.0f, a);
		for(int i = 0; i < 2; i++){
			outlineTextChildList[i].GetComponent<Text>().color =  new Color(1.0f, 1.0f, 1.0f, a);
		}
		if(a <= 0.0f)
		{
			return false;
		}
		return true;
	}
	private void SetWindowColor(bool crisis)
	{
		Color color;
		if(crisis){
			color = new Color32(255, 100, 0, 255);
		}else{
			color = Color.white;
		}
		frame.GetComponent<Text>().color = color;
		plate.GetComponent<Text>().color = color;
		frameBack.GetComponent<Image>().color = color;
		plateBack.GetComponent<Image>().color = color;
	}

	private void ResetTutorial()
	{
		tutorial.transform.FindChild("Magicalroad(Image)").gameObject.SetActive(false);
		tutorial.transform.FindChild("Flick(Image)").gameObject.SetActive(false);
		tutorial.transform.FindChild("FlickBaggageLeft(Image)").gameObject.SetActive(false);
		tutorial.transform.FindChild("FlickBaggageRight(Image)").gameObject.SetActive(false);
	}
	private void SetTutorialArrow(Vector3 pos)
	{
		GameObject arrowObj = tutorial.transform.FindChild("Flick(Image)").gameObject;
		arrowObj.SetActive(true);
		arrowObj.transform.localPosition = pos;
		iTween.Stop(arrowObj);
		iTween.MoveTo(arrowObj, iTween.Hash("y", pos.y - 70, "time", 1.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}
	private void SetTutorialArrow2()
	{
		GameObject arrowObj;
		Vector3 pos;

		arrowObj = tutorial.transform.FindChild("FlickBaggageLeft(Image)").gameObject;
		arrowObj.SetActive(true);
		pos = new Vector3(-50, 50);
		arrowObj.transform.localPosition = pos;
		iTween.MoveTo(arrowObj, iTween.Hash("x", pos.x - 50, "time", 1.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));

		arrowObj = tutorial.transform.FindChild("FlickBaggageRight(Image)").gameObject;
		arrowObj.SetActive(true);
		pos = new Vector3(50, 50);
		arrowObj.transform.localPosition = pos;
		iTween.MoveTo(arrowObj, iTween.Hash("x", pos.x + 50, "time", 1.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}

	void OnDestroy()
	{
		iTween.Stop();
	}
}
