using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A game whose tests put the worlds' own prefabs in the player's room, or take the player to a boss.
public abstract class DungeonPlay : Play
{
    protected SceneExit Door;

    // The prefab of that name among a world's enemies, obstacles, specials and bosses.
    protected static GameObject Prefab(int world, string name)
    {
        Dungeon dungeon = Master.dungeons[world].GetComponent<Dungeon>();
        // Bosses are searched last; First throws if no prefab has that name.
        return dungeon.enemyTiles.Concat(dungeon.obstacleTiles).Concat(dungeon.specialTiles).Select(tile => tile.tile)
            .Concat(dungeon.bossArray).First(prefab => prefab.name == name);
    }

    // A point (x, y) from the centre of the player's room.
    protected static Vector3 At(float x, float y)
    {
        Vector3 center = Player.CurrentRoom.holder.position;
        return new Vector3(center.x + x, center.y + y, 0);
    }

    // A prefab put in the player's room, as the dungeon puts its tiles.
    protected static GameObject Place(GameObject prefab, float x, float y)
    {
        GameObject placed = Object.Instantiate(prefab, At(x, y), Quaternion.identity);
        // Parented to the current dungeon, like the dungeon's own tiles.
        placed.transform.SetParent(Master.CurrentDungeon.transform);
        return placed;
    }

    // An enemy of a world put in the player's room, as the dungeon lays out its enemies.
    protected static T Spawn<T>(int world, string name, float x, float y) where T : BasicEnemy
    {
        T enemy = Place(Prefab(world, name), x, y).GetComponent<T>();
        enemy.Room = Player.CurrentRoom;
        Player.CurrentRoom.enemies.Add(enemy);
        return enemy;
    }

    /// <summary>
    /// Matches the exact name, so an instance is looked for as "Name(Clone)".
    /// </summary>
    protected static bool Exists(string name) => EngineLoop.SceneObjects().Any(go => go.name == name);

    // The game at that level, continued from a save as the game does.
    protected void StartAtLevel(int level)
    {
        // Set before saving, so the save holds this level for the start that loads it.
        GameMaster.currentLevel = level;
        SaveSystem.SaveGame();
        Start(1);
    }

    // The player walked through the door into the room picked.
    protected void Enter(System.Func<Dungeon.Room, bool> which)
    {
        // The first door, over all rooms, that leads into a room picked; rooms without a door on a
        // side have null there.
        SceneExit entrance = Level.Rooms.SelectMany(room => new[] { room.leftExit, room.rightExit, room.topExit, room.botExit })
            .Where(exit => exit != null).Select(exit => exit.GetComponent<SceneExit>()).First(exit => which(exit.DestinationBoard));
        Player.transform.position = entrance.transform.position;
        // Two frames for the walk through the door.
        Game.Step(2);
        // The exit on the far side, in the room just entered.
        Door = entrance.destinationExit;
    }

    // The player in a room of the Forest of Frogs (no fire, no puddles) that is neither the first nor the
    // boss room, its own enemies taken away. (In the first room, at the origin, enemies lose their way:
    // BasicEnemy.PathNode takes the unused move slots, Vector3.zero, for the best move there.)
    protected void EnterAForestRoomOfOurOwn()
    {
        StartAtLevel(2);
        Dungeon.Room first = Player.CurrentRoom;
        Enter(room => room != first && !room.isBossRoom);
        foreach (BasicEnemy enemy in Player.CurrentRoom.enemies)
            Object.Destroy(enemy.gameObject);
        Player.CurrentRoom.enemies.Clear();
        Game.Step(1);
    }

    // The game at that level, the player walked through the door of its boss room: the door closes
    // behind, the boss music plays.
    protected BasicBoss EnterBossRoom(int level)
    {
        // Level 0 is the game as the test started it, so no save is made.
        if (level > 0)
            StartAtLevel(level);
        Enter(room => room.isBossRoom);
        Assert.True(Player.CurrentRoom.isBossRoom);
        Assert.False(Door.Open);
        Assert.Equal(Level.bossMusic, Master.MusicManager.MusicAudioSource.clip);
        return Level.Boss.GetComponent<BasicBoss>();
    }

    // The boss hit until it dies: its HP bar empties, the door opens, the victory music plays, loot and
    // the level exit appear.
    protected void KillBoss(BasicBoss boss)
    {
        // 20 damage a frame, for at most 100 frames.
        Assert.True(Game.StepUntil(() => { boss.TakeDamage(20, 0, Player.transform); return boss.hp <= 0; }, 100));
        // Taken before the step; the loot is expected 16 above this spot.
        Vector3 at = boss.transform.position;
        Game.Step(1);
        Assert.Equal(0, GameObject.Find("BossHp").GetComponent<Image>().rectTransform.sizeDelta.x);
        Assert.True(Door.Open);
        Assert.Equal(Master.MusicManager.victoryMusic, Master.MusicManager.MusicAudioSource.clip);
        Assert.Contains(Master.CurrentDungeon.GetComponentsInChildren<Item>(), item => item.transform.position == at + new Vector3(0, 16, 0));
        Assert.True(Exists("Level Exit(Clone)"));
    }
}
