/*
 * Unit that walks toward x = 0, stops when its child trigger reports an object, and after a delay
 * lobs an SB projectile before walking again. BBC calls getObj on each physics step a collider
 * stays in the trigger. The target is cleared only after a throw, so the unit stands still until
 * then. GameSys supplies a shared depth counter and receives freeChara(uN) when the unit dies, so
 * setS must set uN first.
 */
using UnityEngine;

public class BBs : MonoBehaviour
{
    GameSys gs;
    private Animator anime;
    private Rigidbody2D ri;
    private SpriteRenderer SR;
    private GameObject AITE;
    public GameObject SB;

    private int mode;
    private float waittime;
    private float waittime2;
    private int modeK;
    private int MOKU;
    private int Dame;
    private float Twait;

    int muki = 1;
    int uN;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        anime = GetComponent<Animator>();
        ri = GetComponent<Rigidbody2D>();
        SR = gameObject.GetComponent<SpriteRenderer>();

        // Units spawned at x > 0 start mirrored and facing left (muki 0); the others keep muki 1.
        if (transform.position.x > 0)
        {
            transform.localScale = new Vector3(-1, 1, 1);
            muki = 0;
        }

        // Each spawn takes the shared depth from GameSys and bumps it by 0.01, so later units sit
        // at a different z.
        transform.Translate(0, 0, gs.rUniZ());
        gs.setUniZ(gs.rUniZ() + 0.01f);
    }

    void Update()
    {
        // Reported to GameSys every frame while the unit is within 1.92 of the center.
        if (Mathf.Abs(transform.position.x) <= 1.92f)
        {
            gs.setStaStar(3);
        }

        // Any hit starts a 0.3 s fade, which cannot be cancelled, and then calls freeChara and
        // destroys the unit. Dame is never reset.
        if (Dame != 0)
        {
            Twait += Time.deltaTime;
            // Alpha falls linearly: at Twait 0.15 it is 0.5, and it is clamped at 0 once Twait
            // passes 0.3.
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
                gs.freeChara(uN);
                Destroy(this.gameObject);
            }
        }
        else
        {
            // waittime also grows while walking, so after two seconds on the move the first throw
            // comes only 0.5 s after a target appears.
            waittime += Time.deltaTime;
            // Unity's overloaded null check makes a reported object that has since been destroyed
            // compare equal to null, so the unit resumes walking.
            if (AITE != null)
            {
                if (waittime > 2.0f)
                {
                    if (mode == 0)
                    {
                        mode = 1;
                    }
                    waittime2 += Time.deltaTime;
                    if (waittime2 > 0.5f)
                    {
                        Vector3 pla = transform.position;
                        GameObject clone;
                        clone = Instantiate(SB);
                        // The projectile always starts at height -0.8, at the unit's x.
                        clone.transform.position = new Vector3(pla.x, -0.8f, 0);

                        if(muki == 1)
                        {
                            clone.GetComponent<Rigidbody2D>().AddForce(transform.right * 300.0f + transform.up * 200.0f);
                        }
                        else
                        {
                            clone.GetComponent<Rigidbody2D>().AddForce(transform.right * -300.0f + transform.up * 200.0f);
                        }

                        waittime2 = 0;
                        waittime = 0;
                        AITE = null;
                        mode = 0;
                    }
                }
            }
            else
            {
                if(transform.position.x < 0)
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
        // Force is added only while speed is under 1.5, which caps the walk; facing flips only on
        // those frames.
        if (ri.velocity.magnitude < 1.5f)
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
        if (ri.velocity.magnitude < 1.5f)
        {
            ri.AddForce(transform.right * 300 * Time.deltaTime);
            if (muki == 0)
            {
                muki = 1;
                transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    public void getObj(GameObject g)
    {
        AITE = g;
    }

    public void getDame()
    {
        Dame = 1;
    }

    public void setS(int a)
    {
        uN = a;
    }
}
