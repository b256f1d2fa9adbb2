/*
 * Drives the inventory and equipment screens by input. It picks up, equips, swaps, unequips and
 * drops the starting loot, steps away from loot, uses a ruby heart, and walks over potions. Push
 * and Move wait 15 steps after each input, so the menu accepts the next one. Slots are read from
 * inventoryTable and equipmentTable to check each action's result.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests : Play
{
    // A button pressed in a menu, then the wait before the next action counts.
    void Push(string button)
    {
        Press(button);
        Game.Step(15);
    }

    /// <summary>
    /// A single step of the axis moves the menu selection by one, then the axis goes back to rest.
    /// </summary>
    void Move(string axis, float value)
    {
        Game.Axis(axis, value);
        Game.Step(1);
        Game.Axis(axis, 0);
        Game.Step(15);
    }

    [Fact]
    public void TheStartingLootIsPickedUpEquippedUnequippedAndDropped()
    {
        // The starting loot in the first room is the item at x = 0.
        Equipment loot = Player.CurrentRoom.holder.GetComponentsInChildren<Equipment>().First(e => e.transform.position.x == 0);
        string name = loot.itemName;
        // A worn copy one heavier makes the tooltip show a weight difference: the loot reads -1 in
        // green.
        Equipment worn = UnityEngine.Object.Instantiate(loot);
        worn.weight = loot.weight + 1;
        Player.AddEquipment(worn);
        // part is the body-part slot the copy went to, which the unequip loop below walks down to.
        int part = Array.IndexOf(Player.equipmentTable, worn);

        // Ten steps up bring the player onto the loot, and the pickup text shows it.
        Game.Axis("Vertical", 1);
        Game.Step(10);
        Game.Axis("Vertical", 0);
        Game.Step(1);
        Assert.Contains(name, Master.pickupText.text);
        Assert.Contains("Weight: " + loot.weight + " (<color='green'>-1</color>)", Master.pickupText.text);

        // The picked-up item lands in inventory slot [0, 2] and the pickup text clears.
        Press("Pickup");
        Assert.Same(loot.gameObject, Player.inventoryTable[0, 2]);
        Assert.Equal("", Master.pickupText.text);

        Push("ShowUI");
        Assert.True(Master.playerUI.activeSelf);
        Assert.EndsWith("Weight: " + worn.weight, Master.statsText.text);
        // Attack equips the selected item. The swap moves the worn copy into the inventory, and
        // the stats show the loot's lighter weight.
        Push("Attack");
        Assert.Same(loot, Player.equipmentTable[part]);
        Assert.Same(worn.gameObject, Player.inventoryTable[1, 2]);
        Assert.EndsWith("Weight: " + loot.weight, Master.statsText.text);

        // unequip: the equipment slots, down to the item's, then Drop
        Push("UseItem");
        // One Move per slot above the item's slot.
        for (int i = 0; i < part; i++)
            Move("Vertical", -1);
        Push("Drop");
        Assert.Null(Player.equipmentTable[part]);
        Assert.Same(loot.gameObject, Player.inventoryTable[0, 2]);

        // back to the inventory's first slot; Drop puts the item there into the dungeon
        Push("UseItem");
        Push("UseItem");
        // The first UseItem leaves the equipment slots, the second reaches the first inventory
        // slot, and the stats then show the strength line.
        Assert.StartsWith("Strength: 1", Master.statsText.text);
        Push("Drop");
        Assert.Null(Player.inventoryTable[0, 2]);
        Assert.Same(Master.CurrentDungeon.transform, loot.transform.parent);
        // A dropped item goes back under the dungeon, at the player's feet, and is no longer
        // marked picked up.
        Assert.Equal(Player.transform.position, loot.transform.position);
        Assert.False(loot.PickedUp);
    }

    [Fact]
    public void PickupAwayFromAnItemTakesNothing()
    {
        Game.Axis("Vertical", 1);
        // Walking up until pickup text appears means the loot is within reach; walking back until
        // it clears means it is out of reach.
        Assert.True(Game.StepUntil(() => Master.pickupText.text != "", 20), "no item reached");
        Game.Axis("Vertical", -1);
        Assert.True(Game.StepUntil(() => Master.pickupText.text == "", 60), "the item was not left");
        Game.Axis("Vertical", 0);
        Press("Pickup");
        Assert.Null(Player.inventoryTable[0, 2]);
    }

    [Fact]
    public void AWornRubyHeartHealsOnUseItem()
    {
        // A clone of the first RubyHeart in any dungeon's loot table, added to the inventory.
        RubyHeart heart = UnityEngine.Object.Instantiate(Master.dungeons.SelectMany(d => d.GetComponent<Dungeon>().lootTable).Select(g => g.GetComponent<RubyHeart>()).First(h => h != null));
        Player.AddItemToInventory(heart.gameObject);
        Push("ShowUI");
        // With the UI open, Attack equips the heart into the USABLE slot.
        Push("Attack");
        Assert.Same(heart, Player.equipmentTable[(int)PlayerData.BodyParts.USABLE]);
        Push("ShowUI");

        // HP is set low so the heal shows: with a MaxHP of 10 and a healPercent of 0.25, UseItem
        // would take it from 2 to 4.5.
        Player.hp = 2;
        Push("UseItem");
        Assert.Equal(2 + Player.MaxHP * heart.healPercent, Player.hp, 3);
        Assert.True(Printed(heart.name + " activated"));
    }

    [Fact]
    public void WalkingOverPotionsHealsAndRestoresMana()
    {
        // The potions come from the dungeons' instant buffs: the first that heals, and the first
        // that restores mana.
        Potion[] potions = Master.dungeons.SelectMany(d => d.GetComponent<Dungeon>().instantBuffs).Select(g => g.GetComponent<Potion>()).Where(p => p != null).ToArray();
        Potion heal = potions.First(p => p.healPercent > 0), mana = potions.First(p => p.manaPercent > 0);
        // The potions are placed at (0, -20) and (0, -40), on the player's way down.
        Potion healing = UnityEngine.Object.Instantiate(heal, new Vector3(0, -20, 0), Quaternion.identity);
        Potion restoring = UnityEngine.Object.Instantiate(mana, new Vector3(0, -40, 0), Quaternion.identity);
        Player.hp = 2;
        Player.Mana = 1;

        Game.Axis("Vertical", -1);
        Game.Step(12);
        // Within 12 steps the first potion is walked over, applied and destroyed.
        Assert.Equal(2 + Player.MaxHP * heal.healPercent, Player.hp, 3);
        Assert.True(healing == null);
        Game.Step(12);
        Game.Axis("Vertical", 0);
        // The range allows up to one point of mana on top of the potion's share, gained over the
        // steps taken.
        Assert.InRange(Player.Mana, 1 + Player.MaxMP * mana.manaPercent, 2 + Player.MaxMP * mana.manaPercent);
        Assert.True(restoring == null);
    }
}
