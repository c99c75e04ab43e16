/*
 * Drives one allied unit through two phases kept in modeK. In phase 0 it runs toward the camera x
 * from gs.rCameX(). Once it is within 2 units and gs.rPCAct() is 1, it attacks with one of three
 * skills picked at random: shooting Arrow objects, throwing SB objects, or dashing into enemies
 * reported through getObj. RTime counts down once per second, and at 0 the unit enters phase 1. In
 * phase 1 it walks back to its map slot at rZSMAPN() * 0.64, sets the slot's HP to 5, frees the
 * unit number given by setS and destroys itself.
 */
using UnityEngine;

public class ZSS : MonoBehaviour
{
    GameSys gs;
    Animator anime;
    Rigidbody2D ri;
    SEsys SE;
    GameObject AITE;
    GameObject zc;

    public GameObject Arrow;
    public GameObject SB;
    public GameObject EF1;

    /// <summary>
    /// 1 means facing right and 0 means facing left. moveL and moveR flip it together with the x
    /// scale, and the skills use it to aim.
    /// </summary>
    int muki = 1;
    /// <summary>
    /// mode 1 is the 0.6 s wind-up after a skill is picked, and mode 2 runs the skill. Neither is
    /// reset when the attack ends.
    /// </summary>
    int mode;
    /// <summary>
    /// waittime times the wind-up, and waittime2 times the delay to a shot or the length of the
    /// dash. waittime3 times the short start delay, the hit delay and the cool-down. Each is reset
    /// at every handoff.
    /// </summary>
    float waittime;
    float waittime2;
    float waittime3;
    /// <summary>
    /// 0 while following the camera, and 1 once RTime runs out. Nothing sets it back to 0.
    /// </summary>
    int modeK;

