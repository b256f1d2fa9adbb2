/*
 * Drives runes and the Arcane Missiles spell through the player's input, holding Casting while
 * pressing Attack. One test casts from a slot filled through the inventory and follows mana,
 * missile count and the cooldown image. Another replaces a slotted rune while the inventory is
 * full. The last follows the orbs until they are gone and checks the nearest enemy's HP.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpellTests : Setups
{
    static int Missiles(ArcaneMissle spell)
    {
        // Instantiated copies carry the prefab name plus "(Clone)"; objects holding a Rune
        // component are left out of the count.
        return EngineLoop.SceneObjects().Count(o => o.name == spell.ArcaneMisslePrefab.name + "(Clone)" && o.GetComponent<Rune>() == null);
    }

    // The inventory opened and its selected rune put on the Attack button's slot.
    void PutOnTheAttackSlotFromTheInventory()
    {
        Press("ShowUI");
        Game.Step(15);
        Game.Hold("Casting");
        Press("Attack");
        Game.Release("Casting");
    }

    [Fact]
    public void ARunePutOnASlotCastsItsSpellForManaAndThenCoolsDown()
    {
        Rune rune = Object.Instantiate(Master.dungeons.SelectMany(d => d.GetComponent<Dungeon>().lootTable).Select(g => g.GetComponent<Rune>()).First(r => r != null));
        ArcaneMissle spell = (ArcaneMissle)rune.Spell;
        Player.AddItemToInventory(rune.gameObject);

        PutOnTheAttackSlotFromTheInventory();
        Assert.Same(rune, Player.runesTable[(int)PlayerData.RuneSlots.ATTACK_BUTTON]);
        // Place [0, 2] held the rune, so it must be empty once the rune is on the slot.
        Assert.Null(Player.inventoryTable[0, 2]);
        Image slot = Master.SpellSlotsImages[0].transform.FindChild("InventoryElementWindow").GetComponent<Image>();
        Assert.Same(rune.sprites[0], slot.sprite);
        Game.Step(15);
        Press("ShowUI");
        Game.Step(15);

        EnterRoomWithEnemies();
        float mana = Player.Mana;
        int missiles = Missiles(spell);
        Game.Hold("Casting");
        Press("Attack");
        Game.Release("Casting");
        // Mana may have regenerated once between the cast and the check, so up to one
        // ManaRegenAmount above the cost is allowed.
        Assert.InRange(Player.Mana, mana - spell.manaCost, mana - spell.manaCost + Player.ManaRegenAmount);
        Assert.Equal(missiles + spell.missleCount, Missiles(spell));
        Image cooldown = Master.SpellSlotsImages[0].transform.FindChild("InventoryElementCooldown").GetComponent<Image>();
        Assert.True(cooldown.fillAmount > 0.5f);

        Game.Step(15);
        Game.Hold("Casting");
        Press("Attack");
        Game.Release("Casting");
        Assert.True(Printed("[FloatText] Spell on cooldown"));
        Assert.True(spell.onCooldown);

        // Allows the cooldown in steps of 0.02 seconds plus five spare, so a 1-second cooldown
        // gets 55 steps.
        Assert.True(Game.StepUntil(() => !spell.onCooldown, (int)(spell.cooldown / 0.02f) + 5));
        Assert.Equal(0, cooldown.fillAmount);
    }

    [Fact]
    public void ARuneReplacedWhileTheInventoryIsFullIsDroppedAtThePlayer()
    {
        // put on from the inventory, as the inventory does it
        Rune old = NewItem<Rune>();
        Player.AddItemToInventory(old.gameObject);
        Player.AddRune(old, PlayerData.RuneSlots.ATTACK_BUTTON);
        Player.inventoryTable[0, 2] = null;
        Rune rune = NewItem<Rune>();
        Player.AddItemToInventory(rune.gameObject);
        // With the new rune and these eight items the inventory is full, so the replaced rune has
        // nowhere to go but the floor.
        for (int i = 0; i < 8; i++)
            Player.AddItemToInventory(NewItem<Equipment>().gameObject);

        PutOnTheAttackSlotFromTheInventory();
        Assert.Same(rune, Player.runesTable[(int)PlayerData.RuneSlots.ATTACK_BUTTON]);
        Assert.False(old.PickedUp);
        Assert.Equal(Player.transform.position, old.transform.position);
    }

    [Fact]
    public void ArcaneMisslesOrbsFlyToTheNearestEnemyOfTheRoomAndHurtIt()
    {
        Rune rune = NewItem<Rune>();
        ArcaneMissle spell = (ArcaneMissle)rune.Spell;
        Player.AddRune(rune, PlayerData.RuneSlots.ATTACK_BUTTON);
        Dungeon.Room room = EnterRoomWithEnemies().Room;
        BasicEnemy enemy = room.enemies.OrderBy(e => Vector3.Distance(e.transform.position, Player.transform.position)).First();
        float hp = enemy.hp;

        Game.Hold("Casting");
        Press("Attack");
        Game.Release("Casting");
        Assert.True(Missiles(spell) > 0);
        Assert.True(Game.StepUntil(() => Missiles(spell) == 0, 100), "the orbs are still there");
        // The hits may destroy the enemy, which Unity's == null reports; otherwise it must have
        // lost at least the spell's power.
        Assert.True(enemy == null || enemy.hp <= hp - spell.PowerWithPlayerBonus);
    }
}
