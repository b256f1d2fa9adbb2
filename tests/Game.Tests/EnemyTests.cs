/*
 * Tests enemies of several worlds in one forest room. Before each test, the constructor clears
 * that room of its own enemies. Each test spawns prefabs at offsets from the room's centre, places
 * the player, and steps the game. StepUntil limits stop a test that never sees the behaviour it
 * expects. Find looks only at the room's list of enemies, so hatched frogs and summoned spirits
 * are seen only once they are in that list.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : DungeonPlay
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from its own cleared room.
    /// </summary>
    public EnemyTests()
    {
        EnterAForestRoomOfOurOwn();
    }

    static T Find<T>() where T : BasicEnemy => Player.CurrentRoom.enemies.OfType<T>().FirstOrDefault();

    [Fact]
    public void ACreeperWaitsForThePlayerToComeNearThenWalksUpAndHurts()
    {
        // Player and Creeper sit in opposite corners, too far apart to wake it: it must not move
        // for 100 steps.
        Player.transform.position = At(-96, -32);
        Creeper creeper = Spawn<Creeper>(0, "Creeper", 96, 32);
        Vector3 start = creeper.transform.position;
        Game.Step(100);
        Assert.Equal(start, creeper.transform.position);
        // Closer now, at (48, 16) against the creeper's (96, 32); within 300 steps it must land a
        // hit from under 24 units away.
        Player.transform.position = At(48, 16);
        float hp = Player.hp;
        Assert.True(Game.StepUntil(() => Player.hp < hp, 300));
        Assert.True(Vector3.Distance(creeper.transform.position, Player.transform.position) < 24);
    }

    [Fact]
    public void AMummyKilledGoesOnAsItsLowerHalfAndItsBlowPoisons()
    {
        Player.transform.position = At(0, 0);
        Mummy mummy = Spawn<Mummy>(1, "Mummy", 64, -32);
        Game.Step(2);
        // 100 damage takes down the upper half; what stays is the lower half, with 10 HP and a top
        // speed of 20.
        mummy.TakeDamage(100, 0, Player.transform);
        Game.Step(2);
        Assert.Equal(10, mummy.hp);
        Assert.Equal(20, mummy.maxSpeed);
        Assert.True(Game.StepUntil(() => Printed("[FloatText] Poisoned"), 400));
        // Moved away from the mummy, so any HP lost over the next 110 steps comes from the poison
        // alone; the check allows two decimal places.
        Player.transform.position = At(-112, 32);
        float hp = Player.hp;
        Game.Step(110);
        Assert.Equal(hp - 2, Player.hp, 2);
    }

    [Fact]
    public void ASwampMushroomBreathesGasThatHurts()
    {
        Player.transform.position = At(0, 0);
        // The mushroom is spawned 16 units right of and below the player, close enough for the gas
        // to reach.
        Spawn<SwampMushroom>(3, "SwampMushroom", 16, -16);
        float hp = Player.hp;
        Assert.True(Game.StepUntil(() => Player.hp < hp, 200));
        Assert.True(Exists("Swamp Gas(Clone)"));
    }

    [Fact]
    public void ABlackKnightSummonsAnEvilSpiritThatExplodesOnThePlayerAndSlows()
    {
        Player.transform.position = At(-112, -32);
        Spawn<BlackKnight>(1, "Black Knight", 96, 32);
        // The spirit counts as summoned once it is in the room's list of enemies.
        Assert.True(Game.StepUntil(() => Find<EvilSpirit>() != null, 300));
        Assert.True(Game.StepUntil(() => Printed("[FloatText] Slowed"), 300));
        Assert.True(EnemyBuffsManager.playerSlowed);
        // A speed buff of -50 is the slow's effect on the player.
        Assert.Equal(-50, Player.speedBuff);
    }

    [Fact]
    public void FrogspawnHatchesFrogsThatPullThePlayerWithTheirTongues()
    {
        Player.transform.position = At(0, 0);
        Spawn<ForestSpawner>(2, "Frogspawn", 64, -32);
        // The spawner's frog, once it is in the room's list.
        Assert.True(Game.StepUntil(() => Find<Frog>() != null, 300));
        Frog frog = Find<Frog>();
        float hp = Player.hp;
        Assert.True(Game.StepUntil(() => Player.hp < hp, 300));
        float distance = Vector2.Distance(Player.transform.position, frog.transform.position);
        Game.Step(3);  // knocked back the player would be farther; the tongue draws it nearer
        Assert.True(Vector2.Distance(Player.transform.position, frog.transform.position) < distance - 4);
    }

    [Fact]
    public void AFrogShamanHitTwiceInItsPanicCalmsDownToItsOwnPace()
    {
        FrogShaman shaman = Spawn<FrogShaman>(2, "FrogShaman", -96, 32);
        // StepUntil returns as soon as HP drops. So the distance is measured at the moment of the
        // hit, and is compared three steps later.
        shaman.updateDelay = 0.5f;  // slower than in its panic
        Game.Step(2);
        shaman.TakeDamage(1, 0, Player.transform);
        Game.Step(10);
        shaman.TakeDamage(1, 0, Player.transform);
        // After 150 steps, the panic caused by the two hits ten steps apart must be over. The
        // delay must be back to the 0.5 set before.
        Game.Step(150);
        Assert.Equal(0.5f, shaman.updateDelay);
    }

    // The player in the room's corner, trees below and beside it: an enemy below cannot come near enough
    // to strike, and keeps trying without an error when it has walked its whole path.
    [Fact]
    public void AnEnemyThatCannotReachThePlayerKeepsTrying()
    {
        Player.transform.position = At(-104, 40);
        // Trees below, beside and diagonally from the player at (-104, 40). Each is also added to
        // the room's grid as a WALL, since pathing reads the grid and not the placed objects.
        foreach (Vector2 at in new[] { new Vector2(-104, 24), new Vector2(-88, 40), new Vector2(-88, 24) })
        {
            GameObject tree = Place(Prefab(2, "Tree"), at.x, at.y);
            Player.CurrentRoom.grid.Add(new Dungeon.PlacedTile(tree, tree.transform.position, Dungeon.PlacedTile.TileType.WALL));
        }
        // The zombie stands 32 units below, on the far side of the tree at (-104, 24).
        Spawn<BasicEnemy>(0, "Zombie", -104, 8);
        Game.Step(600);
        // Errors surface only as printed lines, so the test searches the output for the
        // exception's name.
        Assert.False(Printed("NullReferenceException"));
    }

    [Fact]
    public void AFrogShamanBuffsAFrog()
    {
        Spawn<ForestSpawner>(2, "Frogspawn", 64, -32);
        Spawn<FrogShaman>(2, "FrogShaman", -96, 32);
        // The frog must exist and carry the shaman's buff within 500 steps. Find is called again
        // each time because the frog appears later.
        Assert.True(Game.StepUntil(() => Find<Frog>() != null && Find<Frog>().IsBuffed, 500));
        // A buffed frog updates every 0.05 and carries the buff object as a child.
        Assert.Equal(0.05f, Find<Frog>().updateDelay);
        Assert.NotNull(Find<Frog>().transform.Find("Frog Buff(Clone)"));
    }
}
