/*
 * Exercises stage 1 from a clean save by typed keys: walking and the background's following, the
 * tile icons and cost texts, the build menu and its refusals, the stepping HUD counters, the shock
 * wave, and the player's fall and recovery. Down reads the PCD flag of the PC animator and is
 * false when the parameter is absent.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The player, the HUD and the build menu.</summary>
public class PlayerTests : Run
{
    static bool Down => (bool)GameObject.Find("PC").GetComponent<Animator>().parameters.GetValueOrDefault("PCD", false);

    [Fact]
    public void WalkingMovesTheViewAndTheTilePicksIconsAndCosts()
    {
        StartStage1();
        Type("hold A 30", "wait 30");
        // BackTime follows the player's x exactly and YAMA1 at 0.95 of it, both to 3 decimal
        // places.
        Assert.Equal(PlayerX, GameObject.Find("BackTime").transform.position.x, 3);
        Assert.Equal(PlayerX * 0.95f, GameObject.Find("YAMA1").transform.position.x, 3);
        Assert.NotNull(GameObject.Find("iconRo"));
        // On this tile Text1a and Text3a show -1 and the others are blank; 200 frames to the
        // right, the icon and Text1a clear.
        Assert.Equal(new[] { "-1", "", "-1", "" }, new[] { "Text1a", "Text2a", "Text3a", "Text4a" }.Select(Text));
        Type("hold D 200", "wait 30");
        Assert.Null(GameObject.Find("iconRo"));
        Assert.Equal("", Text("Text1a"));
    }

    [Fact]
    public void TheShockWaveHitsAnEnemyAfterItsWindUp()
    {
        StartStage1();
        Type("hold D 200", "wait 30");
        // An enemy 1.6 units right; the wave does not exist 10 frames after E but does after 30,
        // and the enemy is gone 60 frames later.
        gs.goSuU(PlayerX + 1.6f);
        Type("press E", "wait 10");
        Assert.Equal(0, Count("HADOU(Clone)"));
        Type("wait 20");
        Assert.Equal(1, Count("HADOU(Clone)"));
        Type("wait 60");
        Assert.Equal(0, Count("SuU(Clone)"));
    }

    [Fact]
    public void TheBuildMenuBuildsTheChoiceAndChargesItsCost()
    {
        StartStage1();
        Type("hold D 200", "wait 30", "press W");
        Assert.All(new[] { "iconSa", "iconKi", "iconKabe", "iconYagura", "iconIe" }, n => Assert.NotNull(GameObject.Find(n)));
        // Two S presses and a held W build one ASIBA for 3 (10 to 7) and close the menu.
        Type("press S", "press S", "hold W 60");
        Assert.Equal(1, Count("ASIBA(Clone)"));
        Assert.Equal(7, gs.rMokuzai());
        Assert.Null(GameObject.Find("iconSa"));
    }

    [Fact]
    public void TheBuildMenuRefusesTooLittleWoodAndAnOccupiedNeighbour()
    {
        StartStage1();
        Type("hold D 200", "wait 30", "press W", "hold W 60");   // a crop on this tile
        Assert.Equal(1, Count("Saku(Clone)"));
        Type("hold D 12", "wait 30", "press W");
        Assert.NotNull(GameObject.Find("iconIe"));
        // Four S presses reach the fifth choice; the hold builds nothing and rMokuzai stays 10.
        Type("press S", "press S", "press S", "press S", "hold W 60");
        Assert.Equal(0, Count("ASIBA2(Clone)"));                 // house: the tile toward the centre holds the crop
        Assert.Equal(10, gs.rMokuzai());
        // setMokuzai(-8) lowers 10 to 2, too little for the wall, so nothing is built and 2
        // remains.
        gs.setMokuzai(-8);
        Type("press S", "press S", "press S", "hold W 60");      // wall with 2 wood
        Assert.Equal(0, Count("ASIBA(Clone)"));
        Assert.Equal(2, gs.rMokuzai());
    }

    [Fact]
    public void HudCountersStepTowardTheirValue()
    {
        StartStage1();
        // Text2 settles at 10; after 5 are added it reads 11 at 45 frames and 15 after 120 more,
        // stepping rather than jumping.
        Type("wait 300");
        Assert.Equal("10", Text("Text2"));
        gs.setMokuzai(5);
        Type("wait 45");
        Assert.Equal("11", Text("Text2"));
        Type("wait 120");
        Assert.Equal("15", Text("Text2"));
    }

    [Fact]
    public void ThePlayerFallsAtNoHealthAndRegains()
    {
        StartStage1();
        var key = GameObject.Find("PC").GetComponent<Key>();
        // The first hit is regained within 310 frames, so only the third of the next three hits
        // downs the player; Down holds 590 frames on and has cleared by 605.
        key.getDame();
        Type("wait 310");                                        // 5 s regains the lost one
        for (int i = 0; i < 2; i++) { key.getDame(); Type("wait 1"); }
        Assert.False(Down);
        key.getDame();
        Type("wait 1");
        Assert.True(Down);
        Type("wait 590");
        Assert.True(Down);
        Type("wait 15");
        Assert.False(Down);
    }
}
