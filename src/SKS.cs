/*
 * Archer unit that holds a position band given by GameSys, walks on when a GameSys act flag is
 * raised, and shoots an Arrow at any object its trigger reports. It does nothing until setS
 * supplies a map slot and a unit index, and then waits one more frame. Damage is subtracted from a
 * map HP value kept in GameSys. At zero the unit switches layer, fades over 1 s and frees its
 * index.
 */
using UnityEngine;

public class SKS : MonoBehaviour
{
    GameSys gs;
    private Animator anime;
    private Rigidbody2D ri;
    private SpriteRenderer SR;
    SEsys SE;
    private GameObject AITE;
    public GameObject Arrow;

    private int mode;
    private float waittime;
    private float waittime2;
    private int modeK;
    private int MOKU;
    private int Dame;
    private float Twait;
    private int MAPN;
    private int setnew;
    int RL;

    float margin;

    int muki = 1;
    int uN;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        anime = GetComponent<Animator>();
        ri = GetComponent<Rigidbody2D>();
        SR = gameObject.GetComponent<SpriteRenderer>();
        SE = Camera.main.gameObject.GetComponent<SEsys>();

        // RL records the side: 1 for x > 0. Units at x <= 0 keep RL 0 and start mirrored with muki
        // 0.
        if(transform.position.x > 0)
        {
            RL = 1;
        }
        else
        {
            transform.localScale = new Vector3(-1, 1, 1);
            muki = 0;
        }

        // Shifts this unit's band by a random amount of up to 0.18 either way.
        margin = Random.Range(-0.18f, 0.18f);

