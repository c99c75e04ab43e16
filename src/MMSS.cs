/*
 * Unit that walks toward x = 0, dashes when one trigger (MMSC) fires, and strikes any object that
 * a second trigger (MMSC2) reports, choosing the damage call by tag. Update gives damage first
 * priority, then a held target, then the dash cycle of mode 1 to 2 to 0, then walking. Hits are
 * counted in the GameSys HP slot uN. Each strike plays a sound and knocks the unit back opposite
 * its facing.
 */
using UnityEngine;

public class MMSS : MonoBehaviour
{
    GameSys gs;
    private Animator anime;
    private Rigidbody2D ri;
    private SpriteRenderer SR;
    SEsys SE;
    private GameObject AITE;
    public GameObject EF;

    private int mode;
    private float waittime;
    private float waittime2;
    private int modeK;
    private int MOKU;
    private int Dame;
    private float Twait;
    /// <summary>
    /// Starts above the 0.15 s threshold, so the first strike lands on the first frame a target is
    /// held.
    /// </summary>
    float waittime3 = 1;

    int muki = 1;
    int uN;

    int MAXHP = 10;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        anime = GetComponent<Animator>();
        ri = GetComponent<Rigidbody2D>();
        SR = gameObject.GetComponent<SpriteRenderer>();
        SE = Camera.main.gameObject.GetComponent<SEsys>();
    }

    
    void Update()
    {
        if (Mathf.Abs(transform.position.x) <= 1.92f)
        {
            gs.setStaStar(3);
        }

        if (Dame != 0)
        {
            // Adds 1 per damaged frame, regardless of how many hits arrived in that frame.
            gs.setHP(uN, gs.rHP(uN) + 1);
            // Once the slot reaches MAXHP (10), Dame is left nonzero, so this fade branch keeps
            // running on later frames until the unit is destroyed.
            if (gs.rHP(uN) >= MAXHP)
            {
                // The fade lasts 0.3 s, then the HP slot is reset to 0 before freeChara releases the
                // index.
                Twait += Time.deltaTime;
                float a = 1.0f - (Twait / 0.3f);
                Color FadeColor = SR.color;
                if (a < 0)
                {
                    a = 0;
                }
                FadeColor.a = a;
                SR.color = FadeColor;

                if (Twait >= 0.3f)
                {
                    gs.setHP(uN, 0);
                    gs.freeChara(uN);
                    Destroy(this.gameObject);
                }
            }
            else
            {
                Dame = 0;
            }
        }
        else if(AITE != null)
        {
            waittime3 += Time.deltaTime;
            // waittime3 advances only while a target is held; after a strike it restarts at 0, so
            // contact strikes at most once per 0.15 s.
            if(waittime3 > 0.15f)
            {
                waittime3 = 0;
                // Each tag expects its own component type; an unlisted tag still gets the sound
                // and the knockback below.
                if (AITE.CompareTag("KABE"))
                {
                    AITE.GetComponent<KABE1>().getDame();
                    setEF();
                }
                else if (AITE.CompareTag("SAKUMOTU"))
                {
                    AITE.GetComponent<SaS>().getDame();
                    setEF();
                }
                else if (AITE.CompareTag("Mu"))
                {
                    AITE.GetComponent<FSSKS>().getDame();
                    setEF();
                }
                else if (AITE.CompareTag("SK"))
                {
                    AITE.GetComponent<SKS>().getDame();
                    setEF();
                }
                else if(AITE.CompareTag("Ar"))
                {
                    AITE.GetComponent<ArS>().getDame();
                    setEF();
                }
                else if(AITE.CompareTag("Ro"))
                {
                    AITE.GetComponent<RoS>().getDame();
                    setEF();
                }
                else if (AITE.CompareTag("Kono"))
                {
                    AITE.GetComponent<KonoS>().getDame();
                    setEF();
                }
                else if (AITE.CompareTag("Ken"))
                {
                    AITE.GetComponent<KenS>().getDame();
                    setEF();
                }
                else if (AITE.CompareTag("IE"))
                {
                    AITE.GetComponent<ie>().getDame();
                    setEF();
                }
                else if (AITE.CompareTag("IE2"))
                {
                    AITE.GetComponent<ie2>().getDame();
                    setEF();
                }
                else if (AITE.CompareTag("PC"))
                {
                    AITE.GetComponent<Key>().getDame();
                    setEF();
                }
                else if (AITE.CompareTag("DGU"))
                {
                    AITE.GetComponent<DarkNS>().getDame();
                    setEF();
                }

                SE.playSE(11, transform.position.x);

                // The push is opposite to facing: muki 0, which faces left, is pushed right and
                // muki 1 is pushed left, both with 500 upward.
                if (muki == 0)
                {
                    ri.AddForce(transform.right * 500.0f + transform.up * 500.0f);
                }
                else
                {
                    ri.AddForce(transform.right * -500.0f + transform.up * 500.0f);
                }
                // With the target cleared, the next strike needs MMSC2 to report an object again.
                AITE = null;
            }
        }
        else
        {
            // mode 1 comes from getObj() via MMSC. The dash impulse is applied once, then mode 2
            // holds for 3 s without walking before mode 0 resumes.
            if (mode == 1)
            {
                mode = 2;
                waittime = 0;
                // The dash goes the way the unit faces: 3000 sideways plus 500 up.
                if(muki == 0)
                {
                    ri.AddForce(transform.right * -3000.0f + transform.up * 500.0f);
                }
                else
                {
                    ri.AddForce(transform.right * 3000.0f + transform.up * 500.0f);
                }
            }
            else if(mode == 2)
            {
                waittime += Time.deltaTime;
                // A target arriving during this wait takes over Update, so the 3 s count only
                // frames with no target and no damage.
                if(waittime >= 3)
                {
                    mode = 0;
                }
            }
            else
            {
                if (transform.position.x < 0)
                {
                    moveR();
                }
                else
                {
                    moveL();
                }
            }
        }
    }

    void moveL()
    {
        // The running flag is set on every walking frame, even when the speed cap blocks the
        // force.
        anime.SetBool("MMSRan", true);
        // Speed is capped at 3.0; facing flips only on frames where force is added.
        if (ri.velocity.magnitude < 3.0f)
        {
            ri.AddForce(transform.right * -3000 * Time.deltaTime);
            if (muki == 1)
            {
                muki = 0;
                transform.localScale = new Vector3(-1, 1, 1);
            }
        }
    }

    void moveR()
    {
        anime.SetBool("MMSRan", true);
        if (ri.velocity.magnitude < 3.0f)
        {
            ri.AddForce(transform.right * 3000 * Time.deltaTime);
            if (muki == 0)
            {
                muki = 1;
                transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    /// <summary>
    /// Two EF copies at plus and minus 0.1 in x, pushed up-right and up-left by 100; EF needs a
    /// Rigidbody2D.
    /// </summary>
    void setEF()
    {
        GameObject clone;
        clone = Instantiate(EF);
        clone.transform.position = new Vector3(this.transform.position.x + 0.1f, this.transform.position.y, 0f);
        clone.GetComponent<Rigidbody2D>().AddForce(transform.right * 100.0f + transform.up * 100.0f);

        clone = Instantiate(EF);
        clone.transform.position = new Vector3(this.transform.position.x - 0.1f, this.transform.position.y, 0f);
        clone.GetComponent<Rigidbody2D>().AddForce(transform.right * -100.0f + transform.up * 100.0f);
    }

    public void getObj()
    {
        // Ignored during a dash or its 3 s wait, so a trigger held for many frames starts only one
        // dash.
        if (mode == 0)
        {
            mode = 1;
        }
    }

    public void getObj(GameObject g)
    {
        AITE = g;
    }

    public void getDame()
    {
        // Counts hits, but Update adds only 1 to HP for each frame that has any.
        Dame += 1;
    }

    public void setS(int a)
    {
        uN = a;
    }
}
