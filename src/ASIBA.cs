/*
 * Runs a timed build on one map tile. Once setS supplies a signed tile index, an x position and a
 * type from 1 to 5, the first Update registers the tile's slot count and type tag with GameSys and
 * spawns an HPge gauge. Each later second in which Ro is positive adds Ro to the tile's HP, which
 * GameSys holds, and the gauge shows that HP as 20 steps of HPMAX. At 20 steps the tile gets its
 * finished code through MAPd and HaiSys places the matching Kabe object. The LLine or RLine limit
 * may then grow, and the object removes itself.
 */
using UnityEngine;

public class ASIBA : MonoBehaviour
{
    private GameSys gs;
    private HaiSys hs;

    public GameObject HPge;
    GameObject hp;

    /// <summary>
    /// Signed tile index. A negative value addresses tile -MAPN through the GameSys methods without
    /// a 2 suffix, and zero or positive values go unchanged to the methods ending in 2. For
    /// example, -3 reads rMAPASIBA(3) and 3 reads rMAPASIBA2(3).
    /// </summary>
    int MAPN;
    float mx;
    int number;

    /// <summary>
    /// Recomputed every frame as JobMAX minus the tile's stored count. It both gates progress and
    /// is the amount of HP added per tick.
    /// </summary>
    int Ro;
    int HP;
    /// <summary>
    /// 0 until the one-time setup in Update has run, then 1 for good, so registration and gauge
    /// creation happen once.
    /// </summary>
    int setnew;

    int JobMAX;
    int HPMAX;

    /// <summary>
    /// Seconds gathered toward the next HP tick. It only grows while Ro is positive and keeps its
    /// value while progress is paused.
    /// </summary>
    float Btime;

    // Start is called before the first frame update
    void Start()
    {
        // Update uses gs and hs from its first frame. Start runs before that frame, so both are
        // assigned by then.
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        hs = GameObject.Find("HaiSys").GetComponent<HaiSys>();
        // The completion sound below gets this object's x position, but this call passes the fixed
        // value 9999.
        Camera.main.gameObject.GetComponent<SEsys>().playSE(21, 9999);
    }

