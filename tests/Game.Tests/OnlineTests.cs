/*
 * Tests the online account. Logging in fetches the high score, and a wrong password leaves no
 * account. A score set before death is sent and returned as the next high score. The login is
 * saved for the next start, and the version text changes only for a differing version. Each
 * instance uses a fresh account name, so tests don't see each other's scores.
 */
using System;
using System.IO;
using Xunit;

public class OnlineTests : Play
{
    readonly string user = "player" + Guid.NewGuid().ToString("N").Substring(0, 8);

    /// <summary>
    /// Master.Login, then three steps so the login completes before the checks.
    /// </summary>
    void Login(string password)
    {
        Master.Login(user, password);
        Game.Step(3);
    }

    [Fact]
    public void ARightLoginSetsTheAccountAndAWrongPasswordLeavesItNull()
    {
        Login("secret");
        Assert.Equal(user, Master.account.username);
        Assert.Equal(0, Master.account.highscore);
        Assert.True(Printed("Score got: 0"));

        Game.Dispose();
        // The config file in the data directory is deleted before the restart, so the login saved
        // above is not reused.
        File.Delete(Path.Combine(DataDirectory, "config"));
        Start(1);
        Login("wrong");
        Assert.Null(Master.account);
    }

    [Fact]
    public void AScoreSentAtGameOverIsTheHighScoreFetchedAfter()
    {
        // A password with characters that a URL gives other meanings.
        Login("my #1/secret?");
        Assert.NotNull(Master.account);
        Master.account.score = 42;
        // 1000 damage kills the player, which sends the account's score.
        Player.TakeSpecialDamage(1000);
        Game.Step(3);
        Assert.True(Printed("Setting score: true"));

        Start(1);
        Login("my #1/secret?");
        Assert.Equal(42, Master.account.highscore);
    }

    [Fact]
    public void TheSavedLoginIsUsedAtTheNextStart()
    {
        Login("secret");
        // Same data directory, so the new game reads the saved login.
        Start(1);
        Assert.Equal(user, Master.account.username);
    }

    [Fact]
    public void TheVersionTextSaysNewVersionOnlyWhenTheServersVersionDiffers()
    {
        Assert.Equal(GameScene.Version, Master.versionText.text);
        // Given a version other than the server's, the coroutine replaces the text within two
        // steps.
        Master.StartCoroutine(WWWUtils.WWWCheckNewVersion(Master.versionText, "Version 0.9"));
        Game.Step(2);
        Assert.Equal("New version available!", Master.versionText.text);
    }
}
