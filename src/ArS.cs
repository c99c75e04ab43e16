/*
 * Runs one archer unit, and each frame Update takes one branch: dying, shooting, or moving without
 * a target. After getObj hands in a target, the unit triggers its attack animation, waits out a
 * reload and a draw delay, then launches the Arrow prefab with a force and forgets the target.
 * Without a target it may walk to a column taken from the GameSys map arrays and use it up, push
 * in its side's direction while that side's attack flag is set, hold a band near its side's line,
 * or wander. After getDame it spawns one of three effects, updates GameSys after 0.3 s, frees slot
 * uN (set through setS) and destroys itself.
 */
using UnityEngine;

public class ArS : MonoBehaviour
{
    private GameSys gs;
    private Animator anime;
    private Rigidbody2D ri;

    private SEsys SE;
    private GameObject AITE;

    public GameObject Arrow;
    public GameObject EF1,EF2,EF3;
    /// <summary>
    /// The death effect, spawned only once because efS is set to 1 at that point; later frames only
    /// move it.
    /// </summary>
    private GameObject ef;
    private int efS=0;

    /// <summary>
    /// 0 until the attack trigger has fired for the current target, 1 while waiting to release the
    /// arrow.
    /// </summary>
    int mode = 0;
    /// <summary>
    /// Wander choice: 1 moves left, 2 moves right, 3 stands still.
    /// </summary>
    int Ranmode;
    /// <summary>
    /// waittime builds up the reload, waittime2 the draw delay after the trigger, and waittime3
    /// counts down the current wander choice.
    /// </summary>
    float waittime;
    float waittime2;
    float waittime3;

    /// <summary>
    /// 0 chooses a behavior, 1 walks to the column in MOKU, 2 follows the side's attack flag.
    /// </summary>
    private int modeK;
    /// <summary>
    /// The sign picks the array: negative indexes rMAPYAGURA by its magnitude, positive indexes
    /// rMAPYAGURA2.
    /// </summary>
    private int MOKU;
    private int Dame = 0;
    private float Twait = 0;

    private int RL = 0;

    float margin;

    /// <summary>
    /// 1 faces right with x scale 1, 0 faces left with x scale -1.
    /// </summary>
    int muki =1;
    
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        anime = GetComponent<Animator>();
        ri = GetComponent<Rigidbody2D>();

        SE = Camera.main.gameObject.GetComponent<SEsys>();
        // Random offset added to the line band, so units on the same line spread over up to 0.96
        // units.
        margin = Random.Range(-0.48f, 0.48f);

