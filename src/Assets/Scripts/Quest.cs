/*
 * A quest is built when this component starts: it takes one random reward from the weapon and
 * armor prefabs, picks one of three quest types, and changes the current dungeon to fit. A
 * clear-room quest adds enemies to a room, a slay quest makes a tougher elite target, and a
 * collect quest marks one enemy to drop the quest item. Update polls the clear-room and slay
 * goals. The collect quest has no check there, so only an outside call to the public CompleteQuest
 * finishes it. Completion moves the hidden reward into the world, adds account score and plays a
 * sound.
 */
using UnityEngine;
using System.Collections.Generic;
using static DarExceptions;

public class Quest : MonoBehaviour {
	[HideInInspector]
	public bool completed;
	
	[HideInInspector]
	public QuestType type;

	public enum QuestType{COLLECT_ITEM, CLEAR_ROOM, KILL_SUPERELITE};


	[HideInInspector]
	public BasicEnemy target;
	[HideInInspector]
	public Dungeon.Room questRoom;
	[HideInInspector]
	public string title;
	[HideInInspector]
	public string description;


	List<GameObject> rewardPrefabs;
	[HideInInspector]
	public Transform reward;

	public GameObject[] questItemPrefabs;


	/// <summary>
	/// Maps 0, 1 and 2 to the enum in declaration order; any other value throws
	/// NoSuchQuestTypeException.
	/// </summary>
	public static QuestType IntToQuestType (int intType)  {
		if (intType == 0)
			return QuestType.COLLECT_ITEM;
		if (intType == 1)
			return QuestType.CLEAR_ROOM;
		if (intType == 2)
			return QuestType.KILL_SUPERELITE;
		throw new NoSuchQuestTypeException();
	}

	// Use this for initialization
	void Start () 
	{

        // Resources.LoadAll returns every GameObject under these Resources folders, so the reward
        // pool holds weapons and armor only.
        GameObject[] weapRewardPrefabs = Resources.LoadAll<GameObject>("Prefabs/Weapons");
		GameObject[] armorRewardPrefabs = Resources.LoadAll<GameObject>("Prefabs/Armor");
		
		rewardPrefabs = new List<GameObject>();
		rewardPrefabs.AddRange(weapRewardPrefabs);
		rewardPrefabs.AddRange(armorRewardPrefabs);
		
		// The integer Range excludes its upper bound, so the result is 0, 1 or 2 and always maps
		// to a type.
		int intType = UnityEngine.Random.Range(0, 3);

		type = IntToQuestType(intType);

		if (type == QuestType.CLEAR_ROOM)
			PrepareClearRoomQuest();
		else if(type == QuestType.COLLECT_ITEM)
			PrepareCollectItemQuest();
		else if(type == QuestType.KILL_SUPERELITE)
			PrepareSlayQuest();

		//Place reward
		GameObject rewardObj = (GameObject)Instantiate(
			rewardPrefabs[UnityEngine.Random.Range(0,rewardPrefabs.Count)],
			new Vector2(Equipment.ABYSS, Equipment.ABYSS),
			Quaternion.identity);
		// The reward is parented to the quest and spawned at Equipment.ABYSS, which keeps it out
		// of play until CompleteQuest moves it.
		reward = rewardObj.transform;
		reward.transform.SetParent(transform);
		// Equipment rewards get 10 extra item levels before their stats are rolled.
		if (reward.GetComponent<Equipment>() != null) {
			Equipment eq = reward.GetComponent<Equipment>();
			eq.itemLevel += 10;
			eq.RandomizeStats();
		}
	}

	void Update() 
	{
		if(completed)
			return;
		if(type == QuestType.CLEAR_ROOM)
		{
			// A room with no listed enemies counts as cleared at once.
			if(questRoom.enemies.Count < 1)
			{
				CompleteQuest();
				return;
			}

			// Dead enemies can stay in the list, so the room counts as cleared when every listed
			// enemy has hp at or below zero.
			int deadEnemies = 0;
			foreach (BasicEnemy e in questRoom.enemies) 
			{
				if(e.hp <= 0)
					deadEnemies++;
			}
			if(deadEnemies == questRoom.enemies.Count)
			{
				CompleteQuest();
				return;
			}
		}
		else if(type == QuestType.COLLECT_ITEM)
		{
		}
		else if(type == QuestType.KILL_SUPERELITE)
		{
			// Unity's == reports a destroyed object as null, so a destroyed target counts as
			// slain.
			if(target == null)
			{
				CompleteQuest();
				return;
			}

			if(target.GetComponent<BasicEnemy>().hp <= 0)
			{
				CompleteQuest();
				return;
			}
		}
	}

	void PrepareClearRoomQuest()
	{
		TooltipsData lang = GameMaster.instance.tooltipData;
		int languageIndex = (int) GameMaster.instance.settings.tooltipLang;
		
		//find and set dungeon room to clear
		Dungeon dungeon = GameMaster.instance.CurrentDungeon.GetComponent<Dungeon>();
		// The threshold uses integer division and grows for each room it passes. With 3 rooms the
		// step is 33, so the first room needs a roll under 33, the second under 66, and the third
		// under 99. Boss rooms are passed over but still raise the threshold.
		float probability = 100/dungeon.Rooms.Count;
		foreach (Dungeon.Room r in dungeon.Rooms) 
		{
			if(UnityEngine.Random.Range(1f,100f) < probability && !r.isBossRoom)
			{
				// The chosen room gets extra enemies before it becomes the quest room, and break
				// stops the search at the first match.
				dungeon.addEnemies(r, 6, 10);
				questRoom = r;
				break;
			}
			else
				probability += 100/dungeon.Rooms.Count;
		}
		
		title = lang.clearRoomTitle[languageIndex];
		description = lang.clearRoomDesc[languageIndex];
	}

