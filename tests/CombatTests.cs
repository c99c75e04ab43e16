/*
 * Drives stage 1 through the shared Run helpers to check combat: enemy houses and waves, wall
 * damage, enemy types, repairs, towers, the knight post and allied units. Each test starts a fresh
 * stage and then places or spawns objects through HaiSys and gs. It steps frames with Type, Walk
 * and Until, and asserts on object counts, sprite names and gs counters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Enemies, defences and allied units in combat.</summary>
public class CombatTests : Run
{
    /// <summary>
    /// Being a property, this looks HaiSys up by name on every access rather than caching it.
    /// </summary>
    static HaiSys hs => Find<HaiSys>("HaiSys");
    /// <summary>
    /// The `?.` gives null when no sprite is set, but a GameObject without a SpriteRenderer would
    /// throw here.
    /// </summary>
    static string Sprite(GameObject g) => g.GetComponent<SpriteRenderer>().sprite?.name;

    [Fact]
    public void AnEnemyHouseAlertsFallsAndMovesTheFrontLine()
    {
        StartStage1();
        Walk(33f);
        var house = First("EnHousSu(Clone)");
        // There can be several HPge bars, so this takes the one whose x lies nearest 34.56, near
        // the enemy house.
        var bar = Player.objects.Where(g => g.name == "HPge(Clone)").OrderBy(g => Mathf.Abs(g.transform.position.x - 34.56f)).First();
        Type("press E", "wait 60");
        Assert.Equal(19, gs.rEnHP(1));
        Type("wait 2");
        // The bar's sprite name carries the HP just read, 19.
        Assert.Equal("ime19", Sprite(bar));
        Assert.True(Count("SuU(Clone)") > 0);                // the alert
        gs.setEnHP(1, 1);
        house.GetComponent<EnHous>().getDame();                // two hits in one frame: the bar stops at 0
        house.GetComponent<EnHous>().getDame();
        Type("wait 1");
        // The double hit at 1 HP must log no errors.
        Assert.Empty(Player.errors);
        // Keeps pressing E for up to 60 rounds until the fallen house moves to the OBWAIT layer.
        Assert.True(Until(() => { Type("press E"); return house.layer == LayerMask.NameToLayer("OBWAIT"); }, 60));
        // The fall raises the enemy level to 3 and moves the line counter to 2.
        Assert.Equal(3, gs.rEnemylevel());
        Assert.Equal(2, gs.rEnRLine());
    }

    [Fact]
    public void TheFrontHouseSendsItsWaveAtNight()
    {
        StartStage1();
        // Waits until the day phase reads 3; slimes must then appear within 5 more rounds, and one
        // of them within a unit of the front house.
        Assert.True(Until(() => gs.rDaytime() == 3, 340));
        Assert.Equal(0, Count("SuU(Clone)"));
        Assert.True(Until(() => Count("SuU(Clone)") >= 2, 5));
        Assert.Contains(Player.objects, g => g.name == "SuU(Clone)" && Mathf.Abs(g.transform.position.x - 33.92f) < 1);
    }

    [Fact]
    public void EnemyBallsBreakAWallAndEnemiesPassItsRubbleToTheCentre()
    {
        StartStage1();
        // A level-1 wall at map index 10, x 6.72; gs.rMAPHP2(10) then tracks its health.
        hs.setKabe1(10, 6.72f);
        Type("wait 2");
        var wall = First("Kabe(Clone)");
        gs.goSuU(9f);
        gs.goKuU(10f);
        // At most 10 left means half the wall's health, when the S1 sprite is expected.
        Assert.True(Until(() => gs.rMAPHP2(10) <= 10, 60));
        Type("wait 2");
        Assert.Equal("S1", Sprite(wall));                       // damaged at half
        Assert.True(Until(() => gs.rMAPHP2(10) == 0, 60));
        Type("wait 2");
        Assert.Equal("S2", Sprite(wall));
        Assert.Equal(LayerMask.NameToLayer("OBWAIT"), wall.layer);
        // After the rubble lets enemies through, the star count must reach 3 and the application
        // must quit.
        Assert.True(Until(() => gs.rStaStar() == 3, 60));
        Assert.True(Until(() => Application.quit, 8));
    }

    [Fact]
    public void TheBiterBitesAndTheBigSlimeSplits()
    {
        StartStage1();
        hs.setKabe1(10, 6.72f);
        gs.goMMSU(9f);
        // The biter has to damage the wall before the big slime is spawned.
        Assert.True(Until(() => gs.rMAPHP2(10) < 20, 20));
        gs.goBSuU(20f);
        Type("wait 2");
        var big = First("BSuU(Clone)").GetComponent<BSS>();
        // Twenty hits, one frame apart, destroy the big slime, which must leave exactly five small
        // slimes.
        for (int i = 0; i < 20; i++) { big.getDame(); Type("wait 1"); }
        Assert.True(Until(() => Count("BSuU(Clone)") == 0, 5));
        Assert.Equal(5, Count("SuU(Clone)"));
    }

    [Fact]
    public void TheGeneratorThrowsSlimes()
    {
        StartStage1();
        hs.setKabe1(10, 6.72f);
        gs.goSuGU(10f);
        Assert.True(Until(() => Count("SuU(Clone)") > 0, 30));
    }

    [Fact]
    public void WRepairsADamagedWallAndUpgradesAWholeOne()
    {
        StartStage1();
        hs.setKabe1(10, 6.72f);
        // Value 11 in MAPd2 marks a built wall, as the scaffold test in EconomyTests reads back.
        gs.MAPd2(10, 11);
        Type("wait 2");
        var wall = First("Kabe(Clone)").GetComponent<KABE1>();
        for (int i = 0; i < 5; i++) { wall.getDame(); Type("wait 1"); }
        Walk(6.72f);
        Type("hold W 45");                                    // repair for 1 wood
        Assert.Equal(9, gs.rMokuzai());
        Assert.Equal(1, Count("ASIBA(Clone)"));
        // A mirrored wall on the left side, written to MAPd, the left-side counterpart of MAPd2.
        hs.setKabe1(-10, -6.72f);
        gs.MAPd(10, 11);
        gs.setKLevel(2);
        Walk(-6.72f);
        Type("hold W 45");                                    // upgrade for 5 wood
        Assert.Equal(4, gs.rMokuzai());
        // Each W action leaves a scaffold, so two actions give two.
        Assert.Equal(2, Count("ASIBA(Clone)"));
    }

    [Fact]
    public void TowersShootWhatTheirRangeHolds()
    {
        StartStage1();
        hs.setYAGURA1(12, 7.68f);
        hs.setYAGURA2(-12, -7.68f);
        hs.setYAGURA5(30, 19.2f);
        gs.goArU(1f);                                          // mans the first tower
        Assert.True(Until(() => gs.rYAGURAar() == 0, 30));
        // One slime within reach of each of the three towers; tower 5 must answer with a meteor
        // and all slimes must die.
        gs.goSuU(11f);
        gs.goSuU(-11f);
        gs.goSuU(22f);
        Assert.True(Until(() => Count("Meteo(Clone)") > 0, 20));
        Assert.True(Until(() => Count("SuU(Clone)") == 0, 20));
        hs.setYAGURA3(-20, -12.8f);
        gs.goSuU(-16f);
        Assert.True(Until(() => Count("Arrow2(Clone)") > 0, 20));
        Type("wait 3");
        var arrow = First("Arrow2(Clone)").transform;             // turned in the plane, head first
        // The arrow's right vector must stay in the XY plane, to 3 decimals.
        Assert.Equal(0f, arrow.right.z, 3);
        // With a mirrored localScale.x, right.x × scale.x has the sign of the way the head faces,
        // so a positive product with velocity.x means head first.
        Assert.True(arrow.right.x * arrow.localScale.x * arrow.GetComponent<Rigidbody2D>().velocity.x > 0);
    }

    [Fact]
    public void TheKnightPostFieldsAKnightThatSharesItsHealthAndRevives()
    {
        StartStage1();
        hs.setYAGURA4(20, 12.8f);
        gs.MAPd2(20, 19);
        Type("wait 2");
        var knight = First("KsU(Clone)").GetComponent<SKS>();
        // The knight and its post share gs.rMAPHP2(20): one hit on the knight takes it from 100 to
        // 99.
        Assert.Equal(100, gs.rMAPHP2(20));
        knight.getDame();
        Type("wait 2");
        Assert.Equal(99, gs.rMAPHP2(20));
        // At 1 HP one hit kills the knight.
        gs.cMAPHP2(20, 1);
        knight.getDame();
        Assert.True(Until(() => Count("KsU(Clone)") == 0, 10));
        gs.setSekizai(15);
        Walk(13.12f);
        // Rebuilding costs all 15 stone, restores a knight and resets health to 100.
        Type("hold W 45");
        Assert.Equal(0, gs.rSekizai());
        Assert.True(Until(() => Count("KsU(Clone)") == 1, 2));
        Assert.Equal(100, gs.rMAPHP2(20));
    }

    [Fact]
    public void LeftKnightsShootTowardTheEnemies()
    {
        StartStage1();
        hs.setYAGURA4(-20, -12.8f);
        Type("wait 600");
        gs.goSuU(-7f);
        // A post on the left must fire SKSAct projectiles toward negative x.
        Assert.True(Until(() => Player.objects.Any(g => g.name == "SKSAct(Clone)" && g.GetComponent<Rigidbody2D>().velocity.x < 0), 20));
    }

    [Fact]
    public void MeleeUnitsSortieAndFight()
    {
        StartStage1();
        gs.goTateU(-1f);
        gs.goKenU(1.2f);
        Type("wait 60", "press T", "press Y");
        // After T and Y both action icons show s2.
        Assert.Equal("s2", Find<UnityEngine.UI.Image>("UIActL").sprite.name);
        Assert.Equal("s2", Find<UnityEngine.UI.Image>("UIActR").sprite.name);
        Type("wait 300");
        var shield = First("TateU(Clone)");
        var sword = First("KenU(Clone)");
        // Both units must have moved more than 4 units from the centre.
        Assert.True(Mathf.Abs(shield.transform.position.x) > 4 && Mathf.Abs(sword.transform.position.x) > 4);
        // Doubling x puts each slime further out on the same side as the unit.
        gs.goSuU(shield.transform.position.x * 2);
        gs.goSuU(sword.transform.position.x * 2);
        Assert.True(Until(() => Count("SuU(Clone)") == 0, 30));
        // Unity's overloaded `==` makes a destroyed object compare equal to null, so this checks
        // both units survived.
        Assert.True(shield != null && sword != null);
    }

    [Fact]
    public void ArchersShootAndAFallenOneSendsBackARecruit()
    {
        StartStage1();
        gs.goArU(-1f);
        Type("wait 600");
        gs.goSuU(-7f);
        Assert.True(Until(() => Player.objects.Any(g => g.name == "Arrow(Clone)" && g.GetComponent<Rigidbody2D>().velocity.x < 0), 10));
        First("ArU(Clone)").GetComponent<ArS>().getDame();
        Assert.True(Until(() => Count("ArU(Clone)") == 0, 5));
        Assert.Equal(1, Count("MuU(Clone)"));
        // The recruit from the fallen archer brings the people count back to 4.
        Assert.True(Until(() => gs.rZinzai() == 4, 20));
    }
}
