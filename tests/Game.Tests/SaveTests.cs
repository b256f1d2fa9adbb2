/*
 * Checks that reaching the next level writes the save file and that starting again restores the
 * player from it. The test sets stats, XP, three worn items, a rune on the interaction slot and
 * two inventory items, walks into a level exit, then records the items' values before the game
 * starts over. After the restart it reads the same data back from the equipment, rune and
 * inventory tables and compares it as one tuple.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : Setups
{
    static Equipment Equip(Equipment.EquipmentType type)
    {
        Equipment equipment = NewItem<Equipment>(e => e.equipmentType == type);
        equipment.RandomizeStats();
        return Wear(equipment);
    }

    [Fact]
    public void TheNextLevelSavesTheGameAndANewGameLoadsIt()
    {
        Player.strength = 4; Player.agility = 5; Player.intelligence = 6; Player.constitution = 7; Player.spirit = 8;
        Player.AddXp(42);
        Equipment weapon = Equip(Equipment.EquipmentType.WEAPON), shield = Equip(Equipment.EquipmentType.SHIELD), boots = Equip(Equipment.EquipmentType.BOOTS);
        Rune rune = NewItem<Rune>();
        Player.AddRune(rune, PlayerData.RuneSlots.INTERACTION_BUTTON);
        Equipment mail = NewItem<Equipment>(e => e.equipmentCategory == Equipment.EquipmentCategory.CHAINMAIL);
        mail.RandomizeStats();
        Player.AddItemToInventory(mail.gameObject);
        EnchantmentScroll scroll = NewItem<EnchantmentScroll>();
        scroll.enchantment = new Enchantment { name = "of Might", bonusStrength = 3 };
        Player.AddItemToInventory(scroll.gameObject);

        EnterLevelExit();
        Assert.True(File.Exists(Path.Combine(DataDirectory, "savedStateNORMAL")));
        // Taken after the save and before the restart, so the tuple holds what went into the file;
        // tuple equality then compares it field by field.
        var saved = (weapon.name, weapon.bonusDamage, weapon.weight, shield.name, shield.bonusBlock, boots.name, rune.name, mail.name, mail.bonusArmor, mail.weight);

        Start(1);
        Assert.Equal(1, GameMaster.currentLevel);
        Assert.Equal(new[] { 4, 5, 6, 7, 8 }, new[] { Player.strength, Player.agility, Player.intelligence, Player.constitution, Player.spirit });
        Assert.Equal(42, Player.XP);
        Equipment[] worn = Player.equipmentTable;
        // The chainmail, the first item added to the empty inventory, is expected at [0, 2], and
        // the scroll at [1, 2].
        Equipment loadedWeapon = worn[(int)PlayerData.BodyParts.WEAPON], loadedMail = Player.inventoryTable[0, 2].GetComponent<Equipment>();
        Rune loadedRune = Player.runesTable[(int)PlayerData.RuneSlots.INTERACTION_BUTTON];
        Assert.Equal(saved, (loadedWeapon.name, loadedWeapon.bonusDamage, loadedWeapon.weight, worn[(int)PlayerData.BodyParts.OFFHAND].name, worn[(int)PlayerData.BodyParts.OFFHAND].bonusBlock, worn[(int)PlayerData.BodyParts.LEGS].name,
            loadedRune.name, loadedMail.name, loadedMail.bonusArmor, loadedMail.weight));
        Assert.Equal(Equipment.ABYSS, loadedRune.transform.position.x);
        Enchantment enchantment = Player.inventoryTable[1, 2].GetComponent<EnchantmentScroll>().enchantment;
        Assert.Equal(("of Might", 3), (enchantment.name, enchantment.bonusStrength));
    }
}