	void PrepareSlayQuest()
	{
		TooltipsData lang = GameMaster.instance.tooltipData;
		int languageIndex = (int) GameMaster.instance.settings.tooltipLang;
		
		//find and set enemy to slay
		Dungeon dungeon = GameMaster.instance.CurrentDungeon.GetComponent<Dungeon>();
		// Uses the same growing-threshold search over all enemies, and skips any enemy that has a
		// BasicBoss component.
		float probability = 100/dungeon.AllEnemies.Count;
		foreach (BasicEnemy e in dungeon.AllEnemies) 
		{
			if(UnityEngine.Random.Range(1f,100f) < probability && e.GetComponent<BasicBoss>() == null)
			{
				// An enemy that is already elite becomes the target as it is. Its hp doubles and
				// its damage is multiplied by 1.5, so 40 hp and 8 damage become 80 and 12.
				if(e.isElite)
				{
					target = e;
					e.hp *= 2;
					e.damage *= 1.5f;
					break;
				}
				else 
				{
					// A normal enemy with an elite prefab is replaced. The elite spawns at the
					// enemy's start position, is added to the room and dungeon lists, gets the
					// same boost, and then the original is removed and destroyed. The break must
					// follow these changes because a List enumerator throws if the loop goes on
					// after the list it walks has changed.
					if(e.eliteVersionPrefab != null)
					{
						Dungeon.Room room = e.Room;
						
						GameObject obj = (GameObject)Instantiate(
							e.eliteVersionPrefab,
							e.StartPosition,
							Quaternion.identity);
						BasicEnemy eliteCopyOfE = obj.GetComponent<BasicEnemy>();
						eliteCopyOfE.Room = room;
						eliteCopyOfE.Target = GameMaster.instance.pd.transform;
						room.enemies.Add(eliteCopyOfE);
						dungeon.AllEnemies.Add(eliteCopyOfE);
						eliteCopyOfE.hp *= 2;
						eliteCopyOfE.damage *= 1.5f;
						target = eliteCopyOfE;
						eliteCopyOfE.transform.SetParent(GameMaster.instance.CurrentDungeon.transform);
						
						room.enemies.Remove(e);
						dungeon.AllEnemies.Remove(e);
						Destroy(e.gameObject);
						break;
					}
					// A normal enemy with no elite prefab only raises the threshold, and the
					// search moves on.
					probability += 100/dungeon.AllEnemies.Count;
				}
			}
			else
				probability += 100/dungeon.AllEnemies.Count;
		}
		
		title = lang.slayTitle[languageIndex];
		description = lang.slayDesc[languageIndex];
		print(target);
		// The "?" in the localized title and description is replaced with the target's name. If
		// target is null, the exception is caught and printed, and the localized text stays
		// unchanged.
		try{
            title = title.Replace("?", lang.GetEnemyName(target.GetComponent<BasicEnemy>()));
            description = description.Replace("?", lang.GetEnemyName(target.GetComponent<BasicEnemy>()));
		}catch(System.NullReferenceException e)
		{
			print(target);
			print(e);
		}
	}

	void PrepareCollectItemQuest()
	{
		TooltipsData lang = GameMaster.instance.tooltipData;
		int languageIndex = (int) GameMaster.instance.settings.tooltipLang;
		
		//find and make enemy a quest item dropper
		Dungeon dungeon = GameMaster.instance.CurrentDungeon.GetComponent<Dungeon>();
		float probability = 100/dungeon.AllEnemies.Count;
		foreach (BasicEnemy e in dungeon.AllEnemies) 
		{
			if(UnityEngine.Random.Range(1f,100f) < probability && e.GetComponent<BasicBoss>() == null)
			{
				// Marks the chosen non-boss enemy with dropsQuestItem and stops the search.
				e.dropsQuestItem = true;
				break;
			}
			else
				probability += 100/dungeon.AllEnemies.Count;
		}
		
		title = lang.findItemTitle[languageIndex];
		description = lang.findItemDesc[languageIndex];
	}

	/// <summary>
	/// Because the reward is a child of the quest, setting its position moves it to the world
	/// origin. Score grows by (level + 1) * 5, so level 2 adds 15. Update stops calling this once
	/// completed is set.
	/// </summary>
	public void CompleteQuest()
	{
		Utils.FloatText("Quest completed", Color.yellow);
		reward.position = new Vector3(0,0,0);
		completed = true;


		if (GameMaster.instance.account != null) //increase account score for the completed quest
        {
            GameMaster.instance.account.score += (GameMaster.currentLevel + 1)*5;
        }

		GameMaster.instance.pd.PlayClip(GameMaster.instance.pd.levelUpSound);
	}

	public string GetTooltip()
	{
		if(this.completed)
		{
			return "<color=#ff6666>Quest completed!</color>";
		}

		// The language index selects the localized headers. The reward must carry an Item
		// component to supply its tooltip.
		string res = "<color=#ff6666>" + GameMaster.instance.tooltipData.questForLevel[(int)GameMaster.instance.settings.tooltipLang] + "</color>";
		 res += "\n<color=#ff9933>" + title + "</color>";
		 res += "\n" + description;
		
		 res += "\n\n<color=#ff9933>" + GameMaster.instance.tooltipData.reward[(int)GameMaster.instance.settings.tooltipLang] + "</color>\n" + reward.GetComponent<Item>().TooltipString();
		return res;
	}
}
