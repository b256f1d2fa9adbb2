/*
 * Equipment item that rolls its own stats, joins the player's inventory and deals melee hits while
 * equipped. RandomizeStats sets base values from equipmentType, equipmentCategory and
 * GameMaster.currentLevel, and GenerateStatBonuses then adds bonuses to the same fields and fills
 * an Enchantment. While the item lies on the ground, OnTriggerStay2D shows a tooltip compared
 * against the matching PlayerData.equipmentTable slot and registers the item as
 * GameMaster.pickupItem. PickUp or LoadGamePickUp sets attackManager, which the equipped melee
 * path reads, and each struck enemy is recorded in the shared StruckEnemies list.
 */
using UnityEngine;

public class Equipment : Item
{
    public enum EquipmentType
    {
        HELM, HOOD, SHIRT, CUIRASS, GLOVES, BOOTS, SHIELD, ORB, WEAPON, USABLE
    }
    public EquipmentType equipmentType;

    public enum EquipmentCategory
    {
        NONE = -1,
        SWORD, HAMMER, DAGGER, AXE, PIKE, BOW, MACE,
        ROBE, CHAINMAIL, LEATHER, CLOTH, PLATE, WOODEN, STEEL,
        ENERGY
    }
    public EquipmentCategory equipmentCategory;

    public enum WeaponType
    {
        NONE = -1, ONE_HAND, TWO_HAND, RANGED
    }
    public WeaponType weaponType;

    /// <summary>
    /// Hidden stat values are filled by RandomizeStats and GenerateStatBonuses rather than in the
    /// Inspector.
    /// </summary>
    [HideInInspector]
    public float bonusDamage;
    [HideInInspector]
    public int bonusArmor;
    [HideInInspector]
    public int bonusStrength;
    [HideInInspector]
    public int bonusInt;
    [HideInInspector]
    public int bonusAgility;
    [HideInInspector]
    public int bonusMaxHp;
    [HideInInspector]
    public int bonusSpirit;
    [HideInInspector]
    public float bonusKnockback;
    [HideInInspector]
    public int itemLevel;
    [HideInInspector]
    public int bonusBlock;
    [HideInInspector]
    public float bonusCriticalChance;
    [HideInInspector]
    public int weight;

    /// <summary>
    /// Percent chances for GenerateStatBonuses, each compared with Random.Range(1, 100), which
    /// yields 1 to 99: a chance of 0 never passes and 99 or more always does, unless the bonus cap
    /// is reached first.
    /// </summary>
    public int bonusDamageChance;
    public int bonusArmorChance;
    public int bonusStrengthChance;
    public int bonusIntChance;
    public int bonusAgilityChance;
    public int bonusMaxHpChance;
    public int bonusSpiritChance;
    public int bonusKnockbackChance;
    public int bonusBlockChance;
    
    //for bows    
    public float bowCooldown;
    public float bowArrowSpeed;

    //for weapons
    [HideInInspector]
    public float animationSpeed;

    /// <summary>
    /// Set by PickUp or LoadGamePickUp; OnTriggerStay2D reads it only once the item counts as
    /// picked up and equipped.
    /// </summary>
    protected PlayerAttackManager attackManager;
    /// <summary>
    /// Collider size read in Awake after InitItem has run; PickUp writes it back onto the
    /// BoxCollider2D.
    /// </summary>
    protected float hitColliderWidth;
    protected float hitColliderHeight;

    [HideInInspector]
    public bool grantsBonusArmor;
    [HideInInspector]
    public bool grantsBonusDamage;
    [HideInInspector]
    public bool grantsBonusBlock;
    /// <summary>
    /// Counts strength, agility, Int, max HP and spirit bonuses; if it is still zero when
    /// GenerateStatBonuses runs to its end, the enchantment is set back to null.
    /// </summary>
    [HideInInspector]
    public int attrBonusesCounter;
    /// <summary>
    /// Holds only the attribute bonuses; block, armor and damage bonuses are added to this item's
    /// own fields instead.
    /// </summary>
    [HideInInspector]
    public Enchantment enchantment;
    [HideInInspector]
    public bool enchantedAddedToName;
    [HideInInspector]
    public string itemNameWithoutColor;

