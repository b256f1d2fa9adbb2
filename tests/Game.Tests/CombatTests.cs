/*
 * These tests check combat against one plain enemy: melee and ranged hits, critical hits through
 * fire, shield blocking, and XP and level-ups with attribute points raised in the inventory. Wear
 * equips an item from the game's own loot the way a loaded save does. Enemy places a BasicEnemy in
 * the player's room and steps one frame before returning it. The tests fix critical chances and
 * enemy hp, so the damage they expect can be worked out from the player's bonus properties.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : Play
{
    /// <summary>
    /// The Dungeon component of each dungeon object the master holds.
    /// </summary>
    static Dungeon[] Worlds => Master.dungeons.Select(d => d.GetComponent<Dungeon>()).ToArray();

    // A weapon or shield of the game's loot, given and worn as a loaded save wears it.
    Equipment Wear(Func<Equipment, bool> which)
    {
        // Starting loot is searched before each world's loot table, and the first match is taken.
        Equipment prefab = Master.startingLoot.Concat(Worlds.SelectMany(w => w.lootTable)).Select(g => g.GetComponent<Equipment>()).First(e => e != null && which(e));
        Equipment item = UnityEngine.Object.Instantiate(prefab);
        item.RandomizeStats();
        item.LoadGamePickUp();
        Player.AddEquipment(item);
        return item;
    }

    // A plain enemy of the game placed in the player's room.
    BasicEnemy Enemy(Vector3 at)
    {
        // The type must be exactly BasicEnemy, so subclasses are skipped.
        BasicEnemy prefab = Worlds.SelectMany(w => w.enemyTiles).Select(t => t.tile.GetComponent<BasicEnemy>()).First(e => e.GetType() == typeof(BasicEnemy));
        BasicEnemy enemy = UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity);
        // The enemy is parented to the current dungeon and added to the room's list, so the room
        // treats it as its own enemy.
        enemy.transform.SetParent(Master.CurrentDungeon.transform);
        enemy.Room = Player.CurrentRoom;
        Player.CurrentRoom.enemies.Add(enemy);
        // One step lets the new enemy run a frame before the test uses it.
        Game.Step(1);
        return enemy;
    }

    [Fact]
    public void AMeleeHitHurtsAndKnocksBackTheEnemyAndACriticalShowsItsDamage()
    {
        Equipment sword = Wear(e => e.equipmentType == Equipment.EquipmentType.WEAPON && e.weaponType != Equipment.WeaponType.RANGED);
        sword.bonusKnockback = 5;
        // A chance of 100 makes every hit critical, so the damage is DamageWithBonuses times
        // CriticalHitModifier.
        Player.basicCriticalChance = 100;
        BasicEnemy enemy = Enemy(new Vector3(-12, 0, 0));
        enemy.hp = 100;

        Press("Attack");
        Assert.True(Game.StepUntil(() => enemy.hp < 100, 30), "the swing did not hurt");
        float damage = Player.DamageWithBonuses * Player.CriticalHitModifier;
        Assert.Equal(100 - damage, enemy.hp, 3);
        // UI Text changes print as "[ObjectName] text", so this matches floating text showing the
        // damage followed by "!".
        Assert.True(Printed("] " + damage + "!"));
        Game.Step(5);
        // The enemy starts at x = -12; knockback must push it past -14 within 5 steps.
        Assert.True(enemy.transform.position.x < -14);
        Assert.True(Game.StepUntil(() => !Player.pam.Attacking, 40), "the swing did not end");
        Assert.False(Player.pam.Damaging);
    }

    [Fact]
    public void AnArrowHurtsAnEnemyAndThroughFireItHitsCritically()
    {
        Wear(e => e.weaponType == Equipment.WeaponType.RANGED);
        // With both critical chances at 0, the first arrow does plain damage, so a critical later
        // can only come from the fire.
        Player.basicCriticalChance = Player.basicCriticalChanceMod = 0;
        BasicEnemy enemy = Enemy(new Vector3(0, -48, 0));
        enemy.hp = 100;

        Press("Attack");
        Assert.True(Game.StepUntil(() => enemy.hp < 100, 30), "the arrow did not hurt");
        Assert.Equal(100 - Player.DamageWithBonuses, enemy.hp, 3);

        GameObject fire = new GameObject("Fire");
        fire.tag = "Fire";
        // A 16 by 8 trigger box tagged "Fire" at y = -12 lies on the arrow's path down to the
        // enemy at y = -48.
        BoxCollider2D flames = fire.AddComponent<BoxCollider2D>();
        flames.size = new Vector2(16, 8);
        flames.isTrigger = true;
        fire.transform.position = new Vector3(0, -12, 0);
        Game.Step(30);
        float hp = enemy.hp;
        Press("Attack");
        Assert.True(Game.StepUntil(() => enemy.hp < hp, 30), "the fire arrow did not hurt");
        Assert.Equal(hp - Player.DamageWithBonuses * Player.CriticalHitModifier, enemy.hp, 3);
    }

    [Fact]
    public void BlockingWithAShieldLessensTheDamageTaken()
    {
        Wear(e => e.equipmentType == Equipment.EquipmentType.SHIELD);
        BasicEnemy enemy = Enemy(new Vector3(-12, 0, 0));
        float hp = Player.hp;
        Assert.True(Game.StepUntil(() => Player.hp < hp, 100), "the enemy did not strike");
        float unblocked = hp - Player.hp;

        Game.Hold("Block");
        hp = Player.hp;
        Assert.True(Game.StepUntil(() => Player.hp < hp, 100), "the enemy did not strike again");
        Assert.True(hp - Player.hp < unblocked);
        // A blocked hit costs exactly 0.1 hp.
        Assert.Equal(0.1f, hp - Player.hp, 3);
        Assert.True(Printed("] Blocked!"));
    }

    [Fact]
    public void BlockingWithNoShieldLetsTheHitThrough()
    {
        Enemy(new Vector3(-12, 0, 0));
        Game.Hold("Block");
        float hp = Player.hp;
        Assert.True(Game.StepUntil(() => Player.hp < hp, 100), "the hit did not go through");
        // Blocking without a shield must not log an exception.
        Assert.False(Printed("Exception"));
    }

    [Fact]
    public void AKillGivesXpAndALevelUpGivesPointsToRaiseAttributesInTheInventory()
    {
        Wear(e => e.equipmentType == Equipment.EquipmentType.WEAPON && e.weaponType != Equipment.WeaponType.RANGED);
        BasicEnemy enemy = Enemy(new Vector3(-12, 0, 0));
        enemy.hp = 0.1f;
        // The player is 10 XP short of the next level, so after the kill the XP left over is
        // enemy.xp - 10.
        Player.XP = Player.XPForNextLevel - 10;
        Press("Attack");
        Assert.True(Game.StepUntil(() => enemy.hp <= 0, 30), "the enemy did not die");
        Assert.Equal(enemy.xp - 10, Player.XP);
        Assert.True(Printed("[FloatText] Level Up!"));
        Assert.Equal(10, Player.attributePoints);

        Press("ShowUI");
        Game.Step(15);
        // The inventory marks the selected attribute in yellow; Strength is selected first.
        Assert.Contains("<color=yellow>> Strength: 1</color>", Master.statsText.text);
        // One step of Vertical -1 moves the selection down to Agility; the axis is then released
        // so it moves only once.
        Game.Axis("Vertical", -1);
        Game.Step(1);
        Game.Axis("Vertical", 0);
        // Attack raises the selected attribute from 1 to 2 and spends one of the 10 points.
        Press("Attack");
        Assert.Equal(2, Player.agility);
        Assert.Equal(9, Player.attributePoints);
        Assert.Contains("<color=yellow>> Agility: 2</color>", Master.statsText.text);
    }
}
