/*
 * Runs a single kind of timed task on one signed tile index. setS forces number to 1. The first
 * Update then stores JobMAX 4 and tag 300, calls pASIBARo four times, spawns the gauge and sets
 * the tile's HP to 1. Each second with a positive Ro adds Ro to that HP. At 20 gauge steps it
 * clears the HP and the tag, ends the gauge and destroys itself, writing no tile code and calling
 * no HaiSys method.
 */
using UnityEngine;

public class ASIBA4 : MonoBehaviour
{
    private GameSys gs;

    public GameObject HPge;
    GameObject hp;

    int MAPN;
    float mx;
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
        Camera.main.gameObject.GetComponent<SEsys>().playSE(21, 9999);
    }

    // Update is called once per frame
    void Update()
    {
        if(number > 0)
        {
            if (setnew == 0)
            {
                setnew = 1;
                JobMAX = 4;
                HPMAX = 120;
                if (MAPN < 0)
                {
                    gs.cMAPASIBA(MAPN * -1, 4);
                    gs.setASIBAno(MAPN * -1, 300);
                }
                else
                {
                    gs.cMAPASIBA2(MAPN, 4);
                    gs.setASIBAno2(MAPN, 300);
                }
                gs.pASIBARo();
                gs.pASIBARo();
                gs.pASIBARo();
                gs.pASIBARo();
                hp = Instantiate(HPge);
                hp.transform.position = new Vector3(mx, 0.84f, 0);

                // This replaces whatever HP the tile held. With Ro 4 the HP runs 1, 5, 9 and so
                // on, and 20*HP/120 first reaches 20 at HP 121, after 30 ticks.
                if (MAPN < 0)
                {
                    gs.cMAPHP(MAPN * -1, 1);
                }
                else
                {
                    gs.cMAPHP2(MAPN, 1);
                }
            }
            // A negative MAPN uses the methods without a 2 suffix at -MAPN; zero or positive
            // values use those ending in 2.
            if (MAPN < 0)
            {
                Ro = JobMAX - gs.rMAPASIBA(MAPN * -1);
            }
            else
            {
                Ro = JobMAX - gs.rMAPASIBA2(MAPN);
            }
            if (Ro > 0)
            {
                Btime += Time.deltaTime;
                if (Btime > 1)
                {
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
                        if (MAPN < 0)
                        {
                            gs.cMAPHP(MAPN * -1, 0);
                            gs.setASIBAno(MAPN * -1, 0);
                        }
                        else
                        {
                            gs.cMAPHP2(MAPN, 0);
                            gs.setASIBAno2(MAPN, 0);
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
    /// number is always set to 1, so this call alone starts the work in Update.
    /// </summary>
    public void setS(int a, float b)
    {
        MAPN = a;
        mx = b;
        number = 1;
    }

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
