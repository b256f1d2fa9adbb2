/*
 * Walks the player through input axes from the first room: toward its first exit until the next
 * room, and up into the enchanter and then along it to the top wall.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WalkTests : Play
{
    [Fact]
    public void WalkingMovesAndTurnsThePlayerAndAnExitLeadsIntoTheNextRoom()
    {
        Dungeon.Room first = Player.CurrentRoom;
        GameObject exit = new[] { first.leftExit, first.rightExit, first.topExit, first.botExit }.First(e => e != null);
        SceneExit scene = exit.GetComponent<SceneExit>();
        Vector3 way = exit.transform.position - Player.transform.position;
        // Walks along whichever axis covers more of the way to the exit, toward its sign.
        bool sideways = Mathf.Abs(way.x) > Mathf.Abs(way.y);
        Game.Axis(sideways ? "Horizontal" : "Vertical", System.Math.Sign(sideways ? way.x : way.y));
        Game.Step(10);

        Vector3 walked = Player.transform.position;
        // The player starts at the origin, so this dot product is the distance walked toward the
        // exit times the way's length: with way (100, 0) and x 20, 2000 > 1500 means more than 15
        // units.
        Assert.True(walked.x * way.x + walked.y * way.y > 15 * way.magnitude);
        PlayerGraphicsManager.SpriteDirection facing = sideways ? (way.x < 0 ? PlayerGraphicsManager.SpriteDirection.LEFT : PlayerGraphicsManager.SpriteDirection.RIGHT)
            : (way.y < 0 ? PlayerGraphicsManager.SpriteDirection.DOWN : PlayerGraphicsManager.SpriteDirection.UP);
        Assert.Equal(facing, Player.pgm.Facing);

        Assert.True(Game.StepUntil(() => Player.CurrentRoom != first, 100), "the exit did not take the player");
        Game.Axis("Horizontal", 0);
        Game.Axis("Vertical", 0);
        Assert.Same(scene.DestinationBoard, Player.CurrentRoom);
        Assert.Equal(scene.cameraMoveLocation, Game.Camera.transform.position);
        Assert.True(Vector3.Distance(scene.teleportLocation, Player.transform.position) < 4);
    }

    [Fact]
    public void WalkingUpThePlayerStopsAtTheEnchanterWithinReachThenSlidesAlongItToTheTopWall()
    {
        Dungeon.Room first = Player.CurrentRoom;
        Enchanter enchanter = first.holder.GetComponentInChildren<Enchanter>();
        Game.Axis("Vertical", 1);
        // Vertical input stays at 1 from here to the end, so the later steps keep pushing upward.
        Game.Step(60);
        Assert.True(Player.transform.position.y < enchanter.transform.position.y);
        Assert.Same(enchanter, Master.defaultInteractive);

        Game.Axis("Horizontal", 1);
        Game.Step(15);
        Game.Axis("Horizontal", 0);
        Game.Step(30);
        Assert.Same(first, Player.CurrentRoom);
        Assert.Equal(64 - 8 - 6, Player.transform.position.y, 2);  // under the top wall's tiles (16 high) at 64
    }
}
