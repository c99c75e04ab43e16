/*
 * Checks stage 1's economy through the same Run helpers: recruiting at the bases, workers building
 * scaffolds and gathering, crates, saplings, crops, houses, stalls and base upgrades. Tests set
 * resources and map cells on gs directly, act by walking to an x and holding or pressing keys, and
 * assert on gs counters and clone counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Recruiting, workers and resources.</summary>
public class EconomyTests : Run
{
    /// <summary>
    /// A fresh snapshot of people, food, wood and stone, in that order, for element-wise
    /// comparison.
    /// </summary>
    static int[] Resources => new[] { gs.rZinzai(), gs.rSyoku(), gs.rMokuzai(), gs.rSekizai() };

    [Fact]
    public void TheLeftBaseRecruitsWhileResourcesLast()
    {
        StartStage1();
        Walk(-1.6f);
        Type("press S", "hold W 45");                          // archer
        Assert.Equal(1, Count("ArU(Clone)"));
        // The later shield recruit moves this from {2,8,9,0} to {1,4,9,0}: one person, 4 food and
        // 1 stone.
        Assert.Equal(new[] { 2, 8, 9, 0 }, Resources);
        Assert.Equal(1, gs.rLAr() + gs.rRAr());
        Type("press S", "hold W 45");                          // shield fighter, with no stone
        // With 0 stone no shield fighter appears.
        Assert.Equal(0, Count("TateU(Clone)"));
        gs.setSekizai(1);
        Type("hold W 45");
        Assert.Equal(1, Count("TateU(Clone)"));
        Assert.Equal(new[] { 1, 4, 9, 0 }, Resources);
        // The figures fit setZinzai adding: 1 person plus -1 leaves 0.
        gs.setZinzai(-1);
        Type("press S", "hold W 45");                          // worker, with no people
        Assert.Equal(0, Count("RoU(Clone)"));
        // The failed recruit leaves food at 4.
        Assert.Equal(4, gs.rSyoku());
    }

    [Fact]
    public void WorkersBuildAScaffold()
    {
        StartStage1();
        Walk(6.72f);
        Type("press W", "press S", "press S", "hold W 60");   // wall scaffold
        Walk(-1.6f);
        Type("hold W 45");
        Assert.True(Until(() => Count("Kabe(Clone)") == 1, 60));
        // The finished wall writes 11 at index 10, and its scaffold is removed.
        Assert.Equal(11, gs.rMAPd2(10));
        Assert.Equal(0, Count("ASIBA(Clone)"));
        var hs = Find<HaiSys>("HaiSys");
        hs.setKabe3(20, 13.12f);                               // stronger walls further out stop at its mark
        hs.setKabe5(30, 19.52f);
        Type("wait 2");
        // Reads rMAPKabe2 at the wall and at both neighbours after the two further walls are
        // placed.
        Assert.Equal(1, gs.rMAPKabe2(10));
        Assert.Equal(13, gs.rMAPKabe2(11));
        Assert.Equal(11, gs.rMAPKabe2(9));
    }

    [Fact]
    public void WorkersChopTreesAndQuarryRocks()
    {
        StartStage1();
        Walk(-1.6f);
        Type("hold W 45");
        Walk(-6.72f);
        Type("hold W 45");                                     // mark the tree
        Assert.True(Until(() => gs.rMokuzai() == 14, 30));
        // The felled tree clears index 10 of the left-side map.
        Assert.Equal(0, gs.rMAPd(10));
        Walk(55.36f);
        Type("hold W 45");                                     // mark the rock
        // A second hold removes the mark: the rock's cell keeps 8, its scaffold entry goes to 0
        // and the counter goes back to 0.
        Assert.Equal(1, gs.rASIBARo());
        Type("hold W 45");                                     // take the mark off
        Assert.Equal(8, gs.rMAPd2(86));
        Assert.Equal(0, gs.rMAPASIBA2(86));
        Assert.Equal(0, gs.rASIBARo());
        Type("hold W 45");
        // A third hold marks the rock again, and one stone must arrive within 150 rounds.
        Assert.True(Until(() => gs.rSekizai() == 1, 150));
    }

    [Fact]
    public void CratesOpenSaplingsGrowAndCropsRipen()
    {
        StartStage1();
        Walk(22.72f);
        Type("hold W 45");
        Assert.True(Until(() => gs.rSyoku() == 15, 5));
        Walk(6.72f);
        Type("press W", "press S", "hold W 60");               // sapling
        Walk(7.36f);
        Type("press W", "press S", "press S", "press S", "press S", "hold W 60"); // crop (the choice wraps)
        // Sapling cells read 4 and crop cells 6; a ripe crop reads 7, and harvesting adds 3 food
        // and sets it back to 6.
        Assert.Equal(4, gs.rMAPd2(10));
        Assert.Equal(6, gs.rMAPd2(11));
        Assert.True(Until(() => gs.rMAPd2(11) == 7, 310));
        Type("hold W 45");
        Assert.Equal(18, gs.rSyoku());
        Assert.Equal(6, gs.rMAPd2(11));
        Assert.InRange(gs.rMAPHP2(10), 290, 320);              // a sapling gains one a second
        gs.cMAPHP2(10, 495);                                   // and matures at 500
        // At 500 the sapling turns to 5.
        Assert.True(Until(() => gs.rMAPd2(10) == 5, 10));
    }

    [Fact]
    public void HousesTrainVillagersAndStallsGiveTheirBonus()
    {
        StartStage1();
        Walk(-1.6f);
        Type("hold W 45", "hold W 45");
        Walk(7.36f);
        Type("press W", "press S", "press S", "press S", "press S", "hold W 45");   // house
        Assert.Equal(3, gs.rMokuzai());
        // Index 11 reads 22 once the house is built.
        Assert.True(Until(() => gs.rMAPd2(11) == 22, 120));
        Type("hold W 45");                                     // a villager for 2 food
        Assert.Equal(6, gs.rSyoku());
        Assert.Equal(1, Count("MuU(Clone)"));
        // The villager leaves and the people count becomes 2.
        Assert.True(Until(() => Count("MuU(Clone)") == 0, 60));
        Assert.Equal(2, gs.rZinzai());
        gs.setKLevel(4);
        gs.setMokuzai(10);
        // Steps away and back before acting on the cell again.
        Walk(5f);
        Walk(7.36f);
        Type("hold W 45");                                     // meat stall for 10 wood
        Assert.True(Until(() => gs.rMAPd2(11) == 27, 120));
        Type("wait 2");
        // A standing stall gives a 0.1 bonus; hitting it turns the cell to 28 and the bonus to 0.
        Assert.Equal(0.1f, gs.rACTp(), 3);
        First("Niku(Clone)").GetComponent<ie2>().getDame();
        Type("wait 2");
        Assert.Equal(28, gs.rMAPd2(11));
        Assert.Equal(0f, gs.rACTp(), 3);
        Walk(5f);
        Walk(7.36f);
        Type("hold W 45");                                     // rebuilt for 3 wood
        // The wood only balances if setMokuzai adds: 3 after the house, plus 10, minus 10 for the
        // stall, minus 3 for the rebuild, gives 0.
        Assert.Equal(0, gs.rMokuzai());
        Assert.Equal(1, Count("ASIBA2(Clone)"));
    }

    [Fact]
    public void TheRightBaseExpands()
    {
        StartStage1();
        Walk(-1.6f);
        Type("hold W 45", "hold W 45");
        Walk(1.6f);
        Type("hold W 45");
        Assert.Equal(0, gs.rMokuzai());
        // The expansion uses all the wood, and the level must reach 2 with one Kyoten2 present.
        Assert.True(Until(() => gs.rKLevel() == 2, 90));
        Assert.Equal(1, Count("Kyoten2(Clone)"));
    }

    [Theory]
    [InlineData(2)]
    [InlineData(4)]
    public void ALaterBaseKitWaitsForItsWorkers(int level)
    {
        StartStage1();
        gs.setKLevel(level);
        gs.setMokuzai(10);
        gs.setSekizai(15);
        Walk(1.6f);
        Type("hold W 45", "wait 240");
        // After 240 frames the ASIBA3 kit is still present.
        Assert.Equal(1, Count("ASIBA3(Clone)"));
        Assert.Equal(0, gs.rMAPHP(0));                         // no worker, no progress
    }
}
