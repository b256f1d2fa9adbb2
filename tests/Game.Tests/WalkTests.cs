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
        bool sideways = Mathf.Abs(way.x) > Mathf.Abs(way.y);
        Game.Axis(sideways ? "Horizontal" : "Vertical", System.Math.Sign(sideways ? way.x : way.y));
        Game.Step(10);

        Vector3 walked = Player.transform.position;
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
}