    int MOKU;
    int Dame;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        anime = this.GetComponent<Animator>();
        ri = this.GetComponent<Rigidbody2D>();
        SE = Camera.main.gameObject.GetComponent<SEsys>();
        // ZC is looked up by name among the direct children, and the dash skill switches its
        // layer.
        zc = this.transform.Find("ZC").gameObject;
    }

    /// <summary>
    /// Twait gathers frame time, so RTime loses 1 each time a little over a second has passed. 1400
    /// gives roughly that many seconds before the unit heads back.
    /// </summary>
    float Twait;
    int RTime = 1400;
    /// <summary>
    /// ActC is 1 while an attack is running and blocks the camera-following branch. ActS is the
    /// step inside the current skill. Skill is 0 when none is picked, and otherwise 1 to 3.
    /// </summary>
    int ActC;
    int ActS;
    int Skill;

    int uN;

    void Update()
    {
        if(modeK == 1)
        {
            // Slot n lies at x = n * 0.64, so slot -3 is at -1.92, and the unit walks until it is
            // within 1 unit of it. A skill still in progress gets its "r" trigger and is dropped.
            if (Mathf.Abs(gs.rZSMAPN() * 0.64f - this.transform.position.x) > 1f)
            {
                if (Skill > 0)
                {
                    switch (Skill)
                    {
                        case 1:
                            anime.SetTrigger("ZS1r");
                            break;
                        case 2:
                            anime.SetTrigger("ZS2r");
                            break;
                        case 3:
                            anime.SetTrigger("ZS3r");
                            // A charge cut short puts the hit child back as its end does.
                            zc.gameObject.layer = LayerMask.NameToLayer("FreeU");
                            anime.SetBool("ZS3a", false);
                            break;
                    }

                    Skill = 0;
                }

                if (gs.rZSMAPN() * 0.64 - this.transform.position.x < 0)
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
                // The sign of the slot number picks the table: -3 writes HP 5 to slot 3 through
                // cMAPHP, while 3 goes through cMAPHP2.
                if (gs.rZSMAPN() < 0)
                {
                    gs.cMAPHP(gs.rZSMAPN() * -1, 5);
                }
                else
                {
                    gs.cMAPHP2(gs.rZSMAPN(), 5);
                }
                // gs.freeChara is called with the unit number given in setS before the object is
                // destroyed. Without setS, uN is 0.
                gs.freeChara(uN);
                Destroy(this.gameObject);
            }
        }
        else
        {
            // Seconds are counted only in phase 0, including during attacks.
            Twait += Time.deltaTime;
            if (Twait > 1f)
            {
                Twait = 0f;
                RTime--;
                if(RTime <= 0)
                {
                    modeK = 1;
                }
            }

            // Once started, an attack keeps this branch until its cool-down sets ActC to 0, so the
            // unit does not follow the camera meanwhile.
            if (ActC > 0)
            {
                if (Skill == 0)
                {
                    // Random.Range with ints leaves out the upper bound, so Skill is 1, 2 or 3.
                    Skill = Random.Range(1, 4);

                    switch (Skill)
                    {
                        case 1:
                            anime.SetTrigger("ZS1c");
                            break;
                        case 2:
                            anime.SetTrigger("ZS2c");
                            break;
                        case 3:
                            anime.SetTrigger("ZS3c");
                            break;
                    }

                    waittime = 0f;
                    mode = 1;
                }
                else if (mode == 1)
                {
                    waittime += Time.deltaTime;
                    // At 0.55 s the same charge trigger is set once more, with ActS used as a
                    // one-shot flag. At 0.6 s ActS is cleared for the skill steps.
                    if (waittime >= 0.55f)
                    {
                        if (ActS == 0)
                        {
                            ActS = 1;
                            switch (Skill)
                            {
                                case 1:
                                    anime.SetTrigger("ZS1c");
                                    break;
                                case 2:
                                    anime.SetTrigger("ZS2c");
                                    break;
                                case 3:
                                    anime.SetTrigger("ZS3c");
                                    break;
                            }
                        }
                    }

                    if (waittime >= 0.6f)
                    {
                        mode = 2;
                        ActS = 0;
                    }
                }
                else
                {
                    // Every skill walks the same ActS steps: 0 waits 0.1 s, 1 fires its animation,
                    // 2 does the action, and 3 cools down before ActC goes to 0. Skill and mode
                    // stay set after that. So if the unit is still near the camera and rPCAct() is
                    // 1, the next attack repeats this skill from step 0 without the wind-up. Only
                    // drifting more than 2 units away clears Skill.
                    if (Skill == 1)
                    {
                        if (ActS == 0)
                        {
                            waittime3 += Time.deltaTime;
                            if (waittime3 > 0.1f)
                            {
                                ActS = 1;
                                waittime3 = 0f;
                            }
                        }
                        else if (ActS == 1)
                        {
                            ActS = 2;
                            anime.SetTrigger("ZS1a");
                        }
                        else if (ActS == 2)
                        {
                            waittime2 += Time.deltaTime;
                            // After 0.25 s two arrows appear at the unit's x and y -0.5. They
                            // share a sideways push of 500 but get lifts of 50 and 100, so they
                            // fly on two arcs. Facing left mirrors the force and the sprite scale.
                            if (waittime2 > 0.25f)
                            {
                                GameObject ob = Instantiate(Arrow);
                                ob.transform.position = new Vector3(this.transform.position.x, -0.5f, 0);
                                GameObject ob2 = Instantiate(Arrow);
                                ob2.transform.position = new Vector3(this.transform.position.x, -0.5f, 0);
                                if (muki == 1)
                                {
                                    ob.GetComponent<Rigidbody2D>().AddForce(this.transform.right * 500f + this.transform.up * 50f);
                                    ob2.GetComponent<Rigidbody2D>().AddForce(this.transform.right * 500f + this.transform.up * 100f);
                                }
                                else
                                {
                                    ob.transform.localScale = new Vector3(-1f, 1f, 1f);
                                    ob.GetComponent<Rigidbody2D>().AddForce(this.transform.right * -500f + this.transform.up * 50f);
                                    ob2.transform.localScale = new Vector3(-1f, 1f, 1f);
                                    ob2.GetComponent<Rigidbody2D>().AddForce(this.transform.right * -500f + this.transform.up * 100f);
                                }

                                SE.playSE(2, this.transform.position.x);
                                ActS = 3;
                                waittime2 = 0f;
                            }
                        }
                        else
                        {
                            waittime3 += Time.deltaTime;
                            if (waittime3 > 0.75f)
                            {
                                ActS = 0;
                                ActC = 0;
                                waittime3 = 0f;
                            }
                        }
                    }
                    else if (Skill == 2)
                    {
                        if (ActS == 0)
                        {
                            waittime3 += Time.deltaTime;
                            if (waittime3 > 0.1f)
                            {
                                ActS = 1;
                                waittime3 = 0f;
                            }
                        }
                        else if (ActS == 1)
                        {
                            ActS = 2;
                            anime.SetTrigger("ZS2a");
                        }
                        else if (ActS == 2)
                        {
                            waittime2 += Time.deltaTime;
                            // Three SB objects share one upward push of 400 and spread out through
                            // sideways pushes of 100, 150 and 200, mirrored when facing left.
                            // Unlike the arrows, their scale is not flipped.
                            if (waittime2 > 0.45f)
                            {
                                GameObject ob = Instantiate(SB);
                                ob.transform.position = new Vector3(this.transform.position.x, -0.5f, 0);
                                GameObject ob2 = Instantiate(SB);
                                ob2.transform.position = new Vector3(this.transform.position.x, -0.5f, 0);
                                GameObject ob3 = Instantiate(SB);
                                ob3.transform.position = new Vector3(this.transform.position.x, -0.5f, 0);
                                if (muki == 1)
                                {
                                    ob.GetComponent<Rigidbody2D>().AddForce(this.transform.right * 100f + this.transform.up * 400f);
                                    ob2.GetComponent<Rigidbody2D>().AddForce(this.transform.right * 150f + this.transform.up * 400f);
                                    ob3.GetComponent<Rigidbody2D>().AddForce(this.transform.right * 200f + this.transform.up * 400f);
                                }
                                else
                                {
                                    ob.GetComponent<Rigidbody2D>().AddForce(this.transform.right * -100f + this.transform.up * 400f);
                                    ob2.GetComponent<Rigidbody2D>().AddForce(this.transform.right * -150f + this.transform.up * 400f);
                                    ob3.GetComponent<Rigidbody2D>().AddForce(this.transform.right * -200f + this.transform.up * 400f);
                                }

                                SE.playSE(10, this.transform.position.x);
                                ActS = 3;
                                waittime2 = 0f;
                            }
                        }
                        else
                        {
                            waittime3 += Time.deltaTime;
                            // This skill cools down for 1.5 s, the other two for 0.75 s.
                            if (waittime3 > 1.5f)
                            {
                                ActS = 0;
                                ActC = 0;
                                waittime3 = 0f;
                            }
                        }
                    }
                    else if (Skill == 3)
                    {
                        if (ActS == 0)
                        {
                            waittime3 += Time.deltaTime;
                            if (waittime3 > 0.1f)
                            {
                                ActS = 1;
                                waittime3 = 0f;
                            }
                        }
                        else if (ActS == 1)
                        {
                            ActS = 2;
                            anime.SetBool("ZS3a", true);
                            // While charging, the hit child ZC is moved to the "PC" layer, and it
                            // goes back to "FreeU" when the charge ends or is cut short by the walk
                            // to the map slot.
                            zc.gameObject.layer = LayerMask.NameToLayer("PC");
                        }
                        else if (ActS == 2)
                        {
                            if (muki == 1)
                            {
                                // While speed is under 10, the dash adds 400 per second of frame
                                // time in the facing direction. It uses a cap of 10 instead of the
                                // walking cap of 2 + rSPEEDp().
                                if (ri.velocity.magnitude < 10f)
                                {
                                    ri.AddForce(this.transform.right * 400f * Time.deltaTime);
                                }

                            }
                            else
                            {
                                if (ri.velocity.magnitude < 10f)
                                {
                                    ri.AddForce(this.transform.right * -400f * Time.deltaTime);
                                }

                            }

                            // A target set through getObj is hit 0.15 s later. Its tag picks the
                            // component whose getDame is called, an EF1 effect and sound 5 play,
                            // and AITE is cleared, so the next contact must be reported again.
                            if (AITE != null)
                            {
                                waittime3 += Time.deltaTime;
                                if (waittime3 > 0.15f)
                                {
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

                                    Instantiate(EF1).transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 0);

                                    SE.playSE(5, this.transform.position.x);

                                    waittime3 = 0f;
                                    AITE = null;
                                }
                            }

                            // The dash lasts 2 s of waittime2 whether or not anything was hit.
                            waittime2 += Time.deltaTime;
                            if (waittime2 > 2f)
                            {
                                zc.gameObject.layer = LayerMask.NameToLayer("FreeU");
                                ActS = 3;
                                waittime2 = 0f;
                                // A hit still counting down is dropped with the charge.
                                waittime3 = 0f;
                                AITE = null;
                                anime.SetBool("ZS3a", false);
                            }
                        }
                        else
                        {
                            waittime3 += Time.deltaTime;
                            if (waittime3 > 0.75f)
                            {
                                ActS = 0;
                                ActC = 0;
                                waittime3 = 0f;
                            }
                        }
                    }
                }
            }
            else
            {
                // Outside an attack, the unit runs toward the camera x when it is more than 2
                // units away. A skill left over from the last attack is ended with its "r"
                // trigger, and the frame returns, so the walk starts on the next one.
                if (Mathf.Abs(gs.rCameX() - this.transform.position.x) > 2f)
                {
                    if (Skill > 0)
                    {
                        switch (Skill)
                        {
                            case 1:
                                anime.SetTrigger("ZS1r");
                                break;
                            case 2:
                                anime.SetTrigger("ZS2r");
                                break;
                            case 3:
                                anime.SetTrigger("ZS3r");
                                break;
                        }

                        Skill = 0;
                        return;
                    }

                    if (gs.rCameX() - this.transform.position.x < 0)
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
                    // Once close enough, running stops, and an attack starts only while
                    // gs.rPCAct() is 1.
                    anime.SetBool("Zran", false);

                    if (gs.rPCAct() == 1)
                    {
                        ActC = 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Pushes left with 300 per second of frame time while speed is under 2 + gs.rSPEEDp(). At the
    /// cap no force is added and the facing does not flip, so a unit already moving fast to the
    /// right keeps facing right until it slows.
    /// </summary>
    void moveL()
    {
        anime.SetBool("Zran", true);

        if (ri.velocity.magnitude < 2f + gs.rSPEEDp())
        {
            ri.AddForce(this.transform.right * -300f * Time.deltaTime);

            if (muki == 1)
            {
                muki = 0;
                this.transform.localScale = new Vector3(-1f, 1f, 1f);
            }
        }
    }

    /// <summary>
    /// Mirror of moveL: it pushes right and turns to face right under the same speed cap.
    /// </summary>
    void moveR()
    {
        anime.SetBool("Zran", true);

        if (ri.velocity.magnitude < 2f + gs.rSPEEDp())
        {
            ri.AddForce(this.transform.right * 300f * Time.deltaTime);

            if (muki == 0)
            {
                muki = 1;
                this.transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }
    }

    /// <summary>
    /// A later call replaces the earlier target. AITE is read only during the dash, where it is
    /// cleared on a hit or when the dash ends.
    /// </summary>
    public void getObj(GameObject g)
    {
        // Only an enemy that the dash can hurt becomes its target, not the ground or a sensor.
        if (g.CompareTag("SURAIMU") || g.CompareTag("MMSURAIMU") || g.CompareTag("BIGSURAIMU") || g.CompareTag("SURAGI") || g.CompareTag("EnHous") || g.CompareTag("BB"))
        {
            AITE = g;
        }
    }

    /// <summary>
    /// Stores the unit number that is passed back to gs.freeChara when the unit leaves.
    /// </summary>
    public void setS(int a)
    {
        uN = a;
    }
}