    public AudioClip attackSound;
    public AudioClip armorSound;
    public static float ABYSS = 999999f;

    private void Awake()
    {
        // InitItem repeats Item's collider and Animator setup for this subclass, so the size read
        // next is the one InitItem has just written.
        InitItem();
        hitColliderWidth = GetComponent<BoxCollider2D>().size.x;
        hitColliderHeight = GetComponent<BoxCollider2D>().size.y;
    }

    protected override void OnTriggerStay2D(Collider2D col)
    {
        if (pickedUp)
        {
            // Only an equipped melee weapon deals damage, and only while the attack manager
            // reports Damaging; ranged weapons are excluded here.
            if (equipped && equipmentType == EquipmentType.WEAPON && weaponType != WeaponType.RANGED && col.tag == "Enemy" && attackManager.Damaging)
            {
                BasicEnemy enemy = col.GetComponent<BasicEnemy>();
                // The Enemy-tagged collider may be a child, so the code falls back to the
                // BasicEnemy on a parent.
                if (enemy == null)
                {
                    enemy = col.GetComponentInParent<BasicEnemy>();
                }
                // OnTriggerStay2D runs on every physics step while the colliders overlap, so an
                // enemy already in StruckEnemies is not damaged again while it stays in the list.
                if (!(GameMaster.instance.pd.pam.StruckEnemies.Contains(enemy)))
                {
                    attackManager.Damage(enemy);
                    GameMaster.instance.pd.pam.StruckEnemies.Add(enemy);
                }
            }
        }
        else if (col.tag == "Player")
        {
            // A ground item shows the tooltip with a comparison and becomes the item GameMaster
            // will pick up.
            GameMaster.instance.ShowPickupText(GetEquipmentTooltip(true));
            GameMaster.instance.pickupItem = this;
        }
    }

    /// <summary>
    /// Marks the item as picked up and sets the attack manager, without touching the inventory, the
    /// pickup text or the collider as PickUp does.
    /// </summary>
    public void LoadGamePickUp()
    {
        PlayerData pd = GameMaster.instance.player.GetComponent<PlayerData>();
        attackManager = pd.pc.pam;
        pickedUp = true;
    }

    public override void PickUp()
    {
        PlayerData pd = GameMaster.instance.player.GetComponent<PlayerData>();
        // The attack manager is assigned before the inventory check, so it is set even when the
        // inventory is full.
        attackManager = pd.pc.pam;
        if (pd.AddItemToInventory(gameObject))
        {
            pickedUp = true;
            GameMaster.instance.HidePickupText();
            GetComponent<BoxCollider2D>().size = new Vector2(hitColliderWidth, hitColliderHeight);
        }
        else
        {
            pickedUp = false;
            GameMaster.instance.ShowPickupText("No room in inventory!");
        }
    }

    /// <summary>
    /// Chooses the item to compare against by mapping equipmentType to a BodyParts slot: HELM and
    /// HOOD map to HEAD, SHIRT and CUIRASS to BODY, BOOTS to LEGS, SHIELD and ORB to OFFHAND.
    /// USABLE has no slot, so a usable item, like an empty slot, gets the single-item tooltip.
    /// </summary>
    public virtual string GetEquipmentTooltip(bool showComparison)
    {
        string tooltipString;
        Equipment comparing = null;
        PlayerData pd = GameMaster.instance.pd;
        if (showComparison)
        {
            if (equipmentType == EquipmentType.HELM || equipmentType == EquipmentType.HOOD)
            {
                comparing = pd.equipmentTable[(int)PlayerData.BodyParts.HEAD];
            }
            if (equipmentType == EquipmentType.SHIRT || equipmentType == EquipmentType.CUIRASS)
            {
                comparing = pd.equipmentTable[(int)PlayerData.BodyParts.BODY];
            }
            if (equipmentType == EquipmentType.BOOTS)
            {
                comparing = pd.equipmentTable[(int)PlayerData.BodyParts.LEGS];
            }
            if (equipmentType == EquipmentType.GLOVES)
            {
                comparing = pd.equipmentTable[(int)PlayerData.BodyParts.GLOVES];
            }
            if (equipmentType == EquipmentType.WEAPON)
            {
                comparing = pd.equipmentTable[(int)PlayerData.BodyParts.WEAPON];
            }
            if (equipmentType == EquipmentType.SHIELD || equipmentType == EquipmentType.ORB)
            {
                comparing = pd.equipmentTable[(int)PlayerData.BodyParts.OFFHAND];
            }
        }

        if (comparing != null)
        {
            tooltipString = GameMaster.instance.tooltipData.GetEquipmentTooltip(this, comparing);
        }
        else
        {
            tooltipString = GameMaster.instance.tooltipData.GetEquipmentTooltip(this);
        }
        return tooltipString;
    }

