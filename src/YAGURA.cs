/*
 * Tower that shoots one arrow at a time at whatever stays in its trigger, once it is registered
 * and activated through GameSys map data. setS starts a registration frame that calls pYAGURAar
 * and stores 1 for this cell; setSIn skips that frame. Until the cell reads 0 the tower is
 * inactive and ignores its trigger; it then shows its closed sprite, writes 16 to the cell and
 * runs an open, fire, close cycle. The sign of MAPN picks which GameSys accessors are used, and
 * RclearObj removes the tower.
 */
using UnityEngine;

public class YAGURA : MonoBehaviour
{
    private GameSys gs;
    private SEsys SE;
    private int MAPN;
    private float mx;
    /// <summary>
    /// Stays 0 until setS or setSIn is called; Update does nothing before that.
    /// </summary>
    private int setnew = 0;
    //  1=MAPデータ設定
    //  2=作動処理用
    private int ArIn = 0;
    //0=未設置
    //1=作動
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
    /// <summary>
    /// Prefab launched each cycle; it needs a Rigidbody2D.
    /// </summary>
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
            gs.pYAGURAar();
            // A negative MAPN selects cMAPYAGURA with its absolute value; zero or positive uses
            // cMAPYAGURA2 with MAPN itself.
            if (MAPN < 0)
            {
                gs.cMAPYAGURA(MAPN * -1, 1);
            }
            else
            {
                gs.cMAPYAGURA2(MAPN, 1);
            }
        }
        if (setnew == 2)
        {
            // Polls each frame until the cell reads 0; the sign of MAPN chooses both the closed
            // sprite (S4 or S1) and which accessor receives the value 16.
            if (ArIn != 1)
            {
                if (MAPN < 0)
                {
                    if (gs.rMAPYAGURA(MAPN * -1) == 0)
                    {
                        ArIn = 1;
                        SR.sprite = S4;
                        gs.MAPd(MAPN * -1, 16);
                    }
                }
                else
                {
                    if (gs.rMAPYAGURA2(MAPN) == 0)
                    {
                        ArIn = 1;
                        SR.sprite = S1;
                        gs.MAPd2(MAPN, 16);
                    }
                }
            }
            else
            {
                // Time counts from the last close even with no target in range, so a target
                // arriving after a long idle sees the mouth open on the next frame. A larger
                // gs.rACTp() shortens the 1.15-second wait.
                waittime += Time.deltaTime;
                if (obj != null)
                {
                    if ((waittime > (1.15f - gs.rACTp())) && obj != null)
                    {
                        if (mode == 0)//口開け処理
                        {
                            // MAPN * 0.64 is the x the target is compared with: left of it uses
                            // S5, otherwise S2.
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
                            if (waittime2 > 0.5f)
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
                                // Horizontal distance to the target, made positive. Example: MAPN
                                // 5 gives 3.2; a target at 4.2 yields 1.0, a right push of 110 and
                                // no tilt; a target at 3.0 yields 0.2, a mirrored arrow pushed
                                // with -20 and tilted 80 degrees.
                                float tmpx2 = tmpx - MAPN * 0.64f;
                                if (tmpx2 < 0)
                                {
                                    tmpx2 *= -1;
                                }
                                GameObject sp2 = Instantiate(Arrow);
                                // The arrow starts at the x given to setS and height 0.5, not at
                                // this transform.
                                sp2.transform.position = new Vector3(mx, 0.5f, 0);
                                // Force grows linearly with distance, 110 per unit to the right
                                // and 100 to the left; a target exactly at the compared x takes
                                // the left branch.
                                if (tmpx > MAPN * 0.64f)
                                {
                                    sp2.GetComponent<Rigidbody2D>().AddForce(transform.right * 110 * tmpx2);
                                }
                                else
                                {
                                    sp2.transform.localScale = new Vector3(-1, 1, 1);
                                    sp2.GetComponent<Rigidbody2D>().AddForce(transform.right * -100 * tmpx2);
                                }
                                int keisu = 0;
                                // Only targets closer than 0.64 horizontally get a steep 80-degree
                                // tilt, signed by side; farther ones fly untilted.
                                if (tmpx2 < 0.64f)
                                {
                                    keisu = -80;
                                    if (tmpx < MAPN * 0.64f)
                                    {
                                        keisu = 80;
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
                                waittime = 0;
                                // Dropping the target makes the next cycle wait for
                                // OnTriggerStay2D to report an object again.
                                obj = null;
                                mode = 0;
                            }
                        }
                    }
                }
            }
            // Only checked after registration; on removal the tower acknowledges with clearObjOK
            // before destroying itself.
            if (gs.RclearObj(MAPN) == 1)
            {
                gs.clearObjOK(MAPN);
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Goes straight to setnew 2, so pYAGURAar and cMAPYAGURA are not called; the tower still waits
    /// for the cell to read 0.
    /// </summary>
    public void setSIn(int a, float b)
    {//再配置用
        MAPN = a;
        mx = b;
        setnew = 2;
    }

    public void setS(int a, float b)
    {//通常配置用
        MAPN = a;
        mx = b;
        setnew = 1;
    }

    /// <summary>
    /// Contacts before activation are ignored; afterwards the latest reported object replaces obj,
    /// and leaving the trigger does not clear it.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if (ArIn == 1)
        {
            obj = col.gameObject;
        }
    }
}
