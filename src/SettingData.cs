/*
 * Holds the game's fixed tuning data as static tables: per-level values, prices and upgrade text
 * for three upgrade tracks, per-chapter settings and weighted spawn tables keyed 0 to 4, character
 * id lists, a level table, share-message templates, and records for collectible goods and
 * monsters. Nothing here computes anything. The tables line up only through shared indexes and
 * keys, so one level index or chapter number selects matching rows across several tables. Monster
 * keys run 0 to 16 and boss keys 17 to 21, so the two dictionaries together cover 0 to 21 without
 * overlap, while the level table covers keys 1 to 99 and throws KeyNotFoundException through its
 * indexer for any other level. Every field except the consts is a public static mutable array or
 * collection, so a change made at runtime is seen by every reader for the rest of the session.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Hashtable values are boxed, and their boxed types differ between rows. Chapter 0 stores
/// specialPer as the int 2 while chapter 1 stores the float 1.5f, and goods store price as a string
/// but score as an int, so a direct unboxing cast such as (float)table["specialPer"] throws
/// InvalidCastException on an int, whereas Convert.ToSingle accepts both. Goods with ids 16 to 25
/// have no probability key, so the Hashtable indexer returns null for them. The fever weights add
/// up to 100 in every chapter, for example 40 + 50 + 10 in chapter 3.
/// </summary>
public class SettingData {

	/// <summary>
	/// These three values also appear as float literals in the keys of chapterFeverSpeedList (0.5f,
	/// 0.75f, 0.9f). Those keys are written out rather than taken from the constants, so changing a
	/// constant here leaves the keys as they were. A lookup by the changed constant then finds no
	/// entry, because Dictionary&lt;float,int&gt; matches keys by exact value.
	/// </summary>
	public const float FEVER_SPEED_HIGH = 0.9f;
	/// <summary>
	/// Chapter 4's interval entry in chapterDataList references this constant, so changing it also
	/// changes that chapter's interval, while chapters 0 to 3 use their own literals.
	/// </summary>
	public const float FEVER_SPEED_MIDDLE = 0.75f;
	/// <summary>
	/// As a const this value is inlined into every compiled use, so other assemblies see a change
	/// only after they are rebuilt.
	/// </summary>
	public const float FEVER_SPEED_LOW = 0.5f;

	//2014.07.06 回収数上限値
	public static int[] dropCountMaxList = {5,10,15,20,25,30,35,40,45,50};
	//属性速度上限値
	public static float[] speedMaxLevelList= {0.5f,0.65f,0.8f,0.95f,1.1f,1.25f,1.5f,2.0f,2.5f,3.0f};
	//属性速度下限値
	public static float[] speedMinLevelList= {0.05f,0.1f,0.15f,0.2f,0.25f,0.3f,0.4f,0.6f,0.8f,1.0f};
	//ブレーキ速度
	public static float[] accelBrakeLevelList = {-0.008f,-0.0075f,-0.007f,-0.0065f,-0.006f,-0.0055f,-0.005f,-0.0045f,-0.004f,-0.0035f};
	//継続時間
	public static float[] continuationMaxTimeLevelList = {0.5f,1f,2f,4f,6f,8f,10f,15f,20f,30f};

	/// <summary>
	/// Each cost list has nine entries while the per-level value lists have ten, which gives one
	/// cost per step between consecutive levels. The description at index i pairs level i with
	/// level i+1: for example, index 0 of the cage text reads 5 → 10, matching dropCountMaxList[0]
	/// and [1]. Indexing a cost list with 9, the top level, throws IndexOutOfRangeException.
	/// </summary>
	public static int[] motorLevelNeedMoneyList = {5000,50000,100000,250000,600000,1500000,3500000,8500000,18800000};
	/// <summary>
	/// The three cost lists hold identical numbers but are separate arrays, so changing one track's
	/// prices means editing only that list, and the other two stay as they are.
	/// </summary>
	public static int[] oilLevelNeedMoneyList = {5000,50000,100000,250000,600000,1500000,3500000,8500000,18800000};
	/// <summary>
	/// Costs rise from 5000 to 18800000. Even the sum of all nine entries (33305000) stays far
	/// below int's maximum of about 2.1 billion, so totalling them cannot overflow.
	/// </summary>
	public static int[] cageLevelNeedMoneyList = {5000,50000,100000,250000,600000,1500000,3500000,8500000,18800000};

	/// <summary>
	/// The speeds in this text are speedMaxLevelList and speedMinLevelList multiplied by 100 and
	/// written out by hand. Index 0 reads 50 → 65 and 5 → 10, taken from 0.5f → 0.65f and 0.05f →
	/// 0.1f, so editing either value list means editing these strings as well. The tenth entry is
	/// the text for the top level, where no further step exists.
	/// </summary>
	public static string[] motorLevelDescriptionList = {
		"传送带的\n最低速度和最高速度提升\n　最高速度：50 → 65km/h\n　最低速度：5 → 10km/h",
		"传送带的\n最低速度和最高速度提升\n　最高速度：65 → 80km/h\n　最低速度：10 → 15km/h",			
		"传送带的\n最低速度和最高速度提升\n　最高速度：80 → 95km/h\n　最低速度：15 → 20km/h",
		"传送带的\n最低速度和最高速度提升\n　最高速度：95 → 110km/h\n　最低速度：20 → 25km/h",
		"传送带的\n最低速度和最高速度提升\n　最高速度：110 → 125km/h\n　最低速度：25 → 30km/h",
		"传送带的\n最低速度和最高速度提升\n　最高速度：125 → 150km/h\n　最低速度：30 → 40km/h",
		"传送带的\n最低速度和最高速度提升\n　最高速度：150 → 200km/h\n　最低速度：40 → 60km/h",
		"传送带的\n最低速度和最高速度提升\n　最高速度：200 → 250km/h\n　最低速度：60 → 80km/h",
		"传送带的\n最低速度和最高速度提升\n　最高速度：250 → 300km/h\n　最低速度：80 → 100km/h",
		"属性等级已达最大。\n　最高速度：300km/h\n　最低速度：100km/h"
	};
	/// <summary>
	/// The seconds shown are continuationMaxTimeLevelList values from index 1 onward. Entry i names
	/// list[i+1] as its target: the first entry shows only +1 (the 1f at index 1) and leaves out
	/// the 0.5f at index 0, +1 → +2 pairs indexes 1 and 2, and so on up to +20 → +30. The last
	/// entry states the top value of 30.
	/// </summary>
	public static string[] oilLevelDescriptionList = {
		"传送带的\n最高速度的持续时间提升\n\n　持续时间：+1秒",
		"传送带的\n最高速度的持续时间提升\n\n　持续时间：+1 → +2秒",			
		"传送带的\n最高速度的持续时间提升\n\n　持续时间：+2 → +4秒",
		"传送带的\n最高速度的持续时间提升\n\n　持续时间：+4 → +6秒",
		"传送带的\n最高速度的持续时间提升\n\n　持续时间：+6 → +8秒",
		"传送带的\n最高速度的持续时间提升\n\n　持续时间：+8 → +10秒",
		"传送带的\n最高速度的持续时间提升\n\n　持续时间：+10 → +15秒",
		"传送带的\n最高速度的持续时间提升\n\n　持续时间：+15 → +20秒",
		"传送带的\n最高速度的持续时间提升\n\n　持续时间：+20 → +30秒",
		"耐力等级已达最大。\n\n　持续时间： +30秒"
	};
	/// <summary>
	/// Capacities match dropCountMaxList, with entry i showing list[i] → list[i+1] from 5 → 10 up
	/// to 45 → 50, and the last entry stating the top value of 50. As in the other two description
	/// lists, the text is typed by hand and not generated from the numbers.
	/// </summary>
	public static string[] cageLevelDescriptionList = {
		"栅栏的魔物收容数提升\n\n\n　収容数：5 → 10个",
		"栅栏的魔物收容数提升\n\n\n　収容数：10 → 15个",			
		"栅栏的魔物收容数提升\n\n\n　収容数：15 → 20个",
		"栅栏的魔物收容数提升\n\n\n　収容数：20 → 25个",
		"栅栏的魔物收容数提升\n\n\n　収容数：25 → 30个",
		"栅栏的魔物收容数提升\n\n\n　収容数：30 → 35个",
		"栅栏的魔物收容数提升\n\n\n　収容数：35 → 40个",
		"栅栏的魔物收容数提升\n\n\n　収容数：40 → 45个",
		"栅栏的魔物收容数提升\n\n\n　収容数：45 → 50个",
		"属性等级已达最大。\n\n　収容数：50个"
	};

	//2014.03.08 チャプターごとの設定値
	public static Dictionary<int,Hashtable> chapterDataList = new Dictionary<int,Hashtable>(){
		{0,new Hashtable(){
			{"goalMeter",5},		//ゲージ容量
			{"interval",0.1f},		//アイテム出現
			{"flicker",0.5f},		//残量表示点滅スピード
			{"specialPer",2}		//スペシャル確率
		}},
		{1,new Hashtable(){
			{"goalMeter",150},		//ゲージ容量
			{"interval",0.25f},		//アイテム出現
			{"flicker",0.25f},		//残量表示点滅スピード
			{"specialPer",1.5f}		//スペシャル確率
		}},
		{2,new Hashtable(){
			{"goalMeter",600},		//ゲージ容量
			{"interval",0.4f},		//アイテム出現
			{"flicker",0.143f},		//残量表示点滅スピード
			{"specialPer",1.2f}		//スペシャル確率
		}},
		{3,new Hashtable(){
			{"goalMeter",1500},		//ゲージ容量
			{"interval",0.55f},		//アイテム出現
			{"flicker",0.075f},		//残量表示点滅スピード
			{"specialPer",1}		//スペシャル確率
		}},
		{4,new Hashtable(){
			{"goalMeter",4500},		//ゲージ容量
			{"interval",FEVER_SPEED_MIDDLE},		//アイテム出現
			{"flicker",0.02f},		//残量表示点滅スピード
			{"specialPer",1}		//スペシャル確率
		}}
	};

	//ゲーム進行に対してのFEVERの速度確率リスト
	public static Dictionary<int, Dictionary<float,int>> chapterFeverSpeedList = new Dictionary<int,Dictionary<float, int>>(){
		{0,new Dictionary<float, int>(){
			{0.5f,100}
		}},
		{1,new Dictionary<float, int>(){
			{0.5f,80},
			{0.75f,20}
		}},
		{2,new Dictionary<float, int>(){
			{0.5f,60},
			{0.75f,40}
		}},
		{3,new Dictionary<float, int>(){
			{0.5f,40},
			{0.75f,50},
			{0.9f,10}
		}},
		{4,new Dictionary<float, int>(){
			{0.5f,10},
			{0.75f,60},
			{0.9f,30}
		}}									
	};

	//ゲーム進行に対してのアイテムの出現比率
	public static Dictionary<int,Dictionary<int,int>> chapterBaggageIdList = new Dictionary<int,Dictionary<int,int>>{
		{0,new Dictionary<int,int>(){
			{0,200},
			{1,250},
			{2,300},
			{3,350},
			{8,2000},
			{17,10000},
			{30,1000}
		}},
		{1,new Dictionary<int,int>(){
			{0,300},
			{1,350},
			{2,400},
			{4,500},
			{5,600},
			{6,700},
			{8,4000},
			{14,1400},
			{18,20000},
			{30,2000}
		}},
		{2,new Dictionary<int,int>(){
			{1,450},
			{3,550},
			{4,600},
			{5,700},
			{7,900},
			{8,6000},
			{9,1000},
			{15,1600},
			{19,30000},
			{30,3000}
		}},
		{3,new Dictionary<int,int>(){	
			{0,500},
			{2,600},
			{4,700},
			{5,800},
			{6,900},
			{8,8000},
			{10,1100},
			{12,1400},
			{16,1800},
			{20,40000},
			{30,4000}
		}},
		{4,new Dictionary<int,int>(){
			{0,600},	
			{1,650},
			{2,700},
			{3,750},
			{4,800},
			{5,900},
			{6,1000},
			{7,1100},
			{8,10000},
			{9,1200},
			{10,1300},
			{11,1400},
			{12,1500},
			{13,1600},
			{14,1700},
			{15,1800},
			{16,1900},
			{21,50000},
			{30,5000}
		}}
	};
	
	/// <summary>
	/// Keyed by chapter 0 to 4 like the chapter tables above. Each chapter's list starts with the
	/// whole list of the chapter before and then appends ids, giving lengths 2, 3, 5, 7 and 8, so
	/// chapter 4 contains each id from 0 to 7 once. A chapter key outside 0 to 4 throws
	/// KeyNotFoundException through the indexer.
	/// </summary>
	public static Dictionary<int, List<int>> heroIdList = new Dictionary<int, List<int>>(){
		{0,new List<int>(){1,2}},
		{1,new List<int>(){1,2,0}},
		{2,new List<int>(){1,2,0,4,6}},
		{3,new List<int>(){1,2,0,4,6,3,5}},
		{4,new List<int>(){1,2,0,4,6,3,5,7}}
	};
	
	
	/// <summary>
	/// Built the same way as heroIdList, with the same length for each chapter. New ids arrive in a
	/// different order (4 and 5, then 6 and 7, then 3), so the two lists agree only on their first
	/// four positions (1, 2, 0, 4) and cannot share an index mapping beyond them.
	/// </summary>
	public static Dictionary<int, List<int>> heroineIdList = new Dictionary<int, List<int>>(){
		{0,new List<int>(){1,2}},
		{1,new List<int>(){1,2,0}},
		{2,new List<int>(){1,2,0,4,5}},
		{3,new List<int>(){1,2,0,4,5,6,7}},
		{4,new List<int>(){1,2,0,4,5,6,7,3}}
	};

	//万倍にしてます
	public static Dictionary<int, int> braveLevelList = new Dictionary<int, int>(){
		{1,0},
		{2,2},
		{3,6},
		{4,11},
		{5,18},
		{6,27},
		{7,37},
		{8,49},
		{9,63},
		{10,79},
		{11,97},
		{12,117},
		{13,138},
		{14,162},
		{15,188},
		{16,216},
		{17,246},
		{18,278},
		{19,312},
		{20,348},
		{21,387},
		{22,428},
		{23,471},
		{24,516},
		{25,564},
		{26,614},
		{27,666},
		{28,720},
		{29,777},
		{30,836},
		{31,898},
		{32,962},
		{33,1028},
		{34,1097},
		{35,1169},
		{36,1242},
		{37,1318},
		{38,1397},
		{39,1478},
		{40,1562},
		{41,1648},
		{42,1737},
		{43,1828},
		{44,1922},
		{45,2018},
		{46,2117},
		{47,2219},
		{48,2323},
		{49,2429},
		{50,2539},
		{51,2651},
		{52,2765},
		{53,2883},
		{54,3002},
		{55,3125},
		{56,3250},
		{57,3378},
		{58,3509},
		{59,3642},
		{60,3778},
		{61,3917},
		{62,4059},
		{63,4203},
		{64,4350},
		{65,4500},
		{66,4652},
		{67,4808},
		{68,4966},
		{69,5127},
		{70,5291},
		{71,5457},
		{72,5626},
		{73,5799},
		{74,5974},
		{75,6151},
		{76,6332},
		{77,6516},
		{78,6702},
		{79,6891},
		{80,7084},
		{81,7279},
		{82,7477},
		{83,7678},
		{84,7881},
		{85,8088},
		{86,8298},
		{87,8510},
		{88,8726},
		{89,8944},
		{90,9165},
		{91,9390},
		{92,9617},
		{93,9847},
		{94,10080},
		{95,10317},
		{96,10556},
		{97,10798},
		{98,11043},
		{99,11291}
	};


	/// <summary>
	/// Title used for local notifications, held separately from the message list below.
	/// </summary>
	public static string localNotificationTitle = "";
	/// <summary>
	/// Fixed at four entries, so any index outside 0 to 3 throws IndexOutOfRangeException, and
	/// another message needs another element here.
	/// </summary>
	public static string[] localNotificationMessageList = new string[]{
		"",
		"",
		"",
		""
	};

	/// <summary>
	/// Each token occurs verbatim inside its matching share texts below, within 【】 or 『』, so a name
	/// can be put in with string.Replace(socialItemName, name). Renaming a token means editing
	/// those texts as well.
	/// </summary>
	public const string socialItemName = "ITEM_NAME";
	/// <summary>
	/// Occurs in both monster share texts, inside 【】.
	/// </summary>
	public const string socialMonsterName = "MONSTER_NAME";
	/// <summary>
	/// Occurs in both story share texts, between 『 and 』.
	/// </summary>
	public const string socialStoryTitle = "TITLE_NAME";

	//2014.06.30 シェアボタン用ツイートテキスト
	public static string socialItemTwitterText = "【ITEM_NAME】get！\nhttp://share.example/app\n #魔王宅急便 \n\n　";
	/// <summary>
	/// Each share text comes as a Twitter and a LINE variant. The Twitter ones end with a hashtag
	/// line, while the LINE ones carry a fixed descriptive sentence instead. Trailing runs of
	/// full-width spaces are part of the literals and count toward their length.
	/// </summary>
	public static string socialItemLineText = "【ITEM_NAME】get！\n帮着国王去打倒魔王，顺便处理路上的魔物。\nhttp://share.example/app\n　　　　　　　　　　　　　　　　";
	/// <summary>
	/// Monster variant of the item pair, carrying socialMonsterName in place of socialItemName.
	/// </summary>
	public static string socialMonsterTwitterText = "【MONSTER_NAME】图鉴登陆\nhttp://share.example/app\n #魔王宅急便 \n\n　　";
	public static string socialMonsterLineText = "【MONSTER_NAME】图鉴登陆\n帮着国王去打倒魔王，顺便处理路上的魔物。\nhttp://share.example/app\n　　　　　　　　　　　　　　　　　";
	/// <summary>
	/// The story variants wrap their token in 『』 rather than the 【】 used by the item and monster
	/// texts, so code that searches for the token alone matches all three kinds.
	/// </summary>
	public static string socialStoryTwitterText = "带着国王消灭了boss『TITLE_NAME』clear！\n「解除世界危机的勇者（兄和妹）」（国王说的）\nhttp://share.example/app\n #魔王宅急便 　　　　　　　　";
	public static string socialStoryLineText = "寄到了boss『TITLE_NAME』clear！\n帮着国王去打倒魔王，顺便处理路上的魔物。\nhttp://share.example/app　　　　　　　　　　　　　";

	/// <summary>
	/// Five entries, one for each chapter key 0 to 4. Entries 0, 3 and 4 are the matching
	/// storyTitle entries below with a full-width chapter label in front, so the two arrays are
	/// kept in step by hand and must be edited together.
	/// </summary>
	public static string[] socialStoryTitleList = {
		"第１章　四天王狮身鹰面兽　",
		"",
		"",
		"第４章　四天王地狱三头猫　",
		"第５章　魔王路西法　　"
	};

	//ストーリー挿し絵タイトル
	public static string[] storyTitle = {
		"四天王狮身鹰面兽　",
		"",
		"",
		"四天王地狱三头猫　",
		"魔王路西法　　"
	};

	//回収アイテム
	public static Hashtable[] collectionGoodsList = new Hashtable[]{
		new Hashtable(){
			{"id",0},
			{"name","治愈叶"},
			{"description",""},
			{"hint","随机出现　"},
			{"price","10"},
			{"score",1},
			{"limit","none"},
			{"probability",100}
		},
		new Hashtable(){
			{"id",1},
			{"name",""},
			{"description",""},
			{"hint","随机出现　"},
			{"price","50"},
			{"score",1},
			{"limit","none"},
			{"probability",100}
		},
		new Hashtable(){
			{"id",2},
			{"name",""},
			{"description",""},
			{"hint","随机出现　"},
			{"price","100"},
			{"score",1},
			{"limit","none"},
			{"probability",100}
		},
		new Hashtable(){
			{"id",3},
			{"name","棍棒　　"},
			{"description",""},
			{"hint","随机出现　"},
			{"price","250"},
			{"score",2},
			{"limit","none"},
			{"probability",90}
		},
		new Hashtable(){
			{"id",4},
			{"name","木盾　　"},
			{"description",""},
			{"hint","随机出现　"},
			{"price","300"},
			{"score",2},
			{"limit","none"},
			{"probability",90}
		},
		new Hashtable(){
			{"id",5},
			{"name",""},
			{"description",""},
			{"hint","随机出现　"},
			{"price","30000"},
			{"score",4},
			{"limit","none"},
			{"probability",40}
		},
		new Hashtable(){
			{"id",6},
			{"name",""},
			{"description",
"破坏力很大但是太重了拿着很费体力。所以说冒险的人都不是很喜欢、还有环境破坏等社会问题。…还有杂志写过「传闻用锤子的都是大叔」等新闻。当年还有电视剧的名字就叫『老罗锤子』，自打脸的剧情相当有意思。\n　　　　　　　　　　　　　　　　　　　　　　　　　　　　"},
			{"hint","随机出现　"},
			{"price","650"},
			{"score",2},
			{"limit","none"},
			{"probability",90}
		},
		new Hashtable(){
			{"id",7},
			{"name","双刃斧　　"},
			{"description",""},
			{"hint","随机出现　"},
			{"price","800"},
			{"score",3},
			{"limit","none"},
			{"probability",70}
		},
		new Hashtable(){
			{"id",8},
			{"name",""},
			{"description",
"作为盾牌很坚固，而且还可以当铁板做烤肉、「注意不要让油撒的到处都是哦♪」喜欢吃肉的妹子在这里很有人气。\n烤肉的时候，甜党和咸党最好不要在「肉该吃什么味道」争吵起来、要像辣党一样默默的全吃光就好。\n　　　　　　　　　　　　　　　　　　　　　　　　　　　　"},
			{"hint","随机出现　"},
			{"price","1000"},
			{"score",3},
			{"limit","none"},
			{"probability",70}
		},
		new Hashtable(){
			{"id",9},
			{"name",""},
			{"description",""},
			{"hint","随机出现　"},
			{"price","1200"},
			{"score",4},
			{"limit","none"},
			{"probability",40}
		},
		new Hashtable(){
			{"id",10},
			{"name",""},
			{"description",""},
			{"hint","随机出现　"},
			{"price","29900"},
			{"score",3},
			{"limit","none"},
			{"probability",70}
		},
		new Hashtable(){
			{"id",11},
			{"name",""},
			{"description",""},
			{"hint","随机出现　"},
			{"price","2500"},
			{"score",3},
			{"limit","none"},
			{"probability",70}
		},
		new Hashtable(){
			{"id",12},
			{"name",""},
			{"description",
"因为之前的铠甲都是平平的铁板，所以军队中流行在铠甲上贴上二次元美少女，这种叫做「痛铠」的行为在士兵中间非常流行。但是这时有个孩子特立独行，非常看不起那些萌豚士兵、便把自己的铠甲全部涂成了黑色、「感觉就像黑武士一样！」。\n　　　　　　　　　　　　　　　　　　　　　　　　　　　　"},
			{"hint","随机出现　"},
			{"price","10000"},
			{"score",4},
			{"limit","none"},
			{"probability",40}
		},
		new Hashtable(){
			{"id",13},
			{"name",""},
			{"description",
"「只要拿着这把杖你的头脑和威严就会提升200%！」这是发售时最早的广告。第二天就在宫中看见国王拿着权杖假装很威严地说「you shall not pass！」这种奇怪的话。※个人感想其实并没有什么效果・都是心理作用。\n　　　　　　　　　　　　　　　　　　　　　　　　　　　　"},
			{"hint","随机出现　"},
			{"price","298000"},
			{"score",5},
			{"limit","none"},
			{"probability",15}
		},
		new Hashtable(){
			{"id",14},
			{"name",""},
			{"description",""},
			{"hint","随机出现　"},
			{"price","400000"},
			{"score",5},
			{"limit","none"},
			{"probability",10}
		},
		new Hashtable(){
			{"id",15},
			{"name",""},
			{"description",""},
			{"hint","随机出现　"},
			{"price","450000"},
			{"score",5},
			{"limit","none"},
			{"probability",5}
		},
		new Hashtable(){
			{"id",16},
			{"name",""},
			{"description",
"物理攻击根本不行、但是和岛国东部剑士切磋还无伤胜利的「贝尔 ・格里尔斯」使用的就是这把杖。\n这个男人可以使用让人无法移动的魔法「看我发现了什么」、他可以消灭魔王吗・・・。\n　　　　　　　　　　　　　　　　　　　　　　　　　　　　"},
			{"hint",""},
			{"price","200"},
			{"score",3},
			{"limit","none"}
		},
		new Hashtable(){
			{"id",17},
			{"name",""},
			{"description",""},
			{"hint",""},
			{"price","150"},
			{"score",3},
			{"limit","none"}
		},
		new Hashtable(){
			{"id",18},
			{"name",""},
			{"description",""},
			{"hint",""},
			{"price","900"},
			{"score",3},
			{"limit","none"}
		},
		new Hashtable(){
			{"id",19},
			{"name",""},
			{"description",""},
			{"hint",""},
			{"price","350000"},
			{"score",5},
			{"limit","none"}
		},
		new Hashtable(){
			{"id",20},
			{"name",""},
			{"description",""},
			{"hint","twitter、facebook、LINE\n分享过5次的　　"},
			{"price","8000"},
			{"score",4},
			{"limit","none"}
		},
		new Hashtable(){
			{"id",21},
			{"name",""},
			{"description",
"方便铸造所以量产的笨重巨剑、本来是打击系武器却非要用锤击。\n东部岛国脸上有十字伤疤的武士「宫本武藏」对拿剑的剑士说出了『懒得杀你』、现在想想也对，一个连剑都挥不动的人，跟他拼命有什么意义呢。\n　　　　　　　　　　　　　　　　　　　　　　　　　　　　"},
			{"hint",""},
			{"price","400"},
			{"score",2},
			{"limit","none"}
		},
		new Hashtable(){
			{"id",22},
			{"name","奇怪的叶子　　"},
			{"description",""},
			{"hint","[12:00-13:00]的时间带\n出现　　　　"},
			{"price","1500"},
			{"score",4},
			{"limit","none"}
		},
		new Hashtable(){
			{"id",23},
			{"name",""},
			{"description",""},
			{"hint","勇者(兄)和勇者(妹)的Lv\n40以上　　　　"},
			{"price","1000000"},
			{"score",5},
			{"limit","none"}
		},
		new Hashtable(){
			{"id",24},
			{"name","比基尼泳衣　　"},
			{"description",""},
			{"hint","传送带的速度\n200km/h以上持续200秒左右　　　　　　"},
			{"price","300000"},
			{"score",5},
			{"limit","none"}
		},
		new Hashtable(){
			{"id",25},
			{"name",""},
			{"description",""},
			{"hint","？？？"},
			{"price","2990000"},
			{"score",5},
			{"limit","none"}
		}
	};

	//回収モンスター(一般)
	public static Dictionary<int, Hashtable> collectionMonsterList = new Dictionary<int, Hashtable>(){
		{0,new Hashtable(){
			{"name","史莱姆　"},
			{"description",""},
			{"hint","？？？"},
			{"HP",80},
			{"MP",0},
			{"clever",20},
			{"attack",25},
			{"defense",25},
			{"speed",30}
		}},
		{1,new Hashtable(){
			{"name","妖精　　"},
			{"description",""},
			{"hint","？？？"},
			{"HP",100},
			{"MP",0},
			{"clever",50},
			{"attack",35},
			{"defense",20},
			{"speed",35}
		}},
		{2,new Hashtable(){
			{"name",""},
			{"description",""},
			{"hint","？？？"},
			{"HP",120},
			{"MP",50},
			{"clever",30},
			{"attack",50},
			{"defense",30},
			{"speed",40}
		}},
		{3,new Hashtable(){
			{"name",""},
			{"description",""},
			{"hint","？？？"},
			{"HP",150},
			{"MP",50},
			{"clever",15},
			{"attack",45},
			{"defense",50},
			{"speed",30}
		}},
		{4,new Hashtable(){
			{"name",""},
			{"description",""},
			{"hint","？？？"},
			{"HP",250},
			{"MP",80},
			{"clever",20},
			{"attack",80},
			{"defense",75},
			{"speed",60}
		}},
		{5,new Hashtable(){
			{"name",""},
			{"description",""},
			{"hint","？？？"},
			{"HP",150},
			{"MP",150},
			{"clever",60},
			{"attack",70},
			{"defense",45},
			{"speed",35}
		}},
		{6,new Hashtable(){
			{"name","僵尸　　"},
			{"description",""},
			{"hint","？？？"},
			{"HP",300},
			{"MP",50},
			{"clever",30},
			{"attack",80},
			{"defense",90},
			{"speed",20}
		}},
		{7,new Hashtable(){
			{"name",""},
			{"description",""},
			{"hint","？？？"},
			{"HP",250},
			{"MP",100},
			{"clever",50},
			{"attack",100},
			{"defense",150},
			{"speed",40}
		}},
		{8,new Hashtable(){
			{"name",""},
			{"description",""},
			{"hint","？？？"},
			{"HP",80},
			{"MP",200},
			{"clever",30},
			{"attack",100},
			{"defense",50},
			{"speed",750}
		}},
		{9,new Hashtable(){
			{"name","诅咒玩偶　　"},
			{"description",""},
			{"hint","？？？"},
			{"HP",350},
			{"MP",250},
			{"clever",90},
			{"attack",120},
			{"defense",150},
			{"speed",150}
		}},
		{10,new Hashtable(){
			{"name","幽灵　　"},
			{"description",
"披着床单的幽灵，因为看不见素颜所以不知道长什么样、据说是1000年难遇的美少女、这个世界中有学者一直在研究素颜究竟是什么样。\n【国王笔记】勇者(兄)一直非常没有干劲啊，还说不想干了，不知道是不是真的…\n　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　　"},
			{"hint","？？？"},
			{"HP",400},
			{"MP",300},
			{"clever",110},
			{"attack",150},
			{"defense",100},
			{"speed",150}
		}},
		{11,new Hashtable(){
			{"name","骷髅骑士　　"},
			{"description",""},
			{"hint","？？？"},
			{"HP",600},
			{"MP",150},
			{"clever",100},
			{"attack",300},
			{"defense",250},
			{"speed",200}
		}},
		{12,new Hashtable(){
			{"name","傀儡魔导　　"},
			{"description",""},
			{"hint","？？？"},
			{"HP",300},
			{"MP",550},
			{"clever",200},
			{"attack",350},
			{"defense",100},
			{"speed",200}
		}},
		{13,new Hashtable(){
			{"name",""},
			{"description",""},
			{"hint","？？？"},
			{"HP",800},
			{"MP",450},
			{"clever",350},
			{"attack",200},
			{"defense",200},
			{"speed",300}
		}},
		{14,new Hashtable(){
			{"name",""},
			{"description",""},
			{"hint","？？？"},
			{"HP",1300},
			{"MP",200},
			{"clever",150},
			{"attack",250},
			{"defense",150},
			{"speed",300}
		}},
		{15,new Hashtable(){
			{"name",""},
			{"description",""},
			{"hint","？？？"},
			{"HP",1800},
			{"MP",250},
			{"clever",250},
			{"attack",250},
			{"defense",300},
			{"speed",100}
		}},
		{16,new Hashtable(){
			{"name",""},
			{"description",""},
			{"hint","？？？"},
			{"HP",2500},
			{"MP",100},
			{"clever",100},
			{"attack",200},
			{"defense",450},
			{"speed",200}
		}}
	};

	//回収はボス(4天王&魔王)
	public static Dictionary<int, Hashtable> collectionMonsterBossList = new Dictionary<int, Hashtable>(){
		{17,new Hashtable(){
			{"name","狮身鹰面兽　"},
			{"description",""},
			{"hint","？？？"},
			{"HP",15000},
			{"MP",350},
			{"clever",250},
			{"attack",400},
			{"defense",300},
			{"speed",500}
		}},
		{18,new Hashtable(){
			{"name",""},
			{"description",""},
			{"hint","？？？"},
			{"HP",18000},
			{"MP",400},
			{"clever",110},
			{"attack",350},
			{"defense",400},
			{"speed",450}
		}},
		{19,new Hashtable(){
			{"name",""},
			{"description",""},
			{"hint","？？？"},
			{"HP",35000},
			{"MP",700},
			{"clever",400},
			{"attack",600},
			{"defense",850},
			{"speed",150}
		}},
		{20,new Hashtable(){
			{"name","地狱三头猫　　"},
			{"description",""},
			{"hint","？？？"},
			{"HP",50000},
			{"MP",650},
			{"clever",650},
			{"attack",900},
			{"defense",500},
			{"speed",350}
		}},
		{21,new Hashtable(){
			{"name","魔王路西法　　"},
			{"description",""},
			{"hint","？？？"},
			{"HP",80000},
			{"MP",950},
			{"clever",600},
			{"attack",850},
			{"defense",650},
			{"speed",400}
		}}
	};
}
