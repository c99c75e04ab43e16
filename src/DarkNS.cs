/*
 * Drives one unit bound to a side and a slot. It wanders or walks home depending on the time of
 * day, strikes objects reported by its DraKC2 child and flinches on reports from its DarKC child.
 * It leaves once its slot value in GameSys reaches the limit or its timer runs out. Update checks
 * its modes in priority order: returning, pending damage, striking, flinching, following the
 * side's action flag, going home, then wandering. Without setS the unit uses slot 0, and without
 * setRL it uses the right side.
 */
using UnityEngine;

public class DarkNS : MonoBehaviour
{
    private GameSys gs;
    private Animator anime;
    private SEsys SE;
    private Rigidbody2D ri;
    GameObject AITE;
    /// <summary>
    /// Limit for the slot value. Start and every damage frame recompute it as 40 plus twice
    /// rMAXHPp, so rMAXHPp = 5 gives 50.
    /// </summary>
    private int MAXHP = 40;
    public GameObject EFs;
    
    /// <summary>
    /// muki is the facing: 0 after moving left with normal scale, 1 after moving right with x
    /// flipped. mode is 0 when idle, 1 when a flinch is requested and 2 while recovering. modeA
    /// keeps the strike animation from retriggering.
    /// </summary>
    int muki; int mode=0; int modeA=0;
    /// <summary>
    /// Side of the field: 0 uses the left line and left action flag, and any other value uses the
    /// right ones.
    /// </summary>
    int RL = 1;
    float waittime; float waittime2; float waittime3; float waittime4;
    /// <summary>
    /// RTime counts the 2-second ticks left before the unit returns, so 100 gives about 200
    /// seconds. modeK 1 means returning, MOKU 1 means following the side's action flag, and Dame
    /// counts hits not yet applied.
    /// </summary>
    int RTime = 100; int modeK = 0; int MOKU=0; int Dame = 0; float Twait;
    /// <summary>
    /// Ranmode is the wander choice: 1 left, 2 right, 3 idle.
    /// </summary>
    int Ranmode = 0; int uN;

