/*
 * Checks that Q writes the running stage to the save and quits, and that the next Boot rebuilds
 * it. Each test plays to a state, presses Q or finishes the stage, then boots again on the same
 * per-test save file and compares counts, counters and positions. The last test follows a finished
 * stage through two more starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests : Run
{

    [Fact]
    public void QSavesAndQuitsAndTheNextStartResumes()
    {
        StartStage1();
        // The keys build three RoU and one Saku; the counts are checked before saving so the
        // resume can be compared against them.
        Type("hold A 30", "wait 30", "press W", "hold W 200", "hold D 250", "wait 30", "press W", "hold W 40", "wait 30");
        Assert.Equal(3, Count("RoU(Clone)"));
        Assert.Equal(1, Count("Saku(Clone)"));
        gs.goTateU(-3f);                                       // a shield unit that falls before Q
        Type("wait 1");
        var shield = First("TateU(Clone)").GetComponent<KonoS>();
        // The TateU is hit on every polled frame until gone, so the resume must not bring it back.
        Assert.True(Until(() => { shield.getDame(); return Count("TateU(Clone)") == 0; }, 5));
        for (int i = 0; i < 3; i++) gs.goSuU(First("Saku(Clone)").transform.position.x);  // slimes touching the fence at the resume
        Type("wait 1");
        // People are compared as rZinzai plus the MuU count, and the player's x to 1 decimal
        // place.
        int food = gs.rSyoku(), people = gs.rZinzai() + Count("MuU(Clone)");
        float x = PlayerX;
        Type("press Q", "wait 1");
        Assert.True(Application.quit);
        Assert.NotNull(GameObject.Find("SAVEnow"));

        Host.Boot();
        Type("wait 2");
        Assert.Empty(Player.errors);
        Assert.Equal("Games", Player.activeScene);
        Assert.Equal(1, tgs.rNowStage());
        Assert.Equal(people, gs.rZinzai() + Count("MuU(Clone)"));
        Assert.Equal(food, gs.rSyoku());
        Assert.Equal(3, Count("RoU(Clone)"));
        Assert.Equal(1, Count("Saku(Clone)"));
        Assert.Equal(0, Count("TateU(Clone)"));
        Assert.Equal(x, PlayerX, 1);
    }

    [Fact]
    public void AResumeFinishesAFortressCaptureOnceAndKeepsAWornWall()
    {
        StartStage1();
        for (int i = 0; i < 8; i++)                            // a fortress on each side, mid-capture
        {
            gs.MAPd(20 + i, 33);
            gs.MAPd2(102 + i, 33);
        }
        gs.MAPd2(10, 12);                                      // a wall with 1 of its 30 HP
        gs.cMAPHP2(10, 1);
        int count = gs.rFScount();
        Type("press Q", "wait 1");
        Host.Boot();
        Type("wait 2");
        Assert.Empty(Player.errors);
        // The resume finishes both captures: the count rises by 2, and rMAPd(27) and rMAPd2(109),
        // the last cells of the runs of eight from 20 and 102, read 0.
        Assert.Equal(count + 2, gs.rFScount());
        Assert.Equal(0, gs.rMAPd(27));
        Assert.Equal(0, gs.rMAPd2(109));
        // The worn wall returns on the Wall layer; a second Q and Boot keep count + 2, so each
        // capture is credited once.
        Assert.Equal(LayerMask.NameToLayer("Wall"), First("Kabe2(Clone)").layer);
        Type("press Q", "wait 1");
        Host.Boot();
        Type("wait 2");
        Assert.Equal(count + 2, gs.rFScount());
    }

    [Fact]
    public void AFinishedStageBringsTheNextStartToTheSelectScreen()
    {
        StartStage1();
        // both enemy front lines pushed past their maximum, as destroyed enemy houses do
        gs.setEnLLine(9);
        gs.setEnRLine(9);
        // 600 frames let the end play out and quit; the next Boot lands on Title with rStaC(1) at
        // 1 and sta2 shown.
        Type("wait 600");
        Assert.True(Application.quit);

        Host.Boot();
        Type("wait 5");
        Assert.Equal("Title", Player.activeScene);
        Assert.Equal(1, tgs.rStaC(1));
        Assert.NotNull(GameObject.Find("sta2"));
        // Exit quits from the select screen, and the start after that still lands on Title.
        Type("click Exit", "wait 70");
        Assert.True(Application.quit);

        Host.Boot();
        Type("wait 5");
        Assert.Equal("Title", Player.activeScene);
    }
}
