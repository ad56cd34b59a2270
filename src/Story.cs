/*
 * Declares only constants and fields for the Unity MonoBehaviour partial class Story, with no
 * methods in this file. The fields are integer codes grouped by prefix, scenario text held as
 * lists of strings, GameObject references, and ints and bools used as counters and flags. The
 * codes are plain compile-time ints. Groups that restart at zero share values, and nothing in the
 * type stops a code from one group being compared with a code from another.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public partial class Story : MonoBehaviour
{

	/// <summary>
	/// EPI_MOVE codes run 0 to 2, and the int field epiMove defaults to 0, so it starts equal to
	/// EPI_MOVE_NONE.
	/// </summary>
	const int EPI_MOVE_NONE = 0;
	const int EPI_MOVE_LAST = 1;
	const int EPI_MOVE_NEXT = 2;
	/// <summary>
	/// Both intervals are 10 but are separate constants, so changing one leaves the other alone.
	/// </summary>
	const int CHA_INTERVAL = 10;
	const int EFF_INTERVAL = 10;
	/// <summary>
	/// MOVE_TYPE codes run 0 to 3; moveType defaults to 0, which equals MOVE_TYPE_COMMON until it
	/// is assigned.
	/// </summary>
	const int MOVE_TYPE_COMMON = 0;
	const int MOVE_TYPE_CHAPTER = 1;
	const int MOVE_TYPE_TUTORIAL = 2;
	const int MOVE_TYPE_OUTLINE = 3;

	/// <summary>
	/// Each chapter group restarts at 0, so CHAPTER_COMMON_BRAVE_NORMAL, CHAPTER0_HEROINE_JUMP and
	/// CHAPTER1_ENEMY_HUKKATU all equal 0; a value only has meaning alongside the group it is
	/// checked against.
	/// </summary>
	const int CHAPTER_COMMON_BRAVE_NORMAL = 0;
	const int CHAPTER_COMMON_BRAVE_PINCH = 1;
	const int CHAPTER_COMMON_BRAVE_KAERU = 2;
	const int CHAPTER_COMMON_BRAVE_ARAWARERU = 3;
	const int CHAPTER_COMMON_ENEMY_DEFEAT = 4;
	const int CHAPTER0_HEROINE_JUMP = 0;
	const int CHAPTER0_KING_TIKAZUKU = 1;
	const int CHAPTER0_ENEMY_TIKAZUKU = 2;
	const int CHAPTER0_BRAVE_YOROKOBU = 3;
	const int CHAPTER0_DOKKIRI_SHIMAU = 4;
	const int CHAPTER0_HERO_KAKUNIN = 5;
	const int CHAPTER1_ENEMY_HUKKATU = 0;
	const int CHAPTER1_ENEMY_KING_JUMP = 1;
	const int CHAPTER1_ENEMY_JUMP = 2;
	const int CHAPTER1_CORE_OTIRU = 3;
	const int CHAPTER1_CORE_KUDAKERU = 4;
	const int CHAPTER1_CORE_EXPLOSION = 5;
	const int CHAPTER2_BRAVE_TATU = 0;
	const int CHAPTER2_ENEMY_BARRIER = 1;
	const int CHAPTER2_METEO_ARAWARERU = 2;
	const int CHAPTER2_METEO_TIKAZUKU = 3;
	const int CHAPTER2_METEO_EXPLOSION = 4;
	const int CHAPTER2_HERO_USOMETEO = 5;
	const int CHAPTER2_HERO_MODORU = 6;
	const int CHAPTER2_HEROINE_TIKAZUKU = 7;
	const int CHAPTER2_WINDOW_MODORU = 8;
	const int CHAPTER3_HERO_JUMP = 0;
	const int CHAPTER3_HEROINE_JUMP = 1;
	const int CHAPTER3_KING_JUMP = 2;
	const int CHAPTER3_OKAN_ARAWARERU = 3;
	const int CHAPTER3_OKAN_TIKAZUKU = 4;
	const int CHAPTER3_OKAN_ATTACK = 5;
	const int CHAPTER3_OKAN_KAERU = 6;
	const int CHAPTER4_KING_ATTACK = 0;
	const int CHAPTER4_KING_WARENIKAERU = 1;
	const int CHAPTER4_KING_NUGU = 2;
	const int CHAPTER4_KING_KIRU = 3;
	const int CHAPTER4_KING_KAERU = 4;
	const int CHAPTER4_HEROINE_TIKAYORU = 5;
	const int CHAPTER4_HERO_KAERU = 6;
	const int CHAPTER4_HEROINE_KAERU = 7;

	/// <summary>
	/// Tutorial page codes are not contiguous: 3, 5, 7 to 9, 11 and 12 have no name, so counting
	/// upward from 0 passes unnamed values.
	/// </summary>
	const int TUTORIAL_PAGE_0 = 0;
	const int TUTORIAL_PAGE_1 = 1;
	const int TUTORIAL_PAGE_2 = 2;
	const int TUTORIAL_PAGE_4 = 4;
	const int TUTORIAL_PAGE_6 = 6;
	const int TUTORIAL_PAGE_10 = 10;
	const int TUTORIAL_PAGE_13 = 13;
	const int TUTORIAL_PAGE_14 = 14;
	const int TUTORIAL_PAGE_15 = 15;

	/// <summary>
	/// Outline codes run from 0 to 5 without gaps, with OUTLINE_OUT last.
	/// </summary>
	const int OUTLINE_IMAGE = 0;
	const int OUTLINE_TEXT_1 = 1;
	const int OUTLINE_TEXT_2 = 2;
	const int OUTLINE_TEXT_3 = 3;
	const int OUTLINE_COVER = 4;
	const int OUTLINE_OUT = 5;

	/// <summary>
	/// These fields have no initializers, so ints start at 0, bools at false, and every List, array
	/// and GameObject reference starts null until assigned.
	/// </summary>
	Mode mode;
	int count;
	MainManager mm;
	ResourceSprite rs;
	/// <summary>
	/// Each of these is an array holding one List&lt;string&gt; per index, unlike the single lists
	/// below; both the array and each element start null.
	/// </summary>
	List<string>[] scenarioPrologueList;
	List<string>[] scenarioEpilogueList;
	List<string> scenarioLastList;
	List<string> scenarioTutorialList;
	List<string> scenarioOutlineList;
	List<string> scenarioList;
	int chapter;
	bool epilogue;
	bool manual;
	bool isOutline;
	int scenarioPage;
	int scenarioIndex;
	float stopTime;

	//物理的に必要なゲームオブジェクト
	GameObject frame;
	GameObject plate;
	GameObject pic;
	GameObject fade;
	GameObject cursor;
	GameObject frameBack;
	GameObject plateBack;
	GameObject title;
	GameObject share;
	GameObject shareBack;
	GameObject requestReview;
	GameObject background;//canvasの背面に置く用
	GameObject character;
	GameObject skip;
	GameObject tutorial;
	GameObject outline;

	bool reviewFlag;
	bool tutorialFlag;
	bool allFlag;
	bool nonStopFlag;
	bool outlineAllFlag;

	int epiMove;
	//この下の変数はエピローグ用
	Player[] playerList;
	Enemy enemy;
	King king;
	Okan okan;
	PlayerObj[] playerObjList;
	EnemyObj enemyObj;
	KingObj kingObj;
	OkanObj okanObj;
	PlayerAttack playerAttack;
	List<EnemyAttack> enemyAttackList;
	int pattern;
	int patternCount;
	int chaCount;
	int effCount;
	int attCount;
	int numCount;
	int shaCount;
	int sndCount;

	//この下の変数はチャプター移動用
	bool isChapterMove;
	int chapterMove;
	int chapterMovePattern;
	int chapterMovePatternCount;
	int moveType;
	GameObject trap;
	GameObject core;
	GameObject barrier;
	GameObject meteo;
	GameObject blow;
	GameObject explosion;
	GameObject zan;

	GameObject dokkiri;     //チャプターセレクト用
	//この下の変数はアウトライン用
	GameObject outlineCoverChild;
	GameObject[] outlineTextChildList;
	int outlineTextIndex;

	bool isMagicalroad;
	int magicalroadCount;
	/// <summary>
	/// Vector3 is a struct, so these two fields start as Vector3.zero rather than null.
	/// </summary>
	Vector3 initFramePos;
	Vector3 initFrameBackPos;

}
