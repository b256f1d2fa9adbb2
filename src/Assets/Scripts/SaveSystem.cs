/*
 * Saves and loads the player's state and the settings with BinaryFormatter, as files under
 * Application.persistentDataPath. Equipment is stored as EquipmentDTO, which keeps the prefab name
 * and rolled stats. On load, getEquipmentInstance loads the prefab again from a Resources folder
 * chosen by type and category, then puts the stats back. Saving, loading and deleting build the
 * state path the same way, from the game mode and the account username when one exists, so each
 * mode and account has its own file. The config is stored in one separate file.
 */
using System;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

[Serializable]
public class SaveSystem  {


	/// <summary>
	/// Game mode name and username are added to this. Without an account, COLORBLIND mode gives
	/// persistentDataPath + "/savedStateCOLORBLIND".
	/// </summary>
	public static string persistancePath = "/savedState";
	public static string configPersistancePath = "/config";
		
	/// <summary>
	/// Trailing slashes matter because the prefab name is appended directly; these folders must
	/// hold the prefabs whose names are saved.
	/// </summary>
	public static string prefabsWeaponPath = "Prefabs/Weapons/";
	public static string prefabsOffhandPath = "Prefabs/Offhands/";
	public static string prefabsArmorChainmailPath = "Prefabs/Armor/Chainmail/";
	public static string prefabsArmorClothPath = "Prefabs/Armor/Cloth/";
	public static string prefabsArmorRobePath = "Prefabs/Armor/Robes/";
	public static string prefabsUsablePath = "Prefabs/Usables/";

	[Serializable]
	public class EquipmentDTO{
		public string prefabName;
		public int weight;
		public int bonusAgi, bonusArmor, bonusStr, bonusCon, bonusSpi, bonusInt, bonusBlock;
		public float bonusDmg, bonusKno;
		public float speed;
		public int bonusCounter;
		public string enchantmentName;
		public Equipment.EquipmentType eqType;
		public Equipment.EquipmentCategory armorCategory;

		/// <summary>
		/// Unity adds "(Clone)" to instantiated objects, so it is removed to get back the prefab
		/// asset name. Only the enchantment's name is kept, and it stays null when there is no
		/// enchantment.
		/// </summary>
		public EquipmentDTO(Equipment eq){
			this.prefabName = eq.transform.name.Replace("(Clone)",string.Empty);
			this.bonusCounter = eq.attrBonusesCounter;
			this.bonusAgi = eq.bonusAgility;
			// bonusCon holds bonusMaxHp; getEquipmentInstance maps it back the same way.
			this.bonusCon = eq.bonusMaxHp;
			this.bonusInt = eq.bonusInt;
			this.bonusSpi = eq.bonusSpirit;
			this.bonusStr = eq.bonusStrength;
			this.bonusDmg = eq.bonusDamage;
			this.bonusKno = eq.bonusKnockback;
			this.bonusArmor = eq.bonusArmor;
			this.bonusBlock = eq.bonusBlock;
			this.speed = eq.animationSpeed;
			this.weight = eq.weight;
			this.eqType = eq.equipmentType;
			if(eq.enchantment != null) this.enchantmentName = eq.enchantment.name;
			this.armorCategory = eq.equipmentCategory;
		}

