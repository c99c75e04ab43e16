/*
 * Runs a unit whose side comes from its spawn x, and it shoots a flat Arrow at targets handed in
 * through getObj. Hits build up stored HP in GameSys for slot uN, one point per frame with hits.
 * At MAXHP the unit fades out over one second, then frees its slot and destroys itself. Without a
 * target it follows its side's attack flag or holds a band near its side's line, and it moves
 * faster in its side's direction than against it.
 */
using UnityEngine;

public class FSSKS : MonoBehaviour
{
    private GameSys gs;
    private Animator anime;
    private Rigidbody2D ri;
    private SpriteRenderer SR;

    private SEsys SE;
    private GameObject AITE;

    int mode = 0;

    float waittime;
    float waittime2;

    private int modeK;
    private int MOKU;
    private int Dame = 0;
    private float Twait = 0;

    private int RL = 0;

    float margin;

    int muki=1;
    /// <summary>
    /// Replaced in Start by 100 + 10 × rMAXHPp; for example rMAXHPp 2 gives 120.
    /// </summary>
    int MAXHP = 100;

    public GameObject Arrow;
    
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        anime = GetComponent<Animator>();
        ri = GetComponent<Rigidbody2D>();
        SR = gameObject.GetComponent<SpriteRenderer>();

        SE = Camera.main.gameObject.GetComponent<SEsys>();
        // A positive spawn x joins the right side facing right; otherwise the unit is on the left,
        // mirrored to face left. muki is never changed afterwards, so shots always go the spawn
        // way.
        if(transform.position.x > 0)
        {
            RL = 1;
        }
        else
        {
            transform.localScale = new Vector3(-1, 1, 1);
            muki = 0;
        }
        // A narrower random band offset than the archer's, at most 0.18 either way.
        margin = Random.Range(-0.18f, 0.18f);

        transform.Translate(0, 0, gs.rUniZ());
        gs.setUniZ(gs.rUniZ() + 0.01f);

