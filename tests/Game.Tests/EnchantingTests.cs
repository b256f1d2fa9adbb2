/*
 * Drives the enchanter's menu through input, as a player would. The player walks up to the
 * Enchanter in the first room and presses Interaction; buttons are then clicked and Attack, Pickup
 * and Horizontal are pressed to pick items. Give supplies items with known bonuses. In the demo,
 * both actions refuse their clicks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnchantingTests : Play
{
    // Up to the Enchanter in the first room, then Interaction.
    void OpenTheEnchanter()
    {
        Game.Axis("Vertical", 1);
        Game.Step(18);
        Game.Axis("Vertical", 0);
        Game.Step(1);
        Press("Interaction");
    }

    /// <summary>
    /// Clones the first Equipment among the starting loot and puts it in the inventory. The counter
    /// is the number of non-zero bonuses, so Give(4, 2) counts 2 and Give(0, 0) counts 0, as the
    /// enchanting code reads it.
    /// </summary>
    Equipment Give(int strength, int agility)
    {
        Equipment item = Object.Instantiate(Master.startingLoot.Select(g => g.GetComponent<Equipment>()).First(e => e != null));
        item.bonusStrength = strength;
        item.bonusAgility = agility;
        item.attrBonusesCounter = (strength > 0 ? 1 : 0) + (agility > 0 ? 1 : 0);
        item.enchantment = new Enchantment();
        Player.AddItemToInventory(item.gameObject);
        return item;
    }

    /// <summary>
    /// Each press is followed by 15 steps, so the menu is ready before the next input counts.
    /// </summary>
    void Act(string button)
    {
        Press(button);
        Game.Step(15);
    }

    [Fact]
    public void TheEnchanterBreaksAnEnchantedItemIntoAScrollThatEnchantsAnotherItem()
    {
        Equipment enchanted = Give(4, 2);
        enchanted.bonusKnockback = 0.5f;
        OpenTheEnchanter();
        Assert.True(Master.enchantingMenu.activeSelf);
        Assert.True(Player.pc.IsAtEnchanting);

        // Break down, then Attack picks the item in the selected slot, which is the one Give just
        // added.
        Assert.True(Game.Click("BreakDownButton"));
        Game.Step(15);
        Act("Attack");
        // Unity's == reports a destroyed object as null, which Assert.Null would not see.
        Assert.True(enchanted == null);
        EnchantmentScroll scroll = Player.inventoryTable[0, 2].GetComponent<EnchantmentScroll>();
        Assert.Equal(4, scroll.enchantment.bonusStrength);
        Assert.Equal(2, scroll.enchantment.bonusAgility);
        Act("Pickup");

        // An item with no bonuses, to take the scroll's.
        Equipment plain = Give(0, 0);
        Assert.True(Game.Click("EnchantButton"));
        Game.Step(15);
        Act("Attack");
        // One step right moves the selection from the scroll to the plain item.
        Game.Axis("Horizontal", 1);
        Game.Step(1);
        Game.Axis("Horizontal", 0);
        Game.Step(15);
        Act("Attack");
        Assert.Equal(4, plain.bonusStrength);
        Assert.Equal(2, plain.bonusAgility);
        Assert.Equal(2, plain.attrBonusesCounter);
        // Knockback was set only on the broken item, so the scroll carried every bonus and not
        // only the counted ones.
        Assert.Equal(0.5f, plain.bonusKnockback);
        Assert.True(scroll == null);
        Assert.Null(Player.inventoryTable[0, 2]);

        Act("Pickup");
        Assert.True(Game.Click("ExitButton"));
        Assert.False(Master.enchantingMenu.activeSelf);
        Assert.False(Player.pc.IsAtEnchanting);
    }

    [Fact]
    public void InTheDemoBreakingDownAndEnchantingAreLocked()
    {
        // The demo flag is set before the menu opens; Click then returns false for the locked
        // buttons and prints why.
        Master.demo = true;
        OpenTheEnchanter();
        Assert.True(Master.enchantingMenu.activeSelf);
        Assert.False(Game.Click("BreakDownButton"));
        Assert.False(Game.Click("EnchantButton"));
        Assert.True(Printed("Enchanting not available in demo!"));
        Assert.True(Game.Click("ExitButton"));
    }
}
