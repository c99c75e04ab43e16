/*
 * Plays audio clips for the selected option while the panel is shown, reading the panel state,
 * option index and F flag from TopGameSystem each frame. A local mode holds the sound state: 0 is
 * silent, 1 repeats the option's first clip on a fixed interval, 2 plays its second clip once, and
 * 3 waits after that one-shot. Mode 1 is entered during the fade-in (state 2) and when F returns
 * to 0. Mode 2 is entered when F becomes 1, and mode 0 during the fade-out (state 6), which also
 * stops the AudioSource.
 */
using UnityEngine;

public class RSES : MonoBehaviour
{
    TopGameSystem tgs;
    AudioSource au;
    public AudioClip A1;
    public AudioClip A2;
    public AudioClip B1;
    public AudioClip B2;
    public AudioClip C1;
    public AudioClip C2;
    public AudioClip D1;
    public AudioClip D2;
    public AudioClip E1;
    public AudioClip E2;
    public AudioClip Ken1;
    public AudioClip Ken2;
    public AudioClip Ma1;
    public AudioClip Ma2;
    public AudioClip Mb1;
    public AudioClip Mb2;

    int mode = 0;
    /// <summary>
    /// Last seen rF, so the mode changes only on a toggle.
    /// </summary>
    int F = 0;
    /// <summary>
    /// Seconds since the last periodic clip. It starts at 30, above every interval used (at most
    /// 21), so the first clip plays on the first mode-1 frame.
    /// </summary>
    float waittime = 30;
    int RoptMEMO = 0;


    // Start is called before the first frame update
    void Start()
    {
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        au = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // State 2 lasts until the fade-in ends, so mode 1 is set whichever of the two scripts
        // updates first.
        if(tgs.rCCC() == 2)
        {
            mode = 1;
        }
        if (tgs.rCCC() == 6)
        {
            mode = 0;
            au.Stop();
        }
        // Turning F on stops the current clip and queues the second clip for the block below. The
        // reset to 30 means the periodic clip plays again at once when F goes back to 0, because
        // mode 3 does not advance waittime.
        if (tgs.rF() != F)
        {
            F = tgs.rF();
            if (tgs.rF() == 1)
            {
                mode = 2;
                au.Stop();
                waittime = 30;
            }
            else
            {
                mode = 1;
            }
        }
        // Changing option stops any clip and resets the timer, so the new option's periodic clip
        // starts immediately. For example, switching to option 2 plays A1 now and then every 10 s.
        if(tgs.rRopt() != RoptMEMO)
        {
            waittime = 30;
            RoptMEMO = tgs.rRopt();
            au.Stop();
        }
        // Intervals in seconds per option: options 0 and 6 play B1 every 6, 1 and 5 play Ken1
        // every 19, 2 plays A1 every 10, 3 plays E1 every 20, and 4 and 7 play C1 every 12.
        if(mode == 1)
        {
            switch (tgs.rRopt())
            {
                case 0:
                    waittime += Time.deltaTime;
                    if(waittime >= 6)
                    {
                        waittime = 0;
                        au.PlayOneShot(B1);
                    }
                    break;
                case 1:
                    waittime += Time.deltaTime;
                    if (waittime >= 19)
                    {
                        waittime = 0;
                        au.PlayOneShot(Ken1);
                    }
                    break;
                case 2:
                    waittime += Time.deltaTime;
                    if (waittime >= 10)
                    {
                        waittime = 0;
                        au.PlayOneShot(A1);
                    }
                    break;
                case 3:
                    waittime += Time.deltaTime;
                    if (waittime >= 20)
                    {
                        waittime = 0;
                        au.PlayOneShot(E1);
                    }
                    break;
                case 4:
                    waittime += Time.deltaTime;
                    if (waittime >= 12)
                    {
                        waittime = 0;
                        au.PlayOneShot(C1);
                    }
                    break;
                case 5:
                    waittime += Time.deltaTime;
                    if (waittime >= 19)
                    {
                        waittime = 0;
                        au.PlayOneShot(Ken1);
                    }
                    break;
                case 6:
                    waittime += Time.deltaTime;
                    if (waittime >= 6)
                    {
                        waittime = 0;
                        au.PlayOneShot(B1);
                    }
                    break;
                case 7:
                    waittime += Time.deltaTime;
                    if (waittime >= 12)
                    {
                        waittime = 0;
                        au.PlayOneShot(C1);
                    }
                    break;
                case 8:
                    // Options 8 to 12 advance the timer only while their flag holds (rStaC(5) for
                    // 8, 11 and 12, rHAIBOKU() for 9 and 10). With the flag at 0 they stay silent,
                    // and the timer keeps its value until the flag is set.
                    if (tgs.rStaC(5) == 1)
                    {
                        waittime += Time.deltaTime;
                        if (waittime >= 20)
                        {
                            waittime = 0;
                            au.PlayOneShot(Ma1);
                        }
                    }
                    break;
                case 9:
                    if (tgs.rHAIBOKU() == 1)
                    {

                        waittime += Time.deltaTime;
                        if (waittime >= 9)
                        {
                            waittime = 0;
                            au.PlayOneShot(D1);
                        }
                    }
                    break;
                case 10:
                    if (tgs.rHAIBOKU() == 1)
                    {
                        waittime += Time.deltaTime;
                        if (waittime >= 9)
                        {
                            waittime = 0;
                            au.PlayOneShot(D1);
                        }
                    }
                    break;
                case 11:
                    if (tgs.rStaC(5) == 1)
                    {
                        waittime += Time.deltaTime;
                        if (waittime >= 21)
                        {
                            waittime = 0;
                            au.PlayOneShot(Mb1);
                        }
                    }
                    break;
                case 12:
                    if (tgs.rStaC(5) == 1)
                    {
                        waittime += Time.deltaTime;
                        if (waittime >= 21)
                        {
                            waittime = 0;
                            au.PlayOneShot(Mb1);
                        }
                    }
                    break;
                default:
                    break;

            }

        }
        // Mode 2 is checked after mode 1, so turning F on plays this in the same frame. The mode
        // moves to 3 at once, so the clip does not repeat. Unlike mode 1, this is not gated by
        // rStaC(5) or rHAIBOKU().
        if (mode == 2)
        {
            mode = 3;
            switch (tgs.rRopt())
            {
                case 0:
                    au.PlayOneShot(B2);
                    break;
                case 1:
                    au.PlayOneShot(Ken2);
                    break;
                case 2:
                    au.PlayOneShot(A2);
                    break;
                case 3:
                    au.PlayOneShot(E2);
                    break;
                case 4:
                    au.PlayOneShot(C2);
                    break;
                case 5:
                    au.PlayOneShot(Ken2);
                    break;
                case 6:
                    au.PlayOneShot(B2);
                    break;
                case 7:
                    au.PlayOneShot(C2);
                    break;
                case 8:
                    au.PlayOneShot(Ma2);
                    break;
                case 9:
                    au.PlayOneShot(D2);
                    break;
                case 10:
                    au.PlayOneShot(D2);
                    break;
                case 11:
                    au.PlayOneShot(Mb2);
                    break;
                case 12:
                    au.PlayOneShot(Mb2);
                    break;
                default:
                    break;

            }
        }
    }
}
