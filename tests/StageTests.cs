/*
 * Covers stage starts and ends: each select-screen button loading its stage through MAPLoading,
 * day and night with their BGM sources, and victory and defeat with their records. SelectScreen
 * saves a record with stages cleared and boots to Title, while StartStage saves a stage number and
 * boots straight into it. Bgm finds the AudioSource named BGM plus a number, so music asserts read
 * its isPlaying.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Stages, day and night, music, and the end of a stage.</summary>
public class StageTests : Run
{
    static AudioSource Bgm(int n) => Find<AudioSource>("BGM" + n);

    /// <summary>A saved start on the select screen with stages 1 to 7 cleared.</summary>
    static void SelectScreen()
    {
        // Indexes 1 to 7 set to 1, so every button up to staex2 shows.
        ES3.Save("savestaC", new[] { 0, 1, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 });
        ES3.Save("saveToto", 2);
        Host.Boot();
        Assert.Equal("Title", Player.activeScene);
    }

    /// <summary>Starts a stage from a saved progress, as the next start after choosing it does.</summary>
    static void StartStage(int n)
    {
        ES3.Save("saveNowStage", n);
        Host.Boot();
        Type("wait 5");
    }

    /// <summary>
    /// Each row gives a button, the stage it starts, and the right and left line maxima, which also
    /// set how many houses must stand on each side.
    /// </summary>
    [Theory]
    [InlineData("sta1", 1, 3, 2)]
    [InlineData("sta2", 2, 5, 3)]
    [InlineData("sta3", 3, 7, 6)]
    [InlineData("sta4", 4, 6, 6)]
    [InlineData("sta5", 5, 12, 11)]
    [InlineData("staex1", 6, 15, 14)]
    [InlineData("staex2", 7, 12, 15)]
    public void TheSelectScreenStartsEachStageWithItsLayout(string button, int stage, int rightMax, int leftMax)
    {
        SelectScreen();
        Type("click " + button);                               // the first typed line
        Assert.Empty(Player.errors);
        // Right after the click the scene is MAPLoading; five frames later it is Games.
        Assert.Equal("MAPLoading", Player.activeScene);
        Type("wait 5");
        Assert.Equal("Games", Player.activeScene);
        Assert.Equal(stage, tgs.rNowStage());
        Assert.Equal(rightMax, gs.rEnRLineMAX());
        Assert.Equal(leftMax, gs.rEnLLineMAX());
        // For sta1, leftMax 2 checks rEnHP(-1) and rEnHP(-2), and rightMax 3 checks rEnHP(1) to
        // rEnHP(3).
        Assert.All(Enumerable.Range(1, leftMax), i => Assert.True(gs.rEnHP(-i) > 0));  // a house for each step of the line
        Assert.All(Enumerable.Range(1, rightMax), i => Assert.True(gs.rEnHP(i) > 0));
        Assert.Contains(Player.objects, g => g.name.StartsWith("EnHous") && g.transform.position.x > 0);
        Assert.Contains(Player.objects, g => g.name.StartsWith("EnHous") && g.transform.position.x < 0);
        Type("wait 60");
        Assert.Null(GameObject.Find("MAPLoading"));              // the overlay faded once the stage started
    }

    [Fact]
    public void DayAndNightTurnWithTheirMusic()
    {
        StartStage1();
        var hs = Find<HaiSys>("HaiSys");
        hs.setYAGURA2(10, 6.4f);                                // towers keep the first night's waves off the centre
        hs.setYAGURA2(-10, -6.4f);
        Assert.True(Bgm(1).isPlaying);
        var pin = GameObject.Find("UITIMEPIN").transform;
        float pinX = pin.localPosition.x;
        Assert.Equal(1, gs.rDaytime());
        // rDaytime goes from 1 to 2 within 305 s, the pin moves right, and BGM4 takes over from
        // BGM1 within 30 s.
        Assert.True(Until(() => gs.rDaytime() == 2, 305));
        Assert.True(pin.localPosition.x > pinX);
        Assert.True(Until(() => Bgm(4).isPlaying, 30));
        Assert.False(Bgm(1).isPlaying);
        // After rDaytime reaches 0, 600 more frames still move the pin; then rDaytime 1 returns
        // with day 2, rEnemylevel 2 and BGM1.
        Assert.True(Until(() => gs.rDaytime() == 0, 310));
        pinX = pin.localPosition.x;
        Type("wait 600");
        Assert.True(pin.localPosition.x > pinX);                // the pin goes on through dawn
        Assert.True(Until(() => gs.rDaytime() == 1, 35));
        Assert.Equal("2day", Text("Days"));
        Assert.Equal(2, gs.rEnemylevel());
        Assert.True(Until(() => Bgm(1).isPlaying, 5));
        Assert.False(Bgm(4).isPlaying);
    }

    [Fact]
    public void VictoryShowsItsLettersAndGradesStage6ByDays()
    {
        StartStage(6);
        Assert.Equal(6, tgs.rNowStage());
        // Lines of 20 on both sides end stage 6 as a win; 60 frames on, rStaStar is 2 and V1 to V3
        // each show once, with BGM5 playing.
        gs.setEnLLine(20);
        gs.setEnRLine(20);
        Type("wait 60");
        Assert.Equal(2, gs.rStaStar());
        Assert.Equal(new[] { 1, 1, 1 }, new[] { "V1(Clone)", "V2(Clone)", "V3(Clone)" }.Select(Count));
        Assert.True(Count("EF1(Clone)") + Count("EF2(Clone)") > 0);
        Assert.True(Bgm(5).isPlaying);
        Assert.True(Until(() => Application.quit, 10));
        // After the quit, rStaC(6) holds 4.
        Assert.Equal(4, tgs.rStaC(6));
    }

    [Fact]
    public void DefeatRecordsStage7ByTheDaysSurvived()
    {
        StartStage(7);
        // setDays(12) and a slime at x 1.5 end stage 7 as a loss with rStaStar 3; after the quit
        // rStaC(7) is 2 and rHAIBOKU 1.
        gs.setDays(12);
        gs.goSuU(1.5f);
        Type("wait 60");
        Assert.Equal(3, gs.rStaStar());
        Assert.Equal(1, Count("Lost1(Clone)"));
        Assert.True(Bgm(6).isPlaying);
        Assert.True(Until(() => Application.quit, 8));
        Assert.Equal(2, tgs.rStaC(7));
        Assert.Equal(1, tgs.rHAIBOKU());
    }
}