    // Update is called once per frame
    void Update()
    {
        // number stays 0 until setS runs, so the object does nothing until then.
        if(number > 0)
        {
            if (setnew == 0)
            {
                setnew = 1;

                // Each case stores JobMAX for the tile and tags it with code 10 plus the type (11
                // to 15), then calls pASIBARo once per unit of JobMAX. A number outside 1 to 5
                // matches no case, so JobMAX and HPMAX stay 0 and nothing is registered.
                switch (number)
                {
                    case 1:
                        JobMAX = 2;
                        HPMAX = gs.rK1MAXHP();
                        if (MAPN < 0)
                        {
                            gs.cMAPASIBA(MAPN * -1, 2);
                            gs.setASIBAno(MAPN * -1, 11);
                        }
                        else
                        {
                            gs.cMAPASIBA2(MAPN, 2);
                            gs.setASIBAno2(MAPN, 11);
                        }
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                    case 2:
                        JobMAX = 2;
                        HPMAX = gs.rK2MAXHP();
                        if (MAPN < 0)
                        {
                            gs.cMAPASIBA(MAPN * -1, 2);
                            gs.setASIBAno(MAPN * -1, 12);
                        }
                        else
                        {
                            gs.cMAPASIBA2(MAPN, 2);
                            gs.setASIBAno2(MAPN, 12);
                        }
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                    case 3:
                        JobMAX = 3;
                        HPMAX = gs.rK3MAXHP();
                        if (MAPN < 0)
                        {
                            gs.cMAPASIBA(MAPN * -1, 3);
                            gs.setASIBAno(MAPN * -1, 13);
                        }
                        else
                        {
                            gs.cMAPASIBA2(MAPN, 3);
                            gs.setASIBAno2(MAPN, 13);
                        }
                        gs.pASIBARo();
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                    case 4:
                        JobMAX = 3;
                        HPMAX = gs.rK4MAXHP();
                        if (MAPN < 0)
                        {
                            gs.cMAPASIBA(MAPN * -1, 3);
                            gs.setASIBAno(MAPN * -1, 14);
                        }
                        else
                        {
                            gs.cMAPASIBA2(MAPN, 3);
                            gs.setASIBAno2(MAPN, 14);
                        }
                        gs.pASIBARo();
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                    case 5:
                        JobMAX = 4;
                        HPMAX = gs.rK5MAXHP();
                        if (MAPN < 0)
                        {
                            gs.cMAPASIBA(MAPN * -1, 4);
                            gs.setASIBAno(MAPN * -1, 15);
                        }
                        else
                        {
                            gs.cMAPASIBA2(MAPN, 4);
                            gs.setASIBAno2(MAPN, 15);
                        }
                        gs.pASIBARo();
                        gs.pASIBARo();
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                }
                // The gauge is created without a parent, so it is not removed along with this
                // object and must be ended explicitly at completion.
                hp = Instantiate(HPge);
                hp.transform.position = new Vector3(mx, 0.3f, 0);
            }

            if (MAPN < 0)
            {
                // If rMAPASIBA returns the value just stored, Ro starts at 0 and turns positive
                // only as that count falls below JobMAX. For example, JobMAX 3 with a stored 1
                // gives Ro 2.
                Ro = JobMAX - gs.rMAPASIBA(MAPN * -1);
            }
            else
            {
                Ro = JobMAX - gs.rMAPASIBA2(MAPN);
            }
            if (Ro > 0)
            {
                Btime += Time.deltaTime;
                // A tick fires on the first frame after more than one second has built up. Btime
                // then resets to 0, which drops any excess beyond that second.
                if (Btime > 1)
                {
                    // HP lives in GameSys, so the sum is written there and read back for the
                    // gauge. Setup never resets it, so HP the tile already held counts toward
                    // progress.
                    setHP(rHP() + Ro * 1);
                    // Integer division maps HP to 0 to 20 steps. With HPMAX 30, HP 14 gives 280/30
                    // = 9 and HP 30 gives 20. The clamp catches HP that passes HPMAX when Ro adds
                    // more than 1 per tick.
                    int HPs = 20 * rHP() / HPMAX;
                    if (HPs > 20)
                    {
                        HPs = 20;
                    }
                    hp.GetComponent<HPge0>().setHPge(HPs);
                    Btime = 0;

                    if (HPs >= 20)
                    {
                        setHP(0);
                        // Each case writes code 10 plus the type through MAPd, clears the tag set
                        // during setup, and passes the signed MAPN and mx to the matching setKabe
                        // method.
                        switch (number)
                        {
                            case 1:
                                if (MAPN < 0)
                                {
                                    gs.MAPd(MAPN * -1, 11);
                                    gs.setASIBAno(MAPN * -1, 0);
                                }
                                else
                                {
                                    gs.MAPd2(MAPN, 11);
                                    gs.setASIBAno2(MAPN, 0);
                                }
                                hs.setKabe1(MAPN, mx);
                                break;
                            case 2:
                                if (MAPN < 0)
                                {
                                    gs.MAPd(MAPN * -1, 12);
                                    gs.setASIBAno(MAPN * -1, 0);
                                }
                                else
                                {
                                    gs.MAPd2(MAPN, 12);
                                    gs.setASIBAno2(MAPN, 0);
                                }
                                hs.setKabe2(MAPN, mx);
                                break;
                            case 3:
                                if (MAPN < 0)
                                {
                                    gs.MAPd(MAPN * -1, 13);
                                    gs.setASIBAno(MAPN * -1, 0);
                                }
                                else
                                {
                                    gs.MAPd2(MAPN, 13);
                                    gs.setASIBAno2(MAPN, 0);
                                }
                                hs.setKabe3(MAPN, mx);
                                break;
                            case 4:
                                if (MAPN < 0)
                                {
                                    gs.MAPd(MAPN * -1, 14);
                                    gs.setASIBAno(MAPN * -1, 0);
                                }
                                else
                                {
                                    gs.MAPd2(MAPN, 14);
                                    gs.setASIBAno2(MAPN, 0);
                                }
                                hs.setKabe4(MAPN, mx);
                                break;
                            case 5:
                                if (MAPN < 0)
                                {
                                    gs.MAPd(MAPN * -1, 15);
                                    gs.setASIBAno(MAPN * -1, 0);
                                }
                                else
                                {
                                    gs.MAPd2(MAPN, 15);
                                    gs.setASIBAno2(MAPN, 0);
                                }
                                hs.setKabe5(MAPN, mx);
                                break;
                        }

                        // The limit on this side moves only when the tile lies beyond it. For MAPN
                        // -5 with rLLine 3, setLLine(5) is called; with rLLine 6 nothing changes.
                        if(MAPN < 0)
                        {
                            if (gs.rLLine() < MAPN * -1)
                            {
                                gs.setLLine(MAPN * -1);
                            }
                        }
                        else
                        {
                            if (gs.rRLine() < MAPN)
                            {
                                gs.setRLine(MAPN);
                            }
                        }

                        Camera.main.gameObject.GetComponent<SEsys>().playSE(17, this.transform.position.x);
                        hp.GetComponent<HPge0>().endHPge();
                        Destroy(this.gameObject);
                    }
                }
            }
        }   
    }

    /// <summary>
    /// Update stays idle until this runs. a is the signed tile index, b the x position and c the
    /// type.
    /// </summary>
    public void setS(int a, float b, int c)
    {
        MAPN = a;
        mx = b;
        number = c;
    }

    /// <summary>
    /// Uses the same sign rule as Update, so the HP writes and reads here reach the same GameSys
    /// entry that the progress loop uses.
    /// </summary>
    void setHP(int a)
    {
        if (MAPN < 0)
        {
            gs.cMAPHP(MAPN * -1, a);
        }
        else
        {
            gs.cMAPHP2(MAPN, a);
        }
    }

    int rHP()
    {
        int HP = 0;
        if (MAPN < 0)
        {
            HP = gs.rMAPHP(MAPN * -1);
        }
        else
        {
            HP = gs.rMAPHP2(MAPN);
        }
        return HP;
    }
}
