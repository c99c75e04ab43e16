/*
 * Runs the same timed build as ASIBA, but for nine types with fixed HPMAX values from 30 to 120.
 * setS gives the signed tile index, x position and type. The first Update registers the count and
 * a type tag in GameSys and spawns the gauge, and each second with a positive Ro adds Ro to the
 * tile's HP. At 20 gauge steps the tile and the tile one index lower get new codes and the tag is
 * cleared. A HaiSys method chosen by type is then called and the object destroys itself. LLine and
 * RLine are never touched.
 */
using UnityEngine;

public class ASIBA2 : MonoBehaviour
{
    private GameSys gs;
    private HaiSys hs;

    public GameObject HPge;
    GameObject hp;

    /// <summary>
    /// Signed tile index. A negative value is made positive for the GameSys methods without a 2
    /// suffix, while zero or positive values go unchanged to those ending in 2.
    /// </summary>
    int MAPN;
    float mx;
    int number;

    /// <summary>
    /// JobMAX minus the tile's stored count, recomputed every frame. It gates progress and is the
    /// HP added per tick.
    /// </summary>
    int Ro;
    int HP;
    /// <summary>
    /// Switches from 0 to 1 after the one-time setup and never back.
    /// </summary>
    int setnew;

    int JobMAX;
    int HPMAX;

