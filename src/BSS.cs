/*
 * Large unit that walks toward x = 0. While its child trigger reports an object, it lobs an SB
 * projectile with a random sideways push. Hits are counted in the GameSys HP slot uN. At MAXHP it
 * calls goSuU five times at its x, clears the slot and frees the index, so setS must set uN before
 * damage arrives.
 */
using UnityEngine;

public class BSS : MonoBehaviour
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
    private float waittime3;
    private int modeK;
    private int MOKU;
    private int Dame;
    private float Twait;

    int muki = 1;
    int uN;

    int MAXHP = 20;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        anime = GetComponent<Animator>();
        ri = GetComponent<Rigidbody2D>();
        SR = gameObject.GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        if (Mathf.Abs(transform.position.x) <= 1.92f)
        {
            gs.setStaStar(3);
        }

        if (Dame != 0)
        {
            // Adds 1 per frame that had any hit, however many getDame calls came in that frame:
            // three hits in one frame still count once.
            gs.setHP(uN, gs.rHP(uN) + 1);

            // With MAXHP 20, the twentieth damaged frame ends the unit.
            if(gs.rHP(uN) >= MAXHP)
            {
                gs.goSuU(transform.position.x);
                gs.goSuU(transform.position.x);
                gs.goSuU(transform.position.x);
                gs.goSuU(transform.position.x);
                gs.goSuU(transform.position.x);
                // The HP slot is reset before freeChara so that the index can be reused from zero.
                gs.setHP(uN, 0);
                gs.freeChara(uN);
                Destroy(this.gameObject);
            }
            Dame = 0;
        }
        else
        {
            waittime += Time.deltaTime;
            waittime3 += Time.deltaTime;
            if (AITE != null)
            {
                // Once a target is held and more than 0.5 s has passed since the last throw,
                // waittime2 must also exceed 0.5 s before the next throw.
                if (waittime > 0.5f)
                {
                    waittime2 += Time.deltaTime;
                    if (waittime2 > 0.5f)
                    {
                        Vector3 pla = transform.position;
                        GameObject clone;
                        clone = Instantiate(SB);
                        clone.transform.position = new Vector3(pla.x, -0.8f, 0);

                        if (muki == 1)
                        {
                            // For muki 1 the sideways force is random between 10 and 100 to the
                            // right, with a fixed upward 400, so throw distances vary.
                            clone.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(10.0f, 100.0f) + transform.up * 400.0f);
                        }
                        else
                        {
                            clone.GetComponent<Rigidbody2D>().AddForce(transform.right * Random.Range(-10.0f, -100.0f) + transform.up * 400.0f);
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
        // A large force per frame is applied only below speed 0.5, so the speed stays near that
        // cap; facing flips only on frames where force is added.
        if (ri.velocity.magnitude < 0.5f)
        {
            ri.AddForce(transform.right * -5000 * Time.deltaTime);
            if (muki == 1)
            {
                muki = 0;
                transform.localScale = new Vector3(-1, 1, 1);
            }
        }
    }   

    void moveR()
    {
        if (ri.velocity.magnitude < 0.5f)
        {
            ri.AddForce(transform.right * 5000 * Time.deltaTime);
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
        Dame += 1;
    }

    public void setS(int a)
    {
        uN = a;
    }
}
