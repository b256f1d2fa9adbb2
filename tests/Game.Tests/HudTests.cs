/*
 * Checks two pieces of the HUD: the demo label is removed outside the demo and reads "Expanded
 * demo" in a long demo, and an enemy's marker stays put and then disappears.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : Play
{
    [Fact]
    public void TheDemoLabelGoesWhenNotADemoAndNamesTheExpandedDemo()
    {
        // Seed 1 starts a full game, so the scene's DemoText is gone by the time the level has
        // started.
        Assert.Null(GameObject.Find("DemoText"));

        // The label of the GameMaster prefab, shown again in a long demo.
        Transform prefabLabel = GameObject.Find("Loader").GetComponent<Loader>().gameMaster.transform.FindChild("Canvas").FindChild("DemoText");
        // longDemo is set before the copy of the label is made, so the flag is already set when
        // the copy's own code first runs.
        Master.longDemo = true;
        Text label = Object.Instantiate(prefabLabel.gameObject, GameObject.Find("Canvas").transform).GetComponent<Text>();
        Game.Step(2);
        Assert.Equal("Expanded demo", label.text);
    }

    [Fact]
    public void TheMarkerShowsForTwoSeconds()
    {
        // Mark returns the marker's Transform, placed at the point given.
        Transform marker = BasicEnemy.Mark(new Vector3(32, 16, 0));
        Game.Step(95);
        Assert.True(marker != null);
        Assert.Equal(new Vector3(32, 16, 0), marker.position);
        // Checks at 95 and 105 steps fall either side of the moment the marker is removed.
        Game.Step(10);
        Assert.True(marker == null);
    }
}
