/*
 * Checks the state right after start: loading done, a level of two or more rooms including a boss
 * room, and the player at the origin of room " 1".
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void TheGameStartsWithTheFirstLevelGeneratedAndThePlayerInItsFirstRoom()
    {
        Assert.Equal("All done!", Master.loadingText.text);
        Assert.True(Level.DungeonReady);
        Assert.True(Level.Rooms.Count >= 2);
        Assert.EndsWith(" 1", Player.CurrentRoom.holder.name);
        Assert.Equal(Vector3.zero, Player.transform.position);
        Assert.NotNull(Level.Boss);
        Assert.Contains(Level.Rooms, room => room.isBossRoom);
    }
}
