/*
 * Checks the menus from the outside: the help screen and pause, the stage-select screen built from
 * a saved record array, the gallery opened from it, and the SEsys sound player. Help reads the
 * sprite name of the HELP image to tell its pages apart. SelectScreen saves the records with
 * saveToto at 2 and boots to the select screen. AudioSource.played lists each sound as "object:
 * clip", so sound asserts compare against entries of that list.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Pause and help, the stage-select screen, the gallery and sound effects.</summary>
public class MenuTests : Run
{
    static string Help => GameObject.Find("HELP").GetComponent<Image>().sprite.name;

    static void SelectScreen(int[] records)
    {
        ES3.Save("savestaC", records);
        ES3.Save("saveToto", 2);
        Host.Boot();
        Type("wait 5");
    }

    [Fact]
    public void Stage1OpensTheHelpWhichPagesResumesAndQuits()
    {
        Host.Boot();
        Type("wait 70");
        // A clean save starts in stage 1, whose help screen stops time (timeScale 0) on page sp8.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("sp8", Help);
        // D steps one page on (sp8 to sp9), and two A presses step back two (sp9 to sp7).
        Type("press D");
        Assert.Equal("sp9", Help);
        Type("press A", "press A");
        Assert.Equal("sp7", Help);
        // Space closes the help and restores timeScale 1; in play, Space pauses with HELP shown
        // again, and Escape from there quits.
        Type("press Space", "wait 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("HELP"));
        Type("press Space", "wait 1");                         // pause in play
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, gs.rPause());
        Assert.NotNull(GameObject.Find("HELP"));
        Type("press Escape");
        Assert.True(Application.quit);
    }

    [Fact]
    public void TheSelectScreenShowsTheRecordsAndAnswersThePointer()
    {
        // Index 1 at 1 shows sta1's clear mark C, index 2 at 0 leaves sta2 unmarked and hides
        // sta3, and index 6 at 3 lights STAR1 and STAR2 of staex1.
        SelectScreen(new[] { 0, 1, 0, 0, 0, 0, 3, 0, 0, 0, 0, 0, 0, 0, 0 });
        Assert.Contains("WMmain: WMmain", AudioSource.played);  // the title music
        Assert.True(GameObject.Find("sta1").transform.Find("C").gameObject.activeSelf);
        Assert.False(GameObject.Find("sta2").transform.Find("C").gameObject.activeSelf);
        Assert.Null(GameObject.Find("sta3"));                  // stage 2 is not cleared
        var ex1 = GameObject.Find("staex1").transform;
        Assert.Equal(new[] { true, true, false }, new[] { "STAR1", "STAR2", "STAR3" }.Select(s => ex1.Find(s).gameObject.activeSelf));
        // The click swaps sta2's sprite to S2 and plays se1 and se2; 60 frames later the Games
        // scene runs stage 2.
        Type("click sta2");
        Assert.Equal("S2", Find<SpriteRenderer>("sta2").sprite.name);
        Assert.Contains("sta2: se1", AudioSource.played);
        Assert.Contains("sta2: se2", AudioSource.played);
        Type("wait 60");
        Assert.Equal("Games", Player.activeScene);
        Assert.Equal(2, tgs.rNowStage());
        Assert.Null(GameObject.Find("TopStart"));               // its overlay faded once the stage began
    }

    [Fact]
    public void TheGalleryOpensStepsPlaysAndCloses()
    {
        SelectScreen(new[] { 0, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 });
        // Opening the gallery turns sta1's collider off until Rexit turns it back on.
        Type("click RouyaB", "wait 30");
        Assert.False(Find<BoxCollider2D>("sta1").enabled);
        Assert.NotNull(GameObject.Find("KAr0"));
        Assert.Contains("RSES: B1", AudioSource.played);       // the entry's idle line
        // Rr moves to the next entry (KAr0 to KKen0) and Rl back; RF sets Rou1 with line B2, and
        // RS sets the animator speed to 1.5.
        Type("click Rr", "wait 2");
        Assert.NotNull(GameObject.Find("KKen0"));
        Assert.Null(GameObject.Find("KAr0"));
        Type("click Rl", "wait 2", "click RF", "wait 2");
        var anim = Find<Animator>("KAr0");
        Assert.Equal(true, anim.parameters["Rou1"]);
        Assert.Contains("RSES: B2", AudioSource.played);
        Type("click RS", "wait 2");
        Assert.Equal(1.5f, anim.speed);
        Type("click Rexit", "wait 30");
        Assert.True(Find<BoxCollider2D>("sta1").enabled);
        Assert.Null(GameObject.Find("KAr0"));
        Assert.True(Until(() => tgs.r5C() == 1, 8));            // the stage-5 glow plays once
    }

    [Fact]
    public void SoundEffectsPlayNearOrGlobalAndBurstsAreCapped()
    {
        StartStage1();
        var se = Camera.main.GetComponent<SEsys>();
        int n = AudioSource.played.Count;
        // With 20 as the second argument nothing plays, while 9999 and 3 both play, in call order:
        // OKopt, then opt.
        se.playSE(25, 20);                                      // far from the camera
        Type("wait 1");
        Assert.Equal(n, AudioSource.played.Count);
        se.playSE(25, 9999);
        se.playSE(26, 3);
        Type("wait 1");
        Assert.Equal(new[] { "Main Camera: OKopt", "Main Camera: opt" }, AudioSource.played.Skip(n));
        n = AudioSource.played.Count;
        // Six calls for the same sound in one frame yield only four Arrow plays.
        for (int i = 0; i < 6; i++) se.playSE(2, 1);
        Type("wait 1");
        Assert.Equal(4, AudioSource.played.Skip(n).Count(s => s == "Main Camera: Arrow"));
    }
}