    /// <summary>
    /// Time toward the next tick. It stops growing while Ro is not positive but keeps what it has.
    /// </summary>
    float Btime;

    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        hs = GameObject.Find("HaiSys").GetComponent<HaiSys>();
        Camera.main.gameObject.GetComponent<SEsys>().playSE(21, 9999);
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing happens until setS has given a positive type.
        if(number > 0)
        {
            if (setnew == 0)
            {
                setnew = 1;

                // JobMAX is 2 for types 1, 2 and 6 to 9 and 3 for types 3 to 5, and pASIBARo is
                // called that many times. The tag set here is the same code the completion switch
                // later writes with MAPd.
                switch (number)
                {
                    case 1:
                        JobMAX = 2;
                        // With Ro 2 the HP grows by 2 per tick, so 30 takes 15 ticks; with Ro 1 it
                        // takes 30.
                        HPMAX = 30;
                        if (MAPN < 0)
                        {
                            gs.cMAPASIBA(MAPN * -1, 2);
                            gs.setASIBAno(MAPN * -1, 10);
                        }
                        else
                        {
                            gs.cMAPASIBA2(MAPN, 2);
                            gs.setASIBAno2(MAPN, 10);
                        }
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                    case 2:
                        JobMAX = 2;
                        HPMAX = 40;
                        if (MAPN < 0)
                        {
                            gs.cMAPASIBA(MAPN * -1, 2);
                            gs.setASIBAno(MAPN * -1, 17);
                        }
                        else
                        {
                            gs.cMAPASIBA2(MAPN, 2);
                            gs.setASIBAno2(MAPN, 17);
                        }
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                    case 3:
                        JobMAX = 3;
                        HPMAX = 60;
                        if (MAPN < 0)
                        {
                            gs.cMAPASIBA(MAPN * -1, 3);
                            gs.setASIBAno(MAPN * -1, 18);
                        }
                        else
                        {
                            gs.cMAPASIBA2(MAPN, 3);
                            gs.setASIBAno2(MAPN, 18);
                        }
                        gs.pASIBARo();
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                    case 4:
                        JobMAX = 3;
                        // Types 4 and 5 share JobMAX 3 and HPMAX 120 and differ only in tag code
                        // and HaiSys method. At Ro 3, 120 HP takes 40 ticks of at least one second
                        // each.
                        HPMAX = 120;
                        if (MAPN < 0)
                        {
                            gs.cMAPASIBA(MAPN * -1, 3);
                            gs.setASIBAno(MAPN * -1, 19);
                        }
                        else
                        {
                            gs.cMAPASIBA2(MAPN, 3);
                            gs.setASIBAno2(MAPN, 19);
                        }
                        gs.pASIBARo();
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                    case 5:
                        JobMAX = 3;
                        HPMAX = 120;
                        if (MAPN < 0)
                        {
                            gs.cMAPASIBA(MAPN * -1, 3);
                            gs.setASIBAno(MAPN * -1, 20);
                        }
                        else
                        {
                            gs.cMAPASIBA2(MAPN, 3);
                            gs.setASIBAno2(MAPN, 20);
                        }
                        gs.pASIBARo();
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                    case 6:
                        JobMAX = 2;
                        HPMAX = 60;
                        if (MAPN < 0)
                        {
                            gs.cMAPASIBA(MAPN * -1, 2);
                            gs.setASIBAno(MAPN * -1, 21);
                        }
                        else
                        {
                            gs.cMAPASIBA2(MAPN, 2);
                            gs.setASIBAno2(MAPN, 21);
                        }
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                    case 7:
                        JobMAX = 2;
                        HPMAX = 40;
                        if (MAPN < 0)
                        {
                            gs.cMAPASIBA(MAPN * -1, 2);
                            gs.setASIBAno(MAPN * -1, 27);
                        }
                        else
                        {
                            gs.cMAPASIBA2(MAPN, 2);
                            gs.setASIBAno2(MAPN, 27);
                        }
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                    case 8:
                        JobMAX = 2;
                        HPMAX = 40;
                        if (MAPN < 0)
                        {
                            gs.cMAPASIBA(MAPN * -1, 2);
                            gs.setASIBAno(MAPN * -1, 29);
                        }
                        else
                        {
                            gs.cMAPASIBA2(MAPN, 2);
                            gs.setASIBAno2(MAPN, 29);
                        }
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                    case 9:
                        JobMAX = 2;
                        HPMAX = 40;
                        if (MAPN < 0)
                        {
                            gs.cMAPASIBA(MAPN * -1, 2);
                            gs.setASIBAno(MAPN * -1, 31);
                        }
                        else
                        {
                            gs.cMAPASIBA2(MAPN, 2);
                            gs.setASIBAno2(MAPN, 31);
                        }
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                }
                // Created without a parent and placed at y 0.84 above mx, so it stays in the scene
                // until endHPge is called at completion.
                hp = Instantiate(HPge);
                hp.transform.position = new Vector3(mx, 0.84f, 0);
            }

            if (MAPN < 0)
            {
                // If rMAPASIBA returns what was stored during setup, Ro begins at 0 and rises only
                // as that count drops below JobMAX.
                Ro = JobMAX - gs.rMAPASIBA(MAPN * -1);
            }
            else
            {
                Ro = JobMAX - gs.rMAPASIBA2(MAPN);
            }

            if (Ro > 0)
            {
                Btime += Time.deltaTime;
                // Ticks fire on the first frame past one second, and resetting to 0 discards the
                // overshoot.
                if (Btime > 1)
                {
                    // HP is kept in GameSys, so the new value is written there and then read back
                    // for the gauge.
                    setHP(rHP() + Ro * 1);
                    // With HPMAX 40, HP 19 gives 380/40 = 9 steps. If Ro 2 lifts HP from 40 to 42,
                    // the result 21 is clamped to 20.
                    int HPs = 20 * rHP() / HPMAX;
                    if (HPs > 20)
                    {
                        HPs = 20;
                    }
                    hp.GetComponent<HPge0>().setHPge(HPs);
                    Btime = 0;

                    if (HPs >= 20)
                    {
                        // The reset comes before the switch on purpose: type 6 then overwrites it
                        // with 700, and that value would be lost if the reset ran afterwards.
                        setHP(0);

                        // Each case writes the type's code to this tile and 101 to the tile one
                        // index lower on the same side, then clears the tag. For example, MAPN -4
                        // writes MAPd(4, code) and MAPd(3, 101), and MAPN 4 writes MAPd2(4, code)
                        // and MAPd2(3, 101).
                        switch (number)
                        {
                            case 1:
                                if (MAPN < 0)
                                {
                                    gs.MAPd(MAPN * -1, 10);
                                    gs.MAPd(MAPN * -1 - 1, 101);
                                    gs.setASIBAno(MAPN * -1, 0);
                                }
                                else
                                {
                                    gs.MAPd2(MAPN, 10);
                                    gs.MAPd2(MAPN - 1, 101);
                                    gs.setASIBAno2(MAPN, 0);
                                }
                                hs.setYAGURA1(MAPN, mx);
                                break;
                            case 2:
                                if (MAPN < 0)
                                {
                                    gs.MAPd(MAPN * -1, 17);
                                    gs.MAPd(MAPN * -1 - 1, 101);
                                    gs.setASIBAno(MAPN * -1, 0);
                                }
                                else
                                {
                                    gs.MAPd2(MAPN, 17);
                                    gs.MAPd2(MAPN - 1, 101);
                                    gs.setASIBAno2(MAPN, 0);
                                }
                                hs.setYAGURA2(MAPN, mx);
                                break;
                            case 3:
                                if (MAPN < 0)
                                {
                                    gs.MAPd(MAPN * -1, 18);
                                    gs.MAPd(MAPN * -1 - 1, 101);
                                    gs.setASIBAno(MAPN * -1, 0);
                                }
                                else
                                {
                                    gs.MAPd2(MAPN, 18);
                                    gs.MAPd2(MAPN - 1, 101);
                                    gs.setASIBAno2(MAPN, 0);
                                }
                                hs.setYAGURA3(MAPN, mx);
                                break;
                            case 4:
                                if (MAPN < 0)
                                {
                                    gs.MAPd(MAPN * -1, 19);
                                    gs.MAPd(MAPN * -1 - 1, 101);
                                    gs.setASIBAno(MAPN * -1, 0);
                                }
                                else
                                {
                                    gs.MAPd2(MAPN, 19);
                                    gs.MAPd2(MAPN - 1, 101);
                                    gs.setASIBAno2(MAPN, 0);
                                }
                                hs.setYAGURA4(MAPN, mx);
                                break;
                            case 5:
                                if (MAPN < 0)
                                {
                                    gs.MAPd(MAPN * -1, 20);
                                    gs.MAPd(MAPN * -1 - 1, 101);
                                    gs.setASIBAno(MAPN * -1, 0);
                                }
                                else
                                {
                                    gs.MAPd2(MAPN, 20);
                                    gs.MAPd2(MAPN - 1, 101);
                                    gs.setASIBAno2(MAPN, 0);
                                }
                                hs.setYAGURA5(MAPN, mx);
                                break;
                            case 6:
                                if (MAPN < 0)
                                {
                                    gs.MAPd(MAPN * -1, 21);
                                    gs.MAPd(MAPN * -1 - 1, 101);
                                    // Type 6 is the only case that leaves a nonzero HP on the tile
                                    // after completion.
                                    gs.cMAPHP(MAPN * -1, 700);
                                    gs.setASIBAno(MAPN * -1, 0);
                                }
                                else
                                {
                                    gs.MAPd2(MAPN, 21);
                                    gs.MAPd2(MAPN - 1, 101);
                                    gs.cMAPHP2(MAPN, 700);
                                    gs.setASIBAno2(MAPN, 0);
                                }
                                // Like every other HaiSys call here, it receives the signed MAPN,
                                // not the positive index.
                                hs.setIE(MAPN, mx);
                                break;
                            case 7:
                                if (MAPN < 0)
                                {
                                    gs.MAPd(MAPN * -1, 27);
                                    gs.MAPd(MAPN * -1 - 1, 101);
                                    gs.setASIBAno(MAPN * -1, 0);
                                }
                                else
                                {
                                    gs.MAPd2(MAPN, 27);
                                    gs.MAPd2(MAPN - 1, 101);
                                    gs.setASIBAno2(MAPN, 0);
                                }
                                hs.setNIKU(MAPN, mx);
                                break;
                            case 8:
                                if (MAPN < 0)
                                {
                                    gs.MAPd(MAPN * -1, 29);
                                    gs.MAPd(MAPN * -1 - 1, 101);
                                    gs.setASIBAno(MAPN * -1, 0);
                                }
                                else
                                {
                                    gs.MAPd2(MAPN, 29);
                                    gs.MAPd2(MAPN - 1, 101);
                                    gs.setASIBAno2(MAPN, 0);
                                }
                                hs.setSAKA(MAPN, mx);
                                break;
                            case 9:
                                if (MAPN < 0)
                                {
                                    gs.MAPd(MAPN * -1, 31);
                                    gs.MAPd(MAPN * -1 - 1, 101);
                                    gs.setASIBAno(MAPN * -1, 0);
                                }
                                else
                                {
                                    gs.MAPd2(MAPN, 31);
                                    gs.MAPd2(MAPN - 1, 101);
                                    gs.setASIBAno2(MAPN, 0);
                                }
                                hs.setPAN(MAPN, mx);
                                break;
                        }

                        // The sound position is this object's x, unlike the fixed 9999 passed in
                        // Start.
                        Camera.main.gameObject.GetComponent<SEsys>().playSE(17, this.transform.position.x);
                        // The gauge has no parent, so it is ended here before this object is
                        // destroyed.
                        hp.GetComponent<HPge0>().endHPge();
                        Destroy(this.gameObject);
                    }
                }
            }
        }   
    }

    /// <summary>
    /// Must be called after Instantiate. a is the signed tile index, b the x position and c the
    /// type from 1 to 9.
    /// </summary>
    public void setS(int a, float b, int c)
    {
        MAPN = a;
        mx = b;
        number = c;
    }

    /// <summary>
    /// Same sign rule as Update, so this writes the HP entry the progress loop reads.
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

    /// <summary>
    /// Reads the tile's HP back from GameSys through the same sign rule.
    /// </summary>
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
