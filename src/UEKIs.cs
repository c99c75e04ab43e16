/*
 * Grows one object on a map slot, and once it is grown, fades it out, calls gs.setMokuzai(4) and
 * clears the slot. setS must run first: it gives the slot number and the x position. The sign of
 * the slot number picks gs's table: negative numbers use rMAPd, cMAPHP and the like with the sign
 * dropped, others use the ...2 versions. setnew holds the stage: 1 raises the slot's HP once a
 * second until 500, 2 waits for slot value 100 and builds its own HP, and 3 fades out. At any
 * stage the object is destroyed once the slot value is not 4, 5 or 100.
 */
using UnityEngine;

public class UEKIs : MonoBehaviour
{
    GameSys gs;

    int MAPN;

    float mx;

    int setnew;

    float waittime;

    int mode;

    int Ro;

    int HP;

    float Btime;

    int HPMAX = 5;

    SpriteRenderer SR;
    public Sprite S1;
    public Sprite S2;
    public Sprite S3;
    public Sprite S4;
    public Sprite S5;
    public Sprite S6;
    public Sprite S7;
    public Sprite S8;

    int memo;

    int SOKU;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        SR = this.gameObject.GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        // Destroy takes effect after the frame, so the rest of Update still runs this time. A
        // setSSS request is used only while the slot value is valid.
        if (MAPN < 0)
        {
            if (gs.rMAPd(MAPN * -1) == 4 || gs.rMAPd(MAPN * -1) == 5 || gs.rMAPd(MAPN * -1) == 100)
            {
                if(SOKU == 1)
                {
                    SOKU = 0;
                    SOKUSOKU();
                }
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            if (gs.rMAPd2(MAPN) == 4 || gs.rMAPd2(MAPN) == 5 || gs.rMAPd2(MAPN) == 100)
            {
                if (SOKU == 1)
                {
                    SOKU = 0;
                    SOKUSOKU();
                }
            }
            else
            {
                Destroy(this.gameObject);
            }
        }

        if (setnew == 1)
        {
            // From HP 0 it takes about 500 seconds to reach the 500 below, while SOKUSOKU's 10000
            // passes it at once.
            waittime += Time.deltaTime;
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

            if(MAPN < 0)
            {
                memo = gs.rMAPHP(MAPN * -1);
            }
            else
            {
                memo = gs.rMAPHP2(MAPN);
            }

            // Random.Range(1, 5) on ints gives 1 to 4. Even slot numbers take S1 to S4 at z 0.01
            // and odd ones S5 to S8 at z 0. C#'s % keeps the sign, so -4 counts as even and -3 as
            // odd.
            if (memo >= 500)
            {
                if (MAPN % 2 == 0)
                {
                    switch (Random.Range(1, 5))
                    {
                        case 1:
                            SR.sprite = S1;
                            break;
                        case 2:
                            SR.sprite = S2;
                            break;
                        case 3:
                            SR.sprite = S3;
                            break;
                        case 4:
                            SR.sprite = S4;
                            break;
                    }

                    this.gameObject.transform.position = new Vector3(mx, 0.24f, 0.01f);
                }
                else
                {
                    switch (Random.Range(1, 5))
                    {
                        case 1:
                            SR.sprite = S5;
                            break;
                        case 2:
                            SR.sprite = S6;
                            break;
                        case 3:
                            SR.sprite = S7;
                            break;
                        case 4:
                            SR.sprite = S8;
                            break;
                    }

                    this.gameObject.transform.position = new Vector3(mx, 0.24f, 0f);
                }

                if (MAPN < 0)
                {
                    gs.MAPd(MAPN * -1, 5);
                }
                else
                {
                    gs.MAPd2(MAPN, 5);
                }
                setnew = 2;
            }
        }
        else if (setnew == 2)
        {
            if (mode == 0)
            {
                if (MAPN < 0)
                {
                    if (gs.rMAPd(MAPN * -1) == 100)
                    {
                        mode = 1;
                    }
                }
                else
                {
                    if (gs.rMAPd2(MAPN) == 100)
                    {
                        mode = 1;
                    }
                }
            }
            else
            {
                if (MAPN < 0)
                {
                    // If rMAPASIBA gives 0, Ro is 1 and HP gains 1 each second, reaching HPMAX 5
                    // after five seconds. A value of 1 or more gives no gain.
                    Ro = 1 - gs.rMAPASIBA(MAPN * -1);
                }
                else
                {
                    Ro = 1 - gs.rMAPASIBA2(MAPN);
                }

                if (Ro > 0)
                {
                    Btime += Time.deltaTime;

                    if (Btime > 1f)
                    {
                        HP += Ro;
                        Btime = 0f;

                        if (HPMAX <= HP)
                        {
                            setnew = 3;
                        }
                    }
                }
            }
        }
        else if (setnew == 3)
        {
            Btime += Time.deltaTime;

            // Btime was set to 0 just before stage 3, so alpha falls from 1 to 0 over one second
            // and is clamped at 0.
            float a = 1f - Btime / 1f;
            Color color = SR.color;
            if (a < 0)
            {
                a = 0;
            }
            color.a = a;
            SR.color = color;

            if (Btime >= 1f)
            {
                gs.setMokuzai(4);

                if (MAPN < 0)
                {
                    gs.MAPd(MAPN * -1, 0);
                    gs.cMAPHP(MAPN * -1, 0);
                    gs.setASIBAno(MAPN * -1, 0);
                }
                else
                {
                    gs.MAPd2(MAPN, 0);
                    gs.cMAPHP2(MAPN, 0);
                    gs.setASIBAno2(MAPN, 0);
                }
                Destroy(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Until this runs, setnew is 0 and no stage runs, but the validity check still reads slot 0
    /// through rMAPd2.
    /// </summary>
    public void setS(int a, float b)
    {
        MAPN = a;
        mx = b;
        setnew = 1;
    }

    public void setSSS()
    {
        SOKU = 1;
    }

    /// <summary>
    /// Writes 10000 into the slot's HP, so stage 1 ends on the same frame.
    /// </summary>
    void SOKUSOKU()
    {
        if (MAPN < 0)
        {
            gs.cMAPHP(MAPN * -1, 10000);
        }
        else
        {
            gs.cMAPHP2(MAPN, 10000);
        }
    }
}