        // Each unit takes GameSys's next z and raises it by 0.01, so units spawned one after
        // another get different depths.
        transform.Translate(0, 0, gs.rUniZ());
        gs.setUniZ(gs.rUniZ() + 0.01f);
    }

    // Update is called once per frame
    void Update()
    {
    // Once Dame is nonzero, only this death path runs, and no movement or shooting happens.
    if (Dame != 0)
        {
            if (efS == 0)
            {
                efS = 1;
                // The integer Random.Range excludes its upper bound, so a is 1, 2 or 3 and one of
                // the three effects is always chosen.
                int a = Random.Range(1, 4);

                if (a == 1)
                {
                    ef = Instantiate(EF1);
                }
                else if (a == 2)
                {
                    ef = Instantiate(EF2);
                }
                else if (a == 3)
                {
                    ef = Instantiate(EF3);
                }
            }
            // Keeps the effect 0.6 above the unit on every frame until the unit is destroyed.
            ef.transform.position = new Vector3(transform.position.x, transform.position.y + 0.6f, 0);

            Twait += Time.deltaTime;
            // After 0.3 s the side's counter drops by one, goMuU gets the death x, slot uN is
            // freed, and the unit is destroyed; ef is left in place.
            if (Twait >= 0.3f)
            {
                if (RL == 0)
                {
                    gs.setLAr(-1);
                }
                else
                {
                    gs.setRAr(-1);
                }
                
                gs.goMuU(transform.position.x);
                gs.freeChara(uN);
                Destroy(this.gameObject);
            }
        }
        else
        {
            waittime += Time.deltaTime;

            if (AITE != null)
            {
                // The reload shortens with rACTp; for example rACTp 0.5 gives 1.5 s between shots.
                if (waittime > 2f - gs.rACTp())
                {
                    if (mode == 0)
                    {
                        anime.SetTrigger("ArTrigger");
                        mode = 1;
                    }

                    waittime2 += Time.deltaTime;

                    // The arrow leaves 0.5 s after the animation trigger. Its height is fixed at
                    // -0.5 whatever the unit's y.
                    if (waittime2 > 0.5f)
                    {
                        Vector3 kpos0 = transform.position;

                        GameObject Arrows = Instantiate(this.Arrow);
                        Arrows.transform.position = new Vector3(kpos0.x, -0.5f, 0);
                        if (muki == 1)
                        {
                            // A single call to AddForce with 500 along facing and 50 upward; the
                            // left-facing case mirrors the arrow's scale and force.
                            Arrows.GetComponent<Rigidbody2D>().AddForce(transform.right * 500 + transform.up * 50);
                        }
                        else
                        {
                            Arrows.transform.localScale = new Vector3(-1, 1, 1);
                            Arrows.GetComponent<Rigidbody2D>().AddForce(transform.right * -500 + transform.up * 50);
                        }

                        SE.playSE(2, transform.position.x);
                        waittime2 = 0;
                        waittime = 0;
                        // Clearing the target and both timers means another getObj call is needed
                        // before the next shot, and the reload starts over.
                        AITE = null;

                        mode = 0;
                    }
                }
            }
            else
            {
                if (modeK == 0)
                {
                    // Scans indices 0 to 199 and checks rMAPYAGURA before rMAPYAGURA2 at each one;
                    // the first positive count is taken. If none is found, modeK stays 0 and the
                    // unit does nothing this frame.
                    if (gs.rYAGURAar() > 0)
                    { 
                        for (int a = 0; a < 200; a++)
                        {
                            if (gs.rMAPYAGURA(a) > 0)
                            {
                                MOKU = a * -1;
                                modeK = 1;
                                break;
                            }
                            else if (gs.rMAPYAGURA2(a) > 0)
                            {
                                MOKU = a;
                                modeK = 1;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // The attack flag sets modeK 2 for the next frame; the rest of this frame
                        // still runs.
                        if (RL == 0)
                        {
                            if (gs.rLAct() == 1)
                            {
                                modeK = 2;
                            }
                        }
                        else
                        {
                            if (gs.rRAct() == 1)
                            {
                                modeK = 2;
                            }
                        }

                        // The left band starts at -0.64 × rLLine + margin and is 0.64 wide. For
                        // example, rLLine 5 and margin 0.1 give (-3.1, -2.46). Inside it the unit
                        // turns left and stops.
                        if (gs.rDaytime() >= 2)
                        {
                            if(RL == 0)
                            {
                            if (transform.position.x > gs.rLLine() * -0.64f+margin && transform.position.x < gs.rLLine() * -0.64f+margin+ 0.64f)
                            {
                                if (muki == 1)
                                {
                                    muki = 0;
                                    transform.localScale = new Vector3(-1, 1, 1);
                                }

                                anime.SetBool("ArRan", false);
                                return;
                            }
                            else
                            {
                                // Outside the band exactly one of these two checks holds, so the
                                // unit steps toward the band.
                                if (transform.position.x < gs.rLLine() * -0.64f+margin)
                                {
                                    moveR();
                                }

                                if (transform.position.x > gs.rLLine() * -0.64f+margin + 0.64f)
                                {
                                    moveL();
                                    return;
                                }
                            }
                            }
                            else
                            {
                            // The right band ends at 0.64 × rRLine + margin; rRLine 5 and margin 0
                            // give (2.56, 3.2). Inside it the unit turns right and stops.
                            if (transform.position.x < gs.rRLine() * 0.64f+margin && transform.position.x > gs.rRLine() * 0.64f+margin- 0.64f)
                            {
                                if (muki == 0)
                                {
                                    muki = 1;
                                    transform.localScale = new Vector3(1, 1, 1);
                                }

                                anime.SetBool("ArRan", false);
                                return;
                            }
                            else
                            {
                                // Outside the band exactly one of these two checks holds, as on
                                // the left side.
                                if (transform.position.x < gs.rRLine() * 0.64f+margin)
                                {
                                    moveR();
                                }

                                if (transform.position.x > gs.rRLine() * 0.64f+margin - 0.64f)
                                {
                                    moveL();
                                    return;
                                }
                            }     
                            }
                        }
                        else if (gs.rDaytime() != 3)
                        {
                                // When rDaytime is below 2 the unit wanders; each choice lasts
                                // until waittime3 runs out.
                                waittime3 -= Time.deltaTime;
                                if (waittime3 <= 0.0f)
                                {
                                // Past either line, the unit heads back toward x = 0 for 2 s
                                // instead of choosing at random.
                                if (transform.position.x < gs.rLLine() * -0.64f|| transform.position.x > gs.rRLine() * 0.64f-0.64f)
                                {
                                    if (transform.position.x < 0)
                                    {
                                        Ranmode = 2;
                                        waittime3 = 2f;
                                    }
                                    else
                                    {
                                        Ranmode = 1;
                                        waittime3 = 2f;
                                    }
                                    return;
                                }

                                // Gives a value from 1 to 4. A 1 walks left and a 2 walks right
                                // for 2 s; a 3 or 4 stands still for 3 s, so half the picks are
                                // idle.
                                switch (Random.Range(1, 5))
                                    {
                                        case 1:
                                            Ranmode = 1;
                                            waittime3 = 2f;
                                            break;
                                        case 2:
                                            Ranmode = 2;
                                            waittime3 = 2f;
                                            break;
                                        default:
                                            Ranmode = 3;
                                            waittime3 = 3f;
                                            anime.SetBool("ArRan", false);
                                            break;
                                    }
                                return;
                                }
                                // Ranmode 3 matches no case, so a standing unit gets no force.
                                switch (Ranmode)
                                {
                                    case 1:
                                        moveL();
                                        break;
                                    case 2:
                                        moveR();
                                        break;

                                }
                           }
                    }
                }
                else if (modeK == 1)
                {
                    // If the column's count reaches zero before the unit arrives, it gives up and
                    // goes back to choosing.
                    if (MOKU < 0)
                    {
                        if (gs.rMAPYAGURA(MOKU * -1) == 0)
                        {
                            modeK = 0;
                            anime.SetBool("ArRan", false);
                        }
                    }
                    else
                    {
                        if (gs.rMAPYAGURA2(MOKU) == 0)
                        {
                            modeK = 0;
                            anime.SetBool("ArRan", false);
                        }
                    }

                    if (modeK == 1)
                    {
                        // Turns x into a 0.64-wide column with ceil(x × 100 / 64). For example, x
                        // 1.0 gives column 2; with MOKU 3, ms is 1 and the unit moves right.
                        int ms = MOKU - Mathf.CeilToInt(transform.position.x * 100 / 64);
                        if (ms == 0)
                        {
                            // On arrival it lowers the GameSys total and that column's count by
                            // one, then frees the slot and destroys itself.
                            gs.mYAGURAar();
                            if (MOKU < 0)
                            {
                                gs.cMAPYAGURA(MOKU * -1, gs.rMAPYAGURA(MOKU * -1) - 1);
                            }
                            else
                            {
                                gs.cMAPYAGURA2(MOKU, gs.rMAPYAGURA2(MOKU) - 1);
                            }
                            gs.freeChara(uN);
                            Destroy(this.gameObject);

                        }

                        if (ms > 0)
                        {
                            moveR();
                        }
                        else
                        {
                            moveL();
                        }
                    }
                }
                else if (modeK == 2)
                {
                    // Pushes in the side's own direction, left for RL 0 and right for RL 1, until
                    // the flag clears.
                    if (RL == 0)
                    {
                        if (gs.rLAct() == 0)
                        {
                            modeK = 0;
                        }

                        moveL();
                    }
                    else
                    {
                        if (gs.rRAct() == 0)
                        {
                            modeK = 0;
                        }

                        moveR();

                    }
                }
            }
        }
    }

    void moveL()
    {
        anime.SetBool("ArRan", true);

        // Force is added only below 1 + rSPEEDp speed and is scaled by frame time. Facing flips
        // only on a frame when force is applied.
        if (ri.velocity.magnitude < 1f+gs.rSPEEDp())
        {
            ri.AddForce(transform.right * -300 * Time.deltaTime);
            if (muki == 1)
            {
                muki = 0;
                transform.localScale = new Vector3(-1, 1, 1);
            }
        }
    }

    void moveR()
    {
        anime.SetBool("ArRan", true);

        if (ri.velocity.magnitude < 1f+ gs.rSPEEDp())
        {
            ri.AddForce(transform.right * 300 * Time.deltaTime);
            if (muki == 0)
            {
                muki = 1;
                transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    /// <summary>
    /// Stores the target that starts a shot. A later call before the release replaces the stored
    /// target.
    /// </summary>
    public void getObj(GameObject g)
    {
        AITE = g;
    }

    /// <summary>
    /// Only starts the death path; repeated calls change nothing.
    /// </summary>
    public void getDame()
    {
        Dame = 1;
    }

    /// <summary>
    /// 0 is the left side; any other value uses the right-side checks.
    /// </summary>
    public void setRL(int a)
    {
        RL = a;
    }


    /// <summary>
    /// The GameSys slot index freed on death or when the column is used up.
    /// </summary>
    int uN;
    public void setS(int a)
    {
        uN = a;
    }
}
