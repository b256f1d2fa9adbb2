/*
 * Walks the player into traps and puddles placed in a test dungeon and checks the HP they take and
 * the movement modifiers they set.
 */
using UnityEngine;
using Xunit;

public class TrapTests : DungeonPlay
{
    // A world's trap put ahead of the player, who walks right into it until hurt; the HP before.
    float WalkIntoUntilHurt(int world, string name)
    {
        Place(Prefab(world, name), 64, -32);
        Player.transform.position = At(32, -32);
        float hp = Player.hp;
        Game.Axis("Horizontal", 1);
        // Walking right from 32 toward the trap at 64, the player must be hurt within 30 steps;
        // the axis is then released so later steps do not keep walking.
        Assert.True(Game.StepUntil(() => Player.hp < hp, 30));
        Game.Axis("Horizontal", 0);
        return hp;
    }

    [Fact]
    public void TheCastleTrapDropsItsWeightOnWhoWalksUnderIt()
    {
        float hp = WalkIntoUntilHurt(1, "Castle Trap");
        Assert.Equal(hp - 3, Player.hp, 2);
    }

    [Fact]
    public void FireBurnsItsLightSlowsEyeBitersAndMarshPuddlesSlowWhoWadesIn()
    {
        float hp = WalkIntoUntilHurt(0, "Fire");
        Game.Step(10);
        Assert.Equal(hp - 1, Player.hp, 2);
        Assert.True(Player.transform.position.x < At(32, 0).x);

        BasicEnemy eyeBiter = Spawn<BasicEnemy>(0, "Eye Biter", 96, -32);
        Game.Step(2);
        Assert.Equal(0.5f, eyeBiter.movementModifier);

        Place(Prefab(3, "Marsh Puddle"), -64, -32);
        Player.transform.position = At(-64, -32);
        Game.Step(2);
        Assert.Equal(0.3f, Master.pc.movementModifier);
        // Moving out of the puddle must put the modifier back to 1.
        Player.transform.position = At(-64, 16);
        Game.Step(2);
        Assert.Equal(1f, Master.pc.movementModifier);
    }
}
