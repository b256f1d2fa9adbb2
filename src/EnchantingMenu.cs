/*
 * Drives the enchanting screen: a 3 by 3 grid that mirrors the player's inventory, plus Break
 * down, Enchant and Exit buttons. Break down lists only equipment with bonuses and turns the
 * chosen piece into a scroll that carries those bonuses. Enchant works in two stages. The grid
 * first lists scrolls, and Attack stores one; the grid then lists equipment, and Attack copies the
 * stored scroll's bonuses onto a piece and destroys the scroll. Update reads input only while a
 * sub-menu flag is set and limits repeats with 0.3 s timestamps; Pickup backs out one stage at a
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;

public class EnchantingMenu : MonoBehaviour {

	/// <summary>
	/// Slots map onto the grid row by row: the k-th slot becomes [k % 3, 2 - k / 3], so the fifth
	/// slot is [1, 1].
	/// </summary>
	public RectTransform[] itemSlots;
	/// <summary>
	/// Unity does not serialize multidimensional arrays, so Start builds these from itemSlots. They
	/// are indexed [column, row], and row 2 holds the first three slots.
	/// </summary>
	public Image[,] itemSelectionImages;
	public Image[,] itemSelectionHighlight;
	public Button breakDownButton;
	public Button exitButton;
	public Button enchantButton;
	public GameObject enchantmentScrollPrefab;
	public Text eqTooltip;
	public Text instructionsText;
	public AudioSource audioSource;
	public AudioClip breakDownSound;
	public AudioClip enchantSound;

	/// <summary>
	/// Time before which Attack and direction input are ignored. Each accepted action pushes it 0.3
	/// s ahead, so a held input acts about three times a second at most.
	/// </summary>
	private float menuSelectWaitTime;
	/// <summary>
	/// Cursor as [column, row]; every grid rebuild puts it back on [0, 2], the first slot.
	/// </summary>
	private int[] currentSelectedSlot;
	private bool breakDownMenu;
	private bool inBreakDownMenu;
	private bool enchantMenu;
	private bool inEnchantMenu;
	private PlayerData pd;
	/// <summary>
	/// The items the current grid shows, a filtered view of pd.inventoryTable; a null cell has
	/// nothing to act on.
	/// </summary>
	private Item[,] itemsTable;
	/// <summary>
	/// Time before which Pickup cannot back out, set 0.3 s after each grid is built.
	/// </summary>
	private float cancelDelay;
	/// <summary>
	/// Scroll chosen in the first enchant stage; when it is not null, the grid is listing equipment
	/// to receive it.
	/// </summary>
	private EnchantmentScroll selectedEnchantment;
	/// <summary>
	/// Inventory cell of that scroll, kept because the cursor moves away before the scroll is used
	/// up.
	/// </summary>
	private int[] selectedEnchantmentCoords;

	/// <summary>
	/// Clearing IsAtEnchanting also makes Update stop reading menu input.
	/// </summary>
	public void Exit() {
		GameMaster.instance.HideEnchantingMenu ();
		GameMaster.instance.pc.IsAtEnchanting = false;
	}

	/// <summary>
	/// Called on entering a grid sub-menu; Update turns the buttons back on when Pickup backs out.
	/// </summary>
	void DiasbleButtons() {
		breakDownButton.interactable = false;
		enchantButton.interactable = false;
		exitButton.interactable = false;
	}

	void EnableButtons() {
		breakDownButton.interactable = true;
		enchantButton.interactable = true;
		exitButton.interactable = true;
	}
   
	/// <summary>
	/// Rebuilds the grid from the inventory, listing only equipment whose attrBonusesCounter is
	/// above zero. It hides every other cell, puts the cursor on [0, 2] and shows that cell's
	/// tooltip, or clears the tooltip if the cell is empty.
	/// </summary>
	public void BreakDownMenu() {
		DiasbleButtons ();
		itemsTable = new Item[3, 3];
		for (int i = 0; i <= 2; i++) {
			for (int j = 2; j>=0; j--) {
				itemSelectionImages [i, j].CrossFadeAlpha (0.0f, 0.0f, true);
				itemSelectionHighlight [i, j].CrossFadeAlpha (0.0f, 0.0f, true);
				if (pd.inventoryTable[i,j] != null && pd.inventoryTable[i,j].GetComponent<Equipment>()!=null
					&&pd.inventoryTable[i,j].GetComponent<Equipment>().attrBonusesCounter>0) {
					itemsTable [i, j] = pd.inventoryTable [i, j].GetComponent<Equipment> ();
					itemSelectionImages [i,j].sprite = itemsTable [i,j].sprites [0];
					itemSelectionImages [i,j].CrossFadeAlpha (1.0f, 0.0f, true);
				}
			}
		}
		itemSelectionHighlight [0, 2].CrossFadeAlpha (1.0f, 0.0f, true);
		currentSelectedSlot [0] = 0;
		currentSelectedSlot [1] = 2;
		menuSelectWaitTime = Time.time + 0.3f;
		cancelDelay = Time.time + 0.3f;
		breakDownMenu = true;
		instructionsText.text = GameMaster.instance.tooltipData.enchantingtBreakDownInstructions [(int)GameMaster.instance.settings.tooltipLang];
		if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]] != null) {
			if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<Equipment> () != null) {
				eqTooltip.text = GameMaster.instance.tooltipData.GetEnchantmentTooltip (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<Equipment> ());
			} else if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<EnchantmentScroll> () != null) {
				eqTooltip.text = GameMaster.instance.tooltipData.GetEnchantmentScrollTooltip (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<EnchantmentScroll> ());
			}
		} else {
			eqTooltip.text = string.Empty;
		}
	}

	/// <summary>
	/// Works like BreakDownMenu but lists only enchantment scrolls, which is the first enchant
	/// stage. It leaves selectedEnchantment untouched, so anything returning here from stage two
	/// must clear it.
	/// </summary>
	public void EnchantMenu() {
		DiasbleButtons ();
		itemsTable = new Item[3, 3];
		for (int i = 0; i <= 2; i++) {
			for (int j = 2; j>=0; j--) {
				itemSelectionImages [i, j].CrossFadeAlpha (0.0f, 0.0f, true);
				itemSelectionHighlight [i, j].CrossFadeAlpha (0.0f, 0.0f, true);
				if (pd.inventoryTable[i,j] != null && pd.inventoryTable[i,j].GetComponent<EnchantmentScroll>() != null) {
					itemsTable [i, j] = pd.inventoryTable [i, j].GetComponent<EnchantmentScroll> ();
					itemSelectionImages [i,j].sprite = itemsTable [i,j].sprites [0];
					itemSelectionImages [i,j].CrossFadeAlpha (1.0f, 0.0f, true);
				}
			}
		}
		itemSelectionHighlight [0, 2].CrossFadeAlpha (1.0f, 0.0f, true);
		currentSelectedSlot [0] = 0;
		currentSelectedSlot [1] = 2;
		menuSelectWaitTime = Time.time + 0.3f;
		cancelDelay = Time.time + 0.3f;
		enchantMenu = true;
		instructionsText.text = GameMaster.instance.tooltipData.enchantingtEnchantInstructions1 [(int)GameMaster.instance.settings.tooltipLang];
		if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]] != null) {
			if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<Equipment> () != null) {
				eqTooltip.text = GameMaster.instance.tooltipData.GetEnchantmentTooltip (itemsTable[currentSelectedSlot[0], currentSelectedSlot[1]].GetComponent<Equipment> ());
			} else if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<EnchantmentScroll> () != null) {
				eqTooltip.text = GameMaster.instance.tooltipData.GetEnchantmentScrollTooltip (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<EnchantmentScroll> ());
			}
		} else {
			eqTooltip.text = string.Empty;
		}
	}


	/// <summary>
	/// Runs every time the menu is shown; the GameMaster check skips enables that happen before
	/// GameMaster exists.
	/// </summary>
	void OnEnable() {
		if (GameMaster.instance == null)
			return;
		for (int i = 0; i <= 2; i++) {
			for (int j = 2; j>=0; j--) {
				// On the first enable the image arrays are still null, because Start runs after
				// OnEnable. That exception is swallowed and only logged once 0.3 s of play have
				// passed.
				try {
					itemSelectionImages [i, j].CrossFadeAlpha (0.0f, 0.0f, true);
					itemSelectionHighlight [i, j].CrossFadeAlpha (0.0f, 0.0f, true);

				}
				catch(System.NullReferenceException err) {
					if (Time.time > 0.3f)
						Debug.LogError (err);
				}
			}
		}
		EventSystem.current.SetSelectedGameObject (breakDownButton.gameObject);
		EventSystem.current.SetSelectedGameObject (breakDownButton.gameObject);
		instructionsText.text = GameMaster.instance.tooltipData.enchantingtGeneralInstructions [(int)GameMaster.instance.settings.tooltipLang];
		eqTooltip.text = GameMaster.instance.CurrentQuest.GetTooltip ();
		// pd is taken only after 0.2 s of play, so an enable right at startup leaves it unset
		// until the menu is shown again.
		if (Time.time > 0.2f)
			pd = GameMaster.instance.pd;
		// In demo mode both actions are locked and focus moves to Exit, replacing the instructions
		// set above.
		if (GameMaster.instance.demo == true) {
			breakDownButton.interactable = false;
			enchantButton.interactable = false;
			instructionsText.text = "Enchanting not available in demo!";
			EventSystem.current.SetSelectedGameObject (exitButton.gameObject);
		}
	}

	/// <summary>
	/// Allocates the cursor, coordinate and grid arrays and binds each slot's window and highlight
	/// images.
	/// </summary>
	void Start() {
		selectedEnchantmentCoords = new int[2];
		itemsTable = new Item[3, 3];
		currentSelectedSlot = new int[2];
		currentSelectedSlot [0] = 0;
		currentSelectedSlot [1] = 2;
		itemSelectionImages = new Image[3, 3];
		itemSelectionHighlight = new Image[3, 3];
		int x = 0;
		int y = 2;
		foreach (RectTransform slot in itemSlots) {
			// After three slots the column wraps to 0 and the row steps down one.
			if (x > 2) {
				x = 0;
				y -= 1;
			}
			itemSelectionImages [x,y] = slot.FindChild ("InventoryElementWindow").GetComponent<Image> ();
			itemSelectionHighlight [x,y] = slot.FindChild ("InventoryElementSelection").GetComponent<Image> ();
			itemSelectionImages [x,y].CrossFadeAlpha (0.0f, 0, true);
			itemSelectionHighlight [x,y].CrossFadeAlpha (0.0f, 0, true);
			++x;
		}
	}

	/// <summary>
	/// Copies each stat bonus, the enchantment name and the bonus count from the selected equipment
	/// into a new scroll spawned at the player. It then destroys the equipment, clears its
	/// inventory cell and grid image, and stores the scroll with AddItemToInventory.
	/// </summary>
	void BreakDownItem() {
		Equipment eq = itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<Equipment>();
		GameObject scroll = (GameObject)Instantiate (enchantmentScrollPrefab, GameMaster.instance.pd.transform.position + new Vector3 (0,0,0), Quaternion.identity);

		EnchantmentScroll newScroll = scroll.GetComponent<EnchantmentScroll> ();
		newScroll.enchantment.bonusAgility = eq.bonusAgility;
		newScroll.enchantment.bonusArmor = eq.bonusArmor;
		newScroll.enchantment.bonusBlock = eq.bonusBlock;
		newScroll.enchantment.bonusDamage = eq.bonusDamage;
		newScroll.enchantment.bonusInt = eq.bonusInt;
		newScroll.enchantment.bonusKnockback = eq.bonusKnockback;
		newScroll.enchantment.bonusMaxHp = eq.bonusMaxHp;
		newScroll.enchantment.bonusSpirit = eq.bonusSpirit;
		newScroll.enchantment.bonusStrength = eq.bonusStrength;
		newScroll.enchantment.name = eq.enchantment.name;
		newScroll.enchantment.bonusCounter = eq.attrBonusesCounter;


		Destroy (eq.gameObject);
		pd.inventoryTable [currentSelectedSlot [0],currentSelectedSlot [1]] = null;
		itemSelectionImages[currentSelectedSlot[0],currentSelectedSlot[1]].sprite = null;
		itemSelectionImages[currentSelectedSlot[0],currentSelectedSlot[1]].CrossFadeAlpha (0.0f, 0.0f, true);
		pd.AddItemToInventory (scroll);
		audioSource.clip = breakDownSound;
		audioSource.volume = GameMaster.instance.settings.soundEffectsVolume;
		audioSource.Play ();
		eqTooltip.text = "Scroll created";
	}

	/// <summary>
	/// Moves from stage one to stage two: saves the scroll under the cursor and its cell, then
	/// lists every piece of equipment as a target. Unlike break down, pieces with no bonuses are
	/// included.
	/// </summary>
	void SelectEnchantment() {
		selectedEnchantment = itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<EnchantmentScroll>();
		selectedEnchantmentCoords[0] = currentSelectedSlot[0];
		selectedEnchantmentCoords[1] = currentSelectedSlot[1];
		itemsTable = new Item[3, 3];
		for (int i = 0; i <= 2; i++) {
			for (int j = 2; j>=0; j--) {
				itemSelectionImages [i, j].CrossFadeAlpha (0.0f, 0.0f, true);
				itemSelectionHighlight [i, j].CrossFadeAlpha (0.0f, 0.0f, true);
				if (pd.inventoryTable[i,j] != null && pd.inventoryTable[i,j].GetComponent<Equipment>() != null) {
					itemsTable [i, j] = pd.inventoryTable [i, j].GetComponent<Equipment> ();
					itemSelectionImages [i,j].sprite = itemsTable [i,j].sprites [0];
					itemSelectionImages [i,j].CrossFadeAlpha (1.0f, 0.0f, true);
				}
			}
		}
		instructionsText.text = GameMaster.instance.tooltipData.enchantingtEnchantInstructions2 [(int)GameMaster.instance.settings.tooltipLang];
		itemSelectionHighlight [0, 2].CrossFadeAlpha (1.0f, 0.0f, true);
		currentSelectedSlot [0] = 0;
		currentSelectedSlot [1] = 2;
		menuSelectWaitTime = Time.time + 0.3f;
		cancelDelay = Time.time + 0.3f;
		if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]] != null) {
			if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<Equipment> () != null) {
				eqTooltip.text = GameMaster.instance.tooltipData.GetEnchantmentTooltip (itemsTable[currentSelectedSlot[0], currentSelectedSlot[1]].GetComponent<Equipment> ());
			} else if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<EnchantmentScroll> () != null) {
				eqTooltip.text = GameMaster.instance.tooltipData.GetEnchantmentScrollTooltip (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<EnchantmentScroll> ());
			}
		} else {
			eqTooltip.text = string.Empty;
		}
	}

	/// <summary>
	/// Replaces each bonus on the piece under the cursor with the scroll's value instead of adding
	/// to it, and copies the bonus count. Reading pd.inventoryTable directly matches itemsTable
	/// here, because stage two lists every equipment cell.
	/// </summary>
	void EnchantEquipment() {
		Equipment eq = pd.inventoryTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<Equipment>();
		eq.bonusAgility = selectedEnchantment.enchantment.bonusAgility;
		eq.bonusArmor = selectedEnchantment.enchantment.bonusArmor;
		eq.bonusBlock = selectedEnchantment.enchantment.bonusBlock;
		eq.bonusDamage = selectedEnchantment.enchantment.bonusDamage;
		eq.bonusInt = selectedEnchantment.enchantment.bonusInt;
		eq.bonusKnockback = selectedEnchantment.enchantment.bonusKnockback;
		eq.bonusMaxHp = selectedEnchantment.enchantment.bonusMaxHp;
		eq.bonusSpirit = selectedEnchantment.enchantment.bonusSpirit;
		eq.bonusStrength = selectedEnchantment.enchantment.bonusStrength;
		eq.attrBonusesCounter = selectedEnchantment.enchantment.bonusCounter;

		// The scroll is removed from its saved cell, then the grid goes back to stage one with a
		// fresh scroll list.
		Destroy (selectedEnchantment.gameObject);
		pd.inventoryTable [selectedEnchantmentCoords[0],selectedEnchantmentCoords[1]] = null;
		selectedEnchantment = null;
		itemsTable = new Item[3, 3];
		for (int i = 0; i <= 2; i++) {
			for (int j = 2; j>=0; j--) {
				itemSelectionImages [i, j].CrossFadeAlpha (0.0f, 0.0f, true);
				itemSelectionHighlight [i, j].CrossFadeAlpha (0.0f, 0.0f, true);
				if (pd.inventoryTable[i,j] != null && pd.inventoryTable[i,j].GetComponent<EnchantmentScroll>() != null) {
					itemsTable [i, j] = pd.inventoryTable [i, j].GetComponent<EnchantmentScroll> ();
					itemSelectionImages [i,j].sprite = itemsTable [i,j].sprites [0];
					itemSelectionImages [i,j].CrossFadeAlpha (1.0f, 0.0f, true);
				}
			}
		}
		itemSelectionHighlight [0, 2].CrossFadeAlpha (1.0f, 0.0f, true);
		currentSelectedSlot [0] = 0;
		currentSelectedSlot [1] = 2;
		menuSelectWaitTime = Time.time + 0.3f;
		cancelDelay = Time.time + 0.3f;
		instructionsText.text = GameMaster.instance.tooltipData.enchantingtEnchantInstructions1 [(int)GameMaster.instance.settings.tooltipLang];
		if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]] != null) {
			if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<Equipment> () != null) {
				eqTooltip.text = GameMaster.instance.tooltipData.GetEnchantmentTooltip (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<Equipment> ());
			} else if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<EnchantmentScroll> () != null) {
				eqTooltip.text = GameMaster.instance.tooltipData.GetEnchantmentScrollTooltip (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<EnchantmentScroll> ());
			}
		} else {
			eqTooltip.text = string.Empty;
		}
		eq.itemName = string.Empty;
		eq.itemNameWithoutColor = string.Empty;
		eq.enchantedAddedToName = false;
		audioSource.clip = enchantSound;
		audioSource.volume = GameMaster.instance.settings.soundEffectsVolume;
		audioSource.Play ();
	}

	// Update is called once per frame
	void Update () {
		// Menu input counts only while the player is at the enchanting station and a grid sub-menu
		// is open.
		if (GameMaster.instance.pd.pc.IsAtEnchanting == false)
			return;
		if (breakDownMenu == false && enchantMenu == false)
			return;
		// GetButton stays true while the button is held, so only menuSelectWaitTime stops a press
		// from acting every frame. Attack on an empty cell does nothing but still restarts the
		// wait.
		if (CrossPlatformInputManager.GetButton ("Attack") && Time.time > menuSelectWaitTime) {
			if (breakDownMenu) {
				if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]] != null) {
					BreakDownItem ();
				}
			} else if (enchantMenu) {
				if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]] != null) {
					// In the enchant flow a stored scroll means the cursor is on equipment, so
					// Attack applies it; otherwise Attack picks the scroll under the cursor.
					if (selectedEnchantment != null) {
						EnchantEquipment ();
					} else {
						SelectEnchantment ();
					}
				}
			}
			menuSelectWaitTime = Time.time + 0.3f;
		}
		if (CrossPlatformInputManager.GetButton ("Pickup")&& cancelDelay < Time.time) {
			// Pickup backs out one stage: from choosing equipment back to the scroll list, or from
			// a first-stage grid back to the buttons, with Exit focused and the quest tooltip
			// shown.
			if (selectedEnchantment != null) {
				EnchantMenu ();
				// EnchantMenu keeps the old scroll, so it is cleared here so that the next Attack
				// selects a scroll again.
				selectedEnchantment = null;
			} else {
				for (int i = 0; i <= 2; i++) {
					for (int j = 2; j >= 0; j--) {
						itemSelectionImages [i, j].CrossFadeAlpha (0.0f, 0.0f, true);
						itemSelectionHighlight [i, j].CrossFadeAlpha (0.0f, 0.0f, true);
					}
				}
				breakDownMenu = false;
				enchantMenu = false;
				EnableButtons ();
				instructionsText.text = GameMaster.instance.tooltipData.enchantingtGeneralInstructions [(int)GameMaster.instance.settings.tooltipLang];
				EventSystem.current.SetSelectedGameObject (exitButton.gameObject);
				eqTooltip.text = GameMaster.instance.CurrentQuest.GetTooltip ();
			}
		}
		float horizontalMoveElement = CrossPlatformInputManager.GetAxisRaw ("Horizontal");
		float verticalMoveElement = CrossPlatformInputManager.GetAxisRaw ("Vertical");
		// Moves at most one cell per axis every 0.3 s, so diagonal input moves diagonally. An axis
		// that would leave the 0 to 2 range is zeroed on its own: at [0, 2], pressing left and
		// down moves only down, to [0, 1].
		if (horizontalMoveElement != 0.0f || verticalMoveElement != 0.0f) {
			if (menuSelectWaitTime < Time.time) {
				// The tooltip is cleared first and refilled only if the new cell holds an item, so
				// empty cells show nothing.
				eqTooltip.text = string.Empty;
				itemSelectionHighlight [currentSelectedSlot [0], currentSelectedSlot [1]].CrossFadeAlpha (0.0f, 0.0f, true);
				int offsetX = 0;
				int offsetY = 0;
				menuSelectWaitTime = Time.time + 0.3f;
				if (horizontalMoveElement > 0.0f) {
					offsetX = 1;
				} else if (horizontalMoveElement < 0.0f) {
					offsetX = -1;
				}
				if (verticalMoveElement > 0.0f) {
					offsetY = 1;
				} else if (verticalMoveElement < 0.0f) {
					offsetY = -1;
				}
				if (currentSelectedSlot [0] + offsetX < 0 || currentSelectedSlot [0] + offsetX > 2) {
					offsetX = 0;
				}
				if (currentSelectedSlot [1] + offsetY < 0 || currentSelectedSlot [1] + offsetY > 2) {
					offsetY = 0;
				}
				currentSelectedSlot [0] += offsetX;
				currentSelectedSlot [1] += offsetY;
				itemSelectionHighlight [currentSelectedSlot [0], currentSelectedSlot [1]].CrossFadeAlpha (1.0f, 0.0f, true);
				if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]] != null) {
					if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<Equipment> () != null) {
						eqTooltip.text = GameMaster.instance.tooltipData.GetEnchantmentTooltip (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<Equipment> ());
					} else if (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<EnchantmentScroll> () != null) {
						eqTooltip.text = GameMaster.instance.tooltipData.GetEnchantmentScrollTooltip (itemsTable [currentSelectedSlot [0], currentSelectedSlot [1]].GetComponent<EnchantmentScroll> ());
					}
				}
			}
		}
	}
}
