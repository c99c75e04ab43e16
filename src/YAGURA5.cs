/*
 * Tower that drops a Meteo projectile on whatever stays in its trigger, with a cooldown that
 * shortens while the cell's stored HP is positive. In mode 0, once ActWait minus gs.rACTp() has
 * passed with a target present, it shows S2, spawns Arrow at the x given to setS and height 4, and
 * hands the target to that object's Meteo component. After ActWait2 more seconds it shows S1,
 * clears the target and picks the next timing from the stored HP.
 */
using UnityEngine;

public class YAGURA5 : MonoBehaviour
{
    private GameSys gs;
    private int MAPN;
    private float mx;
    private int setnew = 0;
    //  1=MAPデータ設定
    //  2=作動処理用
    private int Dame = 0;
    private float waittime = 0;
    private float waittime2 = 0;
    /// <summary>
    /// Default waits are 5 and 2 seconds; the fast pair is 0.2 and 0.8.
    /// </summary>
    private float ActWait = 5;
    private float ActWait2 = 2;
    private int mode = 0;
    //0=待機
    //1=攻撃中
    private GameObject obj;
    private SpriteRenderer SR;
    public Sprite S1;
    public Sprite S2;
    public GameObject Arrow;


    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        SR = gameObject.GetComponent<SpriteRenderer>();
    }

    void Update()
    {

        if (setnew == 1)
        {
            setnew = 2;
            SR.sprite = S1;
        }
        if (setnew == 2)
        {
            waittime += Time.deltaTime;
            // waittime keeps growing while idle, so a target that arrives after the wait is
            // attacked at once.
            if ((waittime > (ActWait - gs.rACTp())) && obj != null && mode == 0)
            {
                SR.sprite = S2;
                GameObject sps = Instantiate(Arrow);
                sps.transform.position = new Vector3(mx, 4, 0);
                // The Arrow prefab must carry a Meteo component.
                sps.GetComponent<Meteo>().setS(obj);
                mode = 1;
            }
            if (mode == 1)
            {
                waittime2 += Time.deltaTime;
                if (waittime2 > ActWait2)
                {
                    SR.sprite = S1;
                    waittime2 = 0;
                    waittime = 0;
                    obj = null;
                    mode = 0;
                    // Each positive reading buys one fast cycle and spends one point. Example:
                    // stored 3 makes the next three cycles fast and leaves 0, after which timing
                    // returns to 5 and 2.
                    if (MAPN < 0)
                    {
                        if (gs.rMAPHP(MAPN * -1) > 0)
                        {
                            ActWait = 0.2f;
                            ActWait2 = 0.8f;
                            gs.cMAPHP(MAPN * -1, gs.rMAPHP(MAPN * -1) - 1);
                        }
                        else
                        {
                            ActWait = 5;
                            ActWait2 = 2;
                        }
                    }
                    else
                    {
                        if (gs.rMAPHP2(MAPN) > 0)
                        {
                            ActWait = 0.2f;
                            ActWait2 = 0.8f;
                            gs.cMAPHP2(MAPN, gs.rMAPHP2(MAPN) - 1);
                        }
                        else
                        {
                            ActWait = 5;
                            ActWait2 = 2;
                        }
                    }
                }
            }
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
    /// The latest object in the trigger becomes the target; it is cleared only at the end of an
    /// attack.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        obj = col.gameObject;
    }
}
