using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Situations that the tests below start from, set up as the game itself makes them.
public abstract class Setups : Play
{
    // A new item of the game's loot (starting loot or a world's loot table) of that kind.
    protected static T NewItem<T>(Func<T, bool> which = null) where T : Component
    {
        // Starting loot is searched before the world loot tables. First throws if no prefab of
        // that kind matches.
        GameObject prefab = Master.startingLoot.Concat(Master.dungeons.SelectMany(d => d.GetComponent<Dungeon>().lootTable)).First(p => p.GetComponent<T>() != null && (which == null || which(p.GetComponent<T>())));
        return UnityEngine.Object.Instantiate(prefab).GetComponent<T>();
    }

    // Put on as a loaded game puts it on.
    protected static Equipment Wear(Equipment equipment)
    {
        // Picked up before it is added, in the same order a loaded game uses.
        equipment.LoadGamePickUp();
        Player.AddEquipment(equipment);
        return equipment;
    }

    // The player in a room of the level (not the boss's) beside one of its plain walking, biting enemies,
    // as a room exit puts the player there.
    protected static BasicEnemy EnterRoomWithEnemies()
    {
        BasicEnemy enemy = Level.AllEnemies.First(e => e.GetType() == typeof(BasicEnemy) && !e.Room.isBossRoom);
        Player.CurrentRoom = enemy.Room;
        // The room holder's position, with z set to 0.
        Player.transform.position = new Vector3(enemy.Room.holder.position.x, enemy.Room.holder.position.y, 0);
        return enemy;
    }

    // The level exit where the player stands, as a dead boss leaves it in the boss room.
    protected void EnterLevelExit()
    {
        // Parented to the current room, as an exit the boss leaves behind would be.
        GameObject exit = UnityEngine.Object.Instantiate(Level.levelExit, Player.transform.position, Quaternion.identity);
        exit.transform.SetParent(Player.CurrentRoom.holder);
        // Levels count from 0, so currentLevel 1 is the level after the first.
        Assert.True(Game.StepUntil(() => GameMaster.currentLevel == 1 && Level.DungeonReady && Master.CurrentQuest != null, 200), "no next level");
    }
}
