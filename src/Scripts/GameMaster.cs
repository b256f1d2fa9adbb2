/*
 * Central scene controller that other scripts reach through the static instance. Awake caches the
 * player's components and applies the saved config; Start waits one frame, restores any saved game
 * and builds the dungeon for currentLevel, and NextLevel later tears it down and builds the next
 * one. Each frame it ticks the cooldowns of spells in the rune slots. It also runs online login
 * and score upload, the death screen, the menus, and the inventory, equipment and spell-slot UI,
 * whose selections it keeps in its fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameMaster : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so scripts that read it depend on that Awake having run.
	/// </summary>
	public static GameMaster instance;
	/// <summary>
	/// Static, so it outlives this instance. StartLevel picks dungeons[currentLevel %
	/// dungeons.Length], so with 3 dungeons level 4 reuses dungeons[1].
	/// </summary>
	public static int currentLevel;

	/** Player and managers **/
	public GameObject player;
	[HideInInspector]
	public PlayerData pd;
	[HideInInspector]
	public PlayerControls pc;
	public Settings settings;
	public EnemyBuffsManager enemyBuffsManager;
	public MusicManager MusicManager;
	[HideInInspector]
	public TooltipsData tooltipData;

	/** Level **/
	public GameObject[] dungeons;
	public GameObject questPrefab;
	[HideInInspector]
	public GameObject CurrentDungeon;
	[HideInInspector]
	public Quest CurrentQuest;
	[HideInInspector]
	public Account account;

	/** State **/
	[HideInInspector]
	public Item pickupItem;
	[HideInInspector]
	public Interactive defaultInteractive;
	[HideInInspector]
	public bool CinematicMode;
	[HideInInspector]
	public bool InMenu;
	public bool demo;
	public bool longDemo;

	/** Prefabs **/
	public GameObject marker;
	public GameObject enchanterPrefab;
	public GameObject[] tutorialSigns;
	public GameObject[] startingLoot;

	/** UI **/
	public Text pickupText;
	public Text statsText;
	public Text loadingText;
	public Text versionText;
	public Text youDiedText;
	public GameObject playerUI;
	public GameObject enchantingMenu;
	public GameObject pauseMenu;
	public GameObject gameOverScreen;
	public RectTransform inventoryWindow;
	public RectTransform equipmentWindow;
	public RectTransform[] inventorySlots;
	public RectTransform[] equipmentSlots;
	public Image[] SpellSlotsImages;
	public Image bossHpBar;
	/// <summary>
	/// Full bar width, read once in Awake before any boss shrinks the bar and restored at each
	/// level start.
	/// </summary>
	private float bossHpBarWidth;
	[HideInInspector]
	public int[] inventoryCurrentSelection = new int[] { 0, 2 };
	[HideInInspector]
	public int equipmentCurrentSelection = -1;
	[HideInInspector]
	public int spellSlotsCurrenSelection = -1;

	void Awake () {
		instance = this;
		pd = player.GetComponent<PlayerData> ();
		pc = player.GetComponent<PlayerControls> ();
		tooltipData = new TooltipsData ();
		// Without a config, the settings set in the inspector stay as they are.
		SaveSystem.ConfigSave config = SaveSystem.LoadConfig ();
		if (config != null) {
			settings.musicVolume = config.musicVolume;
			settings.soundEffectsVolume = config.effectsVolume;
			settings.tooltipLang = Settings.IntToLang (config.language);
			// Login runs as a coroutine, so account is only set once the server has replied.
			if (config.login != null)
				Login (config.login, config.password);
		}
		tooltipData.currentLanguage = settings.tooltipLang;
		bossHpBarWidth = bossHpBar.rectTransform.sizeDelta.x;
	}

	void Start () {
		StartCoroutine (WWWUtils.WWWCheckNewVersion (versionText, versionText.text));
		StartCoroutine (StartGame ());
	}

	IEnumerator StartGame () {
		// the other objects' Start has run by the next frame
		yield return null;
		HideEnchantingMenu ();
		// The save has to be loaded before StartLevel so that currentLevel selects the saved
		// dungeon.
		LoadSavedGame ();
		yield return StartCoroutine (StartLevel ());
	}

	IEnumerator StartLevel () {
		// each boss takes the bar's width when it starts as its full HP
		bossHpBar.rectTransform.sizeDelta = new Vector2 (bossHpBarWidth, bossHpBar.rectTransform.sizeDelta.y);
		CurrentDungeon = Instantiate (dungeons [currentLevel % dungeons.Length]);
		Dungeon dungeon = CurrentDungeon.GetComponent<Dungeon> ();
		// Waits for the dungeon to finish its setup, which reports through loadingText, before the
		// player is placed.
		yield return StartCoroutine (dungeon.SetupDungeon (loadingText));
		Vector3 cameraPosition = Camera.main.transform.position;
		// Puts the player at the camera's x and y on the z = 0 plane.
		player.transform.position = new Vector3 (cameraPosition.x, cameraPosition.y, 0);
		CurrentQuest = Instantiate (questPrefab).GetComponent<Quest> ();
		MusicManager.SetMusic (dungeon.dungeonMusic);
	}

	public void NextLevel () {
		// Incremented before saving, so a reload resumes at the new level.
		currentLevel++;
		SaveSystem.SaveGame ();
		SendScore ();
		// The old quest and dungeon are removed before StartLevel builds the next ones.
		Destroy (CurrentQuest.gameObject);
		CurrentDungeon.GetComponent<Dungeon> ().Remove ();
		// the next level is laid out around the camera, and its first room's signs and enchanter around the origin
		Camera.main.transform.position = new Vector3 (0, 0, Camera.main.transform.position.z);
		StartCoroutine (StartLevel ());
	}

	void LoadSavedGame () {
		SaveSystem.PlayerSaveState save = SaveSystem.LoadGame ();
		// Without a save, the player keeps its inspector stats and currentLevel is left unchanged.
		if (save == null)
			return;
		currentLevel = save.gameLevel;
		pd.strength = save.str;
		pd.agility = save.agi;
		pd.intelligence = save.inte;
		pd.constitution = save.con;
		pd.spirit = save.spi;
		pd.XP = save.currentXp;
		pd.XPForNextLevel = save.xpTillNextLevel;
		// The score is only restored when a login has already produced an account.
		if (account != null)
			account.score = save.score;
		foreach (SaveSystem.EquipmentDTO dto in save.equipmentDTOs) {
			if (dto != null)
				pd.AddEquipment (LoadEquipment (dto));
		}
		// The array index is the rune slot, converted by getRuneSlotFromInt; null entries are
		// empty slots.
		for (int i = 0; i < save.runePrefabNames.Length; i++) {
			if (save.runePrefabNames [i] != null)
				pd.AddRune (LoadRune (save.runePrefabNames [i]), PlayerData.getRuneSlotFromInt (i));
		}
		// Index i in the three inventory arrays is one cell: equipment is checked first, then a
		// rune, then an enchantment, and all three null leaves the cell empty. The other two
		// arrays must be at least as long as inventoryEqDTOs.
		for (int i = 0; i < save.inventoryEqDTOs.Length; i++) {
			if (save.inventoryEqDTOs [i] != null) {
				pd.AddItemToInventory (LoadEquipment (save.inventoryEqDTOs [i]).gameObject);
			} else if (save.inventoryRunes [i] != null) {
				pd.AddItemToInventory (LoadRune (save.inventoryRunes [i]).gameObject);
			} else if (save.inventoryEnchantments [i] != null) {
				// Enchantments come back as a new scroll built from the enchanting menu's prefab
				// and given the saved enchantment.
				GameObject scroll = Instantiate (enchantingMenu.GetComponent<EnchantingMenu> ().enchantmentScrollPrefab);
				scroll.GetComponent<EnchantmentScroll> ().enchantment = save.inventoryEnchantments [i];
				pd.AddItemToInventory (scroll);
			}
		}
		// The XP bar and derived stats are refreshed once, after every item is in place.
		pd.UpdateXpBar ();
		pd.UpdateStats ();
	}

	Equipment LoadEquipment (SaveSystem.EquipmentDTO dto) {
		Equipment equipment = dto.getEquipmentInstance ().GetComponent<Equipment> ();
		equipment.LoadGamePickUp ();
		return equipment;
	}

	Rune LoadRune (string prefabName) {
		// The rune prefab is loaded by name from Resources, spawned at the Equipment.ABYSS
		// coordinates and marked as picked up, so PickupEquipment ignores it.
		Rune rune = Instantiate ((GameObject)Resources.Load ("Prefabs/Runes/" + prefabName), new Vector3 (Equipment.ABYSS, Equipment.ABYSS, 0), Quaternion.identity).GetComponent<Rune> ();
		rune.PickedUp = true;
		return rune;
	}

	void Update () {
		// Copied every frame so that a language change in settings reaches the tooltips.
		tooltipData.currentLanguage = settings.tooltipLang;
		for (int i = 0; i < pd.runesTable.Length; i++) {
			// Empty slots and spells already off cooldown are skipped.
			if (pd.runesTable [i] == null || !pd.runesTable [i].Spell.onCooldown)
				continue;
			Spell spell = pd.runesTable [i].Spell;
			// Counts elapsed seconds, so a cooldown of 2 at 60 fps clears after about 120 frames.
			spell.cooldownCounter += Time.deltaTime;
			if (spell.cooldownCounter >= spell.Cooldown) {
				// Clamped to Cooldown; the slot's cooldown overlay is emptied and the spell can be
				// cast again.
				spell.cooldownCounter = spell.Cooldown;
				spell.onCooldown = false;
				SpellSlotsImages [i].transform.FindChild ("InventoryElementCooldown").GetComponent<Image> ().fillAmount = 0;
			}
		}
	}

	void OnApplicationQuit () {
		// The config is only saved on quit, while game progress is saved in NextLevel.
		SaveSystem.SaveConfig ();
	}

	/** ONLINE **/
	public void Login (string username, string password) {
		StartCoroutine (LoginRoutine (username, password));
	}

	IEnumerator LoginRoutine (string username, string password) {
		yield return StartCoroutine (WWWUtils.WWWLogin (username, password));
		Debug.Log ("Login " + username + ": " + WWWUtils.wwwResponse);
		// Any response that contains "true" counts as a successful login.
		if (WWWUtils.wwwResponse.Contains ("true")) {
			account = new Account ();
			account.username = username;
			account.password = password;
			// After a successful login, it fetches the account's score for the current game mode.
			yield return StartCoroutine (WWWUtils.WWWGetScore (username, password, settings.gameMode));
		}
	}

	void SendScore () {
		// Does nothing when no one is logged in.
		if (account != null)
			StartCoroutine (WWWUtils.WWWSetScore (account.username, account.password, settings.gameMode, account.score));
	}

	public void PlayerDied () {
		MusicManager.PlayDefeatMusic ();
		gameOverScreen.SetActive (true);
		youDiedText.text = tooltipData.youDied [(int)settings.tooltipLang];
		// The save is deleted so the next start doesn't resume this run.
		SaveSystem.DeleteSaveState ();
		SendScore ();
	}

	/** MENUS **/
	public void PauseGame () {
		pauseMenu.SetActive (true);
	}

	public void UnpauseGame () {
		pauseMenu.SetActive (false);
	}

	public void ShowEnchantingMenu () {
		enchantingMenu.SetActive (true);
	}

	public void HideEnchantingMenu () {
		enchantingMenu.SetActive (false);
	}

	public void ShowPickupText (string text) {
		pickupText.text = text;
	}

	public void HidePickupText () {
		pickupText.text = string.Empty;
		// Clearing pickupItem stops PickupEquipment from taking an item whose text is no longer
		// shown.
		pickupItem = null;
	}

	public void PickupEquipment () {
		// Skipped when there is no item or it has already been picked up.
		if (pickupItem != null && !pickupItem.PickedUp)
			pickupItem.PickUp ();
	}

	/** PLAYER UI **/
	public void ShowPlayerUI () {
		playerUI.SetActive (true);
		ShowItemSlots ();
		foreach (PlayerData.BodyParts part in PlayerData.GetPossibleBodyParts ())
			UpdateEquipmentSprite (part);
		UpdatePlayerStatsText ();
	}

	public void HidePlayerUI () {
		playerUI.SetActive (false);
	}

	public void MoveEquipmentAndInventoryWindows (float dx) {
		inventoryWindow.localPosition += new Vector3 (dx, 0, 0);
		equipmentWindow.localPosition += new Vector3 (dx, 0, 0);
	}

	public void ShowItemSlots () {
		for (int i = 0; i < inventorySlots.Length; i++) {
			// UI slot i shows cell (i % 3, 2 - i / 3), so slots 0 to 2 are row y = 2 and slot 4
			// shows cell (1, 1).
			GameObject item = pd.inventoryTable [i % 3, 2 - i / 3];
			SetSlotSprite (inventorySlots [i], item != null ? item.GetComponent<Item> () : null);
		}
		// The stats text isn't redrawn while equipment is being navigated, because
		// SelectEquipmentSlot uses the same text for the selected piece.
		if (!pc.navigatingEquipment)
			UpdatePlayerStatsText ();
	}

	public void UpdateEquipmentSprite (PlayerData.BodyParts part) {
		if (part != PlayerData.BodyParts.NONE)
			SetSlotSprite (equipmentSlots [(int)part], pd.equipmentTable [(int)part]);
	}

	public void UpdateSpellSprite (PlayerData.RuneSlots slot) {
		SetSlotSprite (SpellSlotsImages [(int)slot].transform, pd.runesTable [(int)slot]);
	}

	void SetSlotSprite (Transform slot, Item item) {
		Image image = slot.FindChild ("InventoryElementWindow").GetComponent<Image> ();
		// An empty slot gets no sprite and is faded to transparent at once.
		image.sprite = item != null ? item.sprites [0] : null;
		image.CrossFadeAlpha (item != null ? 1.0f : 0.0f, 0.0f, true);
	}

	void HighlightSlots (Transform[] slots, int selected) {
		// With -1 or any index out of range, every highlight fades.
		for (int i = 0; i < slots.Length; i++)
			slots [i].FindChild ("InventoryElementSelection").GetComponent<Image> ().CrossFadeAlpha (i == selected ? 1.0f : 0.0f, 0.0f, true);
	}

	public void SelectInventorySlot (int x, int y) {
		// A negative coordinate clears the highlight and leaves the stored selection unchanged.
		if (x < 0 || y < 0) {
			HighlightSlots (inventorySlots, -1);
			return;
		}
		inventoryCurrentSelection [0] = x;
		inventoryCurrentSelection [1] = y;
		// This reverses ShowItemSlots' mapping: cell (1, 1) highlights slot 1 + (2 - 1) * 3 = 4.
		HighlightSlots (inventorySlots, x + (2 - y) * 3);
		GameObject item = pd.inventoryTable [x, y];
		// The tooltip follows the item's components: equipment first, then rune, then the generic
		// Item text.
		if (item == null) {
			HidePickupText ();
		} else if (item.GetComponent<Equipment> () != null) {
			ShowPickupText (item.GetComponent<Equipment> ().GetEquipmentTooltip (true));
		} else if (item.GetComponent<Rune> () != null) {
			Rune rune = item.GetComponent<Rune> ();
			ShowPickupText (tooltipData.GetSpellTooltip (rune.Spell, rune.itemName, true));
		} else {
			ShowPickupText (item.GetComponent<Item> ().TooltipString ());
		}
	}

	public bool SelectEquipmentSlot (int index) {
		// -1 is accepted and means deselect; anything below it or past the slot count is rejected
		// with false.
		if (index < -1 || index >= equipmentSlots.Length)
			return false;
		equipmentCurrentSelection = index;
		HighlightSlots (equipmentSlots, index);
		if (index >= 0) {
			Equipment equipment = pd.equipmentTable [index];
			// An empty slot shows the body part's localized name instead of item stats.
			statsText.text = equipment != null ? equipment.GetTooltipForPlayerStatsText () : tooltipData.bodyParts [index] [(int)settings.tooltipLang];
		} else {
			UpdatePlayerStatsText ();
		}
		return true;
	}

	public bool SelectSpellSlot (int index) {
		if (index < -1 || index >= SpellSlotsImages.Length)
			return false;
		spellSlotsCurrenSelection = index;
		Transform[] slots = new Transform[SpellSlotsImages.Length];
		for (int i = 0; i < slots.Length; i++)
			slots [i] = SpellSlotsImages [i].transform;
		HighlightSlots (slots, index);
		// Unlike equipment, deselecting with -1 leaves the pickup text as it was.
		if (index >= 0) {
			Rune rune = pd.runesTable [index];
			if (rune != null)
				ShowPickupText (tooltipData.GetSpellTooltip (rune.Spell, rune.itemName, true));
			else
				HidePickupText ();
		}
		return true;
	}

	public void UpdatePlayerStatsText () {
		int lang = (int)settings.tooltipLang;
		TooltipsData t = tooltipData;
		string[] names = { t.strength [lang], t.agility [lang], t.intelligence [lang], t.constitution [lang], t.spirit [lang] };
		float[] values = { pd.StrengthWithBonuses, pd.AgilityWithBonuses, pd.IntelligenceWithBonuses, pd.ConstitutionWithBonuses, pd.SpiritWithBonuses };
		string stats = string.Empty;
		for (int i = 0; i < names.Length; i++) {
			// The attribute picked for spending is shown in yellow, but only while points remain.
			if (pd.attributePoints > 0 && pc.Par.currentlySelectedAttr == i)
				stats += "<color=yellow>> " + names [i] + ": " + values [i] + "</color>\n";
			else
				stats += names [i] + ": " + values [i] + "\n";
		}
		if (pd.attributePoints > 0)
			stats += t.pointsToSpend [lang] + ": " + pd.attributePoints + "\n";
		// HP and MP are rounded to whole numbers for display.
		stats += t.hp [lang] + ": " + Mathf.Round (pd.hp) + " / " + Mathf.Round (pd.MaxHP) + "\n";
		stats += t.mp [lang] + ": " + Mathf.Round (pd.Mana) + " / " + Mathf.Round (pd.MaxMP) + "\n";
		stats += t.armor [lang] + ": " + pd.ArmorWithBonuses + "\n";
		// Converted to decimal so it rounds to two places; 1.23456 shows as 1.23.
		stats += t.damage [lang] + ": " + System.Math.Round ((decimal)pd.DamageWithBonuses, 2) + "\n";
		stats += t.criticalChance [lang] + ": " + System.Math.Round ((decimal)pd.CriticalHitChance, 2) + "\n";
		stats += t.criticalDamage [lang] + ": " + System.Math.Round ((decimal)pd.CriticalHitModifier, 2) + "\n";
		stats += t.konckback [lang] + ": " + System.Math.Round ((decimal)pd.KnockbackWithBonuses, 2) + "\n";
		stats += t.spellpower [lang] + ": " + System.Math.Round ((decimal)pd.Spellpower, 2) + "\n";
		stats += t.weight [lang] + ": " + pd.EquipmentWeight;
		statsText.text = stats;
	}
}
