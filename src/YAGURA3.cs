/*
 * Tower that shoots an arrow at whatever stays in its trigger, in a repeating open, fire, close
 * cycle with shorter waits. The first Update after setS picks the closed sprite by the sign of
 * MAPN (S4 when negative, S1 otherwise), and the cycle runs from the next frame with no activation
 * step. Each arrow gets a horizontal force proportional to the distance to the target plus a fixed
 * downward part, and a tilt chosen in tiers by that distance. GameSys supplies the timing offset
 * rACTp and the removal flag read by RclearObj.
 */
using UnityEngine;

public class YAGURA3 : MonoBehaviour
{
    private GameSys gs;
    private SEsys SE;
    private int MAPN;
    private float mx;
    private int setnew = 0;
    //1=MAPデータ設定
    //2=作動処理用
    private int Dame = 0;
    private float waittime = 0;
    private float waittime2 = 0;
    private int mode = 0;
    //0=待機
    //1=口開け
    //2=口閉じ
    private GameObject obj;
    private SpriteRenderer SR;
    public Sprite S1;
    public Sprite S2;
    public Sprite S3;
    public Sprite S4;
    public Sprite S5;
    public Sprite S6;
    public GameObject Arrow;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        SR = gameObject.GetComponent<SpriteRenderer>();
        SE = Camera.main.gameObject.GetComponent<SEsys>();
    }

    void Update()
    {

        if (setnew == 1)
        {
            setnew = 2;
            if (MAPN < 0)
            {
                SR.sprite = S4;
            }
            else
            {
                SR.sprite = S1;
            }
        }
        if (setnew == 2)
        {
            // Time keeps counting while no target is present, so a newly reported object can
            // trigger the open at once. The open delay is 0.8 seconds minus gs.rACTp().
            waittime += Time.deltaTime;
            if (obj != null)
            {
                if ((waittime > (0.8f - gs.rACTp())) && obj != null)
                {
                    if (mode == 0)//口開け処理
                    {
                        // Targets left of MAPN * 0.64 use S5, S6 and S4 through the cycle; others
                        // use S2, S3 and S1.
                        if (obj.transform.position.x < MAPN * 0.64f)
                        {
                            SR.sprite = S5;
                        }
                        else
                        {
                            SR.sprite = S2;
                        }
                        mode = 1;
                    }
                    else if (mode == 1)
                    {
                        waittime2 += Time.deltaTime;
                        // Fires 0.3 seconds after opening, using the target position read at that
                        // moment.
                        if (waittime2 > 0.3f)
                        {//矢発射
                            float tmpx = obj.transform.position.x;
                            if (tmpx < MAPN * 0.64f)
                            {
                                SR.sprite = S6;
                            }
                            else
                            {
                                SR.sprite = S3;
                            }
                            float tmpx2 = tmpx - MAPN * 0.64f;
                            if (tmpx2 < 0)
                            {
                                tmpx2 *= -1;
                            }
                            GameObject sp2 = Instantiate(Arrow);
                            // Spawn point is the x passed to setS at height 1.1, not this
                            // transform's position.
                            sp2.transform.position = new Vector3(mx, 1.1f, 0);
                            // Force is 100 per unit of horizontal distance, plus 50 downward.
                            // Example: MAPN -5 gives -3.2; a target at -6.2 yields distance 3.0, a
                            // mirrored arrow with force -300 sideways and 50 down, and tilt 10.
                            if (tmpx > MAPN * 0.64f)
                            {
                                sp2.GetComponent<Rigidbody2D>().AddForce(transform.right * 100 * tmpx2 + transform.up * -50);
                            }
                            else
                            {
                                sp2.transform.localScale = new Vector3(-1, 1, 1);
                                sp2.GetComponent<Rigidbody2D>().AddForce(transform.right * -100 * tmpx2 + transform.up * -50);
                            }
                            // Tilt tiers: under 1 gives 80 degrees, under 2 gives 60, under 4
                            // gives 10, beyond that 0; positive for targets on the left, negative
                            // on the right.
                            int keisu = 0;
                            if (tmpx2 < 1)
                            {
                                keisu = -80;
                                if (tmpx < MAPN * 0.64f)
                                {
                                    keisu = 80;
                                }
                            }
                            else if (tmpx2 < 2)
                            {
                                keisu = -60;
                                if (tmpx < MAPN * 0.64f)
                                {
                                    keisu = 60;
                                }
                            }
                            else if (tmpx2 < 4)
                            {
                                keisu = -10;
                                if (tmpx < MAPN * 0.64f)
                                {
                                    keisu = 10;
                                }
                            }
                            sp2.transform.Rotate(0, 0, keisu);
                            SE.playSE(2, transform.position.x);
                            waittime2 = 0;
                            mode = 2;
                        }
                    }
                    else if (mode == 2)
                    {
                        waittime2 += Time.deltaTime;
                        if (waittime2 > 0.5f)
                        {//口閉じ
                            if (obj.transform.position.x < MAPN * 0.64f)
                            {
                                SR.sprite = S4;
                            }
                            else
                            {
                                SR.sprite = S1;
                            }
                            waittime2 = 0;
                            // Both timers restart, so every shot waits the full open delay from
                            // this point.
                            waittime = 0;
                            // Without a target the cycle halts in mode 0 until OnTriggerStay2D
                            // supplies another.
                            obj = null;
                            mode = 0;
                        }
                    }
                }
            }
            // A removal flag for this cell makes the tower acknowledge with clearObjOK and destroy
            // itself.
            if (gs.RclearObj(MAPN) == 1)
            {
                gs.clearObjOK(MAPN);
                Destroy(gameObject);
            }
        }
    }

    public void setS(int a, float b)
    {
        MAPN = a;
        mx = b;
        setnew = 1;
    }

    /// <summary>
    /// The latest object staying in the trigger becomes the target; leaving the trigger does not
    /// reset obj.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        obj = col.gameObject;
    }
}
