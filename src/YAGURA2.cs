/*
 * Tower that shoots an arrow at whatever stays in its trigger, in a repeating open, fire, close
 * cycle. The first Update after setS only picks the closed sprite by the sign of MAPN (S4 when
 * negative, S1 otherwise), and from then on the cycle runs with no activation step. Each arrow is
 * pushed toward the target with a force proportional to horizontal distance plus a fixed downward
 * part, and tilted in tiers by that distance. GameSys supplies the timing offset rACTp and the
 * removal flag read by RclearObj.
 */
using UnityEngine;

public class YAGURA2 : MonoBehaviour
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
            // waittime grows even with no target, so after a long idle the mouth opens as soon as
            // an object is reported. The open delay is 1.0 seconds minus gs.rACTp().
            waittime += Time.deltaTime;
            if (obj != null)
            {
                if ((waittime > (1.0f - gs.rACTp())) && obj != null)
                {
                    if (mode == 0)//口開け処理
                    {
                        // A target left of MAPN * 0.64 uses S5 open, S6 firing and S4 closed;
                        // otherwise S2, S3 and S1.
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
                        // Fires 0.4 seconds after opening, aiming at the target position at that
                        // moment rather than at opening.
                        if (waittime2 > 0.4f)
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
                            // Spawn point is the x passed to setS at height 1.1, independent of
                            // this transform.
                            sp2.transform.position = new Vector3(mx, 1.1f, 0);
                            if (tmpx > MAPN * 0.64f)
                            {
                                // Horizontal force is 100 per unit of distance, plus a constant 50
                                // downward. Example: MAPN 10 gives 6.4; a target at 8.0 yields
                                // distance 1.6, force 160 right and 50 down, and tilt -60.
                                sp2.GetComponent<Rigidbody2D>().AddForce(transform.right * 100 * tmpx2 + transform.up * -50);
                            }
                            else
                            {
                                // Arrows toward the left are mirrored in x and pushed with the
                                // negated horizontal force.
                                sp2.transform.localScale = new Vector3(-1, 1, 1);
                                sp2.GetComponent<Rigidbody2D>().AddForce(transform.right * -100 * tmpx2 + transform.up * -50);
                            }
                            // Tilt falls off with distance: under 1 gives 80 degrees, under 2
                            // gives 60, under 4 gives 10, and 4 or more none; the sign is positive
                            // for targets on the left.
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
                            // Both timers restart, so the next shot needs the full open delay
                            // again.
                            waittime = 0;
                            // Clearing the target means the next cycle starts only once
                            // OnTriggerStay2D reports an object again.
                            obj = null;
                            mode = 0;
                        }
                    }
                }
            }
            // When the map flags this cell for removal, the tower acknowledges with clearObjOK and
            // destroys itself.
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
    /// Any object staying in the trigger becomes the target, the latest report replacing the
    /// previous one; leaving does not clear it.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        obj = col.gameObject;
    }
}
