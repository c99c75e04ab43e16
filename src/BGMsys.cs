/*
 * Drives the background music from the shared GameSys and TopGameSystem objects. Start plays one
 * stage track, or au4 at 0.9 when the day phase is already 3. Update then polls GameSys every
 * frame. A clear result plays au6 and a game-over result plays au5, and the set latch then freezes
 * all further music logic. Day-phase changes run a small state machine in mode with one shared
 * timer Twait: wait 20 seconds, fade the current track to silence over 5 seconds, then start the
 * other track. Stages 1, 2 and 7 use au1; 3, 4 and 8 use au2; 5, 6 and 9 use au3.
 */
using UnityEngine;

public class BGMsys : MonoBehaviour
{
    GameSys gs;
    TopGameSystem tgs;

    AudioSource au1;
    AudioSource au2;
    AudioSource au3;
    AudioSource au4;
    AudioSource au5;
    AudioSource au6;

    float waittime;
    /// <summary>
    /// Seconds spent in the current wait or fade step; both day-phase sequences share it, and every
    /// step change resets it to 0.
    /// </summary>
    private float Twait = 0;
    /// <summary>
    /// 0 is idle; 1 and 2 wait, fade the stage track out and start au4; 3 and 4 wait, fade au4 out
    /// and restart the stage track.
    /// </summary>
    private int mode = 0;
    /// <summary>
    /// Last day phase seen; it starts at 1, so a scene that opens in phase 0 or 2 starts a sequence
    /// on its first frame.
    /// </summary>
    private int nowtime = 1;
    /// <summary>
    /// Becomes 1 once a clear or game-over track starts; from then on Update does nothing for the
    /// rest of the scene.
    /// </summary>
    private int set = 0;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();

        au1 = GameObject.Find("BGM1").GetComponent<AudioSource>(); 
        au2 = GameObject.Find("BGM2").GetComponent<AudioSource>(); 
        au3 = GameObject.Find("BGM3").GetComponent<AudioSource>(); 
        au4 = GameObject.Find("BGM4").GetComponent<AudioSource>(); 
        au5 = GameObject.Find("BGM5").GetComponent<AudioSource>(); 
        au6 = GameObject.Find("BGM6").GetComponent<AudioSource>();

        //アクションステージの音
        if (gs.rDaytime() == 3)
        {
            // Phase 3 gets au4 and skips the stage switch entirely, so no stage track is playing
            // in that case.
            au4.Play();
            au4.volume = 0.9f;
            return;
        }

