/*
 * Represents a wall in one map slot, given by setS as a signed slot index, an x position and a
 * type from 1 to 5. On the first Update it creates a 20-step gauge, takes its maximum HP from
 * GameSys by type, and for types 1, 3 and 5 writes wall codes into the Kabe slots inward toward
 * index 1. Its current HP lives in GameSys's map HP array. getDame queues hits that Update applies
 * in one batch, changing sprite at half and zero HP and, at zero, passing GameSys a new line slot.
 * When GameSys flags the slot for clearing, it removes itself and its gauge.
 */
using UnityEngine;

public class KABE1 : MonoBehaviour
{
    GameSys gs;
    HaiSys hs;
    public GameObject HPge;
    GameObject hp;
    HPge0 com;
    int MAPN;
    float mx;
    int setnew;
    /// <summary>
    /// Hits queued by getDame since the last frame; Update applies them and resets this to 0.
    /// </summary>
    int Dame;

    //受けるパラメータ
    int num;//種類 みどむやデンデロか

    /// <summary>
    /// After setup this holds the maximum for the wall's type and serves as the gauge divisor; the
    /// current value is read from and written to GameSys.
    /// </summary>
    int HP = 20;
    /// <summary>
    /// Load 1, set by setLoad before the first Update, keeps the HP already in the map slot instead
    /// of writing the maximum.
    /// </summary>
    int Load = 0;//ロードか

    SpriteRenderer SR;
    public Sprite S1;
    public Sprite S2;

