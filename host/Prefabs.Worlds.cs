// The dungeon prefabs, one per world of TooltipsData.worldNames, with their tiles, enemies, boss and loot.
using UnityEngine;

public static partial class Prefabs
{
    /// <summary>
    /// With 16-unit tiles a room spans 16 × 16 = 256 units across and 8 × 16 = 128 units high;
    /// DarkWizard gets the same counts as its room rows and columns.
    /// </summary>
    const int Columns = 16, Rows = 8;  // the rooms' size in tiles

    static GameObject Tile(string name, string tag, bool solid)
    {
        // GameScene.Look counts RoomWall tiles and names ending in Floor instead of listing each
        // one, so the wall tag and the Floor suffix given by World matter there.
        GameObject tile = Make(name, null, tag);
        Look(tile);
        // Solid tiles get a 16 by 16 blocking box, the size of a tile; non-solid ones get no
        // collider here, and Fire, CastleTrap and MarshPuddle add their own triggers.
        if (solid)
            Box(tile, 16, 16, false);
        return tile;
    }

    // A door in the border: its trigger takes the player through when open; a solid tile just behind
    // it, on the outer side, keeps the player in when closed.
    static GameObject Exit(string name, Vector2 outward)
    {
        GameObject exit = Make(name);
        Look(exit);
        Box(exit, 8, 8, true);
        // Box returns the collider, so only the solid one is moved: for Vector2.left the offset is
        // (-8, 0) and the box spans x from -16 to 0, while the trigger covers -4 to 4.
        Box(exit, 16, 16, false).offset = outward * 8;
        exit.AddComponent<SceneExit>();
        return exit;
    }

    // What every world shares: room size, borders, exits, level exit, loot.
    static Dungeon World(string name, int tooltipIndex, Color light)
    {
        GameObject go = Make(name);
        Dungeon dungeon = go.AddComponent<Dungeon>();
        // Worlds passes 0 to 3, the world's place in TooltipsData.worldNames.
        dungeon.tooltipIndex = tooltipIndex;
        dungeon.lightColor = light;
        dungeon.columns = Columns;
        dungeon.rows = Rows;
        dungeon.tileWidth = dungeon.tileHeight = 16;
        // A single floor prefab of weight 1, named like "Underground Floor", so Look tallies it.
        dungeon.floorTiles = new[] { new Dungeon.RandomTile(1, Tile(name + " Floor", "Untagged", false)) };
        // Distances are in world units: 32 is two tiles, 48 three.
        dungeon.distanceBetweenObstacleAndBorder = 32;
        dungeon.distanceBetweenObstacles = 32;
        dungeon.distanceBetweenSpecialAndBorder = 32;
        dungeon.distanceBetweenSpecials = 48;
        // Empty by default, so Forest of Frogs, which sets none, has an empty array rather than
        // null.
        dungeon.specialTiles = new Dungeon.RandomTile[0];
        dungeon.minimalDistanceBetweenEnemyAndBorders = 32;
        dungeon.minimalDistanceBetweenEnemies = 32;
        dungeon.wallCount = new Dungeon.MinMax(1, 3);
        dungeon.lightCount = new Dungeon.MinMax(1, 2);
        dungeon.enemyCount = new Dungeon.MinMax(1, 3);
        // One wall prefab serves all four borders and all four corners.
        GameObject wall = Tile(name + " Wall", "RoomWall", true);
        dungeon.leftBorderWall = dungeon.rightBorderWall = dungeon.topBorderWall = dungeon.botBorderWall = wall;
        dungeon.leftBotAngleBorderWall = dungeon.rightBotAngleBorderWall = dungeon.leftTopAngleBorderWall = dungeon.rightTopAngleBorderWall = wall;
        dungeon.exitTileLeft = Exit("Exit Left", Vector2.left);
        dungeon.exitTileRight = Exit("Exit Right", Vector2.right);
        dungeon.exitTileTop = Exit("Exit Top", Vector2.up);
        dungeon.exitTileBot = Exit("Exit Bottom", Vector2.down);
        dungeon.levelExit = Make("Level Exit");
        Look(dungeon.levelExit);
        Box(dungeon.levelExit, 12, 12, true);
        dungeon.levelExit.AddComponent<LevelExit>();
        dungeon.maxSceneDepth = 2;
        dungeon.maxSceneCount = 4;
        // Sixty-second placeholder clips, named after the world.
        dungeon.dungeonMusic = Sound(name + " Music", 60f);
        dungeon.bossMusic = Sound(name + " Boss Music", 60f);
        // Each World call builds its own pair of potion prefabs, so the four worlds hold four
        // separate pairs under the same names.
        dungeon.instantBuffs = new[] { Potion("Health Potion", 0.5f, 0f), Potion("Mana Potion", 0f, 0.5f) };
        return dungeon;
    }