    public virtual string GetTooltipForPlayerStatsText()
    {
        return GameMaster.instance.tooltipData.GetSelectedEquipmentTooltipForPlayerStatsText(this);
    }

    /// <summary>
    /// Integer Random.Range excludes its upper bound, so a dagger at currentLevel 3 gets
    /// bonusDamage from Random.Range(5, 7), which is 5 or 6. Float ranges such as animationSpeed
    /// include both ends.
    /// </summary>
    public void RandomizeStats()
    {
        if (equipmentType == EquipmentType.USABLE)
        {
            return;
        }

        float baseArmorValuesMultiplier = 1f;
        int bonusAttributesDividier = 8;
        
        // Only an itemLevel below 1 is rolled. At currentLevel 3 the roll is 6 to 13, and the
        // result later caps the number of bonuses in GenerateStatBonuses.
        if (itemLevel < 1)
        {
            itemLevel = Random.Range(GameMaster.currentLevel * 2, GameMaster.currentLevel * 2 + 8);
        }

        if (equipmentType == EquipmentType.WEAPON)
        {
            if (equipmentCategory == EquipmentCategory.DAGGER)
            {
                animationSpeed = Random.Range(1f, 2f);
                bonusDamage = Random.Range(GameMaster.currentLevel + 2, GameMaster.currentLevel + 4);
                bonusCriticalChance = Random.Range(5f, 10f);
                weight = Random.Range(0, 3);
            }
            if (equipmentCategory == EquipmentCategory.SWORD)
            {
                animationSpeed = Random.Range(0.6f, 1.8f);
                bonusDamage = Random.Range(GameMaster.currentLevel + 5, GameMaster.currentLevel + 8);
                weight = Random.Range(3, 6);
            }
            if (equipmentCategory == EquipmentCategory.AXE)
            {
                animationSpeed = Random.Range(0.6f, 1.5f);
                bonusDamage = Random.Range(GameMaster.currentLevel + 4, GameMaster.currentLevel + 10);
                weight = Random.Range(2, 5);
            }
            if (equipmentCategory == EquipmentCategory.HAMMER)
            {
                animationSpeed = Random.Range(0.4f, 1.3f);
                bonusDamage = Random.Range(GameMaster.currentLevel + 4, GameMaster.currentLevel + 6);
                bonusKnockback = Random.Range(8f, 16f);
                weight = Random.Range(3, 8);
            }
            if (equipmentCategory == EquipmentCategory.MACE)
            {
                animationSpeed = Random.Range(0.6f, 1.3f);
                bonusDamage = Random.Range(GameMaster.currentLevel + 5, GameMaster.currentLevel + 6);
                bonusKnockback = Random.Range(3f, 12f);
                weight = Random.Range(4, 7);
            }
            if (equipmentCategory == EquipmentCategory.PIKE)
            {
                animationSpeed = Random.Range(0.8f, 1.3f);
                bonusDamage = Random.Range(GameMaster.currentLevel + 4, GameMaster.currentLevel + 6);
                bonusCriticalChance = Random.Range(1f, 5f);
                weight = Random.Range(3, 8);
            }
            if (equipmentCategory == EquipmentCategory.BOW)
            {
                bonusDamage = Random.Range(GameMaster.currentLevel + 4, GameMaster.currentLevel + 10);
                weight = Random.Range(3, 6);
            }

            // Two-handed weapons add 1 to 4 to the category's weight. A category not listed above
            // leaves damage, speed and weight unchanged.
            if (weaponType == WeaponType.TWO_HAND)
            {
                weight += Random.Range(1, 5);
            }
        }
        else if (equipmentType == EquipmentType.SHIELD)
        {
            if (equipmentCategory == EquipmentCategory.ENERGY)
            {
                // Random.Range(L + 1, L + 2) always returns L + 1, so energy shields get a block
                // that depends only on the level, and the divider of 5 lets them earn more
                // bonuses.
                bonusBlock = Random.Range(GameMaster.currentLevel + 1, GameMaster.currentLevel + 2);
                bonusAttributesDividier = 5;
                weight = 0;
            }
            if (equipmentCategory == EquipmentCategory.LEATHER)
            {
                bonusBlock = Random.Range(GameMaster.currentLevel + 1, GameMaster.currentLevel + 6);
                weight = Random.Range(1, 5);
            }
            if (equipmentCategory == EquipmentCategory.WOODEN)
            {
                bonusBlock = Random.Range(GameMaster.currentLevel + 3, GameMaster.currentLevel + 8);
                weight = Random.Range(3, 8);
            }
            if (equipmentCategory == EquipmentCategory.STEEL)
            {
                bonusBlock = Random.Range(GameMaster.currentLevel + 5, GameMaster.currentLevel + 10);
                weight = Random.Range(5, 10);
            }
        }
        else
        {
            // At currentLevel 2, CHAINMAIL calls Random.Range(24, 30), which gives 24 to 29.
            // Lighter categories raise the multiplier and lower the divider, so their bonuses are
            // larger and more numerous. A category not listed keeps both bounds at 0 and gets no
            // armor.
            int lowArmor = 0;
            int highArmor = 0;
            
            if (equipmentCategory == EquipmentCategory.ROBE)
            {
                lowArmor = 0;
                highArmor = GameMaster.currentLevel * 2;
                baseArmorValuesMultiplier = 2;
                bonusAttributesDividier = 5;
                weight = 0;
            }
            if (equipmentCategory == EquipmentCategory.CLOTH)
            {
                lowArmor = GameMaster.currentLevel * 1;
                highArmor = GameMaster.currentLevel * 4;
                baseArmorValuesMultiplier = 1.6f;
                bonusAttributesDividier = 6;
                weight = 0;
            }           
            if (equipmentCategory == EquipmentCategory.LEATHER)
            {
                lowArmor = GameMaster.currentLevel * 4 + 5;
                highArmor = GameMaster.currentLevel * 7 + 5;
                baseArmorValuesMultiplier = 1.3f;
                weight = Random.Range(1, 5);
            }
            if (equipmentCategory == EquipmentCategory.CHAINMAIL)
            {
                lowArmor = GameMaster.currentLevel * 7 + 10;
                highArmor = GameMaster.currentLevel * 10 + 10;
                baseArmorValuesMultiplier = 1f;
                weight = Random.Range(5, 10);
            }
            if (equipmentCategory == EquipmentCategory.PLATE)
            {
                lowArmor = GameMaster.currentLevel * 10 + 20;
                highArmor = GameMaster.currentLevel * 13 + 20;
                baseArmorValuesMultiplier = 1f;
                weight = Random.Range(10, 15);
            }
            bonusArmor = Random.Range(lowArmor, highArmor);
        }
        // In COLORBLIND mode the item keeps its base stats and rolls no bonuses.
        if (GameMaster.instance.settings.gameMode != Settings.GameMode.COLORBLIND)
        {
            GenerateStatBonuses(baseArmorValuesMultiplier, bonusAttributesDividier);
        }
    }