    // Use this for initialization
    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        SR = gameObject.GetComponent<SpriteRenderer>();
        hs = GameObject.Find("HaiSys").GetComponent<HaiSys>();

    }

    // Update is called once per frame
    void Update()
    {
        // setnew goes to 1 on setS and to 2 on the next Update, so this setup runs once.
        if (setnew == 1)
        {
            setnew = 2;
            hp = Instantiate(HPge);
            hp.transform.position = new Vector3(mx, 0.3f, 0.0f);
            com = hp.GetComponent<HPge0>();
            com.setHPge(20);

            switch (num)
            {
                case 1://kabe1
                    HP = gs.rK1MAXHP();
                    if (MAPN < 0)
                    {
                        // Type 1 marks its own slot 1, then walks inward from the next lower
                        // index. Each empty slot (0) becomes 11 and gets a HaiSys backing object
                        // at x = index × 0.64, negative on the left. Setting i to 0 ends the loop
                        // at the first slot already holding 1. For MAPN -8 with slot 5 holding 1,
                        // slots 7 and 6 are filled if empty, and the walk stops at 5.
                        gs.cMAPKabe(MAPN * -1, 1);
                        for (int i = -1 * MAPN - 1; i > 0; i--)
                        {
                            if (gs.rMAPKabe(i) == 0)
                            {
                                gs.cMAPKabe(i, 11);
                                hs.setBKabe1(i * -0.64f);
                            }
                            if (gs.rMAPKabe(i) == 1)
                            {
                                i = 0;
                            }
                        }
                    }//マップのカベを置く
                    else
                    {
                        gs.cMAPKabe2(MAPN, 1);
                        for (int i = MAPN - 1; i > 0; i--)
                        {
                            if (gs.rMAPKabe2(i) == 0)
                            {
                                gs.cMAPKabe2(i, 11);
                                hs.setBKabe1(i * 0.64f);
                            }
                            if (gs.rMAPKabe2(i) == 1)
                            {
                                i = 0;
                            }
                        }
                    }
                    break;

                // Types 2 and 4 only set HP and write no wall codes.
                case 2://kabe2

                    HP = gs.rK2MAXHP();
                    break;

                case 3://kabe3
                    HP = gs.rK3MAXHP();
                    if (MAPN < 0)
                    {
                        for (int i = -1 * MAPN - 1; i > 0; i--)
                        {
                            // Types 3 and 5 overwrite every slot inward with 12 or 13 whatever it
                            // held, stopping at the first slot that reads 1, which keeps its 1;
                            // KABEb watches for these codes.
                            if (gs.rMAPKabe(i) != 1) gs.cMAPKabe(i, 12);

                            if (gs.rMAPKabe(i) == 1)
                            {
                                i = 0;
                            }
                        }
                    }//マップのカベを置く
                    else
                    {
                        for (int i = MAPN - 1; i > 0; i--)
                        {
                            if (gs.rMAPKabe2(i) != 1) gs.cMAPKabe2(i, 12);

                            if (gs.rMAPKabe2(i) == 1)
                            {
                                i = 0;
                            }
                        }
                    }
                    break;

                case 4://kabe4
                    HP = gs.rK4MAXHP();
                    break;

                case 5://kabe5
                    HP = gs.rK5MAXHP();
                    if (MAPN < 0)
                    {
                        for (int i = -1 * MAPN - 1; i > 0; i--)
                        {
                            if (gs.rMAPKabe(i) != 1) gs.cMAPKabe(i, 13);

                            if (gs.rMAPKabe(i) == 1)
                            {
                                i = 0;
                            }
                        }
                    }//マップのカベを置く
                    else
                    {
                        for (int i = MAPN - 1; i > 0; i--)
                        {
                            if (gs.rMAPKabe2(i) != 1) gs.cMAPKabe2(i, 13);

                            if (gs.rMAPKabe2(i) == 1)
                            {
                                i = 0;
                            }
                        }
                    }
                    break;
            }
            // A new wall stores its full HP in the slot; a loaded one runs Dke, which applies any
            // queued hits to the stored HP and redraws the gauge and sprite from it.
            if (Load == 0)
            {
                if (MAPN < 0)
                {
                    gs.cMAPHP(MAPN * -1, HP);
                }
                else
                {
                    gs.cMAPHP2(MAPN, HP);
                }
            }
            else
            {
                Dke();
            }
        }

        if (Dame > 0)
        {
            // All hits queued this frame are subtracted at once, and the result is clamped at 0
            // before being stored.
            int p = 0;
            if (MAPN < 0)
            {
                p = gs.rMAPHP(MAPN * -1) - Dame;
            }
            else
            {
                p = gs.rMAPHP2(MAPN) - Dame;
            }

            if (p <= 0)
            {
                p = 0;
            }

            if (MAPN < 0)
            {
                gs.cMAPHP(MAPN * -1, p);
            }
            else
            {
                gs.cMAPHP2(MAPN, p);
            }

            // The bar rounds up, so a standing wall never shows empty: 20*5/30 gives 4.
            com.setHPge(Mathf.CeilToInt((20f * p) / HP));
            // At 0 the wall switches to its broken sprite and to the OBWAIT layer.
            if (p == 0)
            {
                SR.sprite = S2;

                //線路
                gameObject.layer = LayerMask.NameToLayer("OBWAIT");
                if (MAPN < 0)
                {
                    // Scans from slot 196 down to 3 for the highest slot whose value is 11 to 15
                    // with HP of at least 1, and passes it to this side's setLLine or setRLine; if
                    // none matches, slot 3 is passed when the scan ends.
                    for (int i = 196; i > 2; i--)
                    {
                        if (gs.rMAPd(i) >= 11 && gs.rMAPd(i) <= 15 && gs.rMAPHP(i) >= 1)
                        {
                            gs.setLLine(i);
                            break;
                        }
                        else
                        {
                            if (i == 3)
                            {
                                gs.setLLine(i);
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 196; i > 2; i--)
                    {
                        if (gs.rMAPd2(i) >= 11 && gs.rMAPd2(i) <= 15 && gs.rMAPHP2(i) >= 1)
                        {
                            gs.setRLine(i);
                            break;
                        }
                        else
                        {
                            if (i == 3)
                            {
                                gs.setRLine(i);
                            }
                        }
                    }
                }
            }
            else if (p <= HP / 2)
            {
                // Half the maximum or less shows the damaged sprite; with integer halving, a
                // maximum of 25 switches at 12.
                SR.sprite = S1;
            }
            Dame = 0;
        }

        // Checked every frame: when GameSys flags this slot, clearObjOK acknowledges it before
        // both this object and its gauge are destroyed.
        if (gs.RclearObj(MAPN) == 1)
        {
            gs.clearObjOK(MAPN);
            Destroy(hp.gameObject);
            Destroy(gameObject);
        }
    }

    public void setLoad()
    {
        Load = 1;
    }

    /// <summary>
    /// Takes the slot index (negative for the left side), the gauge x position and the wall type;
    /// setup waits for the next Update.
    /// </summary>
    public void setS(int a, float b, int c)
    {
        MAPN = a;
        mx = b;
        setnew = 1;
        num = c;
    }
    public void getDame()
    {
        Dame += 1;
    }

    /// <summary>
    /// Repeats the damage step for a loaded wall, but first replaces p with the gauge value. The
    /// tests below therefore compare gauge steps, and the damaged sprite appears at 10 steps or
    /// fewer out of 20.
    /// </summary>
    void Dke()
    {
        int p = 0;
        if (MAPN < 0)
        {
            p = gs.rMAPHP(MAPN * -1) - Dame;
        }
        else
        {
            p = gs.rMAPHP2(MAPN) - Dame;
        }

        if (p <= 0)
        {
            p = 0;
        }

        if (MAPN < 0)
        {
            gs.cMAPHP(MAPN * -1, p);
        }
        else
        {
            gs.cMAPHP2(MAPN, p);
        }
        p = Mathf.CeilToInt((20f * p) / HP);
        com.setHPge(p);
        if (p == 0)
        {
            SR.sprite = S2;

            //線路
            gameObject.layer = LayerMask.NameToLayer("OBWAIT");
            if (MAPN < 0)
            {
                for (int i = 196; i > 2; i--)
                {
                    if (gs.rMAPd(i) >= 11 && gs.rMAPd(i) <= 15 && gs.rMAPHP(i) >= 1)
                    {
                        gs.setLLine(i);
                        break;
                    }
                    else
                    {
                        if (i == 3)
                        {
                            gs.setLLine(i);
                        }
                    }
                }
            }
            else
            {
                for (int i = 196; i > 2; i--)
                {
                    if (gs.rMAPd2(i) >= 11 && gs.rMAPd2(i) <= 15 && gs.rMAPHP2(i) >= 1)
                    {
                        gs.setRLine(i);
                        break;
                    }
                    else
                    {
                        if (i == 3)
                        {
                            gs.setRLine(i);
                        }
                    }
                }
            }
        }
        else if (p <= 10)
        {
            SR.sprite = S1;
        }
        Dame = 0;
    }

}
