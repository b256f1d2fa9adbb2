/*
 * Checks what the player's death does: the defeat music plays, the game-over screen shows "you
 * died" with its credits panel, and the save file is removed. A second test sends a further hit
 * after a fatal one, then counts the score uploads in the printed output.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class DeathTests : Setups
{
    [Fact]
    public void DyingPlaysDefeatMusicShowsGameOverAndDeletesTheSave()
    {
        SaveSystem.SaveGame();
        // The save's path is taken before the death, so that its removal can be checked
        // afterwards.
        string save = Directory.GetFiles(DataDirectory, "savedState*")[0];
        BasicEnemy enemy = EnterRoomWithEnemies();
        // Eight units beside the enemy, close enough for it to attack.
        Player.transform.position = enemy.transform.position + new Vector3(8, 0, 0);
        Player.hp = 0.5f;

        Assert.True(Game.StepUntil(() => Master.gameOverScreen.activeSelf, 200), "the player did not die");
        AudioSource music = Master.MusicManager.MusicAudioSource;
        Assert.Same(Master.MusicManager.defeatMusic, music.clip);
        Assert.True(music.isPlaying);
        Assert.Equal(Master.tooltipData.youDied[0], Master.youDiedText.text);
        Assert.False(File.Exists(save));

        GameObject credits = Master.gameOverScreen.transform.FindChild("Credits").gameObject;
        Assert.True(credits.activeSelf);
        // Click reports whether the button took the click; closing the credits hides their panel
        // again.
        Assert.True(Game.Click("CreditsBackButton"));
        Assert.False(credits.activeSelf);
    }

    [Fact]
    public void AHitAfterDeathDoesNotRunTheDeathAgain()
    {
        // Eight hex characters of a fresh GUID give each run an account name of its own.
        Master.Login("player" + System.Guid.NewGuid().ToString("N").Substring(0, 8), "secret");
        Game.Step(3);
        Player.TakeSpecialDamage(1000);
        Game.Step(3);
        Player.TakeSpecialDamage(1);
        Game.Step(3);
        // Exactly one "Setting score" line means the second hit did not run the death again.
        Assert.Single(Output, line => line.Contains("Setting score: true"));
    }
}