    /// <summary>
    /// At currentLevel 2 with baseBonusMod 1: bonusMod = 3 × 0.1 + 0.9 = 1.2, lowBonus = round(3.6)
    /// = 4 and highBonus = round(7.2) = 7, so each roll gives 4 to 6.
    /// </summary>
    private void GenerateStatBonuses(float baseBonusMod, int bonusDivider)
    {
        float bonusMod = ((GameMaster.currentLevel + 1) * 0.1f + 0.9f) * baseBonusMod;
        int lowBonus = Mathf.RoundToInt((GameMaster.currentLevel + 1) * bonusMod);
        int highBonus = Mathf.RoundToInt((GameMaster.currentLevel + 1) * 2 * bonusMod);

        int bonusCounter = 0;
        // The integer division happens before rounding. An itemLevel of 13 with divider 8 allows 1
        // bonus; an itemLevel of 7 allows none, and the method returns before any Enchantment is
        // created.
        int maxBonuses = Mathf.RoundToInt(itemLevel / bonusDivider);
        
        if (maxBonuses < 1) return;

        // Bonuses are tried in a fixed order: shield block, armor, damage, strength, agility, Int,
        // max HP, spirit. The method returns as soon as bonusCounter reaches maxBonuses, so when
        // the cap is small the earlier stats win.
        enchantment = new Enchantment();

        //special shield bonus
        if (equipmentType == EquipmentType.SHIELD && Random.Range(1, 100) <= bonusBlockChance)
        {
            bonusBlock += Random.Range(lowBonus, highBonus);
            bonusCounter++;
            grantsBonusBlock = true;
            if (bonusCounter >= maxBonuses)
                return;
        }

        if (Random.Range(1, 100) <= bonusArmorChance)
        {
            bonusArmor += Random.Range(lowBonus, highBonus);
            bonusCounter++;
            grantsBonusArmor = true;
            if (bonusCounter >= maxBonuses)
                return;
        }
        if (Random.Range(1, 100) <= bonusDamageChance)
        {
            bonusDamage += Random.Range(lowBonus, highBonus);
            // The whole sum, base plus roll, is divided by 3: a base of 8 plus a roll of 5 gives
            // 13 / 3 ≈ 4.33.
            bonusDamage /= 3f;
            bonusCounter++;
            grantsBonusDamage = true;
            if (bonusCounter >= maxBonuses)
                return;
        }
        if (Random.Range(1, 100) <= bonusStrengthChance)
        {
            // Attribute bonuses replace the field rather than add to it, are mirrored into
            // enchantment and are counted in attrBonusesCounter.
            bonusStrength = Random.Range(lowBonus, highBonus);
            enchantment.bonusStrength = bonusStrength;
            bonusCounter++;
            attrBonusesCounter++;        
            if (bonusCounter >= maxBonuses)
                return;
        }
        if (Random.Range(1, 100) <= bonusAgilityChance)
        {
            bonusAgility = Random.Range(lowBonus, highBonus);
            enchantment.bonusAgility = bonusAgility;
            bonusCounter++;
            attrBonusesCounter++;            
            if (bonusCounter >= maxBonuses)
                return;
        }
        if (Random.Range(1, 100) <= bonusIntChance)
        {
            bonusInt = Random.Range(lowBonus, highBonus);
            enchantment.bonusInt = bonusInt;
            bonusCounter++;
            attrBonusesCounter++;
            if (bonusCounter >= maxBonuses)
                return;
        }
        if (Random.Range(1, 100) <= bonusMaxHpChance)
        {
            bonusMaxHp = Random.Range(lowBonus, highBonus);
            enchantment.bonusMaxHp = bonusMaxHp;
            bonusCounter++;
            attrBonusesCounter++;            
            if (bonusCounter >= maxBonuses)
                return;
        }
        if (Random.Range(1, 100) <= bonusSpiritChance)
        {
            bonusSpirit = Random.Range(lowBonus, highBonus);
            enchantment.bonusSpirit = bonusSpirit;
            bonusCounter++;
            attrBonusesCounter++;
            if (bonusCounter >= maxBonuses)
                return;
        }
        if (attrBonusesCounter == 0) {
            enchantment = null;
        }
    }

    /// <summary>
    /// The generic item tooltip shows this item alone, with no comparison.
    /// </summary>
    public override string TooltipString()
    {
        return GetEquipmentTooltip(false);
    }
}
