/*
 * Checks the start: that values written by saveMain come back through roadMain on a fresh
 * TopGameSystem, and that a clean boot loads stage 1 with its HUD and a player that moves the
 * camera.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : Run
{
    [Fact]
    public void ProgressSavedBySaveMainComesBackThroughRoadMain()
    {
        var g = new GameObject("TopGameSystem").AddComponent<TopGameSystem>();
        g.setNowStage(3);
        g.setStaC(2, 1);
        g.setHAIBOKU();
        g.saveMain();
        // The second component shares only the save file with the first, so equal values show they
        // passed through saveMain and roadMain.
        var fresh = new GameObject("TopGameSystem").AddComponent<TopGameSystem>();
        fresh.roadMain();
        Assert.Equal(3, fresh.rNowStage());
        Assert.Equal(1, fresh.rStaC(2));
        Assert.Equal(1, fresh.rHAIBOKU());
    }

    [Fact]
    public void StartLoadsStage1WithHudAndMovesThePlayer()
    {
        StartStage1();
        Assert.Equal("Games", Player.activeScene);
        Type("wait 300");
        var screen = Host.Show();
        // Host.Show's text must contain Kyoten1(Clone)@0.00.
        Assert.Contains("Kyoten1(Clone)@0.00", screen);
        Assert.Equal(new[] { "3", "10", "10", "0" }, new[] { "Text1", "Text2", "Text3", "Text4" }.Select(Text));
        Type("hold D 120");
        Assert.True(PlayerX > 2);
        // The camera tracks the player's x to 3 decimal places.
        Assert.Equal(PlayerX, Camera.main.transform.position.x, 3);
        float x = PlayerX;
        Type("hold A 60", "wait 30");
        Assert.True(PlayerX < x);
        Type("hold D 100", "wait 30", "press W");
        Assert.True(GameObject.Find("iconSa") != null);
    }
}
