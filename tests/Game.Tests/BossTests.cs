/*
 * Each test enters a boss room by index through the DungeonPlay helpers, steps the game frame by
 * frame and checks what the boss does. Index 0 is Lograst, 1 the dark wizard, 2 the frog and 3 the
 * mushroom boss. A test waits on a condition with Game.StepUntil and a frame bound, then asserts
 * on the player's hp, positions, sounds or printed output. Most tests finish with KillBoss.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests : DungeonPlay
{
    [Fact]
    public void LograstChargesWhenHitOftenAndRunningIntoFireStunsIt()
    {
        Lograst lograst = (Lograst)EnterBossRoom(0);
        AudioSource voice = lograst.GetComponent<AudioSource>();
        // The player's hp is read before the hits so the charge's damage can be measured
        // afterwards.
        float hp = Player.hp;
        for (int i = 0; i < 4; i++)
            lograst.TakeDamage(1, 0, Player.transform);
        // Four hits in a row set the charge going, which shows as the voice clip turning into
        // chargeSound.
        Assert.True(Game.StepUntil(() => voice.clip == lograst.chargeSound, 10));
        Assert.True(Game.StepUntil(() => Player.hp < hp, 150));
        // The charge costs exactly 4 hp, checked to two decimal places.
        Assert.Equal(hp - 4, Player.hp, 2);

        // The first fire in the current room; Lograst is put on top of it so its colliders overlap
        // the fire and it becomes stunned.
        FireCollision fire = Player.CurrentRoom.holder.GetComponentsInChildren<FireCollision>().First();
        lograst.transform.position = fire.transform.position;
        Game.Step(10);
        Assert.Equal(lograst.stunnedSound, voice.clip);
        // While stunned it must not move for the next 60 steps.
        Vector3 stunned = lograst.transform.position;
        Game.Step(60);
        Assert.Equal(stunned, lograst.transform.position);
        KillBoss(lograst);
    }

    [Fact]
    public void LograstWaitsItsCooldownBeforeChargingAgain()
    {
        Lograst lograst = (Lograst)EnterBossRoom(0);
        SpriteRenderer sprite = lograst.GetComponent<SpriteRenderer>();
        System.Func<bool> tinted = () => sprite.color.g < 1;  // red while it winds up for a charge
        System.Func<bool> farAndTinted = () =>  // the player kept farther than a charge needs
        {
            Vector3 at = lograst.transform.position;
            if (Vector3.Distance(at, Player.transform.position) < 90)
                Player.transform.position = new Vector3(at.x < Player.CurrentRoom.holder.position.x ? at.x + 100 : at.x - 100, at.y, 0);
            return tinted();
        };
        Assert.True(Game.StepUntil(farAndTinted, 500));
        Assert.True(Game.StepUntil(() => !tinted(), 200));  // it has charged
        // After one charge, no new red wind-up may begin within 150 steps, even with the player
        // kept far enough away for a charge.
        Assert.False(Game.StepUntil(farAndTinted, 150));
    }

    [Fact]
    public void TheDarkWizardCastsMissilesAndTeleportsAwayWhenThePlayerComesNear()
    {
        BasicBoss wizard = EnterBossRoom(1);
        float hp = Player.hp;
        Assert.True(Game.StepUntil(() => Player.hp < hp, 200));
        // The object name keeps the prefab's own spelling and the "(Clone)" suffix that
        // Instantiate adds.
        Assert.True(Exists("Dark Missle(Clone)"));
        Vector3 at = wizard.transform.position;
        // 24 units to the right counts as near enough to make the wizard teleport.
        Player.transform.position = at + new Vector3(24, 0, 0);
        Assert.True(Game.StepUntil(() => wizard.transform.position != at, 100));
        KillBoss(wizard);
    }

    [Fact]
    public void TheDarkWizardEndsItsCastBeforeTeleporting()
    {
        BasicBoss wizard = EnterBossRoom(1);
        Assert.True(Game.StepUntil(() => Exists("Dark Missle(Clone)"), 200));  // its first cast under way
        Vector3 at = wizard.transform.position;
        Player.transform.position = at + new Vector3(24, 0, 0);
        Assert.True(Game.StepUntil(() => wizard.transform.position != at, 100));
        // The cast still under way must print "Cast end" before the wizard moves.
        Assert.True(Printed("Cast end"));
    }

    [Fact]
    public void TheFrogBossSpitsAPuddleThatHurtsAndStompsWhenThePlayerIsNear()
    {
        BasicBoss frog = EnterBossRoom(2);
        Assert.True(Game.StepUntil(() => Exists("Frog Puddle(Clone)"), 100));
        float hp = Player.hp;
        // The player stays where it is, so damage here comes from the puddle.
        Assert.True(Game.StepUntil(() => Player.hp < hp, 50));
        Player.transform.position = frog.transform.position + new Vector3(24, 0, 0);
        hp = Player.hp;
        // Both the stomp's printed message and new damage are needed within 200 steps.
        Assert.True(Game.StepUntil(() => Printed("stomp routine") && Player.hp < hp, 200));
        KillBoss(frog);
    }

    [Fact]
    public void TheMushroomBossGrowsMushroomsThenSpitsMissiles()
    {
        BasicBoss boss = EnterBossRoom(3);
        // The boss grows eight SwampMushroom enemies, counted in the room's enemies list.
        Assert.True(Game.StepUntil(() => Player.CurrentRoom.enemies.OfType<SwampMushroom>().Count() == 8, 500));
        Assert.True(Game.StepUntil(() => Exists("Mushroom Spit(Clone)"), 200));
        KillBoss(boss);
    }

    [Fact]
    public void TheMushroomBossGrowsNoMoreThanEightMushroomsWhileThePlayerStaysNear()
    {
        BasicBoss boss = EnterBossRoom(3);
        Player.transform.position = boss.transform.position;
        Assert.True(Game.StepUntil(() => Player.CurrentRoom.enemies.OfType<SwampMushroom>().Count() == 8, 800));
        // Staying on top of the boss for another 300 steps must not raise the count above eight.
        Assert.False(Game.StepUntil(() => Player.CurrentRoom.enemies.OfType<SwampMushroom>().Count() > 8, 300));
    }

    [Fact]
    public void TheLevelExitLeftByTheBossLeadsToTheNextLevel()
    {
        KillBoss(EnterBossRoom(0));
        Player.transform.position = GameObject.Find("Level Exit(Clone)").transform.position;
        // Stepping onto the exit loads level 1; the test waits until the dungeon is ready and the
        // loading text reads "All done!".
        Assert.True(Game.StepUntil(() => GameMaster.currentLevel == 1 && Level.DungeonReady && Master.loadingText.text == "All done!", 100));
        Game.Step(2);
        Assert.Equal("The Castle", Level.boardName);
        // The save already records the new level.
        Assert.Equal(1, SaveSystem.LoadGame().gameLevel);
        Assert.Equal(Vector3.zero, Player.transform.position);
        Assert.EndsWith(" 1", Player.CurrentRoom.holder.name);
        Assert.Equal(Level.dungeonMusic, Master.MusicManager.MusicAudioSource.clip);
        // The boss hp bar is back to its full width of 600.
        Assert.Equal(600, GameObject.Find("BossHp").GetComponent<Image>().rectTransform.sizeDelta.x);
    }

    [Fact]
    public void TheClosedDoorAndTheWallsKeepThePlayerInTheBossRoom()
    {
        EnterBossRoom(0);
        Dungeon.Room room = Player.CurrentRoom;
        // The door's offset from the room centre tells which way it faces; a door at (128, 0) is
        // sideways, and the sign of x + y, +1 here, is the Horizontal direction that walks into
        // it.
        Vector3 center = room.holder.position, door = Door.transform.position - center;
        bool sideways = door.x != 0;
        // The player takes no input while cinematic mode is on, so the test waits for it to end.
        Assert.True(Game.StepUntil(() => !Master.CinematicMode, 200));
        Game.Axis(sideways ? "Horizontal" : "Vertical", System.Math.Sign(door.x + door.y));
        // The player counts as outside when more than 128 from the centre in x or more than 64 in
        // y.
        System.Func<bool> outside = () => Mathf.Abs(Player.transform.position.x - center.x) > 128 || Mathf.Abs(Player.transform.position.y - center.y) > 64;
        Assert.False(Game.StepUntil(outside, 60), "out through the door");
        Game.Axis(sideways ? "Vertical" : "Horizontal", 1);
        Assert.False(Game.StepUntil(outside, 90), "out through the wall");
        Assert.Same(room, Player.CurrentRoom);
    }
}