        transform.Translate(0, 0, gs.rUniZ());
        gs.setUniZ(gs.rUniZ() + 0.01f);
    }

    
    void Update()
    {
        // The fade is checked before anything else, so a unit at zero HP neither moves nor shoots;
        // alpha is 1 minus Twait, for example 0.4 at Twait 0.6.
        if (modeK == 1)
        {
            Twait += Time.deltaTime;
            float a = 1.0f - (Twait / 1.0f);
            Color FadeColor = SR.color;
            if (a < 0)
            {
                a = 0;
            }
            FadeColor.a = a;
            SR.color = FadeColor;

            if (Twait >= 1.0f)
            {
                gs.freeChara(uN);
                Destroy(this.gameObject);
            }
        }
        else if(setnew == 1)
        {
            setnew = 2;
        }
        else if(setnew == 2)
        {
            if(Dame != 0)
            {
                int MD = 0;
                // The sign of MAPN picks the store: a negative value reads rMAPHP at -MAPN, so -2
                // reads slot 2, and zero or a positive value reads rMAPHP2 at MAPN.
                if(MAPN < 0)
                {
                    MD = gs.rMAPHP(MAPN * -1) - Dame;
                }
                else
                {
                    MD = gs.rMAPHP2(MAPN) - Dame;
                }
                // All hits since the last frame are subtracted together, and the result is floored
                // at 0: HP 3 with Dame 2 leaves 1, and with Dame 5 leaves 0.
                if (MD <= 0)
                {
                    MD = 0;
                }
                if (MAPN < 0)
                {
                    gs.cMAPHP(MAPN * -1, MD);
                }
                else
                {
                    gs.cMAPHP2(MAPN, MD);
                }
                // At zero the layer changes to PCShot, and modeK 1 starts the fade on the next
                // frame.
                if (MD == 0)
                {
                    this.gameObject.layer = LayerMask.NameToLayer("PCShot");
                    modeK = 1;
                }
                Dame = 0;
                // A damaged frame skips the timers and movement.
                return;
            }

            waittime += Time.deltaTime;
            if (AITE != null)
            {
                // The wait shortens by rACTp. waittime also counts while walking, so a target seen
                // after a long walk waits only for the 1.1 s wind-up.
                if(waittime > 2.0f - gs.rACTp())
                {
                    if(mode == 0)
                    {
                        anime.SetBool("SKSRan", false);
                        anime.SetTrigger("SKSAct");
                        mode = 1;
                    }    
                    waittime2 += Time.deltaTime;
                    // The action trigger fires once, when mode goes from 0 to 1, and the arrow
                    // leaves 1.1 s later at height -0.1.
                    if(waittime2 > 1.1f)
                    {
                        Vector3 pla = transform.position;
                        GameObject clone;
                        clone = Instantiate(this.Arrow);
                        clone.transform.position = new Vector3(pla.x, -0.1f, 0);

                        // Left-side archers (muki 0) fire along -right with a mirrored arrow.
                        if (muki == 1)
                        {
                            clone.GetComponent<Rigidbody2D>().AddForce(transform.right * 200.0f);
                        }
                        else
                        {
                            clone.transform.localScale = new Vector3(-1, 1, 1);
                            clone.GetComponent<Rigidbody2D>().AddForce(transform.right * -200.0f);
                        }

                        SE.playSE(6, transform.position.x);

                        waittime2 = 0;
                        waittime = 0;
                        AITE = null;
                        mode = 0;
                    }
                }
            }
            else
            {
                // While MOKU is 1 the unit keeps walking, left for RL 0 and right for RL 1. It
                // stops once its side's act flag reads 0, but the move still happens on that
                // frame.
                if(MOKU == 1)
                {
                    if(RL == 0)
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
                    // With MOKU 0 the side's act flag is polled; when it reads 1 the walk starts
                    // on the next frame, and this frame still holds the band.
                    if(RL == 0)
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
                        // The band is 0.64 wide. For RL 0 with rLLine 3 and margin 0 it spans
                        // -1.92 to -1.28: below it the unit walks right, above it left, and inside
                        // it stops running. An x exactly on an edge matches no branch, so nothing
                        // changes that frame.
                        if (transform.position.x > gs.rLLine() * -0.64f + margin && transform.position.x < gs.rLLine() * -0.64f + margin + 0.64f)
                        {
                            anime.SetBool("SKSRan", false);
                        }
                        else if (transform.position.x < gs.rLLine() * -0.64f + margin)
                        {
                            moveR();
                        }
                        else if (transform.position.x > gs.rLLine() * -0.64f + margin + 0.64f)
                        {
                            moveL();
                        }
                    }
                    else
                    {
                        // For RL 1 the band is mirrored: rRLine 3 with margin 0 gives 1.28 to
                        // 1.92.
                        if (transform.position.x < gs.rRLine() * 0.64f + margin && transform.position.x > gs.rRLine() * 0.64f + margin - 0.64f)
                        {
                            anime.SetBool("SKSRan", false);
                        }
                        else if (transform.position.x < gs.rRLine() * 0.64f + margin)
                        {
                            moveR();
                        }
                        else if (transform.position.x > gs.rRLine() * 0.64f + margin - 0.64f)
                        {
                            moveL();
                        }
                    }
                }
            }
        }
    }

    void moveL()
    {
        // Facing and muki are not changed here, so the unit keeps the direction set in Start.
        anime.SetBool("SKSRan", true);

        // For RL 0, walking left is capped at 0.9 + rSPEEDp and walking right at only 0.3 +
        // rSPEEDp; moveR mirrors this for RL 1.
        if(RL == 0)
        {
            if (ri.velocity.magnitude < 0.9f + gs.rSPEEDp())
            {
                ri.AddForce(transform.right * -3000 * Time.deltaTime);
            }
        }
        else
        {
            if(ri.velocity.magnitude < 0.3f + gs.rSPEEDp())
            {
                ri.AddForce(transform.right * -3000 * Time.deltaTime);
            }
        }
    }

    void moveR()
    {
        anime.SetBool("SKSRan", true);

        if (RL == 1)
        {
            if (ri.velocity.magnitude < 0.9f + gs.rSPEEDp())
            {
                ri.AddForce(transform.right * 3000 * Time.deltaTime);
            }
        }
        else
        {
            if(ri.velocity.magnitude < 0.3f + gs.rSPEEDp())
            {
                ri.AddForce(transform.right * 3000 * Time.deltaTime);
            }
        }
    }

    public void getObj(GameObject g)
    {
        AITE = g;
    }

    public void getDame()
    {
        Dame += 1;
    }

    public void setS(int a,int b)
    {
        // MAPN selects the GameSys HP store by its sign, uN is the index later passed to
        // freeChara, and setnew 1 arms Update.
        MAPN = a;
        uN = b;
        setnew = 1;
    }
}
