// The dungeon prefabs, one per world of TooltipsData.worldNames, with their tiles, enemies, boss and loot.
using UnityEngine;

public static partial class Prefabs
{
    static GameObject Tile(string name, string tag, bool solid)
    {
        GameObject tile = Make(name, null, tag);
        Look(tile);
        if (solid)
            Box(tile, 16, 16, false);
        return tile;
    }

    static GameObject Exit(string name)
    {
        GameObject exit = Make(name);
        Look(exit);
        Box(exit, 8, 8, true);
        exit.AddComponent<SceneExit>();
        return exit;
    }

    // What every world shares: room size, borders, exits, level exit, loot.
    static Dungeon World(string name, int tooltipIndex, Color light)
    {
        GameObject go = Make(name);
        Dungeon dungeon = go.AddComponent<Dungeon>();
        dungeon.tooltipIndex = tooltipIndex;
        dungeon.lightColor = light;
        dungeon.columns = 16;
        dungeon.rows = 8;
        dungeon.tileWidth = dungeon.tileHeight = 16;
        dungeon.floorTiles = new[] { new Dungeon.RandomTile(1, Tile(name + " Floor", "Untagged", false)) };
        dungeon.distanceBetweenObstacleAndBorder = 32;
        dungeon.distanceBetweenObstacles = 32;
        dungeon.distanceBetweenSpecialAndBorder = 32;
        dungeon.distanceBetweenSpecials = 48;
        dungeon.specialTiles = new Dungeon.RandomTile[0];
        dungeon.minimalDistanceBetweenEnemyAndBorders = 32;
        dungeon.minimalDistanceBetweenEnemies = 32;
        dungeon.wallCount = new Dungeon.MinMax(1, 3);
        dungeon.lightCount = new Dungeon.MinMax(1, 2);
        dungeon.enemyCount = new Dungeon.MinMax(1, 3);
        GameObject wall = Tile(name + " Wall", "RoomWall", true);
        dungeon.leftBorderWall = dungeon.rightBorderWall = dungeon.topBorderWall = dungeon.botBorderWall = wall;
        dungeon.leftBotAngleBorderWall = dungeon.rightBotAngleBorderWall = dungeon.leftTopAngleBorderWall = dungeon.rightTopAngleBorderWall = wall;
        dungeon.exitTileLeft = Exit("Exit Left");
        dungeon.exitTileRight = Exit("Exit Right");
        dungeon.exitTileTop = Exit("Exit Top");
        dungeon.exitTileBot = Exit("Exit Bottom");
        dungeon.levelExit = Make("Level Exit");
        Look(dungeon.levelExit);
        Box(dungeon.levelExit, 12, 12, true);
        dungeon.levelExit.AddComponent<LevelExit>();
        dungeon.maxSceneDepth = 2;
        dungeon.maxSceneCount = 4;
        dungeon.dungeonMusic = Sound(name + " Music", 60f);
        dungeon.bossMusic = Sound(name + " Boss Music", 60f);
        dungeon.instantBuffs = new[] { Potion("Health Potion", 0.5f, 0f), Potion("Mana Potion", 0f, 0.5f) };
        return dungeon;
    }

    static GameObject[] Worlds()
    {
        Dungeon underground = World("Underground", 0, new Color(0.6f, 0.6f, 0.7f));
        underground.obstacleTiles = new[] { new Dungeon.RandomTile(1, Tile("Rock", "Obstacle", true)) };
        underground.enemyTiles = new[] { new Dungeon.RandomTile(2, Enemy<BasicEnemy>("Zombie", 12, 1, true).gameObject), new Dungeon.RandomTile(1, Enemy<BasicEnemy>("Eye Biter", 8, 1, true).gameObject) };
        underground.bossArray = new[] { Enemy<BasicBoss>("Boss", 40, 2, false).gameObject };
        underground.lootTable = new[] {
            Weapon("Axe", Equipment.EquipmentCategory.AXE, Equipment.WeaponType.TWO_HAND),
            Weapon("Bow", Equipment.EquipmentCategory.BOW, Equipment.WeaponType.RANGED),
            Offhand("Orb", Equipment.EquipmentType.ORB, Equipment.EquipmentCategory.ENERGY),
            Armor("Chainmail", Equipment.EquipmentType.CUIRASS, Equipment.EquipmentCategory.CHAINMAIL),
            Armor("Robe", Equipment.EquipmentType.SHIRT, Equipment.EquipmentCategory.ROBE),
            Armor("Helm", Equipment.EquipmentType.HELM, Equipment.EquipmentCategory.PLATE),
            Armor("Hood", Equipment.EquipmentType.HOOD, Equipment.EquipmentCategory.CLOTH),
            Armor("Gloves", Equipment.EquipmentType.GLOVES, Equipment.EquipmentCategory.LEATHER),
            Heart(), Rune("Arcane Missle"), Scroll() };
        return new[] { underground.gameObject };
    }

    // An enemy: body, attack trigger, animator states with the events BasicEnemy waits for.
    public static T Enemy<T>(string name, float hp, float damage, bool elite) where T : BasicEnemy
    {
        GameObject go = Make(name, null, "Enemy");
        Look(go);
        Body(go);
        Box(go, 12, 12, false);
        GameObject attack = Make("AttackCollider", go);
        Box(attack, 20, 20, true);
        attack.AddComponent<EnemyAttackManager>();
        Clip(go, "Idle", 1f, true);
        Clip(go, "Attack", 0.5f, false, (0.5f, "AttackEnded"));
        Clip(go, "Death", 0.5f, false, (0.5f, "DestroyEnemy"));
        T enemy = go.AddComponent<T>();
        enemy.hp = hp;
        enemy.basicDamage = damage;
        enemy.maxSpeed = 40;
        enemy.updateDelay = 0.1f;
        enemy.startingStuckProof = 1;
        enemy.knockback = 2;
        enemy.lootChance = 60;
        enemy.instantLootChance = 60;
        enemy.xp = 40;
        enemy.attackCooldown = 1;
        enemy.attackSound = Sound(name + "Attack");
        if (elite)
        {
            T eliteEnemy = Enemy<T>("Elite " + name, hp * 2, damage * 2, false);
            eliteEnemy.isElite = true;
            enemy.eliteVersionPrefab = eliteEnemy.gameObject;
        }
        return enemy;
    }
}