		/// <summary>
		/// Type is checked first (weapon, orb or shield, usable), and only other types fall through
		/// to the armor category folders.
		/// </summary>
		public GameObject getEquipmentInstance(){
			GameObject instancePrefab = null;
			if (this.eqType == Equipment.EquipmentType.WEAPON)
			{
				instancePrefab = (GameObject)Resources.Load(prefabsWeaponPath + this.prefabName);
			}
			else if(this.eqType == Equipment.EquipmentType.ORB || this.eqType == Equipment.EquipmentType.SHIELD)
			{
				instancePrefab = (GameObject)Resources.Load(prefabsOffhandPath + this.prefabName);
			}
			else if(this.eqType == Equipment.EquipmentType.USABLE){
				instancePrefab = (GameObject)Resources.Load(prefabsUsablePath + this.prefabName);
			}
			else if(this.armorCategory == Equipment.EquipmentCategory.CHAINMAIL){
				instancePrefab = (GameObject)Resources.Load(prefabsArmorChainmailPath + this.prefabName);
			}
			else if(this.armorCategory == Equipment.EquipmentCategory.CLOTH){
				instancePrefab = (GameObject)Resources.Load(prefabsArmorClothPath + this.prefabName);
			}
			else if(this.armorCategory == Equipment.EquipmentCategory.ROBE){
				instancePrefab = (GameObject)Resources.Load(prefabsArmorRobePath + this.prefabName);
			}
			GameObject eq = MonoBehaviour.Instantiate(instancePrefab);
			Equipment eqInstance = eq.GetComponent<Equipment>();
			eqInstance.bonusAgility = this.bonusAgi;
			eqInstance.bonusMaxHp = this.bonusCon;
			eqInstance.bonusInt = this.bonusInt;
			eqInstance.bonusSpirit = this.bonusSpi;
			eqInstance.bonusStrength = this.bonusStr;
			eqInstance.bonusDamage = this.bonusDmg;
			eqInstance.bonusKnockback = this.bonusKno;
			eqInstance.bonusArmor = this.bonusArmor;
			eqInstance.bonusBlock = this.bonusBlock;
			eqInstance.animationSpeed = this.speed;
			eqInstance.weight = weight;
			eqInstance.attrBonusesCounter = this.bonusCounter;
			// A new Enchantment is always attached, with only the saved name restored.
			eqInstance.enchantment = new Enchantment();
			eqInstance.enchantment.name = this.enchantmentName;
			return eq;
		}
	}

	[Serializable]
	public class PlayerSaveState
	{
		/// <summary>
		/// Indexed in parallel with pd.equipmentTable; empty slots stay null.
		/// </summary>
		public EquipmentDTO[] equipmentDTOs;
		public string[] runePrefabNames;

		/// <summary>
		/// These three inventory arrays share one index, and each filled slot is set in exactly one
		/// of them.
		/// </summary>
		public EquipmentDTO[] inventoryEqDTOs;
		public string[] inventoryRunes;
		public Enchantment[] inventoryEnchantments;
		public int playerStr;
		public int str;
		public int agi;
		public int con;
		public int inte;
		public int spi;
		public int gameLevel;
		public float currentXp;
		public float xpTillNextLevel;
		public long score;
	}
	[Serializable]
	public class ConfigSave{
		public float musicVolume, effectsVolume;
		public int language;
		public string login, password;
	}

	public static void SaveGame()
	{
		PlayerSaveState psvs = new PlayerSaveState ();
		// Nine entries, matching the 3x3 inventory walked below.
		psvs.inventoryEqDTOs = new SaveSystem.EquipmentDTO[9];
		psvs.inventoryRunes = new string[9];
		psvs.inventoryEnchantments = new Enchantment[9];
		PlayerData pd = GameMaster.instance.pd;
		psvs.equipmentDTOs = new SaveSystem.EquipmentDTO[pd.equipmentTable.Length];
		for (int i = 0; i < GameMaster.instance.pd.equipmentTable.Length; i++) {
			if(pd.equipmentTable[i] != null){
				psvs.equipmentDTOs[i] = new SaveSystem.EquipmentDTO (pd.equipmentTable [i]);
			}
		}
		psvs.str = pd.strength;
		psvs.agi = pd.agility;
		psvs.inte = pd.intelligence;
		psvs.con = pd.constitution;
		psvs.spi = pd.spirit;

		psvs.runePrefabNames = new string[pd.runesTable.Length];
		for (int i = 0; i < pd.runesTable.Length; i++) {
			if(pd.runesTable[i] != null){
				psvs.runePrefabNames[i] = pd.runesTable[i].transform.name.Replace("(Clone)",string.Empty);
            }
		}
		psvs.gameLevel = GameMaster.currentLevel;
		// index counts only occupied cells, so items are packed. For example, cells (0,0) and
		// (1,2) are saved at indices 0 and 1, and their grid positions are not kept.
		int index = 0;
		for (int i = 0; i < 3; i++) {
			for (int j = 0; j < 3; j++) {
				if(pd.inventoryTable[i,j] != null){
					GameObject item = pd.inventoryTable[i,j];
					if(item.GetComponent<Equipment>() != null)
					{//item is an equipment
						psvs.inventoryEqDTOs[index] = new SaveSystem.EquipmentDTO(item.GetComponent<Equipment>());
					}
					else if(item.GetComponent<EnchantmentScroll>() != null){
						psvs.inventoryEnchantments[index] = item.GetComponent<EnchantmentScroll>().enchantment;
					}
					else {// rune?
						psvs.inventoryRunes[index] = item.transform.name.Replace("(Clone)",string.Empty);
					}
					index++;
				}
			}
		}
		psvs.currentXp = pd.XP;
		psvs.xpTillNextLevel = pd.XPForNextLevel;
		BinaryFormatter formatter = new BinaryFormatter();
		string filePath = Application.persistentDataPath + persistancePath + GameMaster.instance.settings.gameMode;
        if (GameMaster.instance.account != null)
        {
            psvs.score = GameMaster.instance.account.score;
            filePath += GameMaster.instance.account.username;
        }
		// File.Create replaces any earlier save at this path.
		using (FileStream stream = File.Create(filePath))
			formatter.Serialize(stream, psvs);
	
	}
	
