/*
 * Drives whole stages through the host to check three helpers: a charge counter that grows from
 * capturing a fortress or lighting a beacon and is spent with F, a shrine that summons one DnU
 * unit for food, and a ZsU companion whose skills fire on E. Each test seeds the save through
 * StartStage and boots the host. It then walks the player with Walk, holds W on a tile and polls
 * with Until for the game to react. Count and First search the live objects by clone name, so
 * assertions only hold after frames have run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The fail-safe airship, the dark helper and the companion.</summary>
public class HelperTests : Run
{
    /// <summary>
    /// Writes the stage number and the two flags into this test's save before Boot, so the game
    /// starts from them; fsOn and dgf default to 0. Only stage 1 opens a help screen, which the
    /// extra wait and Space dismiss so later keys reach the player.
    /// </summary>
    static void StartStage(int n, int fsOn = 0, int dgf = 0)
    {
        ES3.Save("saveNowStage", n);
        ES3.Save("saveFSon", fsOn);
        ES3.Save("saveDGf", dgf);
        Host.Boot();
        Type("wait 5");
        if (n == 1) Type("wait 70", "press Space");             // the help screen of stage 1
    }

    [Fact]
    public void CapturingTheFortressAddsAFailSafeCharge()
    {
        StartStage(3);
        gs.setEnHP(1, 1);                                      // the houses on the way are already down
        gs.setEnHP(2, 1);
        // Every EnHous object between x 0 and 60 takes a hit, clearing the way to the fortress;
        // ToList takes the matches as a snapshot before the loop calls getDame.
        foreach (var h in Player.objects.Where(g => g.name.StartsWith("EnHous") && g.transform.position.x > 0 && g.transform.position.x < 60).ToList())
            h.GetComponent<EnHous>().getDame();
        gs.setZinzai(5);
        gs.setSyoku(2);
        gs.setMokuzai(24);
        Walk(-1.6f);
        Type("hold W 45", "hold W 45", "hold W 45", "hold W 45");
        Walk(68.16f);
        Type("hold W 45");                                     // the workers' job, 30 wood
        // The job takes 30, so the 4 left checks the total built from the 24 added above plus
        // whatever the four holds at x -1.6 bring (24 + 10 - 30 = 4).
        Assert.Equal(4, gs.rMokuzai());
        Assert.True(Until(() => gs.rYAGURAar() == 4, 200));   // then it asks for 4 archers
        // The capture sets tgs.rFSon to 1 before the archers are sent.
        Assert.Equal(1, tgs.rFSon());
        Walk(-1.6f);
        // Back at x -1.6, S and four holds send the four archers; the charge then rises to 1 and
        // no Fsko clone is left.
        Type("press S", "hold W 45", "hold W 45", "hold W 45", "hold W 45");
        Assert.True(Until(() => gs.rFScount() == 1, 120));
        Assert.Equal(0, Count("Fsko(Clone)"));
        // One frame more before looking up FSICON1, whose number matches the count of 1.
        Type("wait 1");
        Assert.NotNull(GameObject.Find("FSICON1"));
    }

    [Fact]
    public void ABeaconAddsAChargeAndFCallsTheAirship()
    {
        // With fsOn at 1, stage 4 starts with one charge, which the first assert checks.
        StartStage(4, fsOn: 1);
        Assert.Equal(1, gs.rFScount());
        Walk(4.8f);
        Type("hold W 45");                                     // light the beacon: 5 wood, 2 people
        Assert.Equal(new[] { 5, 1 }, new[] { gs.rMokuzai(), gs.rZinzai() });
        Assert.True(Until(() => gs.rFScount() == 2, 10));
        Type("wait 1");
        Assert.NotNull(GameObject.Find("FSICON2"));
        // setZinzai adds rather than replaces (1 becomes 2), so an unchanged 5 and a 2 show the
        // lit beacon took nothing.
        gs.setZinzai(1);
        Type("hold W 45");                                     // a lit beacon takes nothing
        Assert.Equal(new[] { 5, 2 }, new[] { gs.rMokuzai(), gs.rZinzai() });
        // Two SuU enemies at x 10 and 11 give the bombs targets.
        gs.goSuU(10f);
        gs.goSuU(11f);
        // F spends one charge (2 to 1) and brings one Fs; after it drops its bombs and leaves,
        // rFSs reads 0.
        Type("press F");
        Assert.Equal(1, gs.rFScount());
        Assert.Equal(1, Count("Fs(Clone)"));
        Assert.True(Until(() => Count("BOMs(Clone)") > 0, 20));
        Assert.True(Until(() => Count("SuU(Clone)") == 0, 10));  // the bombs hurt enemies
        Assert.True(Until(() => Count("Fs(Clone)") == 0, 60));
        Assert.Equal(0, gs.rFSs());
        Assert.True(Until(() => Count("ArU(Clone)") == 2, 10));  // the capsules land as archers
        Assert.Equal(1, Count("FSKsU(Clone)"));
        gs.saveChara();                                        // the knight has its own slot, kept in a save
        Assert.Contains(7, ES3.Load<int[]>("saveCharaN"));
    }

    [Fact]
    public void TheShrineStepsAreBuiltForWood()
    {
        // Stage 1 starts with 10, and setMokuzai adds 10 to make 20; the steps take 10, leaving
        // the asserted 10, and set tgs.rDGF to 1.
        StartStage(1);
        gs.setMokuzai(10);
        Walk(47.68f);
        Type("hold W 45");
        Assert.Equal(1, tgs.rDGF());
        Assert.Equal(10, gs.rMokuzai());
        Type("wait 2");
        Assert.Equal(true, First("Gf1(Clone)").GetComponent<Animator>().parameters["GfA1"]);
    }

    [Fact]
    public void TheDarkHelperIsSummonedFightsAndGoesBack()
    {
        // With dgf at 2, stage 3 starts with the shrine ready, so the hold at x -48.32 takes food,
        // leaving 3.
        StartStage(3, dgf: 2);
        Walk(-48.32f);
        Type("hold W 45");                                     // 7 food
        Assert.Equal(3, gs.rSyoku());
        Assert.Equal(0, Count("DnU(Clone)"));
        // The helper is absent on the frame of the hold but appears within 4 seconds.
        Assert.True(Until(() => Count("DnU(Clone)") == 1, 4));
        // setSyoku(7) turns 3 into 10; the second hold must leave 10, since a helper already
        // exists.
        gs.setSyoku(7);
        Type("hold W 45");                                     // no second helper, and no food taken
        Assert.Equal(10, gs.rSyoku());
        var helper = First("DnU(Clone)");
        Type("press T");                                       // the left sortie sends it outward
        // A slime 8 units left of the helper gives it something to fight on its way out.
        gs.goSuU(helper.transform.position.x - 8);
        Assert.True(Until(() => Count("SuU(Clone)") == 0, 20));
        // The helper may take up to 240 seconds to return; rMAPHP(75) back at 0 marks the shrine
        // as free again.
        Assert.True(Until(() => Count("DnU(Clone)") == 0, 240));
        Assert.True(Until(() => gs.rMAPHP(75) == 0, 5));      // the shrine can summon again
    }

    [Fact]
    public void TheCompanionFollowsAndUsesItsSkills()
    {
        StartStage(5);
        Walk(-19.52f);
        Type("hold W 45");
        // The first hold at x -19.52 turns rMAPHP(32) to 2; only then does the second hold take 1
        // person and bring a ZsU within 6 seconds.
        Assert.True(Until(() => gs.rMAPHP(32) == 2, 5));
        Type("hold W 45");                                     // 1 person
        Assert.Equal(2, gs.rZinzai());
        Assert.True(Until(() => Count("ZsU(Clone)") == 1, 6));
        var zs = First("ZsU(Clone)");
        Walk(-5f);
        // After the player walks 5 units left, the companion must close to within 3 units of the
        // player.
        Assert.True(Until(() => Mathf.Abs(zs.transform.position.x - PlayerX) < 3, 20));
        // ZC is the child whose layer turns to PC during the dash, which is how the test detects
        // it.
        var zc = zs.transform.Find("ZC").gameObject;
        Type("press E");                                       // arrows, bombs or a dash
        Assert.True(Until(() => Count("Arrow(Clone)") + Count("ZSBoll(Clone)") > 0 || zc.layer == LayerMask.NameToLayer("PC"), 3));
        // E is pressed again on every polled frame until a dash comes up, since any one press may
        // pick another skill.
        Assert.True(Until(() => { Type("press E"); return zc.layer == LayerMask.NameToLayer("PC"); }, 60));
        // The slimes go 1.5 and 2.5 scale widths ahead, on the side localScale.x points to, so the
        // running dash meets them within 2 seconds.
        float ahead = zs.transform.position.x + zs.transform.localScale.x * 1.5f;
        gs.goSuU(ahead);
        gs.goSuU(ahead + zs.transform.localScale.x);
        Assert.True(Until(() => Count("SuU(Clone)") == 0, 2));  // the dash hurts the slimes
    }
}
