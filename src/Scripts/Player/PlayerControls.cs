/*
 * Reads player input and turns it into pausing, inventory navigation, combat actions and movement.
 * Update handles the pause toggle and, while the inventory is open, moves the selection through
 * the item grid, equipment panel, spell slots or attribute list, and assigns runes or equips,
 * drops and unequips items. FixedUpdate opens the inventory, sets facing, routes Pickup, Block,
 * Interaction, UseItem and Attack to spells or normal actions depending on whether Casting is
 * held, and then sets the body's velocity. Both methods share the inventory, casting and waitTime
 * fields, so a press handled in one is also debounced for the other.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;


public class PlayerControls : MonoBehaviour {
	
	public float maxMoveSpeed = 100;
	[HideInInspector]
	public float movementModifier = 1;
	[HideInInspector]
	public bool movementBlocked;
	/// <summary>
	/// Seconds between accepted button presses; this is added to waitTime or pauseWaitTime after
	/// each handled action.
	/// </summary>
	public float actionDelay;

	public Animator generalAnimator;
	public Animator rightHandAnimator;
	public PlayerGraphicsManager pgm;
	public PlayerData pd;
	public PlayerAttackManager pam;

	Rigidbody2D rigid;

	/// <summary>
	/// waitTime runs on the scaled Time.time, while pauseWaitTime uses Time.unscaledTime, which
	/// keeps advancing while timeScale is 0.
	/// </summary>
	float waitTime;
	float pauseWaitTime;
	float inventorySelectWaitTime = 0;
	/// <summary>
	/// A fixed repeat rate for moving the inventory selection: with the stick held, the cursor
	/// steps once every 0.3 seconds.
	/// </summary>
	float inventorySelectDelay = 0.3f;

	bool pause = false;
	[HideInInspector]
	public bool inventory = false;
	[HideInInspector]
	public bool navigatingEquipment = false;

	bool casting = false;

	PlayerAttributeRaiser par;

	bool spellInfo = false;

	bool enchanting = false;

	public bool IsAtEnchanting
	{
		get { return enchanting; }
		set { enchanting = value; }
	}

	public PlayerAttributeRaiser Par
	{
		get { return par; }
	}

	void Awake()
	{
		rigid = GetComponent<Rigidbody2D> ();
	}

	// Use this for initialization
	void Start () {
		par = GetComponent<PlayerAttributeRaiser> ();
	}

    // Update is called once per frame
    void Update()
    {
        // Pause the game
        if(CrossPlatformInputManager.GetButton("Pause") && pauseWaitTime < Time.unscaledTime)
        {
            // The pause delay uses unscaled time because Time.time stops when timeScale is 0, so a
            // scaled delay could never expire while the game is paused.
            if (pause)
            {
                pauseWaitTime = Time.unscaledTime + actionDelay;
                Time.timeScale = 1;
                pause = false;
                GameMaster.instance.InMenu = false;
                GameMaster.instance.UnpauseGame();
            }
            else
            {
                pauseWaitTime = Time.unscaledTime + actionDelay;
                Time.timeScale = 0;
                pause = true;
                GameMaster.instance.InMenu = true;
                GameMaster.instance.PauseGame();
            }
            // Keeps the physics step proportional to the time scale: 0.02 seconds while running
            // and 0 while paused.
            Time.fixedDeltaTime = 0.02F * Time.timeScale;
        }

		// skips rest of the update function
		if (pause) {
			return;
		}

		if (GameMaster.instance.CinematicMode) {
			return;
		}

		if (enchanting) {
			return;
		}

		if (inventory) {
			int[] idx = GameMaster.instance.inventoryCurrentSelection;

			// Closes the inventory
			if (CrossPlatformInputManager.GetButton ("ShowUI") && waitTime < Time.time && inventory) {
				waitTime = Time.time + actionDelay;
				inventory = false;
				navigatingEquipment = false;
				spellInfo = false;
				par.HideButtons ();
				GameMaster.instance.HidePlayerUI ();
				GameMaster.instance.HidePickupText ();
                GameMaster.instance.SelectSpellSlot(-1);
			} 

			if (CrossPlatformInputManager.GetButton ("UseItem") && waitTime < Time.time) {
				// casting still holds the last value set by FixedUpdate or an earlier Update,
				// because it is refreshed only further down. When it is set and the slot is
				// occupied, the rune goes to the UseItem spell slot, the slot is emptied, and the
				// frame ends.
				if (casting && pd.inventoryTable [idx [0], idx [1]] != null) {
					Rune r = pd.inventoryTable [idx [0], idx [1]].GetComponent<Rune> ();
					if (r != null) {
						pd.AddRune (r, PlayerData.RuneSlots.USEITEM_BUTTON);
					} 
					waitTime = Time.time + actionDelay;
					EmptyInventorySlot (idx [0], idx [1]);
					return;
				} else if (navigatingEquipment && spellInfo) {
					navigatingEquipment = false;
					spellInfo = false;
					GameMaster.instance.SelectInventorySlot (0, 2);
					GameMaster.instance.SelectEquipmentSlot (-1);
                    GameMaster.instance.SelectSpellSlot(-1);
				} else if(navigatingEquipment){
					spellInfo = true;
					GameMaster.instance.MoveEquipmentAndInventoryWindows (-100);
					GameMaster.instance.SelectEquipmentSlot (-1);
                    GameMaster.instance.SelectSpellSlot(0);
				} else {
					GameMaster.instance.MoveEquipmentAndInventoryWindows (100);
					navigatingEquipment = true;
					GameMaster.instance.SelectInventorySlot (-1, -1);
					GameMaster.instance.SelectEquipmentSlot (0);
				}
				waitTime = Time.time + actionDelay;
			}
			if(CrossPlatformInputManager.GetButton ("Casting")){
				casting = true;
			} else {
				casting = false;
			}

			// Raising attributes or changing inventory slots
			if (CrossPlatformInputManager.GetAxis ("Horizontal") != 0 || CrossPlatformInputManager.GetAxis ("Vertical") != 0) {
				// The stick moves the selection in priority order: spell slots first, then
				// equipment slots, then the attribute list, and finally the 3 by 3 item grid.
				if (inventorySelectWaitTime < Time.time) {
					float dirx = CrossPlatformInputManager.GetAxisRaw ("Horizontal");
					float diry = CrossPlatformInputManager.GetAxisRaw ("Vertical");
					int xDir = 0, yDir = 0;

					if (spellInfo) {
						int orig = GameMaster.instance.spellSlotsCurrenSelection;
						int spellSlot = orig;
						if (dirx < 0) {
							spellSlot--;						
						} else if (dirx > 0) {
							spellSlot++;
						}
						// If SelectSpellSlot reports failure, the original slot is reselected so
						// the cursor stays where it was.
						if (!GameMaster.instance.SelectSpellSlot (spellSlot)) {
							GameMaster.instance.SelectSpellSlot (orig);
						}
						inventorySelectWaitTime = Time.time + inventorySelectDelay;
					} else if (navigatingEquipment) {
						int origSel = GameMaster.instance.equipmentCurrentSelection;
						int equipmentSlot = origSel;
						// Down moves to the next equipment slot and up moves to the previous one.
						if (diry < 0) {
							equipmentSlot++;
						}  else if (diry > 0) {
							equipmentSlot--;
						} 
						if (!GameMaster.instance.SelectEquipmentSlot (equipmentSlot)) {
							GameMaster.instance.SelectEquipmentSlot (origSel);
						}
						inventorySelectWaitTime = Time.time + inventorySelectDelay;

					} else if (pd.attributePoints > 0) {
						GameMaster.instance.ShowPickupText ("<color='yellow'>Spend attribute points</color>");
						if (diry > 0) {
							par.SelectPreviousAttribute ();
						} else if (diry < 0) {
							par.SelectNextAttribute ();
						}
						inventorySelectWaitTime = Time.time + inventorySelectDelay;
					} else {
						if (dirx > 0) {
							xDir = 1;
						} else if (dirx < 0) {
							xDir = -1;
						}
						
						if (diry > 0) {
							yDir = 1;
						} else if (diry < 0) {
							yDir = -1;
						} 
						 
						// A step that would leave columns or rows 0 to 2 is cancelled for that
						// axis only. For example, at (2,1), pushing right and up gives (2,2).
						if (idx [0] + xDir < 0 || idx [0] + xDir > 2) {
							xDir = 0;
						}
						if (idx [1] + yDir < 0 || idx [1] + yDir > 2) {
							yDir = 0;
						}
						GameMaster.instance.SelectInventorySlot (idx [0] + xDir, idx [1] + yDir);
						inventorySelectWaitTime = Time.time + inventorySelectDelay;
					}
				}
			} 

			// Use and drop 
			if (CrossPlatformInputManager.GetButton ("Attack") && waitTime < Time.time) {
				// While attribute points remain, Attack always raises the highlighted attribute
				// instead of acting on the grid.
				if (pd.attributePoints > 0) {
					par.RaiseAttribute ();
				} else if (pd.inventoryTable [idx [0], idx [1]] != null) {
					if (casting) {
						Rune r = pd.inventoryTable [idx [0], idx [1]].GetComponent<Rune> ();
						if (r != null) {
							pd.AddRune (r, PlayerData.RuneSlots.ATTACK_BUTTON);
						} 
						EmptyInventorySlot (idx [0], idx [1]);
						return;
					} else {
						// Without Casting, only items with Equipment react to Attack;
						// EmptyInventorySlot equips them and clears the slot.
						Equipment equipment = pd.inventoryTable [idx [0], idx [1]].GetComponent<Equipment> ();
						if (equipment != null) {
							EmptyInventorySlot (idx [0], idx [1]);
						}
					} 
				}
				waitTime = Time.time + actionDelay;
			}
			if (CrossPlatformInputManager.GetButton ("Drop") && waitTime < Time.time) {
				if (casting && pd.inventoryTable [idx [0], idx [1]] != null) {
					Rune r = pd.inventoryTable [idx [0], idx [1]].GetComponent<Rune> ();
					if (r != null) {
						pd.AddRune (r, PlayerData.RuneSlots.PICKUP_BUTTON);
					} 
					waitTime = Time.time + actionDelay;
					EmptyInventorySlot (idx [0], idx [1]);
					return;
				} else if (navigatingEquipment) {
					// In the equipment panel, Drop unequips the highlighted body part; otherwise
					// it drops the selected grid item.
					pd.RemoveEquipment (PlayerData.IntToBodyPart (GameMaster.instance.equipmentCurrentSelection));
				} else {
					pd.DropItemFromInventory (idx [0], idx [1]);
				}
				waitTime = Time.time + actionDelay;
			}

			// Inside the inventory, Interaction only assigns a rune, and only while Casting is
			// held.
			if (CrossPlatformInputManager.GetButton ("Interaction") && waitTime < Time.time && casting && pd.inventoryTable [idx [0], idx [1]] != null) {
				Rune r = pd.inventoryTable [idx [0], idx [1]].GetComponent<Rune> ();
				if (r != null) {
					pd.AddRune (r, PlayerData.RuneSlots.INTERACTION_BUTTON);
				} 
				waitTime = Time.time + actionDelay;
				EmptyInventorySlot (idx [0], idx [1]);
				return;
			}
		}
	}

	/// <summary>
	/// Only objects that carry an Item are cleared. Equipment is passed to AddEquipment before the
	/// slot is set to null, so equipping from the grid takes the item out of the grid.
	/// </summary>
	void EmptyInventorySlot(int x, int y){
		if (pd.inventoryTable [x, y] == null)
			return;
		Item i = pd.inventoryTable [x, y].GetComponent<Item> ();
		if (i != null) {
			if (pd.inventoryTable [x, y].GetComponent<Equipment> () != null) {
				pd.AddEquipment (pd.inventoryTable [x, y].GetComponent<Equipment> ());
			}
			pd.inventoryTable [x, y] = null;
			GameMaster.instance.HidePickupText ();
			// Also restarts the button delay, so the press that emptied the slot cannot act again
			// immediately.
			waitTime = Time.time + actionDelay;
			GameMaster.instance.ShowItemSlots ();
		}
	}

	void FixedUpdate()
	{
		// Cinematics stop the body outright, whereas the other early exits below leave its
		// velocity as it was.
		if (GameMaster.instance.CinematicMode) {
			rigid.velocity = new Vector2 (0,0);
			return;
		}
		// skips rest of the update function
		if (pause) {
			return;
		}
		if (GameMaster.instance.InMenu) {
			return;
		}

		if (enchanting) {
			return;
		}


		if (pd.hp <= 0) {
			return;
		}

		float inputX = CrossPlatformInputManager.GetAxisRaw("Horizontal");
		float inputY = CrossPlatformInputManager.GetAxisRaw("Vertical");

		if (inventory) {
			return;
		}

		if(CrossPlatformInputManager.GetButton ("ShowUI") && waitTime < Time.time && !inventory){
			waitTime = Time.time + actionDelay;
			inputX = 0;
			inputY = 0;
			// Opening the inventory zeroes the velocity so the player stops, because on later
			// steps the inventory check above returns before the movement code runs.
			inventory = true;
			GameMaster.instance.ShowPlayerUI ();
			rigid.velocity = new Vector2 (0, 0);
			// If there are unspent attribute points, the attribute list takes focus and no grid
			// slot is selected; otherwise grid slot (0,2) is selected.
			if(pd.attributePoints > 0){
				par.ShowButtons();
				par.SelectAttribute (0);
				GameMaster.instance.SelectInventorySlot (-1,-1);
			} else {
				GameMaster.instance.HidePickupText ();
				GameMaster.instance.SelectInventorySlot (0,2);
			}
		}
		
        if(CrossPlatformInputManager.GetAxis("Horizontal") != 0)
        {
            if (inputX < 0)
            {
                pgm.setPlayerFaceDirection(PlayerGraphicsManager.SpriteDirection.LEFT);
            }
            else if (inputX > 0)
            {
                pgm.setPlayerFaceDirection(PlayerGraphicsManager.SpriteDirection.RIGHT);
            }
        }


        // Vertical input is applied after horizontal, so a diagonal such as right-and-up faces UP.
        if(CrossPlatformInputManager.GetAxis("Vertical") != 0)
        {
            if (inputY < 0)
            {
                pgm.setPlayerFaceDirection(PlayerGraphicsManager.SpriteDirection.DOWN);
            }
            else if (inputY > 0)
            {
                pgm.setPlayerFaceDirection(PlayerGraphicsManager.SpriteDirection.UP);
            }
        }

		if (CrossPlatformInputManager.GetButton ("Casting")) {
			casting = true;
		} else {
			casting = false;
		}

		if (CrossPlatformInputManager.GetButton ("Pickup")) {
			if (casting) {
				if (waitTime < Time.time) {
					pd.CastSpell (PlayerData.RuneSlots.PICKUP_BUTTON);
					waitTime = Time.time + actionDelay;
				}
			} else {
				// Without Casting, pickup is attempted on every physics step while the button is
				// held, with no delay.
				GameMaster.instance.PickupEquipment ();
			}
		} 

		if (CrossPlatformInputManager.GetButton("Block")) {
			pam.Blocking = true;
            // Blocking zeroes the input, so the movement step below sets zero velocity and plays
            // Idle while the button is held.
            inputX = 0;
            inputY = 0;
		} else {
			pam.Blocking = false;
		}

		if (CrossPlatformInputManager.GetButton("Interaction")) {
			if (casting) {
				if (waitTime < Time.time) {
					waitTime = Time.time + actionDelay;
					pd.CastSpell (PlayerData.RuneSlots.INTERACTION_BUTTON);
				}
			} else if (GameMaster.instance.defaultInteractive != null) {
				GameMaster.instance.defaultInteractive.Interaction ();
			} 

		}

		if (CrossPlatformInputManager.GetButton ("UseItem") && waitTime < Time.time) {
			if (casting) {
				waitTime = Time.time + actionDelay;
				pd.CastSpell (PlayerData.RuneSlots.USEITEM_BUTTON);
			} else if (pd.equipmentTable [(int)PlayerData.BodyParts.USABLE] != null) {
				Equipment e = pd.equipmentTable [(int)PlayerData.BodyParts.USABLE];
				UsableItem usable = e.GetComponent<UsableItem> ();
				// waitTime advances only when activation succeeds, so a failed use can be tried
				// again on the next step.
				if (usable.ActivateUsable ()) {
					waitTime = Time.time + actionDelay;	
					Debug.Log (usable.transform.name + " activated");
				}
			}
		}

		// Normal attacks are gated by pam.Attacking rather than waitTime, while spells still use
		// waitTime.
		if (CrossPlatformInputManager.GetButton ("Attack") && !pam.Attacking) {
			if (casting) {
				if (waitTime < Time.time) {
					waitTime = Time.time + actionDelay;
					pd.CastSpell (PlayerData.RuneSlots.ATTACK_BUTTON);
				}

			} else {
				pam.Attack ();
			}
		}

        // While movementBlocked is set, velocity and animation are left as whatever else set them.
        if (!movementBlocked)
        {
            float animatingSpeedX = Mathf.Abs(inputX);
            float animatingSpeedY = Mathf.Abs(inputY);
            // Speed is the larger absolute axis value; for example, input (0.5, -1) gives 1.
            float animatingSpeed = animatingSpeedX > animatingSpeedY ? animatingSpeedX : animatingSpeedY;

            if (animatingSpeed > 0)
            {
                generalAnimator.Play("Move");
            }
            else
            {
                generalAnimator.Play("Idle");
            }

            generalAnimator.SetFloat("Speed", animatingSpeed);


            // Each axis is scaled on its own, so input (1, 1) with maxMoveSpeed 100 and modifier 1
            // gives a velocity of (100, 100).
            Vector2 move = new Vector2(inputX * maxMoveSpeed * movementModifier, inputY * maxMoveSpeed * movementModifier);
            rigid.velocity = move;

        }
	}
}
