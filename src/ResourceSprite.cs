/*
 * Loads every sprite the story and battle screens use from Resources/Texture once, in Awake, and
 * exposes them through the static Instance. Single sprites go through Load, and numbered series go
 * through LoadList. A missing file leaves null in its field or slot instead of failing. Because
 * Awake sets Instance, it points at the most recently created ResourceSprite.
 */
using UnityEngine;

public class ResourceSprite : MonoBehaviour
{
	public static ResourceSprite Instance;
	public Sprite monster_17;
	public Sprite monster_18;
	public Sprite monster_19;
	public Sprite monster_20;
	public Sprite monster_21;
	public Sprite battleTrap0;
	public Sprite battleTrap1;
	public Sprite battleDokkiri;
	public Sprite battleCore;
	public Sprite battleBlow;
	public Sprite battleExplosion;
	public Sprite battleBarrier;
	public Sprite battleMeteo;
	public Sprite battleZan;
	public Sprite battleKingAttack0;
	public Sprite battleKingAttack1;
	public Sprite battleKingAttack2;
	public Sprite[] battleAttackList;
	public Sprite[] numAList;
	// [hero, heroine][walk 0, walk 1, pinch, then the same three for the epilogue]
	public Sprite[][] battleCharaAllList;
	// In the order of Story.King's IMAGE_ constants.
	public Sprite[] battleKingList;
	public Sprite[] battleOkanList;
	public Sprite[] battlePunchList;

	void Awake()
	{
		Instance = this;
		monster_17 = Load("monster_17");
		monster_18 = Load("monster_18");
		monster_19 = Load("monster_19");
		monster_20 = Load("monster_20");
		monster_21 = Load("monster_21");
		battleTrap0 = Load("battleTrap0");
		battleTrap1 = Load("battleTrap1");
		battleDokkiri = Load("battleDokkiri");
		battleCore = Load("battleCore");
		battleBlow = Load("battleBlow");
		battleExplosion = Load("battleExplosion");
		battleBarrier = Load("battleBarrier");
		battleMeteo = Load("battleMeteo");
		battleZan = Load("battleZan");
		battleKingAttack0 = Load("battleKingAttack0");
		battleKingAttack1 = Load("battleKingAttack1");
		battleKingAttack2 = Load("battleKingAttack2");
		battleAttackList = LoadList("battleAttack", 4);
		numAList = LoadList("numA", 10);
		// Index 0 holds battleHero0 to battleHero5 and index 1 holds battleHeroine0 to
		// battleHeroine5, matching the slot layout described above.
		battleCharaAllList = new Sprite[][]{ LoadList("battleHero", 6), LoadList("battleHeroine", 6) };
		// Eight sprites, battleKing0 to battleKing7, are indexed by Story.King's IMAGE_ values.
		battleKingList = LoadList("battleKing", 8);
		battleOkanList = LoadList("battleOkan", 2);
		battlePunchList = LoadList("battlePunch", 2);
	}

	Sprite Load(string name)
	{
		return Resources.Load<Sprite>("Texture/" + name);
	}
	Sprite[] LoadList(string name, int count)
	{
		// LoadList appends 0 to count-1 to the name. For example, LoadList("numA", 10) loads numA0
		// through numA9. The array always has count slots, even when some files are missing.
		Sprite[] list = new Sprite[count];
		for(int i = 0; i < count; i++){
			list[i] = Load(name + i);
		}
		return list;
	}
}
