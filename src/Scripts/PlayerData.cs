/*
 * Holds the player's stats, equipment, runes and 3x3 inventory, and drives the HUD health, mana
 * and XP bars from them. Derived stats are recomputed on every read from the base attributes plus
 * each non-null entry of equipmentTable, and UpdateStats turns them into max HP, max mana and move
 * speed while keeping the current HP and mana ratios. The TakeDamage overloads subtract armor
 * reduction and block value before lowering hp and calling Die at zero. AddEquipment and AddRune
 * push any current occupant out through RemoveEquipment or AddItemToInventory, so the displaced
 * item lands in the inventory or, if that is full, on the dungeon floor. Awake sizes the tables,
 * and Start looks up the HUD images by name, which every later bar update relies on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class PlayerData : Damagable{
    /** Managers **/
    public PlayerGraphicsManager pgm;
    public PlayerControls pc;
    public PlayerAttackManager pam;
    /**Tables**/
    [HideInInspector]
    public Equipment[] equipmentTable;
    [HideInInspector]
    public Rune[] runesTable;
    [HideInInspector]
    public GameObject[,] inventoryTable = new GameObject[3, 3];

    public Transform weaponHolderTransform, offhandHolderTransform;
    /**BASIC STATS**/
    public float initMaxHp = 19;
    public float basicArmorDamageReduction;
    public float basicCriticalChance;
    public float basicCriticalChanceMod;
    public AudioClip levelUpSound;

    public float initMaxMana = 9;
    /// <summary>
    /// Captured in Start from the controller's speed plus speedBuff, then scaled down by equipment
    /// weight in UpdateStats.
    /// </summary>
    private float defaultMovementSpeed;
    /**STAT BUFFS**/
    [HideInInspector]
    public int attributePoints;
    [HideInInspector]
    public float speedBuff;
    [HideInInspector]
    public float damageBuff;
    /*PRIMARY ATTRIBUTES*/
    public int strength;
    public int agility;
    public int intelligence;
    public int spirit;
    public int constitution;

    public float manaRegenRate;
    /// <summary>
    /// Time.time at which the next mana regeneration tick is allowed; Update pushes it forward by
    /// manaRegenRate after each tick.
    /// </summary>
    private float manaRegenWait;

    private Dungeon.Room currentRoom;

    public bool canBeTeleported = true;


    public enum BodyParts{
        /// <summary>
        /// The numeric values match the array order of GetPossibleBodyParts, which is why
        /// (int)bodyPart can index equipmentTable directly; NONE (-1) has no slot.
        /// </summary>
        NONE = -1, HEAD = 0, BODY = 1, WEAPON = 2, OFFHAND = 3, GLOVES = 4, LEGS = 5, USABLE = 6
    }
    public enum RuneSlots {
        ATTACK_BUTTON, PICKUP_BUTTON, INTERACTION_BUTTON, USEITEM_BUTTON
    }

    /*HEALTH BAR*/
    private Image hpBar;
    /// <summary>
    /// Static, so the first captured value is shared by every later PlayerData instance.
    /// </summary>
    private static Vector3 hpBarOriginalPosition; 
    /*MANA*/
    private Image mpBar;
    private static Vector3 mpBarOriginalPosition;
    /// <summary>
    /// Set by Die; the damage methods do nothing once it is true.
    /// </summary>
    private bool dead = false;
    /**EQUIPMENT BODY PART TRANSFORMS**/
    [HideInInspector]
    public Transform weaponTransform, offhandTransform;
    /*STATS*/
    private float maxHp, maxMana, mana;

    /** LVLING UP **/
    private Image xpBar, xpBarLeftBorder, xpBarRightBorder;
    private Text xpText;
    private float xp;
    private float xpTillNextLevel = 100;
    private float level = 1;

    /// <summary>
    /// Any value other than 0, 1 or 2, including negatives and values above 3, maps to
    /// USEITEM_BUTTON.
    /// </summary>
    public static RuneSlots getRuneSlotFromInt(int integer) {
        if (integer == 0) {
            return RuneSlots.ATTACK_BUTTON;
        } else if (integer == 1) {
            return RuneSlots.PICKUP_BUTTON;
        } else if (integer == 2) {
            return RuneSlots.INTERACTION_BUTTON;
        } else {
            return RuneSlots.USEITEM_BUTTON;
        }
    }

    void Awake(){
        // Max HP is the base value plus constitution with equipment bonuses, and max mana is the
        // base value plus spirit; both start full.
        maxHp = initMaxHp + ConstitutionWithBonuses;
        maxMana = initMaxMana + SpiritWithBonuses;
        hp = maxHp;
        mana = maxMana;

        InitDamagableComponents();
        // Allocated here, before Start or any equipment call, because the stat getters,
        // UpdateStats and AddEquipment all index these arrays.
        equipmentTable = new Equipment[GetPossibleBodyParts().Length];
        runesTable = new Rune[4];
        audioSource = GetComponent<AudioSource>();
    }
    // Use this for initialization
   	void Start ()
   	{
        hpBar = GameObject.Find("HPBarImage").GetComponent<Image>();
        // The position is recorded only while the static is still the zero vector, so a later
        // instance reuses the first captured value instead of reading a bar that UpdateHealthBar
        // has already shifted.
        if (hpBarOriginalPosition == default(Vector3))
        {
            hpBarOriginalPosition = new Vector3(hpBar.rectTransform.localPosition.x, hpBar.rectTransform.localPosition.y, 0);
        }
        mpBar = GameObject.Find("MPBarImage").GetComponent<Image>();
        if (mpBarOriginalPosition == default(Vector3))
        {
            mpBarOriginalPosition = new Vector3(mpBar.rectTransform.localPosition.x, mpBar.rectTransform.localPosition.y, 0);
        }
        xpBar = GameObject.Find("XPBar").GetComponent<Image>();
        xpBarLeftBorder = GameObject.Find("XPBarLeftBorder").GetComponent<Image>();
        xpBarRightBorder = GameObject.Find("XPBarRightBorder").GetComponent<Image>();
        xpText = GameObject.Find("XPText").GetComponent<Text>();
        // Draws the XP bar right away so its text and borders match the starting xp of 0.
        UpdateXpBar();
        // speedBuff is folded into the base here and added again in UpdateStats on top of the
        // weight-scaled speed.
        defaultMovementSpeed = pc.maxMoveSpeed + speedBuff;
    }

    void Update()
    {
        //RUNE SPRITE SLOTS AND ICONS BLINK
        for (int i = 0; i < runesTable.Length; i++)
        {
            if (runesTable[i] != null)
            {
                Image spriteSlot = GameMaster.instance.SpellSlotsImages[i].transform.FindChild("InventoryElementWindow").GetComponent<Image>();
                Spell runeSpell = runesTable[i].Spell;
                // When mana is short, the red and green channels scale with how much of the cost
                // is available: mana 5 against cost 10 gives (0.25, 0.25, 1), a blue tint that
                // fades toward white as mana grows.
                if (mana < runeSpell.manaCost)
                {
                    spriteSlot.color = new Color(mana / runeSpell.manaCost/2, mana / runeSpell.manaCost/2, 1, spriteSlot.color.a);
                }else
                {
                    spriteSlot.color = new Color(1, 1, 1, spriteSlot.color.a);
                }
                // Fraction of the cooldown still remaining, as cooldownCounter over Cooldown; 1
                // minus it becomes the cooldown image fill, so the overlay empties as the counter
                // runs down.
                float percentageCooledDown = runesTable[i].Spell.cooldownCounter / runesTable[i].Spell.Cooldown;

                /**COOLDOWN IS SET IN GAMEMASTER FUNCTION**/
                if (runeSpell.onCooldown)
                {
                    Image spriteCooldown = GameMaster.instance.SpellSlotsImages[i].transform.FindChild("InventoryElementCooldown").GetComponent<Image>();
                    spriteCooldown.fillAmount = 1-percentageCooledDown;
                }   
            }
        }
        //END RUNE SPRITE SLOTS

        if (manaRegenWait<Time.time)
        {
            // While mana is below max, one regen tick adds ManaRegenAmount and schedules the next
            // after manaRegenRate seconds; mana can overshoot max by part of a tick, and the next
            // tick clamps it back.
            if (mana<maxMana)
            {
                manaRegenWait = Time.time + manaRegenRate;
                mana += ManaRegenAmount;
                if (!pc.navigatingEquipment)
                {
                    GameMaster.instance.UpdatePlayerStatsText();
                }
            } else
            {
                // With mana full the wait time is not advanced, so this clamp and the following
                // UpdateStats run on every frame until mana drops again.
                mana = maxMana;
            }
            // Recomputes max values and redraws both bars after each regen step.
            UpdateStats();
        }
    }

    /// <summary>
    /// Builds a new array on every call; its order must stay in step with the BodyParts numbers
    /// because callers index it with them.
    /// </summary>
    public static BodyParts[] GetPossibleBodyParts() {
        BodyParts[] bodyParts = new BodyParts[7];
        bodyParts[0] = BodyParts.HEAD;
        bodyParts[1] = BodyParts.BODY;
        bodyParts[2] = BodyParts.WEAPON;
        bodyParts[3] = BodyParts.OFFHAND;
        bodyParts[4] = BodyParts.GLOVES;
        bodyParts[5] = BodyParts.LEGS;
        bodyParts[6] = BodyParts.USABLE;
        return bodyParts;
    }

    public static BodyParts IntToBodyPart(int bodyInt)
    {
        //EXCEPTION FOR BACK TO BACKPACK
        if (bodyInt > (GetPossibleBodyParts().Length - 1))
        {
            return BodyParts.NONE; 
        }

        return GetPossibleBodyParts()[bodyInt];
    }

    public Image HpBar
    {
        get
        {
            return this.hpBar;
        }
    }
    public float MaxHP
    {
        get
        {
            return this.maxHp;
        }
    }
    public float MaxMP
    {
        get
        {
            return maxMana;
        }
    }
    public Image MpBar
    {
        get
        {
            return this.mpBar;
        }
    }
    /// <summary>
    /// Each of these getters sums one bonus field over the equipped items on every read, so it
    /// stays current without a cache; an empty slot adds nothing.
    /// </summary>
    public float StrengthWithBonuses
    {
        get
        {
            float calcStrength = strength;
            foreach(Equipment equip in equipmentTable)
            {
                if (equip!=null)
                {
                    calcStrength += equip.bonusStrength;
                }
            }
            return calcStrength;
        }
    }
    public float AgilityWithBonuses
    {
        get
        {
            float calcAgility = agility;
            foreach (Equipment equip in equipmentTable)
            {
                if (equip != null)
                {
                    calcAgility += equip.bonusAgility;
                }
            }
            return calcAgility;
        }
    }
    public float IntelligenceWithBonuses
    {
        get
        {
            float calcInt = intelligence;
            foreach (Equipment equip in equipmentTable)
            {
                if (equip != null)
                {
                    calcInt += equip.bonusInt;
                }
            }
            return calcInt;
        }
    }

    public float SpiritWithBonuses
    {
        get
        {
            float calcSpirit = spirit;
            foreach (Equipment equip in equipmentTable)
            {
                if (equip != null)
                {
                    calcSpirit += equip.bonusSpirit;
                }
            }
            return calcSpirit;
        }
    }

    public float ConstitutionWithBonuses
    {
        get
        {
            float calcConstitution = constitution;
            foreach (Equipment equip in equipmentTable)
            {
                if (equip != null)
                {
                    // Constitution is raised by the equipment's bonusMaxHp field, and it feeds max
                    // HP directly in Awake and UpdateStats.
                    calcConstitution += equip.bonusMaxHp;
                }
            }
            return calcConstitution;
        }
    }

    /** Actually damage reduction **/
    public float ArmorWithBonuses
    {
        get
        {
            // Starts at 0, not at a base value; ArmorDamageReduction turns this sum into a
            // reduction.
            float armor = 0;
            foreach (Equipment equip in equipmentTable)
            {
                if (equip != null)
                {
                    armor += equip.bonusArmor;
                }
            }
            return armor;
        }
    }
    public float DamageWithBonuses
    {
        get
        {
            // Strength contributes a tenth of its value: strength 25 and damageBuff 1 give 3.5
            // before equipment bonuses.
            float damage = damageBuff + StrengthWithBonuses/10;
            foreach (Equipment equip in equipmentTable)
            {
                if (equip != null)
                {
                    damage += equip.bonusDamage;
                }
            }
            return damage;
        }
    }

    /// <summary>
    /// Used by UpdateStats as a percentage slowdown, so a total weight of 100 brings the
    /// weight-scaled part of the speed to zero.
    /// </summary>
    public float EquipmentWeight
    {
        get
        {
            float totalWeight = 0;
            foreach (Equipment equip in equipmentTable)
            {
                if (equip != null)
                {
                    totalWeight += equip.weight;
                }
            }
            return totalWeight;
        }
    }

    /** Multiplier that multiplies damage, range of SpiritPowerRunes, amount healed etc*/
    public float Spellpower
    {
        get
        {
            float spellpowerCalc = 0;
            // A harmonic sum over intelligence points: the first point adds 1 and point i adds
            // 1/i, so intelligence 3 gives 1 + 0.5 + 0.333 = 1.833.
            for(float i = 1; i<=IntelligenceWithBonuses; i++)
            {
                float addition = 1 / i;
                if (i == 1)
                {
                    addition = 1;
                }
                //EACH POINT ADDS AT LEAST 0.004 SPELLPOWER
                if (addition < 0.004)
                {
                    addition = 0.004f;
                }
               
                spellpowerCalc += addition;
            }
            return spellpowerCalc;
        }
    }

    public float Mana
    {
        get
        {
            return mana;
        }
        // Setting mana refreshes the max values and both bars through UpdateStats; writing the
        // field directly elsewhere skips that refresh.
        set
        {
            mana = value;
            UpdateStats();
        }
    }
    
    public float KnockbackWithBonuses
    {
        get
        {
            float knockback = 0;
            foreach (Equipment equip in equipmentTable)
            {
                if (equip != null)
                {
                    knockback+=equip.bonusKnockback;
                }
            }
            return knockback;

        }
    }

    /// <summary>
    /// Only the offhand item blocks; with no offhand equipped the value is 0, and every block check
    /// in this class also requires it to be above 0.
    /// </summary>
    public float BlockValue {
        get
        {
            if (equipmentTable[(int)BodyParts.OFFHAND] == null)
                return 0;
            return equipmentTable[(int)BodyParts.OFFHAND].bonusBlock;
        }
    }
    
    public float CriticalHitChance
    {
        get
        {
            float chance = basicCriticalChance;
            // Each agility point adds basicCriticalChanceMod divided by its index: agility 2 with
            // a mod of 0.01 gives basicCriticalChance + 0.01 + 0.005.
            for (float i = 1; i<=AgilityWithBonuses; i++)
            {
                chance += basicCriticalChanceMod / i;
            }
            return chance;
        }
    }

    /** Multiplier of damage **/
    public float CriticalHitModifier
    {
        get
        {
            // Starts at double damage and adds 1% per agility point, so agility 50 gives a
            // multiplier of 2.5.
            return 2 + (AgilityWithBonuses/100);
        }
    }
    
    public float ManaRegenAmount{
        get
        {
            // Grows with spirit but stays below 1: spirit 0 gives 0, spirit 9 gives 0.5 and spirit
            // 27 gives 0.75 mana per regen tick.
            return SpiritWithBonuses / ( 9 + SpiritWithBonuses);
        }
    }

    public Dungeon.Room CurrentRoom {
        get {
            return currentRoom;
        }
        set {
            currentRoom = value;
        }
    }
    public void AddXp(float gainedXp) {
        // Overflow carries into the next level, and the recursive AddXp(0) handles several levels
        // at once: xp 90 of 100 plus 250 gives xp 240 at level 2 (needing 200), then xp 40 at
        // level 3 (needing 300), where the recursion stops.
        if (xp + gainedXp >= xpTillNextLevel) {
            xp = xp + gainedXp - xpTillNextLevel;
            LevelUp();
            AddXp(0);

        } else {
            xp += gainedXp;
        }
        // Runs once per recursion level, so the bar ends up drawn for the final xp.
        UpdateXpBar();
    }
    public void LevelUp() {
        level++;
        attributePoints += 10;
        // The requirement is level times 100, so level 2 needs 200 and level 3 needs 300; xp
        // itself is not reset here.
        xpTillNextLevel = level * 100;
        // The level-up text is picked from the tooltip table by the current tooltip language
        // setting.
        Utils.FloatText(GameMaster.instance.tooltipData.levelUp[(int)GameMaster.instance.settings.tooltipLang], Color.yellow);
        PlayClip(levelUpSound);

    }
    public float XP
    {
        get
        {
            return xp;
        }
        set
        {
            xp = value;
        }
    }
    public float XPForNextLevel
    {
        get
        {
            return xpTillNextLevel;
        }
        set
        {
            xpTillNextLevel = value;
        }
    }
    /**PLAY HIT SOUND**/
    private void PlayHitSound()
    {
        // Picks the offhand's armor sound while blocking with a block value, otherwise the body
        // armor's sound; if neither applies, isHitSound keeps the value it already had.
        if (pam.Blocking && BlockValue > 0)
        {
            if (equipmentTable[(int)BodyParts.OFFHAND] != null)
            {
                isHitSound = equipmentTable[(int)BodyParts.OFFHAND].armorSound;
            }
        } else
        {
            if (equipmentTable[(int)BodyParts.BODY])
            {
                
                    isHitSound = equipmentTable[(int)BodyParts.BODY].armorSound;
            }
        }

        if (isHitSound != null)
        {
            audioSource.clip = isHitSound;
            audioSource.loop = false;
            audioSource.volume = GameMaster.instance.settings.soundEffectsVolume;
            // A random pitch between 0.6 and 1.4 keeps repeated hits from sounding identical.
            audioSource.pitch = Random.Range(0.6f, 1.4f);
            audioSource.Play();
        }
    }

    /// <summary>
    /// Lowers hp without armor reduction, block, particles, sound or knockback, clamping at 0, and
    /// still triggers Die.
    /// </summary>
    public void TakeSpecialDamage(float damage)
    {
        if (!dead)
        {
            StartCoroutine(pgm.damageTakenFlicker());
            hp = hp - damage <= 0 ? 0 : hp - damage;
            UpdateHealthBar();
            // --- PLAY DEATH --- //
            if (hp <= 0)
            {
                Die();
            }
        }
    }

    public override void TakeDamage(float damage, float knockback, Transform damageSource)
    {
        TakeDamage(damage, knockback, damageSource, true);
    }
    public void TakeDamage(float damage, float knockback, Transform damageSource, bool playHitSound)
    {
        // Blocking with a block value lowers knockback instead of removing it: any result below
        // zero becomes 0.1, so a blocked hit still pushes a little.
        if (pam.Blocking && BlockValue > 0)
        {
            knockback -= BlockValue;
            if (knockback<0)
            {
                knockback = 0.1f;
            }
        }
        if (playHitSound)
        {
            PlayHitSound();
        }
        // The knockback coroutine starts before the damage itself, so a killing hit still pushes
        // the body.
        StartCoroutine(Knockback(knockback, damageSource));
        TakeDamage(damage);
    }

    public override void TakeDamageWithoutKnockback(float damage)
    {
        TakeDamage(damage, true);
    }
    public void TakeDamage(float damage, bool playHitSound)
    {
        // The damage is applied before the sound, the reverse of the knockback overload.
        TakeDamage(damage);
        if (playHitSound)
        {
            PlayHitSound();
        }
    }
    protected override void TakeDamage(float damage)
    {
        if (!dead)
        {
            GetComponent<ParticleSystem>().Play();
            // Armor reduction is applied first. A negative result becomes 0.5, so armor cannot
            // fully cancel a hit, while a result of exactly 0 stays 0.
            damage -= ArmorDamageReduction();
            if (damage<0)
            {
                damage = 0.5f;
            }
            if (pam.Blocking && BlockValue > 0)
            {
                StartCoroutine(Utils.FloatText(GameMaster.instance.tooltipData.blockFloat[(int)GameMaster.instance.settings.tooltipLang]+"!", myTransform.position, pam.PlayerAttackMessage, Color.magenta));
                // Block is subtracted after armor and floored at 0.1: damage 5, armor reduction 2
                // and block 4 give 3 - 4 = -1, which becomes 0.1.
                damage -= BlockValue;
                if (damage < 0)
                {
                    damage = 0.1f;
                }
            }
            StartCoroutine(pgm.damageTakenFlicker());
            // hp is clamped at 0 so the bar never draws below empty.
            hp = hp - damage <= 0 ? 0 : hp - damage;
            UpdateHealthBar();
            // --- PLAY DEATH --- //
            if (hp <= 0)
            {
                Die();
            }
        }
    }

    public float ArmorDamageReduction()
    {
        float totalDamageReduction = 0;
        float damageReductionChance = basicArmorDamageReduction;
        // Starts at i = 1 and stops below the armor total, so it adds one term fewer than the
        // armor value: armor 3 gives basic + basic/2, and armor 1 or less gives 0.
        for (int i = 1; i< ArmorWithBonuses; i++)
        {
            totalDamageReduction += damageReductionChance / i;
        }
        return totalDamageReduction;
    }

    public void UpdateHealthBar()
    {
        float percentage = hp / maxHp;
        // The bar slides down by the missing fraction of 1080 units from its recorded position: at
        // 50% HP it sits 540 units below it, and at full HP it sits exactly on it.
        hpBar.rectTransform.localPosition = new Vector3(hpBarOriginalPosition.x, (hpBarOriginalPosition.y - ((1080 - 1080*percentage))));
        
    }
    public void UpdateManahBar()
    {
        float percentage = mana / maxMana;
        mpBar.rectTransform.localPosition = new Vector3(mpBarOriginalPosition.x, (mpBarOriginalPosition.y - (1080 - 1080 * percentage)));

    }
    public void UpdateXpBar() {
        xpText.text = "" + xp + "/" + xpTillNextLevel;
        float percentageXp = xp / xpTillNextLevel;
        // The borders sit at plus and minus this value, so the bar spans 960 on each side at 0 xp
        // and grows to 1920 on each side when xp reaches the requirement; at half the requirement
        // the value is 1440.
        float xpBarWidth = (960 * percentageXp) + 960;
     
        xpBarRightBorder.rectTransform.localPosition = new Vector3(xpBarWidth, xpBar.rectTransform.localPosition.y, xpBar.rectTransform.localPosition.z);
        xpBarLeftBorder.rectTransform.localPosition = new Vector3(xpBarWidth * -1, xpBar.rectTransform.localPosition.y, xpBar.rectTransform.localPosition.z);
    }
    protected override void Die()
    {
        // Plays the death animations on both animators before the state changes.
        pc.rightHandAnimator.Play("RightHandDeath");
        pc.generalAnimator.Play("Death");

        /***RELOCATE ALL EQUIPMENT***/
        equipmentTable = new Equipment[GetPossibleBodyParts().Length];
        // Refreshes the equipment icon of every slot so the HUD shows them empty.
        foreach(BodyParts bodyPart in GetPossibleBodyParts())
        {
            GameMaster.instance.UpdateEquipmentSprite(bodyPart);
        }
        hp = 0;
        dead = true;
        // dead is set before GameMaster is told, so any damage that arrives during PlayerDied is
        // already ignored.
        GameMaster.instance.PlayerDied();

    }

    private string getUiHpString()
    {
        return "HP: "+ hp +" / "+maxHp;
    }
   
    /* RUNES */
    public void CastSpell(RuneSlots slot)
    {
        // Indexes runesTable by the slot's enum value; the rune does the casting.
        runesTable[(int)slot].CastSpell();
    }

    protected override IEnumerator Knockback(float force, Transform damagingUnit)
    {
        /** Set direction of the knockback as radiant of current sprite. **/
        float knockbackDirX = myTransform.position.x - damagingUnit.position.x;
        float knockbackDirY = myTransform.position.y - damagingUnit.position.y;
        Vector2 knock = new Vector2(force * knockbackDirX, force * knockbackDirY);
            /* has effect only on player AND enemy with moving body(not themselves but rigidbody) */
        
            //*** TAKES FORCE AND APPLIES IN VELOCITY RATHER THAN FORCE (MORE PREDICTABLE) ***//
            rigid.velocity = knock;

            /** Stops movement for knockback seconds so player wont regain control quid **/
            pc.movementBlocked = true;
            // Movement stays blocked, and the knockback velocity stays set, for 0.1 seconds; then
            // control returns and the velocity is zeroed so the push does not carry on.
            yield return new WaitForSeconds(0.1f);
            pc.movementBlocked = false;
            rigid.velocity = new Vector2(0, 0);
        

    }

    /**
     * Picks up single item and puts it to the first inventory slot available. 
     * Returns: True - if picked up an item otherwise false
     */
    public bool AddItemToInventory(GameObject pickup){
        if (pickup.GetComponent<Item>() != null)
        { 
            // Returns null only when all nine slots are full; in that case the item is left where
            // it was and false is returned.
            int[] addedAt = PutInFirstEmptyInventorySlot(pickup);
            if (addedAt == null)
            {
                return false;
            }
            else
            {
                // A stored item becomes a child of the player and is moved to Equipment.ABYSS,
                // which keeps it in the scene but off the visible play area.
                pickup.transform.SetParent(myTransform);
                pickup.transform.position = new Vector3(Equipment.ABYSS, Equipment.ABYSS, 0);
                Item physicalItem = pickup.GetComponent<Item>();
                physicalItem.PickedUp = true;
            }
        }
        return true;

    }

    /**
     * Drops the item from inventory into the dungeon at the player's position.
     * X,Y describe position in inventory.
     */
    public void DropItemFromInventory(int x, int y){

        // An empty slot is ignored, so dropping from a free slot is harmless.
        if (inventoryTable[x,y]==null)
        {
            return;
        }
        //put to dungeon 
        inventoryTable[x,y].transform.SetParent(GameMaster.instance.CurrentDungeon.transform);
        //set player position 
        inventoryTable[x, y].transform.position = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
        // Restores the pickup-sized collider so the dropped item can be picked up again.
        inventoryTable[x, y].transform.GetComponent<BoxCollider2D>().size = new Vector2(Item.pickupColliderWidth, Item.pickupColliderHeight); 
        Item itemPickup = inventoryTable[x, y].GetComponent<Item>();
            if (itemPickup != null)
            {
                itemPickup.PickedUp = false;
            }
        // The slot is cleared only after the object has been moved out, and the UI is then
        // refreshed to show the free slot.
        inventoryTable[x, y] = null;
        GameMaster.instance.ShowItemSlots();
        GameMaster.instance.HidePickupText();
    }

    /*** 
     * Function returns null if there is no room in inventory.
     * If has space - returns int[] with coords at which item is.
     */
    public int[] PutInFirstEmptyInventorySlot(GameObject item){
        // Scans the second index from 2 down to 0 and the first from 0 to 2, so [0,2] is tried
        // first and [2,0] last; the returned pair is {first index, second index}.
        for(int i = 2; i >- 1; i-=1)
        {
            for (int j = 0; j < 3; j++)
            {
                if (inventoryTable[j,i] == null)
                {
                    inventoryTable[j, i] = item;
                    return new int[] { j, i };
                } 
            }
        }
        return null;
    }

    
    public void AddRune(Rune rune, RuneSlots slot){

        int slotInt = (int)slot;
        Rune toInvRune = null;
        // An occupied slot is emptied first: the old rune goes into the inventory if a slot is
        // free, otherwise it is put down at the player's position.
        if (runesTable[slotInt] != null)
        {
            toInvRune = runesTable[slotInt];
            // The dungeon parent is only temporary; AddItemToInventory re-parents the rune to the
            // player when it succeeds.
            toInvRune.transform.SetParent(GameMaster.instance.CurrentDungeon.transform);
            if (!AddItemToInventory(toInvRune.gameObject))
            {
                toInvRune.PickedUp = false;
                toInvRune.transform.position = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
            }
        }
        // The new rune starts with its counter at the full cooldown value.
        rune.Spell.cooldownCounter = rune.Spell.Cooldown;
        runesTable[slotInt] = rune;
        rune.transform.SetParent(myTransform);
        GameMaster.instance.UpdateSpellSprite(slot);
    }

    /**
     * Function either equips equipment or switches equipments. 
     */
    public void AddEquipment(Equipment equipment){

        // Marked equipped before any branch runs, even if its type matches none of them.
        equipment.Equipped = true;

        /*WEAPON EQUIPMENT */
        if (equipment.equipmentType == Equipment.EquipmentType.WEAPON){

            Transform toEquipTransform = equipment.transform;
            Equipment toInvEqupment = null;
            // The current weapon is switched out first: its graphics get sorting order 2 and it is
            // unequipped, and RemoveEquipment stores or drops it and clears weaponTransform before
            // the new weapon takes its place.
            if (weaponTransform!=null){
                weaponTransform.FindChild("Graphics").GetComponent<SpriteRenderer>().sortingOrder = 2;
                weaponTransform.GetComponent<Equipment>().Equipped = false;
                toInvEqupment = weaponTransform.GetComponent<Equipment>();
                RemoveEquipment(BodyParts.WEAPON);
                GameMaster.instance.SelectEquipmentSlot(-1);
            }
            
            weaponTransform = toEquipTransform;
            // The new weapon is parented to the holder and reset to local zero with unit scale so
            // it sits in the hand.
            toEquipTransform.SetParent(weaponHolderTransform);
            pgm.weaponSpriteRenderer = toEquipTransform.FindChild("Graphics").GetComponent<SpriteRenderer>();
            toEquipTransform.localPosition = new Vector3(0, 0, 0);
            equipmentTable[(int)BodyParts.WEAPON] = equipment;
            if (toInvEqupment!=null)
            {
                // Shows the tooltip of the item just replaced.
                GameMaster.instance.ShowPickupText(toInvEqupment.GetEquipmentTooltip(true));
            }
            
            // The hand animation speed and the attack sound follow the weapon's own values.
            pam.RightHandAnimator.speed = equipment.animationSpeed;
            pam.weapon = equipment;
            weaponTransform.localScale = new Vector3(1f, 1f, 1f);
            GameMaster.instance.UpdateEquipmentSprite(BodyParts.WEAPON);
            //UNEQUIP OFFHAND IF WEAPON IS TWOHANDED
            if (equipment.weaponType != Equipment.WeaponType.ONE_HAND && equipmentTable[(int)BodyParts.OFFHAND] != null)
            {
                RemoveEquipment(BodyParts.OFFHAND);
            }

            pam.WeaponAttackAudio.clip = equipment.attackSound;

        }

        /* SHIELD EQUIPMENT */
        if (equipment.equipmentType == Equipment.EquipmentType.SHIELD || equipment.equipmentType == Equipment.EquipmentType.ORB){
            Transform toEquipTransform = equipment.transform;
            Equipment toInvEqupment = null;
            if (offhandTransform != null)
            {
                Debug.Log(offhandTransform.name);
                offhandTransform.FindChild("Graphics").GetComponent<SpriteRenderer>().sortingOrder = 2;
                offhandTransform.GetComponent<Equipment>().Equipped = false;
                
                toInvEqupment = offhandTransform.GetComponent<Equipment>();
                RemoveEquipment(BodyParts.OFFHAND);
                GameMaster.instance.SelectEquipmentSlot(-1);
            }
            
            offhandTransform = toEquipTransform;
            toEquipTransform.SetParent(offhandHolderTransform);
            pgm.offhandSpriteRenderer = toEquipTransform.FindChild("Graphics").GetComponent<SpriteRenderer>();
            toEquipTransform.localPosition = new Vector3(0, 0, 0);
            equipmentTable[(int)BodyParts.OFFHAND] = equipment;
            if (toInvEqupment != null)
            {
                GameMaster.instance.ShowPickupText(toInvEqupment.GetEquipmentTooltip(true));
            }

            pam.offhand = equipment;
            offhandTransform.localScale = new Vector3(1f, 1f, 1f);
            GameMaster.instance.UpdateEquipmentSprite(BodyParts.OFFHAND);
            //UNEQUIP WEAPON IF TRYING TO EQUIP TWO HANDED
            if (equipmentTable[(int)BodyParts.WEAPON]!=null && equipmentTable[(int)BodyParts.WEAPON].weaponType != Equipment.WeaponType.ONE_HAND){
                RemoveEquipment(BodyParts.WEAPON);
            }
        }

        /* BODY EQUIPMENT */
        if (equipment.equipmentType == Equipment.EquipmentType.CUIRASS || equipment.equipmentType == Equipment.EquipmentType.SHIRT){
            Equipment toInvEqupment = equipmentTable[(int)BodyParts.BODY];
            Equipment preToInvEquipment = null;
            if (toInvEqupment != null)
            {
                toInvEqupment.Equipped = false;
                preToInvEquipment = toInvEqupment;
                // RemoveEquipment puts back the default body sprites, so it has to run before
                // setBodySprites applies the new ones, or the defaults would overwrite them.
                RemoveEquipment(BodyParts.BODY);
                GameMaster.instance.SelectEquipmentSlot(-1);
            }

            // Body, legs, gloves, head and usable items are not drawn as objects: they are parked
            // at ABYSS under the player while only their sprites are applied to the body.
            equipment.transform.position = new Vector3(Equipment.ABYSS, Equipment.ABYSS, 0); /* HIDE ITEM*/
            equipment.transform.SetParent(myTransform);
            pgm.setBodySprites(equipment.sprites);
            equipmentTable[(int)BodyParts.BODY] = equipment;

            if (preToInvEquipment != null)
            {
                GameMaster.instance.ShowPickupText(preToInvEquipment.GetEquipmentTooltip(true));
            }
            GameMaster.instance.UpdateEquipmentSprite(BodyParts.BODY);
        }

        /* LEGS EQUIPMENT */
        if (equipment.equipmentType == Equipment.EquipmentType.BOOTS){
            Equipment toInvEqupment = equipmentTable[(int)BodyParts.LEGS];
            Equipment preToInvEquipment = null;
            if (toInvEqupment != null)
            {
                toInvEqupment.Equipped = false;
                preToInvEquipment = toInvEqupment;
                RemoveEquipment(BodyParts.LEGS);
                GameMaster.instance.SelectEquipmentSlot(-1);
            }

            equipment.transform.position = new Vector3(Equipment.ABYSS, Equipment.ABYSS, 0); /* HIDE ITEM*/
            equipment.transform.SetParent(myTransform);

            // Boots use sprites[0] for the left leg and sprites[1] for the right, so they need at
            // least two sprites.
            pgm.leftLegSpriteRenderer.sprite = equipment.sprites[0];
            pgm.rightLegSpriteRenderer.sprite = equipment.sprites[1];
            equipmentTable[(int)BodyParts.LEGS] = equipment;

            if (preToInvEquipment != null)
            {
                GameMaster.instance.ShowPickupText(preToInvEquipment.GetEquipmentTooltip(true));
            }
            GameMaster.instance.UpdateEquipmentSprite(BodyParts.LEGS);
        }

        /*GLOVES EQUIPMENT */
        if (equipment.equipmentType == Equipment.EquipmentType.GLOVES){
            Equipment toInvEqupment = equipmentTable[(int)BodyParts.GLOVES];
            Equipment preToInvEquipment = null;
            if (toInvEqupment != null)
            {
                toInvEqupment.Equipped = false;
                preToInvEquipment = toInvEqupment;
                RemoveEquipment(BodyParts.GLOVES);
                GameMaster.instance.SelectEquipmentSlot(-1);
            }

            equipment.transform.position = new Vector3(Equipment.ABYSS, Equipment.ABYSS, 0); /* HIDE ITEM*/
            equipment.transform.SetParent(myTransform);

            // Both hands take sprites[0] from the gloves.
            pgm.leftHandSpriteRenderer.sprite = equipment.sprites[0];
            pgm.rightHandSpriteRenderer.sprite = equipment.sprites[0];
            equipmentTable[(int)BodyParts.GLOVES] = equipment;

            if (preToInvEquipment != null)
            {
                GameMaster.instance.ShowPickupText(preToInvEquipment.GetEquipmentTooltip(true));
            }
            GameMaster.instance.UpdateEquipmentSprite(BodyParts.GLOVES);
        }

        /* HEAD EQUIPMENT */
        if (equipment.equipmentType == Equipment.EquipmentType.HELM || equipment.equipmentType == Equipment.EquipmentType.HOOD){
            Equipment toInvEqupment = equipmentTable[(int)BodyParts.HEAD];
            Equipment preToInvEquipment = null;
            if (toInvEqupment != null)
            {
                toInvEqupment.Equipped = false;
                preToInvEquipment = toInvEqupment;
                RemoveEquipment(BodyParts.HEAD);
                GameMaster.instance.SelectEquipmentSlot(-1);
            }

            equipment.transform.position = new Vector3(Equipment.ABYSS, Equipment.ABYSS, 0); /* HIDE ITEM*/
            equipment.transform.SetParent(myTransform);
            pgm.setHeadSprites(equipment.sprites);
            equipmentTable[(int)BodyParts.HEAD] = equipment;

            if (preToInvEquipment != null)
            {
                GameMaster.instance.ShowPickupText(preToInvEquipment.GetEquipmentTooltip(true));
            }
            GameMaster.instance.UpdateEquipmentSprite(BodyParts.HEAD);
        }

        /* USABLE EQUIPMENT */
        if (equipment.equipmentType == Equipment.EquipmentType.USABLE){
            Equipment toInvEqupment = equipmentTable[(int)BodyParts.USABLE];
            Equipment preToInvEquipment = null;
            if (toInvEqupment != null)
            {
                toInvEqupment.Equipped = false;
                preToInvEquipment = toInvEqupment;
                RemoveEquipment(BodyParts.USABLE);
                GameMaster.instance.SelectEquipmentSlot(-1);
            }

            equipment.transform.position = new Vector3(Equipment.ABYSS, Equipment.ABYSS, 0); /* HIDE ITEM*/
            equipment.transform.SetParent(myTransform);
            equipmentTable[(int)BodyParts.USABLE] = equipment;

            if (preToInvEquipment != null)
            {
                GameMaster.instance.ShowPickupText(preToInvEquipment.GetEquipmentTooltip(true));
            }
            GameMaster.instance.UpdateEquipmentSprite(BodyParts.USABLE);
        }
        // Recomputes max HP, max mana and speed once for whichever slot changed.
        UpdateStats();
    }

    /**
     * Removes equipment from body and tries to put it in inventory. 
     * If there is no space --> equipment is put to dungeon where the effective position is.
     */
    public void RemoveEquipment(BodyParts bodyPart){

        Equipment toInvEqupment = equipmentTable[(int)bodyPart];

        // An empty slot is a no-op, so callers can remove a slot without checking it first.
        if (toInvEqupment==null){
            return;
        }
        toInvEqupment.Equipped = false;

        /** Tries to put equipment to inventory **/

        if (AddItemToInventory(toInvEqupment.gameObject))
        {
            GameMaster.instance.ShowItemSlots();
            toInvEqupment.transform.SetParent(myTransform);
        }
        else
        {
            toInvEqupment.PickedUp = false;
            toInvEqupment.transform.position = new Vector3(myTransform.position.x,myTransform.position.y, myTransform.position.z);
            toInvEqupment.transform.SetParent(GameMaster.instance.CurrentDungeon.transform);
        }
            

        /** Handle Particular body parts then set player body table to null.  **/
        if (bodyPart == BodyParts.BODY){
            //SET DEFAULT SPRITE 
            pgm.setBodySprites(pgm.defaultBodySet);
            GameMaster.instance.UpdateEquipmentSprite(bodyPart);
        }

        if (bodyPart == BodyParts.GLOVES){
            //SET DEFAULT SPRITE 
            pgm.leftHandSpriteRenderer.sprite = pgm.defaultHandSprite;
            pgm.rightHandSpriteRenderer.sprite = pgm.defaultHandSprite;
        }

        if (bodyPart == BodyParts.HEAD){
            //SET DEFAULT SPRITES ------ 
            pgm.setHeadSprites(pgm.defaultHeadSet);
        }
        if (bodyPart == BodyParts.LEGS){

            pgm.leftLegSpriteRenderer.sprite = pgm.defaultLeftLegSprite;
            pgm.rightLegSpriteRenderer.sprite = pgm.defaultRightLegSprite;
        }

        if (bodyPart == BodyParts.OFFHAND){
            /***HANDLE UNEQUIP OFFHAND))*/
            pgm.leftHandSpriteRenderer.sprite = pgm.defaultHandSprite;
            // The holder transform is cleared so that AddEquipment does not treat it as an item
            // still to replace.
            offhandTransform = null;
        }

        if (bodyPart == BodyParts.WEAPON)
        {
            /***HANDLE UNEQUIP WEPAON)***/
            pgm.rightHandSpriteRenderer.sprite = pgm.defaultHandSprite;
            weaponTransform = null;
        }

        // The slot is cleared before UpdateStats so the recalculated stats no longer include this
        // item.
        equipmentTable[(int)bodyPart] = null;
        GameMaster.instance.UpdateEquipmentSprite(bodyPart);
        UpdateStats();
        // Reselects the current equipment slot, which clears any selection that the swap code in
        // AddEquipment reset to -1.
        GameMaster.instance.SelectEquipmentSlot(GameMaster.instance.equipmentCurrentSelection);

    }

    /**
     * Updates current player stats after equipping new equipment. 
     * 
     */
    public void UpdateStats()
    {
        // Keeps current HP and mana at the same fraction of their new maximums: 10 of 20 HP
        // becomes 15 of 30 when max HP rises to 30.
        float perHpUsed = hp / maxHp;
        maxHp = ConstitutionWithBonuses + initMaxHp;
        hp = perHpUsed * maxHp;


        float perMpUsed = mana / maxMana;
        maxMana = SpiritWithBonuses + initMaxMana;
        mana = perMpUsed * maxMana;

        UpdateHealthBar();
        UpdateManahBar();

        /* UPDATE SPEED */
        pc.maxMoveSpeed = speedBuff + defaultMovementSpeed*(100-EquipmentWeight)/100;

    }

    public void RestoreFullHpAndMana()
    {
        // Sets the values without redrawing the bars; with mana full, Update calls UpdateStats on
        // the next frame, and that redraws them.
        hp = maxHp;
        mana = maxMana;
    }

    public IEnumerator FloatNotification(string message, Color textColor){

        Transform playerTransform = myTransform;
        Text floatInstance = Instantiate(pam.PlayerAttackMessage, new Vector3(0,0,0), Quaternion.identity) as Text;
        RectTransform canvas = GameObject.Find("Canvas").GetComponent<RectTransform>();


        floatInstance.rectTransform.SetParent(canvas);
        /**Parenting camera position**/
        Vector3 newPos = Camera.main.WorldToScreenPoint(playerTransform.position);
        // WorldToScreenPoint measures from the bottom-left corner, and subtracting half the canvas
        // size moves the origin to the canvas center, where the text's local position is measured
        // from.
        newPos = new Vector3(newPos.x - canvas.sizeDelta.x / 2, newPos.y - canvas.sizeDelta.y / 2, 0);
        floatInstance.rectTransform.anchoredPosition = new Vector2(0,0);
        floatInstance.rectTransform.localPosition = newPos;
        
        floatInstance.alignment = TextAnchor.MiddleCenter;

        floatInstance.text = message;
        float floatToY = newPos.y + 100;
        float alpha = 1;
        float originalRed = textColor.r;
        float originalBlue = textColor.b;
        float originalGreen = textColor.g;
        // The loop runs 101 times, rising 1 unit and losing 0.01 alpha each time, so the text ends
        // 101 units higher and fully transparent; each step waits at least 0.01 seconds, so the
        // real duration depends on the frame rate.
        while (newPos.y<=floatToY){
            alpha -= 0.01f;
            newPos = new Vector3(newPos.x, (newPos.y + 1), newPos.z);
            floatInstance.rectTransform.localPosition = newPos;
            floatInstance.color = new Color(originalRed, originalGreen, originalBlue, alpha);
            yield return new WaitForSeconds(0.01f);
        }

        // The text object is destroyed when the loop ends.
        Destroy(floatInstance.gameObject);
        yield return null;
    }

    public void PlayClip(AudioClip clip)
    {
        // Stops the current clip first because hit sounds and other clips share this one
        // AudioSource, so a new clip cuts off whatever was playing.
        audioSource.Stop();
        this.audioSource.volume = GameMaster.instance.settings.soundEffectsVolume;
        audioSource.loop = false;
        audioSource.clip = clip;
        audioSource.Play();
    }
}