	/// <summary>
	/// Returns null and logs an error when no save exists for the current mode and account, so
	/// callers must handle null.
	/// </summary>
	public static PlayerSaveState LoadGame()
	{
		string filePath = Application.persistentDataPath + persistancePath + GameMaster.instance.settings.gameMode;
		if(GameMaster.instance.account != null)
			filePath += GameMaster.instance.account.username;
		Debug.Log (filePath);
		if(File.Exists(filePath))
		{
			BinaryFormatter formatter = new BinaryFormatter();
			PlayerSaveState psvs;
			using (FileStream stream = File.Open(filePath, FileMode.Open))
				psvs = (PlayerSaveState)formatter.Deserialize(stream);

			return psvs;
		}
		Debug.LogError("Save file not found");
		return null;
	}

    /// <summary>
    /// Builds the same path as SaveGame, so only the current mode and account's save is removed.
    /// </summary>
    public static void DeleteSaveState()
	{
		string filePath = Application.persistentDataPath + persistancePath + GameMaster.instance.settings.gameMode;
		if (GameMaster.instance.account != null)
			filePath += GameMaster.instance.account.username;
		if(File.Exists(filePath))
			File.Delete(filePath);
	}

	/// <summary>
	/// The account login and password go into the config file only when an account exists.
	/// </summary>
	public static void SaveConfig(){
		ConfigSave cSave = new ConfigSave ();
		cSave.musicVolume = GameMaster.instance.settings.musicVolume;
		cSave.effectsVolume = GameMaster.instance.settings.soundEffectsVolume;
		cSave.language = (int)GameMaster.instance.settings.tooltipLang;
		if (GameMaster.instance.account != null){
			cSave.login = GameMaster.instance.account.username;
			cSave.password = GameMaster.instance.account.password;
		}
		BinaryFormatter formatter = new BinaryFormatter();
		using (FileStream stream = File.Create(Application.persistentDataPath + configPersistancePath))
			formatter.Serialize(stream, cSave);
	}
	/// <summary>
	/// Like LoadGame, returns null and logs an error when the config file is missing.
	/// </summary>
	public static ConfigSave LoadConfig(){
		if(File.Exists(Application.persistentDataPath + configPersistancePath))
		{
			BinaryFormatter formatter = new BinaryFormatter();
			ConfigSave cSave;
			using (FileStream stream = File.Open(Application.persistentDataPath + configPersistancePath, FileMode.Open))
				cSave = (ConfigSave)formatter.Deserialize(stream);
			return cSave;
		}
		Debug.LogError("Save file not found");
		return null;
	}

}
