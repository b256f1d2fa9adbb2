/*
 * Checks game rules against worked numbers: how two-handed weapons and weight work and how full
 * the inventory can get, armour and blocking, stat ranges by category, tooltip colours and
 * enchantment names. It also tests lookups from numbers and names, enemy pathing round a wall, and
 * exits that pair rooms both ways. Weapon and Of make new items matching a weapon type or an
 * equipment type; Wear equips them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static DarExceptions;
using Category = Equipment.EquipmentCategory;

public class RuleTests : Setups
{
    static Equipment Weapon(Equipment.WeaponType type) => NewItem<Equipment>(e => e.weaponType == type);

    static Equipment Of(Equipment.EquipmentType type) => NewItem<Equipment>(e => e.equipmentType == type);

    [Fact]
    public void TwoHandedWeaponsTakeTheOffhandOffWeightSlowsAndAFullInventoryTakesNoMore()
    {
        // The speed is taken before any gear, as the base for the weight check.
        float speed = Player.pc.maxMoveSpeed;
        Wear(Weapon(Equipment.WeaponType.ONE_HAND));
        Equipment shield = Wear(Of(Equipment.EquipmentType.SHIELD));
        Equipment axe = Weapon(Equipment.WeaponType.TWO_HAND);
        axe.weight = 20;
        // Equipping the two-handed axe empties the offhand, and the shield goes to inventory slot
        // [1, 2].
        Wear(axe);
        Assert.Null(Player.equipmentTable[(int)PlayerData.BodyParts.OFFHAND]);
        Assert.Same(shield.gameObject, Player.inventoryTable[1, 2]);
        // A weight of 20 leaves 80% of the base speed.
        Assert.Equal(speed * 0.8f, Player.pc.maxMoveSpeed, 3);

        // Seven more shirts all fit; an eighth, placed at the player's feet, is refused on Pickup
        // with the message shown.
        for (int i = 0; i < 7; i++)
            Assert.True(Player.AddItemToInventory(Of(Equipment.EquipmentType.SHIRT).gameObject));
        Equipment extra = Of(Equipment.EquipmentType.SHIRT);
        extra.transform.position = Player.transform.position;
        Game.Step(2);
        Press("Pickup");
        Assert.True(Printed("[PickupText] No room in inventory!"));
        Assert.False(extra.PickedUp);
    }

    [Fact]
    public void ArmourAndBlockingReduceDamageAndBlockingKnockback()
    {
        Equipment shirt = Of(Equipment.EquipmentType.SHIRT), shield = Of(Equipment.EquipmentType.SHIELD);
        shirt.bonusArmor = 10;
        shield.bonusBlock = 2;
        Wear(shirt);
        Wear(shield);
        // A bare GameObject ten units to the player's left serves as the source of the hits, so
        // knockback points along +x.
        Transform enemy = new GameObject("Hitter").transform;
        enemy.position = Player.transform.position - new Vector3(10, 0, 0);
        Rigidbody2D body = Player.GetComponent<Rigidbody2D>();
        // The 10 armour must take off 1 + 1/2 + ... + 1/9, about 2.829, so a hit of 5 costs about
        // 2.171.
        float reduction = Enumerable.Range(1, 9).Sum(i => 1f / i), hp = Player.hp;

        Player.TakeDamage(5, 3, enemy);
        Assert.Equal(hp - (5 - reduction), Player.hp, 3);
        // Knockback 3 without blocking gives a velocity of 30 along x.
        Assert.Equal(new Vector2(30, 0), body.velocity);
        Player.TakeDamage(1, 0, enemy);
        // A hit of 1 still costs 0.5.
        Assert.Equal(hp - (5 - reduction) - 0.5f, Player.hp, 3);

        // Block is held for one step before the hits.
        Game.Hold("Block");
        Game.Step(1);
        hp = Player.hp;
        Player.TakeDamage(5, 3, enemy);
        // Blocking takes off the shield's 2 as well, leaving about 0.171; knockback 3 then gives
        // 10, and knockback 1 gives 1.
        Assert.Equal(hp - (5 - reduction - 2), Player.hp, 3);
        Assert.Equal(new Vector2(10, 0), body.velocity);
        Player.TakeDamage(5, 1, enemy);
        Assert.Equal(new Vector2(1, 0), body.velocity);
    }

    /// <summary>
    /// Sets the category and level 1, then rerolls, so the ranges below come from RandomizeStats
    /// alone.
    /// </summary>
    static Equipment Randomized(Equipment equipment, Category category)
    {
        equipment.equipmentCategory = category;
        equipment.itemLevel = 1;
        equipment.RandomizeStats();
        return equipment;
    }

    /// <summary>
    /// The bounds come first, as the tables below list them.
    /// </summary>
    static void InRange(float low, float high, float value) => Assert.InRange(value, low, high);

    [Fact]
    public void RandomizedStatsFollowTheTypeAndCategory()
    {
        // category: damage, weight (one-handed; level 0)
        var weapons = new Dictionary<Category, (int, int, int, int)> {
            { Category.DAGGER, (2, 3, 0, 2) }, { Category.SWORD, (5, 7, 3, 5) }, { Category.AXE, (4, 9, 2, 4) }, { Category.HAMMER, (4, 5, 3, 7) },
            { Category.MACE, (5, 5, 4, 6) }, { Category.PIKE, (4, 5, 3, 7) }, { Category.BOW, (4, 9, 3, 5) } };
        // Each tuple reads (damage low, damage high, weight low, weight high); InRange is
        // inclusive.
        foreach (var w in weapons)
        {
            Equipment weapon = Randomized(Weapon(Equipment.WeaponType.ONE_HAND), w.Key);
            InRange(w.Value.Item1, w.Value.Item2, weapon.bonusDamage);
            InRange(w.Value.Item3, w.Value.Item4, weapon.weight);
        }
        InRange(1, 2, Randomized(Weapon(Equipment.WeaponType.ONE_HAND), Category.DAGGER).animationSpeed);
        InRange(5, 10, Randomized(Weapon(Equipment.WeaponType.ONE_HAND), Category.DAGGER).bonusCriticalChance);
        InRange(8, 16, Randomized(Weapon(Equipment.WeaponType.ONE_HAND), Category.HAMMER).bonusKnockback);
        InRange(3, 12, Randomized(Weapon(Equipment.WeaponType.ONE_HAND), Category.MACE).bonusKnockback);
        InRange(1, 5, Randomized(Weapon(Equipment.WeaponType.ONE_HAND), Category.PIKE).bonusCriticalChance);
        // A two-handed axe has a weight range of its own, 3 to 8.
        InRange(3, 8, Randomized(Weapon(Equipment.WeaponType.TWO_HAND), Category.AXE).weight);

        // shields: block, weight
        foreach (var s in new[] { (Category.ENERGY, 1, 1, 0, 0), (Category.LEATHER, 1, 5, 1, 4), (Category.WOODEN, 3, 7, 3, 7), (Category.STEEL, 5, 9, 5, 9) })
        {
            // Shield tuples read (category, block low, block high, weight low, weight high); an
            // energy shield has block 1 and weight 0.
            Equipment shield = Randomized(Of(Equipment.EquipmentType.SHIELD), s.Item1);
            InRange(s.Item2, s.Item3, shield.bonusBlock);
            InRange(s.Item4, s.Item5, shield.weight);
        }
        // armour: armour, weight
        foreach (var a in new[] { (Category.ROBE, 0, 0, 0, 0), (Category.CLOTH, 0, 0, 0, 0), (Category.LEATHER, 5, 5, 1, 4), (Category.CHAINMAIL, 10, 10, 5, 9), (Category.PLATE, 20, 20, 10, 14) })
        {
            // Armour tuples read (category, armour low, armour high, weight low, weight high);
            // robe and cloth get none of either.
            Equipment armour = Randomized(Of(Equipment.EquipmentType.SHIRT), a.Item1);
            InRange(a.Item2, a.Item3, armour.bonusArmor);
            InRange(a.Item4, a.Item5, armour.weight);
        }

        Equipment heart = NewItem<RubyHeart>();
        heart.RandomizeStats();
        // A ruby heart rolls to level, weight and damage all zero.
        Assert.Equal((0, 0, 0f), (heart.itemLevel, heart.weight, heart.bonusDamage));
    }

    [Fact]
    public void TooltipsCompareInColourAndNameEnchantments()
    {
        TooltipsData tooltips = Master.tooltipData;
        Equipment light = Weapon(Equipment.WeaponType.ONE_HAND), heavy = Weapon(Equipment.WeaponType.ONE_HAND);
        (light.bonusDamage, light.weight, heavy.bonusDamage, heavy.weight) = (7, 3, 5, 5);
        // The tooltip compares its first item with its second: more damage and less weight show
        // green, the reverse shows red, with the difference of 2 signed.
        string better = tooltips.GetEquipmentTooltip(light, heavy), worse = tooltips.GetEquipmentTooltip(heavy, light);
        Assert.Contains("Damage: 7 (<color='green'>+2</color>)", better);
        Assert.Contains("Weight: 3 (<color='green'>-2</color>)", better);
        Assert.Contains("Damage: 5 (<color='red'>-2</color>)", worse);
        Assert.Contains("Weight: 5 (<color='red'>+2</color>)", worse);
        // Against itself the damage line has no bracket. The added "\n" lets the check match even
        // if the line ends the tooltip.
        Assert.Contains("Damage: 7\n", tooltips.GetEquipmentTooltip(light, light) + "\n");

        // Gives a weapon the bonuses and the count of non-zero ones. The tooltip then names the
        // weapon and its enchantment, and Named returns both.
        string Named(int strength, int agility, int intelligence)
        {
            Equipment e = Weapon(Equipment.WeaponType.ONE_HAND);
            (e.bonusStrength, e.bonusAgility, e.bonusInt) = (strength, agility, intelligence);
            e.attrBonusesCounter = new[] { strength, agility, intelligence }.Count(b => b > 0);
            e.enchantment = new Enchantment();
            tooltips.GetEquipmentTooltip(e);
            return e.itemName + " / " + e.enchantment.name;
        }
        // One bonus names the weapon "of" it, two make it Berserker's, three make it Legendary,
        // each in its own colour.
        Assert.Equal("<color='#669900'>Sword of Intelligence</color> / of Intelligence", Named(0, 0, 2));
        Assert.Equal("<color='#006699'>Berserker's Sword</color> / Berserker's", Named(2, 2, 0));
        Assert.Equal("<color='#6600FF'>Legendary Sword</color> / Legendary", Named(2, 2, 2));
        // Changing the language changes the name: in PL the same two bonuses read "Sword
        // Berserkera".
        tooltips.currentLanguage = Settings.TooltipLanguage.PL;
        Assert.StartsWith("<color='#006699'>Sword Berserkera</color>", Named(2, 2, 0));
    }

    [Fact]
    public void NumbersAndNamesOutsideTheGamesListsAreErrorsOrNone()
    {
        // 0, 1 and 2 map to the quest types in this order; 3 throws.
        Assert.Equal(new[] { Quest.QuestType.COLLECT_ITEM, Quest.QuestType.CLEAR_ROOM, Quest.QuestType.KILL_SUPERELITE }, new[] { 0, 1, 2 }.Select(Quest.IntToQuestType));
        Assert.Throws<NoSuchQuestTypeException>(() => Quest.IntToQuestType(3));

        // Body part 6 is USABLE; 7 falls outside the table and maps to NONE.
        Assert.Equal(PlayerData.BodyParts.USABLE, PlayerData.IntToBodyPart(6));
        Assert.Equal(PlayerData.BodyParts.NONE, PlayerData.IntToBodyPart(7));

        // A non-boss enemy has a name while its object name is known; renamed, the lookup throws.
        BasicEnemy enemy = Level.AllEnemies.First(e => e.GetComponent<BasicBoss>() == null);
        Assert.NotEmpty(Master.tooltipData.GetEnemyName(enemy));
        enemy.name = "Stranger";
        Assert.Throws<NoSuchEnemyException>(() => Master.tooltipData.GetEnemyName(enemy));
    }

    [Fact]
    public void EnemiesFindAPathAroundObstacles()
    {
        BasicEnemy enemy = EnterRoomWithEnemies();
        Dungeon.Room room = enemy.Room;
        Vector3 c = new Vector3(room.holder.position.x, room.holder.position.y, 0);
        Vector3 start = c + new Vector3(-80, 16, 0), rock = c + new Vector3(-48, 16, 0), target = c + new Vector3(-16, 16, 0);
        Player.transform.position = target;
        List<Vector3> Path()
        {
            List<Vector3> path = new List<Vector3>();
            // The path follows nextNode from the start and stops at 50 nodes, so a path that loops
            // cannot hang the test.
            for (BasicEnemy.PathNode node = BasicEnemy.MovePath.GeneratePathFrom(start, room, enemy); node != null && path.Count < 50; node = node.nextNode)
                path.Add(node.position);
            return path;
        }

        // With the grid empty, the straight path runs through the rock's point.
        room.grid.Clear();
        Assert.Contains(rock, Path());
        // A WALL at the rock's point; the new path must still end at the target and keep at least
        // 16 units from it.
        room.grid.Add(new Dungeon.PlacedTile(Level.leftBorderWall, rock, Dungeon.PlacedTile.TileType.WALL));
        List<Vector3> around = Path();
        Assert.Equal(target, around.Last());
        Assert.DoesNotContain(around, p => Vector3.Distance(p, rock) < 16);
    }

    [Fact]
    public void RoomsAreJoinedBothWaysByPairedExits()
    {
        foreach (Dungeon.Room room in Level.Rooms)
        {
            GameObject[] exits = { room.leftExit, room.rightExit, room.topExit, room.botExit };
            // Sides 0 to 3 index the exits in left, right, top and bottom order, and the test
            // takes the Buddy values to follow the same order.
            for (int side = 0; side < 4; side++)
            {
                Dungeon.Room buddy = room.getBuddy((Dungeon.Room.Buddy)side);
                // A side has an exit exactly when it has a neighbour.
                Assert.Equal(buddy == null, exits[side] == null);
                if (buddy == null)
                    continue;
                // side ^ 1 flips 0 with 1 and 2 with 3, the opposite side, so the neighbour must
                // point back.
                Assert.Same(room, buddy.getBuddy((Dungeon.Room.Buddy)(side ^ 1)));
                SceneExit exit = exits[side].GetComponent<SceneExit>();
                Assert.Same(buddy, exit.DestinationBoard);
                // The exit's paired exit pairs back to it and leads into this room.
                Assert.Same(exit, exit.destinationExit.destinationExit);
                Assert.Same(room, exit.destinationExit.DestinationBoard);
            }
        }
    }
}
