// Item prefabs (placeholder art): equipment of each kind, runes, scrolls and potions, registered in
// the Resources folders that SaveSystem and Quest load them from.
using UnityEngine;

public static partial class Prefabs
{
    // Every item: its pickup trigger, the "Graphics" child that the player's hands show, the float clips.
    static T Item<T>(string name, int sprites) where T : Item
    {
        // The item root carries the pickup trigger and the clips, while its sprite sits on the
        // Graphics child; GameScene.Look names a Graphics sprite by its parent, so an item on
        // screen is listed under the item's own name.
        GameObject go = Make(name);
        Look(Make("Graphics", go));
        Box(go, 12, 12, true);
        Clip(go, "ItemFloatAnimation", 1f, true);
        Clip(go, "NotMoving", 1f, true);
        T item = go.AddComponent<T>();
        // The item name is the prefab name too, so it is also the last part of the key that
        // Resource registers.
        item.itemName = name;
        // Placeholder sprites named after the item with an index: Arts("Chainmail", 4) gives
        // Chainmail0 to Chainmail3.
        item.sprites = Arts(name, sprites);
        return item;
    }

    static Equipment Equip(string name, Equipment.EquipmentType type, Equipment.EquipmentCategory category, int sprites = 4)
    {
        Equipment equipment = Item<Equipment>(name, sprites);
        equipment.equipmentType = type;
        equipment.equipmentCategory = category;
        // Set to NONE for every kind here; Weapon overwrites it right after with the weapon's own
        // type.
        equipment.weaponType = Equipment.WeaponType.NONE;
        equipment.armorSound = Sound(name + "Hit");
        equipment.bonusArmorChance = equipment.bonusDamageChance = equipment.bonusStrengthChance = equipment.bonusAgilityChance = 40;
        equipment.bonusIntChance = equipment.bonusMaxHpChance = equipment.bonusSpiritChance = equipment.bonusKnockbackChance = equipment.bonusBlockChance = 40;
        return equipment;
    }

    public static GameObject Weapon(string name, Equipment.EquipmentCategory category, Equipment.WeaponType weaponType)
    {
        Equipment weapon = Equip(name, Equipment.EquipmentType.WEAPON, category, 1);
        weapon.weaponType = weaponType;
        weapon.attackSound = Sound(name + "Swing");
        // Bow cooldown and arrow speed are set on every weapon, the mace and axe included, not
        // only on bows.
        weapon.bowCooldown = 0.5f;
        weapon.bowArrowSpeed = 200;
        Resource(SaveSystem.prefabsWeaponPath, weapon.gameObject);
        return weapon.gameObject;
    }

    public static GameObject Offhand(string name, Equipment.EquipmentType type, Equipment.EquipmentCategory category)
    {
        Equipment offhand = Equip(name, type, category, 1);
        Resource(SaveSystem.prefabsOffhandPath, offhand.gameObject);
        return offhand.gameObject;
    }

    // Armour: the Resources folder follows its category as SaveSystem loads it.
    public static GameObject Armor(string name, Equipment.EquipmentType type, Equipment.EquipmentCategory category)
    {
        Equipment armor = Equip(name, type, category);
        // Helm and Boots are CHAINMAIL and go to the chainmail folder with the Chainmail itself;
        // Hood, Gloves and the cloth starting loot fall through to the cloth folder, since any
        // category other than CHAINMAIL or ROBE lands there.
        string folder = category == Equipment.EquipmentCategory.CHAINMAIL ? SaveSystem.prefabsArmorChainmailPath
            : category == Equipment.EquipmentCategory.ROBE ? SaveSystem.prefabsArmorRobePath : SaveSystem.prefabsArmorClothPath;
        Resource(folder, armor.gameObject);
        return armor.gameObject;
    }

    public static GameObject Heart()
    {
        // Built with Item rather than Equip, so the heart has no bonus chances and no armour
        // sound.
        RubyHeart heart = Item<RubyHeart>("Ruby Heart", 1);
        heart.equipmentType = Equipment.EquipmentType.USABLE;
        heart.weaponType = Equipment.WeaponType.NONE;
        heart.healPercent = 0.5f;
        Resource(SaveSystem.prefabsUsablePath, heart.gameObject);
        return heart.gameObject;
    }

    public static GameObject Rune(string name)
    {
        Rune rune = Item<Rune>(name, 1);
        ArcaneMissle spell = rune.gameObject.AddComponent<ArcaneMissle>();
        spell.manaCost = 3;
        spell.cooldown = 2;
        spell.power = 2;
        spell.missleCountIncreaseRate = 5;
        // The missile is a separate root prefab tagged PlayerProjectile, like the player's Arrow.
        spell.ArcaneMisslePrefab = Make("Arcane Missle", null, "PlayerProjectile");
        Look(spell.ArcaneMisslePrefab);
        Body(spell.ArcaneMisslePrefab);
        Box(spell.ArcaneMisslePrefab, 4, 4, true);
        spell.ArcaneMisslePrefab.AddComponent<ArcaneMissleOrb>().speed = 120;
        // Resource joins folder and name with nothing between them, so this literal folder carries
        // its own trailing slash.
        Resource("Prefabs/Runes/", rune.gameObject);
        return rune.gameObject;
    }

    static GameObject Scroll()
    {
        // Not registered in Resources; every call builds a separate scroll prefab, as Worlds and
        // Joinui each do.
        return Item<EnchantmentScroll>("Enchantment Scroll", 1).gameObject;
    }

    public static GameObject Potion(string name, float heal, float mana)
    {
        // Potions skip Item: the sprite sits on the root, there is no Graphics child and no clip,
        // and nothing is registered.
        GameObject go = Make(name);
        Look(go);
        Box(go, 12, 12, true);
        Potion potion = go.AddComponent<Potion>();
        potion.healPercent = heal;
        potion.manaPercent = mana;
        return go;
    }
}