    // Use this for initialization
    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        ri = GetComponent<Rigidbody2D>();
        anime = GetComponent<Animator>();
        SE = Camera.main.gameObject.GetComponent<SEsys>();
        MAXHP = 40+gs.rMAXHPp()*2;
    }

    // Update is called once per frame
    void Update()
    {
        // Returning overrides everything else. The unit walks until it is within 1 unit of x =
        // rDGMAPN times 0.64, then marks that tile with 3, which a DGS watching that tile answers
        // by playing DGA and resetting it to 0.
        if (modeK == 1)
        {
            if (Mathf.Abs((gs.rDGMAPN() * 0.64f) - transform.position.x) > 1f)
            {
                if ((gs.rDGMAPN() * 0.64) - transform.position.x < 0)
                {
                    moveL();
                }
                else
                {
                    moveR();
                }
            }
            else
            {
                if (gs.rDGMAPN() < 0)
                {
                    gs.cMAPHP(gs.rDGMAPN() * -1, 3);
                }
                else
                {
                    gs.cMAPHP2(gs.rDGMAPN(), 3);
                }
                // gs.freeChara is passed this unit's slot number just before the object is
                // destroyed.
                gs.freeChara(uN);
                Destroy(this.gameObject);
            }
        }
        else
        {
            // However many getDame calls arrive, only one point is added per frame, because Dame
            // is cleared after a single increment.
            if (Dame != 0)
            {
                MAXHP = 40 + gs.rMAXHPp() * 2;
                gs.setHP(uN, gs.rHP(uN) + 1);
                Dame = 0;
                // Reaching the limit switches the unit to returning on layer FreeU and sets the
                // slot value back to 0. With MAXHP 50 this takes 50 damaged frames, plus any
                // decay.
                if (gs.rHP(uN) >= MAXHP)
                {
                    modeK = 1;
                    gameObject.layer = LayerMask.NameToLayer("FreeU");
                    gs.setHP(uN, 0);
                }
            }
            else
            {
                // Twait only advances on frames with no pending damage. Every 2 seconds the slot
                // value drops by 1, but not below 0, and RTime loses one tick.
                Twait += Time.deltaTime;
                if (Twait > 2f)
                {

                    Twait = 0;
                    if (gs.rHP(uN) > 0)
                    {
                        gs.setHP(uN, gs.rHP(uN) - 1);
                    }
                    RTime--;
                    if (RTime <= 0)
                    {
                        modeK = 1;
                        gameObject.layer = LayerMask.NameToLayer("FreeU");
                    }
                }

                // waittime is reset only after a strike, so the one-second window below counts
                // from spawn or from the previous strike, not from when the target first appeared.
                waittime += Time.deltaTime;
                if (AITE != null) //何かしらのオブジェクトを破壊する時
                {
                    //つめの挙動
                    if (waittime < 1f) //取得して1秒間はいわゆる無敵時間->立ち寄ったオブジェクトをすり抜けて破壊することは可能
                    {
                        AITE = null;
                    }

                    // A larger rACTp starts the strike sooner. The animation fires once, and the
                    // hit lands 0.35 seconds later.
                    if (waittime > 2f - (gs.rACTp())) //2秒たったら壊しにいく
                    {
                        if (modeA == 0)
                        {
                            anime.SetTrigger("DGUAct");
                            modeA = 1;
                        }
                        waittime2 += Time.deltaTime;
                        if (waittime2 > 0.35f)//SE
                        {
                            // Only these six tags take damage; an object with any other tag still
                            // gets the effects, sound and recoil below.
                            if (AITE.CompareTag("SURAIMU"))
                            {
                                AITE.GetComponent<SuS>().getDame();
                            }
                            else if (AITE.CompareTag("MMSURAIMU"))
                            {
                                AITE.GetComponent<MMSS>().getDame();
                            }
                            else if (AITE.CompareTag("BIGSURAIMU"))
                            {
                                AITE.GetComponent<BSS>().getDame();
                            }
                            else if (AITE.CompareTag("SURAGI"))
                            {
                                AITE.GetComponent<SuGS>().getDame();
                            }
                            else if (AITE.CompareTag("EnHous"))
                            {
                                AITE.GetComponent<EnHous>().getDame();
                            }
                            else if (AITE.CompareTag("BB"))
                            {
                                AITE.GetComponent<BBs>().getDame();
                            }

                            // Rk places the effects one unit toward the side the unit faces: left
                            // when muki is 0, right when it is 1.
                            float Rk;
                            if (muki == 0)
                            {
                                Rk = -1f;
                            }
                            else
                            {
                                Rk = 1f;
                            }
                            GameObject star = Instantiate(EFs);
                            star.transform.position = new Vector3(transform.position.x + 0.1f + Rk, transform.position.y, 0);
                            star.GetComponent<Rigidbody2D>().AddForce((transform.right * 50) + (transform.up * 200));
                            GameObject star2 = Instantiate(EFs);
                            star2.transform.position = new Vector3(transform.position.x - 0.1f + Rk, transform.position.y, 0);
                            star2.GetComponent<Rigidbody2D>().AddForce((transform.right * -50) + (transform.up * 200));
                            SE.playSE(5, transform.position.x);
                            // Recoil goes opposite to the facing: a unit that last moved left is
                            // pushed right, and the reverse. Clearing AITE and the timers restarts
                            // the one-second window.
                            if (muki == 0)
                            {
                                ri.AddForce((transform.right * 2000) + (transform.up * 500));
                            }
                            else
                            {
                                ri.AddForce((transform.right * -2000) + (transform.up * 500));
                            }
                            waittime2 = 0;
                            waittime = 0;
                            AITE = null;
                            mode = 0;
                            modeA = 0;
                        }
                    }
                }
                else
                {
                    // Flinch: the push runs once, toward the facing side, and mode 2 then blocks
                    // acting and further flinches for 2 seconds.
                    if (mode == 1)//ひるむ
                    {
                        mode = 2;
                        waittime4 = 0;
                        if (muki == 0)
                        {
                            ri.AddForce((transform.right * -3000) + (transform.up * 500));
                        }
                        else
                        {
                            ri.AddForce((transform.right * 3000) + (transform.up * 500));
                        }
                    }
                    else if (mode == 2)
                    {
                        waittime4 += Time.deltaTime;

                        if (waittime4 >= 2)
                        {
                            mode = 0;
                        }
                    }
                    else
                    {
                        // When no target is present, any partial strike progress is dropped.
                        waittime2 = 0;
                        mode = 0;
                        // The unit keeps walking toward its own side every frame, including the
                        // frame on which the action flag drops to 0 and ends the follow.
                        if (MOKU == 1)
                        {
                            if (RL == 0)
                            {
                                if (gs.rLAct() == 0)
                                {
                                    MOKU = 0;
                                }
                                moveL();
                            }
                            else
                            {
                                if (gs.rRAct() == 0)
                                {
                                    MOKU = 0;
                                }
                                moveR();
                            }
                        }
                        else
                        {
                            // The flag is only picked up here; movement starts on the next frame.
                            if (RL == 0)
                            {
                                if (gs.rLAct() == 1)
                                {
                                    MOKU = 1;
                                }
                            }
                            else
                            {
                                if (gs.rRAct() == 1)
                                {
                                    MOKU = 1;
                                }
                            }

                            if (gs.rDaytime() >= 2)//ダークタイム2は飛び帰っていく
                            {
                                // Home is a 0.64-wide band beside the side's line; for RL 0 with
                                // rLLine 5 it spans -3.2 to -2.56. Inside the band the unit faces
                                // its own side, stops running and skips the rest of Update.
                                if (RL == 0)
                                {
                                    if (transform.position.x > gs.rLLine() * -0.64f && transform.position.x < gs.rLLine() * -0.64f + 0.64f)
                                    {
                                        if (muki == 1)
                                        {
                                            muki = 0;
                                            transform.localScale = new Vector3(1, 1, 1);
                                        }
                                        anime.SetBool("DGURan", false);
                                        return;
                                    }
                                    else
                                    {
                                        if (transform.position.x < gs.rLLine() * -0.64f)
                                        {
                                            moveR();
                                        }
                                        if (transform.position.x > gs.rLLine() * -0.64f + 0.64f)
                                        {
                                            moveL();
                                        }
                                    }
                                }
                                else
                                {
                                    if (transform.position.x < gs.rRLine() * 0.64f && transform.position.x > gs.rRLine() * 0.64f - 0.64f)
                                    {
                                        if (muki == 0)
                                        {
                                            muki = 1;
                                            transform.localScale = new Vector3(-1, 1, 1);
                                        }
                                        anime.SetBool("DGURan", false);
                                        return;
                                    }
                                    else
                                    {
                                        if (transform.position.x < gs.rRLine() * 0.64f)
                                        {
                                            moveR();
                                        }
                                        if (transform.position.x > gs.rRLine() * 0.64f - 0.64f)
                                        {
                                            moveL();
                                        }
                                    }
                                }
                            }
                            else if (gs.rDaytime() != 3)
                            {

                                waittime3 -= Time.deltaTime; //ランダムに動く ダークタイム1、ダークタイム0は残る

                                if (waittime3 <= 0)
                                {
                                    // Beyond a margin of 1.28 past either line, the unit turns
                                    // back toward x = 0 for 2 seconds. With rLLine 5 the left
                                    // limit is -3.2 - 1.28 = -4.48.
                                    if (transform.position.x < gs.rLLine() * -0.64f - 64f * 0.01f * 2f || transform.position.x > gs.rRLine() * 0.64f - 0.64f + 64f * 0.01f * 2f)
                                    {
                                        if (transform.position.x < 0)
                                        {
                                            Ranmode = 2;
                                            waittime3 = 2;
                                        }
                                        else
                                        {
                                            Ranmode = 1;
                                            waittime3 = 2;
                                        }
                                    }
                                    else
                                    {
                                        // Integer Random.Range excludes its upper bound, so the
                                        // result is 1 to 6. Left or right each have a one-in-six
                                        // chance for 2 seconds; otherwise the unit idles for 3
                                        // seconds.
                                        switch (Random.Range(1, 7))
                                        {
                                            case 1:
                                                Ranmode = 1;
                                                waittime3 = 2;
                                                break;
                                            case 2:
                                                Ranmode = 2;
                                                waittime3 = 2;
                                                break;
                                            default:
                                                Ranmode = 3;
                                                waittime3 = 3f;
                                                anime.SetBool("DGURan", false);
                                                break;
                                        }
                                    }
                                }
                                else
                                {
                                    // Idle (3) applies no force, and the frame on which a choice
                                    // is made does not move either.
                                    switch (Ranmode)
                                    {
                                        case 1:
                                            moveL();
                                            break;
                                        case 2:
                                            moveR();
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Force is added only while speed is below 2, which caps walking speed, and scaling by
    /// deltaTime keeps the push steady across frame rates. Facing flips only when force is applied,
    /// while the run flag is set regardless.
    /// </summary>
    void moveL()
    {
        anime.SetBool("DGURan", true);
        if (ri.velocity.magnitude < 2f)
        {
            ri.AddForce((transform.right * -3000) * Time.deltaTime);
            if (muki == 1)
            {
                muki = 0;
                transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }
    void moveR()
    {
        anime.SetBool("DGURan", true);
        if (ri.velocity.magnitude < 2f)
        {
            ri.AddForce((transform.right * 3000) * Time.deltaTime);
            if (muki == 0)
            {
                muki = 1;
                transform.localScale = new Vector3(-1, 1, 1);
            }
        }
    }
    /// <summary>
    /// Called by DarKC while its trigger overlaps anything. It only requests a flinch when the unit
    /// is idle, so calls during a flinch or recovery do nothing.
    /// </summary>
    public void getObj()
    {
        if (mode == 0)
        {
            mode = 1;
        }
    }
    /// <summary>
    /// Called by DraKC2 while its trigger overlaps an object. The repeated calls let a target
    /// dropped inside the one-second window be picked up again, and the latest caller wins.
    /// </summary>
    public void getObj(GameObject g)
    {
        AITE = g;
    }
    public void getDame()
    {
        Dame++;
    }
    public void setRL(int a)
    {
        RL = a;
    }
    /// <summary>
    /// Sets the slot used by every rHP, setHP and freeChara call.
    /// </summary>
    public void setS(int a)
    {
        uN = a;
    }
}
