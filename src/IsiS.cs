/*
 * Fills a gauge from one map slot and its lower neighbour. Each of the two slots holding map value
 * 100 contributes 1 minus its rMAPASIBA reading once per second. Every 30 points, it calls
 * GameSys.setSekizai(1) and starts over. setS supplies the slot and the x position, and the gauge
 * object is created on the next Update.
 */
using UnityEngine;

public class IsiS : MonoBehaviour
{
    GameSys gs;
    public GameObject HPge;
    GameObject hp;
    int MAPN;
    float mx;
    int setnew;
    int Ro;
    int Ro2;//隣も含めて
    int HP;
    /// <summary>
    /// HP accumulates toward HPMAX and is reset to 0 on reaching it.
    /// </summary>
    int HPMAX = 30;

    float Btime;

    // Use this for initialization
    void Start()
    {
        //初期設定
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
    }

    // Update is called once per frame
    void Update()
    {
        if (setnew == 1)
        {
            hp = Instantiate(HPge);
            hp.transform.position = new Vector3(mx, 0.3f, 0.0f);
            setnew = 2;
        }
        else if (setnew == 2)
        {
            // Ro is this slot's contribution and Ro2 that of the slot at index minus one; a slot
            // not holding 100 contributes 0.
            if (MAPN < 0)
            {
                if (gs.rMAPd(MAPN * -1) == 100)
                {
                    Ro = 1 - gs.rMAPASIBA(MAPN * -1);
                }
                else
                {
                    Ro = 0;
                }
                if (gs.rMAPd(MAPN * -1 - 1) == 100)
                {
                    Ro2 = 1 - gs.rMAPASIBA(MAPN * -1 - 1);
                }
                else
                {
                    Ro2 = 0;
                }
            }
            else
            {
                if (gs.rMAPd2(MAPN) == 100)
                {
                    Ro = 1 - gs.rMAPASIBA2(MAPN);
                }
                else
                {
                    Ro = 0;
                }
                if (gs.rMAPd2(MAPN - 1) == 100)
                {
                    Ro2 = 1 - gs.rMAPASIBA2(MAPN - 1);
                }
                else
                {
                    Ro2 = 0;
                }
            }

            if (Ro > 0 || Ro2 > 0)
            {
                // Btime only advances while something contributes, and keeps its value, without
                // resetting, while both contributions are 0.
                Btime += Time.deltaTime;
                if (Btime > 1f)
                {
                    HP += Ro;
                    HP += Ro2;
                    // The gauge has 20 steps and uses integer division. With both contributions at
                    // 1, HP goes 2, 4, and so on, and HP 14 shows 280/30 = 9; HP reaches 30 after
                    // 15 ticks.
                    int p = (20 * HP) / HPMAX;
                    if (p > 20)
                    {
                        p = 20;
                    }
                    hp.GetComponent<HPge0>().setHPge(p);

                    Btime = 0;
                    if (HPMAX <= HP)
                    {
                        gs.setSekizai(1);
                        HP = 0;
                    }
                }
            }
        }
    }

    public void setS(int a, float b)
    {
        MAPN = a;
        mx = b;
        setnew = 1;
    }
}
