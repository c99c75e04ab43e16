/*
 * Runs a timed build fixed to tile 1 on the side addressed by the GameSys methods ending in 2, for
 * types 2 to 5 given by setS. Setup stores JobMAX and tags the tile with 200 plus the type, and
 * the gauge sits at x 0. Progress HP is stored through cMAPHP at index 0 rather than at tile 1. On
 * completion GameSys gets the type as the new KLevel, HaiSys places the matching Kyoten object,
 * tiles 1 and 2 get code 3, and the object destroys itself.
 */
using UnityEngine;

public class ASIBA3 : MonoBehaviour
{
    private GameSys gs;
    private HaiSys hs;

    public GameObject HPge;
    GameObject hp;

    /// <summary>
    /// Only 2 to 5 have cases. Any other positive value still creates the gauge but leaves JobMAX
    /// and HPMAX at 0.
    /// </summary>
    int number;

    int Ro;
    int HP;
    int setnew;

    int JobMAX;
    int HPMAX;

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
        if (number > 0)
        {
            if (setnew == 0)
            {
                setnew = 1;

                switch (number)
                {
                    case 2:
                        JobMAX = 2;
                        HPMAX = 60;
                        gs.cMAPASIBA2(1, 2);
                        gs.setASIBAno2(1, 202);
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                    case 3:
                        JobMAX = 3;
                        HPMAX = 90;
                        // The tile gets one worker slot for each of JobMAX, so Ro is 0 until a
                        // worker takes one.
                        gs.cMAPASIBA2(1, 3);
                        gs.setASIBAno2(1, 203);
                        gs.pASIBARo();
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                    case 4:
                        JobMAX = 3;
                        HPMAX = 120;
                        gs.cMAPASIBA2(1, 3);
                        gs.setASIBAno2(1, 204);
                        gs.pASIBARo();
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                    case 5:
                        // Example: at Ro 4 this gains 4 HP per tick. One tick gives 20*4/180 = 0
                        // steps, and 45 ticks reach 180 HP and 20 steps.
                        JobMAX = 4;
                        HPMAX = 180;
                        gs.cMAPASIBA2(1, 4);
                        gs.setASIBAno2(1, 205);
                        gs.pASIBARo();
                        gs.pASIBARo();
                        gs.pASIBARo();
                        gs.pASIBARo();
                        break;
                }
                hp = Instantiate(HPge);
                hp.transform.position = new Vector3(0, 0.84f, 0);
            }

            Ro = JobMAX - gs.rMAPASIBA2(1);
            if (Ro > 0)
            {
                Btime += Time.deltaTime;
                if (Btime > 1)
                {
                    // HP is read and written at index 0 through rMAPHP and cMAPHP, while the count
                    // gating Ro comes from rMAPASIBA2 at index 1.
                    setHP(rHP() + Ro * 1);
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

                        switch (number)
                        {
                            case 2:
                                gs.setKLevel(2);
                                hs.setKyoten2();
                                break;
                            case 3:
                                gs.setKLevel(3);
                                hs.setKyoten3();
                                break;
                            case 4:
                                gs.setKLevel(4);
                                hs.setKyoten4();
                                break;
                            case 5:
                                gs.setKLevel(5);
                                hs.setKyoten5();
                                break;
                        }
                        // Both tiles get code 3 whatever the type, after the type-specific calls
                        // above.
                        gs.MAPd2(1, 3);
                        gs.MAPd2(2, 3);
                        gs.setASIBAno2(1, 0);

                        Camera.main.gameObject.GetComponent<SEsys>().playSE(17, this.transform.position.x);
                        hp.GetComponent<HPge0>().endHPge();
                        Destroy(this.gameObject);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Update does nothing until this sets a positive number.
    /// </summary>
    public void setS(int c)
    {
        number = c;
    }

    void setHP(int a)
    {
        gs.cMAPHP(0, a);
    }

    int rHP()
    {
        return gs.rMAPHP(0);
    }
}
