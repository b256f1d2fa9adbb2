/*
 * Checks that pausing freezes the game: time stops, the menu shows, and neither the player nor the
 * enemy moves until Pause is pressed again.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Setups
{
    [Fact]
    public void PauseStopsThePlayerAndTheEnemiesUntilPausedAgain()
    {
        Transform enemy = EnterRoomWithEnemies().transform;
        Game.Axis("Horizontal", 1);
        // The player is already walking right when Pause is pressed.
        Game.Step(20);

        Press("Pause");
        Vector3 player = Player.transform.position, enemyAt = enemy.position;
        Game.Step(30);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Master.pauseMenu.activeSelf);
        Assert.Equal((player, enemyAt), (Player.transform.position, enemy.position));

        Press("Pause");
        Game.Step(10);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Master.pauseMenu.activeSelf);
        // The Horizontal axis is still held, so after unpausing the player moves on to the right
        // and the enemy moves too.
        Assert.True(Player.transform.position.x > player.x);
        Assert.NotEqual(enemyAt, enemy.position);
    }
}