        MAXHP = 100+gs.rMAXHPp()*10;
    }

    // Update is called once per frame
    void Update()
    {
        // Fading: alpha is 1 - Twait, so 0.25 s in gives 0.75. It is clamped at 0, and after 1 s
        // the slot is freed and the unit destroyed.
        if (modeK == 1)
        {
            Twait += Time.deltaTime;

            float a = 1f - Twait / 1f;

            Color c = SR.color;

            if (a < 0)
            {
                a = 0;
            }
            c.a = a;
            SR.color = c;
            if (Twait >= 1f)
            {
                gs.freeChara(uN);
                Destroy(this.gameObject);
            }
        }
        else
        {
            if(Dame != 0)
            {
                // Adds one point however many getDame calls came in this frame, because Dame is
                // reset to 0 below.
                gs.setHP(uN, gs.rHP(uN) + 1);
                if (gs.rHP(uN) >= MAXHP)
                {
                    // Switches layer and stored HP goes back to 0 before the fade begins;
                    // targeting and movement stop from the next frame on.
                    this.gameObject.layer = LayerMask.NameToLayer("PCShot");
                    modeK = 1;
                    gs.setHP(uN, 0);
                }
                Dame = 0;
                return;
            }

            waittime += Time.deltaTime;

            if (AITE != null)
            {
                // Reload is 2 - rACTp seconds, as for the archer.
                if (waittime > 2f - gs.rACTp())
                {
                    if (mode == 0)
                    {
                        anime.SetBool("SKSRan", false);
                        anime.SetTrigger("SKSAct");
                        mode = 1;
                    }

                    waittime2 += Time.deltaTime;

                    // The arrow leaves 1.1 s after the attack trigger, at height -0.1, with a
                    // horizontal force of 200 and no upward part.
                    if (waittime2 > 1.1f)
                    {
                        Vector3 kpos0 = transform.position;

                        GameObject Arrows = Instantiate(this.Arrow);
                        Arrows.transform.position = new Vector3(kpos0.x, -0.1f, 0);
                        if (muki == 1)
                        {
                            Arrows.GetComponent<Rigidbody2D>().AddForce(transform.right * 200);
                        }
                        else
                        {
                            Arrows.transform.localScale = new Vector3(-1, 1, 1);
                            Arrows.GetComponent<Rigidbody2D>().AddForce(transform.right * -200);
                        }

                        SE.playSE(6, transform.position.x);
                        waittime2 = 0;
                        waittime = 0;
                        // Clearing the target and timers needs another getObj call and a full
                        // reload before the next shot.
                        AITE = null;

                        mode = 0;
                    }
                }
            }
            else
            {
            // Here MOKU is only a flag: 1 follows the side's attack flag until it returns to 0.
            if (MOKU == 1)
            {
                    if (RL == 0)
                    {
                        if (gs.rLAct() == 0)
                        {
                            MOKU = 0;
                        }

                        moveL();
                    }
                    else
                    {
                        if (gs.rRAct() == 0)
                        {
                            MOKU = 0;
                        }

                        moveR();

                    }
            }
            else
            {
                // Setting the flag takes effect next frame; this frame still runs the band logic
                // below.
                if (RL == 0)
                {
                    if (gs.rLAct() == 1)
                    {
                        MOKU = 1;
                    }
                }
                else
                {
                    if (gs.rRAct() == 1)
                    {
                        MOKU = 1;
                    }
                }
              
                if(RL == 0)
                {
                // The band has the same 0.64-wide shape as the archer's, but reaching it only
                // stops the run animation and does not turn the unit.
                if (transform.position.x > gs.rLLine() * -0.64f+margin && transform.position.x < gs.rLLine() * -0.64f+margin+ 0.64f)
                {
                    anime.SetBool("SKSRan", false);
                    return;
                }
                else
                {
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
                if (transform.position.x < gs.rRLine() * 0.64f+margin && transform.position.x > gs.rRLine() * 0.64f+margin- 0.64f)
                {
                    anime.SetBool("SKSRan", false);
                    return;
                }
                else
                {
                    if (transform.position.x < gs.rRLine() * 0.64f+margin)
                    {
                        moveR();
                    }

                    if (transform.position.x > gs.rRLine() * 0.64f+margin - 0.64f)
                    {
                        moveL();
                    }
                }     
                }  
            }
            }
        }
    }

    void moveL()
    {
        anime.SetBool("SKSRan", true);

        // The speed cap is 0.9 + rSPEEDp in the side's own direction (left for RL 0) and 0.3 +
        // rSPEEDp the other way, with force 3000 scaled by frame time.
        if (RL == 0)
        {
            if (ri.velocity.magnitude < 0.9f + gs.rSPEEDp())
            {
                ri.AddForce(transform.right * -3000 * Time.deltaTime);
            }
        }
        else
        {
            if (ri.velocity.magnitude < 0.3f+ gs.rSPEEDp())
            {
                ri.AddForce(transform.right * -3000 * Time.deltaTime);

            }
        }

    }

    void moveR()
    {
        // Mirrors moveL: right-side units get the higher cap when moving right.
        anime.SetBool("SKSRan", true);

        if (RL == 1)
        {
            if (ri.velocity.magnitude < 0.9f+ gs.rSPEEDp())
            {
                ri.AddForce(transform.right * 3000 *Time.deltaTime);
            }
        }
        else
        {
            if (ri.velocity.magnitude < 0.3f + gs.rSPEEDp())
            {
                ri.AddForce(transform.right * 3000 * Time.deltaTime);

            }

        }


    }

    /// <summary>
    /// Called with any object; a later call replaces the stored target.
    /// </summary>
    public void getObj(GameObject g)
    {
        AITE = g;
    }

    /// <summary>
    /// Counts hits, but Update turns any nonzero count into one HP point.
    /// </summary>
    public void getDame()
    {
        Dame++;
    }
    /// <summary>
    /// The GameSys slot whose HP is tracked and which is freed after the fade.
    /// </summary>
    int uN;
    public void setS(int a)
    {
        uN = a;
    }

}