    // The four worlds in TooltipsData.worldNames order; the loot and fire are shared among them.
    static GameObject[] Worlds()
    {
        // Built once: the fire is a special tile of two worlds and the fire prefab given to
        // Lograst and the FrogBoss; the weapons and armour below are likewise built and registered
        // once and shared by the loot tables.
        GameObject fire = Fire();
        GameObject mace = Weapon("Mace", Equipment.EquipmentCategory.MACE, Equipment.WeaponType.ONE_HAND);
        GameObject axe = Weapon("Axe", Equipment.EquipmentCategory.AXE, Equipment.WeaponType.TWO_HAND);
        GameObject bow = Weapon("Bow", Equipment.EquipmentCategory.BOW, Equipment.WeaponType.RANGED);
        GameObject shield = Offhand("Steel Shield", Equipment.EquipmentType.SHIELD, Equipment.EquipmentCategory.STEEL);
        GameObject orb = Offhand("Orb", Equipment.EquipmentType.ORB, Equipment.EquipmentCategory.ENERGY);
        GameObject chainmail = Armor("Chainmail", Equipment.EquipmentType.CUIRASS, Equipment.EquipmentCategory.CHAINMAIL);
        GameObject robe = Armor("Robe", Equipment.EquipmentType.SHIRT, Equipment.EquipmentCategory.ROBE);
        GameObject helm = Armor("Helm", Equipment.EquipmentType.HELM, Equipment.EquipmentCategory.CHAINMAIL);
        GameObject hood = Armor("Hood", Equipment.EquipmentType.HOOD, Equipment.EquipmentCategory.CLOTH);
        GameObject gloves = Armor("Gloves", Equipment.EquipmentType.GLOVES, Equipment.EquipmentCategory.CLOTH);
        GameObject boots = Armor("Boots", Equipment.EquipmentType.BOOTS, Equipment.EquipmentCategory.CHAINMAIL);
        GameObject heart = Heart(), rune = Rune("Arcane Missle"), scroll = Scroll();
        // The zombie is shared by the Underground and the Castle.
        BasicEnemy zombie = Enemy<BasicEnemy>("Zombie", 12, 1, true);
        Creeper creeper = Creeper();
        SwampMushroom mushroom = SwampMushroom();

        Dungeon underground = World("Underground", 0, new Color(0.6f, 0.6f, 0.7f));
        underground.obstacleTiles = Tiles(Tile("Rock", "Obstacle", true));
        underground.specialTiles = Tiles(fire);
        // Four entries: the zombie fills two, so it is picked half the time and the Eye Biter and
        // the Creeper a quarter each.
        underground.enemyTiles = Tiles(zombie, zombie, Enemy<BasicEnemy>("Eye Biter", 8, 1, true), creeper);
        underground.bossArray = new[] { Lograst(fire).gameObject };
        underground.lootTable = new[] { axe, bow, orb, chainmail, robe, helm, hood, gloves, heart, rune, scroll };

        Dungeon castle = World("The Castle", 1, new Color(0.7f, 0.6f, 0.5f));
        castle.obstacleTiles = Tiles(Tile("Pillar", "Obstacle", true), CastleTrap());
        castle.specialTiles = Tiles(fire);
        castle.enemyTiles = Tiles(BlackKnight(), Mummy(), zombie);
        castle.bossArray = new[] { DarkWizard().gameObject };
        castle.lootTable = new[] { mace, axe, shield, chainmail, helm, boots, heart, scroll };

        // The forest sets no special tiles and keeps the empty array from World.
        Dungeon forest = World("Forest of Frogs", 2, new Color(0.5f, 0.8f, 0.5f));
        forest.obstacleTiles = Tiles(Tile("Tree", "Obstacle", true));
        forest.enemyTiles = Tiles(Frogspawn(), FrogShaman());
        forest.bossArray = new[] { FrogBoss(fire).gameObject };
        forest.lootTable = new[] { mace, bow, orb, robe, hood, boots, heart, rune };

        Dungeon marsh = World("Grey Marsh", 3, new Color(0.5f, 0.5f, 0.5f));
        marsh.obstacleTiles = Tiles(Tile("Dead Tree", "Obstacle", true));
        marsh.specialTiles = Tiles(MarshPuddle());
        // The bat's setup runs after Enemy's defaults, so its speed is 60 instead of 40, and its
        // elite gets the same setup.
        marsh.enemyTiles = Tiles(mushroom, Enemy<BasicEnemy>("Swamp Bat", 8, 1, true, b => b.maxSpeed = 60), creeper);
        // The same SwampMushroom prefab is the marsh's enemy and what the boss spawns.
        marsh.bossArray = new[] { MushroomBoss(mushroom).gameObject };
        marsh.lootTable = new[] { axe, bow, shield, robe, chainmail, gloves, heart, rune, scroll };
        return new[] { underground.gameObject, castle.gameObject, forest.gameObject, marsh.gameObject };
    }

    // Tiles of equal chance (a prefab given twice comes twice as often).
    static Dungeon.RandomTile[] Tiles(params Object[] prefabs)
    {
        // Each argument must be a GameObject or a Component, as the enemy scripts are; a component
        // is replaced by its gameObject, and every entry gets weight 1.
        return System.Array.ConvertAll(prefabs, p => new Dungeon.RandomTile(1, p as GameObject ?? ((Component)p).gameObject));
    }
}