        //ストーリーステージの音
        switch (tgs.rNowStage())
        {
            // A stage number outside 1 to 9 starts no track, and the later fades only ever touch
            // the sources chosen by these same cases.
            case 1://エッセンスよさげ
                au1.Play();
                au1.volume = 0.6f;
                break;
            case 2:
                au1.Play();
                au1.volume = 0.6f;
                break;
            case 3://フレッシュよさげ
                au2.Play();
                au2.volume = 0.4f;
                break;
            case 4:
                au2.Play();
                au2.volume = 0.4f;
                break;
            case 5://チャーミングよさげ
                au3.Play();
                au3.volume = 0.4f;
                break;
            case 6:
                au3.Play();
                au3.volume = 0.4f;
                break;

            case 7://EX2
                au1.Play();
                au1.volume = 0.6f;
                break;
            case 8:
                au2.Play();
                au2.volume = 0.4f;
                break;
            case 9:
                au3.Play();
                au3.volume = 0.4f;
                break;
        }
    }
    void Update()
    {
        if (set == 0)
        {
            //クリア
            if (gs.rStaStar() == 3)
            {
                // Stops au1 to au5, including any track in the middle of a fade, before the clear
                // track au6 starts at 0.6.
                au1.Stop();
                au2.Stop();
                au3.Stop();
                au4.Stop();
                au5.Stop();

                au6.volume = 0.6f;
                au6.Play();
                set = 1;

            }
            //ゲームオーバー
            if (gs.rStaStar() == 2)
            {
                // Game over uses au5 itself as its track at 0.6, after stopping the same five
                // sources.
                au1.Stop();
                au2.Stop();
                au3.Stop();
                au4.Stop();
                au5.Stop();

                au5.volume = 0.6f;
                au5.Play();
                set = 1;
            }


            //昼夜の切り替え
            if (gs.rDaytime() != nowtime)
            {
                // Only entering phase 2 or 0 starts a sequence; phases 1 and 3 just update
                // nowtime. A new change overwrites mode even while a fade runs, and Twait keeps
                // its current value.
                nowtime = gs.rDaytime();
                if (gs.rDaytime() == 2)
                {
                    mode = 1;
                }
                else if (gs.rDaytime() == 0)
                {
                    mode = 3;
                }
            }
            //昼から夜
            if (mode == 1)
            {
                // Waits 20 seconds after phase 2 begins; the fade starts on the next frame because
                // mode 2 sits in the else branch.
                Twait += Time.deltaTime;

                if (Twait >= 20)
                {
                    Twait = 0;
                    mode = 2;
                }
            }//fede
            else if (mode == 2)
            {
                Twait += Time.deltaTime;


                // Fades linearly from the day track's volume (0.6 on stages 1, 2 and 7, else 0.4) to
                // 0 over 5 seconds, e.g. at Twait 2.5 the volume is half; clamped so later frames
                // never go negative.
                float v = (tgs.rNowStage() == 1 || tgs.rNowStage() == 2 || tgs.rNowStage() == 7) ? 0.6f : 0.4f;
                float aa = v - Twait * (v / 5);
                if (aa < 0) { aa = 0; }
                switch (tgs.rNowStage())
                {
                    case 1:


                        au1.volume = aa;
                        break;
                    case 2:
                        au1.volume = aa;
                        break;
                    case 3:
                        au2.volume = aa;
                        break;
                    case 4:
                        au2.volume = aa;
                        break;
                    case 5:
                        au3.volume = aa;
                        break;
                    case 6:
                        au3.volume = aa;
                        break;

                    case 7:
                        au1.volume = aa;
                        break;
                    case 8:
                        au2.volume = aa;
                        break;
                    case 9:
                        au3.volume = aa;
                        break;
                }

                // After 5 seconds the stage track is stopped outright, au4 starts at 0.9 with no
                // fade-in, and the state returns to idle.
                if (Twait >= 5)
                {
                    switch (tgs.rNowStage())
                    {
                        case 1:
                            au1.Stop();
                            break;
                        case 2:
                            au1.Stop();
                            break;
                        case 3:
                            au2.Stop();
                            break;
                        case 4:
                            au2.Stop();
                            break;
                        case 5:
                            au3.Stop();
                            break;
                        case 6:
                            au3.Stop();
                            break;

                        case 7:
                            au1.Stop();
                            break;
                        case 8:
                            au2.Stop();
                            break;
                        case 9:
                            au3.Stop();
                            break;
                    }



                    au4.Play();
                    au4.volume = 0.9f;
                    Twait = 0;
                    mode = 0;
                }
            }

            //夜から昼
            if (mode == 3)
            {
                Twait += Time.deltaTime;

                if (Twait >= 20)
                {
                    Twait = 0;
                    mode = 4;
                    // Returns as soon as mode becomes 4, so the fade starts on the next frame.
                    return;
                }
            }//fede
            else if (mode == 4)
            {
                Twait += Time.deltaTime;

                // Fades au4 linearly from 0.4 to 0 over 5 seconds, e.g. Twait 1.25 gives 0.4 -
                // 1.25 * 0.08 = 0.3.
                float aa = 0.4f - Twait * (0.4f / 5);

                if (aa < 0) { aa = 0; }

                au4.volume = aa;

                if (Twait >= 5)
                {
                    // Once the fade is done, au4 stops, the stage track restarts at the volume
                    // Start gave it, and the state returns to idle.
                    au4.Stop();

                    switch (tgs.rNowStage())
                    {
                        case 1:
                            au1.Play();
                            au1.volume = 0.6f;
                            break;
                        case 2:
                            au1.Play();
                            au1.volume = 0.6f;
                            break;
                        case 3:
                            au2.Play();
                            au2.volume = 0.4f;
                            break;
                        case 4:
                            au2.Play();
                            au2.volume = 0.4f;
                            break;
                        case 5:
                            au3.Play();
                            au3.volume = 0.4f;
                            break;
                        case 6:
                            au3.Play();
                            au3.volume = 0.4f;
                            break;

                        case 7:
                            au1.Play();
                            au1.volume = 0.6f;
                            break;
                        case 8:
                            au2.Play();
                            au2.volume = 0.4f;
                            break;
                        case 9:
                            au3.Play();
                            au3.volume = 0.4f;
                            break;
                    }
                    Twait = 0;
                    mode = 0;
                }
            }


        }




    }
}
