/*
 * Grows a crop in one map slot, using the slot's HP in GameSys as a growth counter that rises by 1
 * each tick. Past 100, 200 and 300 it advances a sprite stage; at the last stage it marks the slot
 * 7 and waits. When the slot changes to 6, it resets to the first stage, zeroes the counter and
 * throws out two EF objects. Damage through getDame while growing clears the slot and removes the
 * crop.
 */
using UnityEngine;

public class SaS : MonoBehaviour
{
    GameSys gs;
    SpriteRenderer SR;
    public Sprite S1;
    public Sprite S2;
    public Sprite S3;
    public Sprite S4;
    public GameObject EF;

    int MAPN;
    float mx;
    /// <summary>
    /// setnew 1 means growing and 2 means fully grown and waiting; at 0, before setS, nothing
    /// happens.
    /// </summary>
    int setnew;
    float waittime;

    int mode;
    int Dame;

    int memo;

    // Use this for initialization
    void Start()
    {
        //初期設定
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        SR = gameObject.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (setnew == 1)
        {
            // Damage removes the crop and clears its slot, and the rest of this frame is skipped
            // so that the cleared slot stays clear.
            if (Dame == 1)
            {
                if (MAPN < 0)
                {
                    gs.MAPd(MAPN * -1, 0);
                    gs.cMAPHP(MAPN * -1, 0);
                }
                else
                {
                    gs.MAPd2(MAPN, 0);
                    gs.cMAPHP2(MAPN, 0);
                }
                Destroy(gameObject);
                return;
            }

            waittime += Time.deltaTime;
            // Each tick needs more than 1 second, so the first stage change, at a counter above
            // 100, comes after at least 101 ticks; starting from 0, the final stage needs 301
            // ticks.
            if (waittime > 1f)
            {
                waittime = 0f;
                if (MAPN < 0)
                {
                    gs.cMAPHP(MAPN * -1, gs.rMAPHP(MAPN * -1) + 1);
                }
                else
                {
                    gs.cMAPHP2(MAPN, gs.rMAPHP2(MAPN) + 1);
                }
            }


            if (MAPN < 0)
            {
                memo = gs.rMAPHP(MAPN * -1);
            }
            else
            {
                memo = gs.rMAPHP2(MAPN);
            }

            // mode gates the checks, so only one stage advances per frame, and a counter already
            // above 300 still steps through S2 and S3 first.
            if (mode == 0 && memo > 100)
            {
                mode = 1;
                SR.sprite = S2;
            }
            else if (mode == 1 && memo > 200)
            {
                mode = 2;
                SR.sprite = S3;
            }
            else if (mode == 2 && memo > 300)
            {
                mode = 3;
                SR.sprite = S4;
                setnew = 2;

                if (MAPN < 0)
                {
                    gs.MAPd(MAPN * -1, 7);
                }
                else
                {
                    gs.MAPd2(MAPN, 7);
                }
            }
        }
        else if (setnew == 2)
        {
            // Damage is not checked here; getDame only acts while setnew is 1.
            if (MAPN < 0)
            {
                if (gs.rMAPd(MAPN * -1) == 6)
                {
                    mode = 0;
                    SR.sprite = S1;
                    setnew = 1;
                    gs.cMAPHP(MAPN * -1, 0);
                    // The two EF objects spawn 0.1 to either side and are pushed up with force 200
                    // and outward with force 50 through their Rigidbody2D.
                    GameObject g = Instantiate(EF);
                    g.transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y, 0.0f);
                    g.GetComponent<Rigidbody2D>().AddForce(transform.right * 50f + transform.up * 200);
                    GameObject g2 = Instantiate(EF);
                    g2.transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, 0.0f);
                    g2.GetComponent<Rigidbody2D>().AddForce(transform.right * -50f + transform.up * 200);
                }
            }
            else
            {
                if (gs.rMAPd2(MAPN) == 6)
                {
                    mode = 0;
                    SR.sprite = S1;
                    setnew = 1;
                    gs.cMAPHP2(MAPN, 0);
                    GameObject g = Instantiate(EF);
                    g.transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y, 0.0f);
                    g.GetComponent<Rigidbody2D>().AddForce(transform.right * 50f + transform.up * 200);
                    GameObject g2 = Instantiate(EF);
                    g2.transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, 0.0f);
                    g2.GetComponent<Rigidbody2D>().AddForce(transform.right * -50f + transform.up * 200);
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

    /// <summary>
    /// Sets a flag, so repeated hits in one frame count once.
    /// </summary>
    public void getDame()
    {
        Dame = 1;
    }
}
