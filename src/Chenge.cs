/*
 * Drives a pop-up panel over a stage screen through a numbered state that it reads and writes with
 * TopGameSystem's rCCC and setCCC. State 1 disables the stage colliders and moves to 2, which
 * fades five button sprites and a backdrop in over about a third of a second, then enables the
 * buttons and returns to 0. State 5, set by the close button, hides everything and moves to 6,
 * which fades the panel out and restores the stage colliders. While the panel is open, Update
 * watches the shared option index, F and SUp for changes and shows the matching one of thirteen
 * animated objects, setting its trigger, bool and speed.
 */
using UnityEngine;

public class Chenge : MonoBehaviour
{
    TopGameSystem tgs;
    /// <summary>
    /// Scene objects found by name in Start whose BoxCollider2D is turned off while the panel is
    /// open, so clicks cannot reach them behind it.
    /// </summary>
    GameObject sta1;
    GameObject sta2;
    GameObject sta3;
    GameObject sta4;
    GameObject sta5;
    GameObject sta6;
    GameObject sta7;
    GameObject sta8;
    GameObject sta9;
    GameObject sta10;
    /// <summary>
    /// rb1 to rb5 are the panel's five buttons, whose sprites fade and whose colliders open and
    /// close with the panel; rb6 to rb18 are the thirteen per-option objects, shown one at a time
    /// for option indices 0 to 12.
    /// </summary>
    GameObject rb1;
    GameObject rb2;
    GameObject rb3;
    GameObject rb4;
    GameObject rb5;
    GameObject rb6;
    GameObject rb7;
    GameObject rb8;
    GameObject rb9;
    GameObject rb10;
    GameObject rb11;
    GameObject rb12;
    GameObject rb13;
    GameObject rb14;
    GameObject rb15;
    GameObject rb16;
    GameObject rb17;
    GameObject rb18;
    /// <summary>
    /// Animators of rb6 to rb18 in the same order, so a1 belongs to option 0 and a13 to option 12.
    /// </summary>
    Animator a1;
    Animator a2;
    Animator a3;
    Animator a4;
    Animator a5;
    Animator a6;
    Animator a7;
    Animator a8;
    Animator a9;
    Animator a10;
    Animator a11;
    Animator a12;
    Animator a13;
    /// <summary>
    /// RBack is the backdrop renderer and RS1 to RS5 belong to rb1 to rb5; all six are given the
    /// same color on every fade step.
    /// </summary>
    SpriteRenderer RBack;
    SpriteRenderer RS1;
    SpriteRenderer RS2;
    SpriteRenderer RS3;
    SpriteRenderer RS4;
    SpriteRenderer RS5;
    /// <summary>
    /// Seconds elapsed in the current fade; shared by fade-in and fade-out and reset to 0 when
    /// either one finishes.
    /// </summary>
    float Twait = 0;
    /// <summary>
    /// Last option index acted on; compared with rRopt each frame so that the object swap runs only
    /// on a change. It starts at 0, the same value as option 0.
    /// </summary>
    int RoptMEMO = 0;
    /// <summary>
    /// Last seen rF value; a difference from rF sets or clears the selected option's bool.
    /// </summary>
    int F = 0;
    /// <summary>
    /// Last seen rSUp value; a difference from rSUp re-applies the selected animator's speed.
    /// </summary>
    int RUp = 0;
    /// <summary>
    /// 1 from state 1 until the fade-out ends; the option, speed and F watchers below run only
    /// while it is 1.
    /// </summary>
    int Rmode = 0;

    // Start is called before the first frame update
    void Start()
    {
        // Every lookup here uses GameObject.Find, so each named object must exist and be active
        // when Start runs; otherwise the following GetComponent or SetActive calls throw
        // NullReferenceException.
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        sta1 = GameObject.Find("sta1");
        sta2 = GameObject.Find("sta2");
        sta3 = GameObject.Find("sta3");
        sta4 = GameObject.Find("sta4");
        sta5 = GameObject.Find("sta5");
        sta6 = GameObject.Find("staex1");
        sta7 = GameObject.Find("staex2");
        sta8 = GameObject.Find("staex3");
        sta9 = GameObject.Find("RouyaB");
        sta10 = GameObject.Find("Exit");
        RBack = GameObject.Find("Rbreak").GetComponent<SpriteRenderer>();
        rb1 = GameObject.Find("Rexit");
        rb2 = GameObject.Find("RF");
        rb3 = GameObject.Find("Rr");
        rb4 = GameObject.Find("Rl");
        rb5 = GameObject.Find("RS");
        // Each per-option object is found before it is deactivated, because GameObject.Find does
        // not return inactive objects. All of them start hidden and only the selected one is shown
        // later.
        rb6 = GameObject.Find("KAr0");
        rb6.SetActive(false);
        rb7 = GameObject.Find("KKen0");
        rb7.SetActive(false);
        rb8 = GameObject.Find("KKono0");
        rb8.SetActive(false);
        rb9 = GameObject.Find("KMu0");
        rb9.SetActive(false);
        rb10 = GameObject.Find("KRo0");
        rb10.SetActive(false);
        rb11 = GameObject.Find("OAr0");
        rb11.SetActive(false);
        rb12 = GameObject.Find("OKen0");
        rb12.SetActive(false);
        rb13 = GameObject.Find("OKono0");
        rb13.SetActive(false);
        rb14 = GameObject.Find("BBB1");
        rb14.SetActive(false);
        rb15 = GameObject.Find("BBB2");
        rb15.SetActive(false);
        rb16 = GameObject.Find("OHime0");
        rb16.SetActive(false);
        rb17 = GameObject.Find("OMaya0");
        rb17.SetActive(false);
        rb18 = GameObject.Find("O2Maya0");
        rb18.SetActive(false);
        // GetComponent still works on the deactivated objects, so the animators are cached now and
        // can be used whether their objects are hidden or shown.
        a1 = rb6.GetComponent<Animator>();
        a2 = rb7.GetComponent<Animator>();
        a3 = rb8.GetComponent<Animator>();
        a4 = rb9.GetComponent<Animator>();
        a5 = rb10.GetComponent<Animator>();
        a6 = rb11.GetComponent<Animator>();
        a7 = rb12.GetComponent<Animator>();
        a8 = rb13.GetComponent<Animator>();
        a9 = rb14.GetComponent<Animator>();
        a10 = rb15.GetComponent<Animator>();
        a11 = rb16.GetComponent<Animator>();
        a12 = rb17.GetComponent<Animator>();
        a13 = rb18.GetComponent<Animator>();

        RS1 = rb1.GetComponent<SpriteRenderer>();
        RS2 = rb2.GetComponent<SpriteRenderer>();
        RS3 = rb3.GetComponent<SpriteRenderer>();
        RS4 = rb4.GetComponent<SpriteRenderer>();
        RS5 = rb5.GetComponent<SpriteRenderer>();

        // The buttons start unclickable and are enabled only when the fade-in completes.
        rb1.GetComponent<BoxCollider2D>().enabled = false;
        rb2.GetComponent<BoxCollider2D>().enabled = false;
        rb3.GetComponent<BoxCollider2D>().enabled = false;
        rb4.GetComponent<BoxCollider2D>().enabled = false;
        rb5.GetComponent<BoxCollider2D>().enabled = false;


        // Color is a struct, so c is a copy. All six renderers receive RS1's RGB with alpha 0, not
        // just a zero alpha on their own color, which makes the panel invisible at start.
        Color c = RS1.color;
        c.a = 0;
        RS1.color = c;
        RS2.color = c;
        RS3.color = c;
        RS4.color = c;
        RS5.color = c;
        RBack.color = c;
    }

    // Update is called once per frame
    void Update()
    {
        // State 1 is handled only once, because setCCC(2) moves the state on. The fade starts on
        // the next frame, since the else-if below is not re-checked in this frame.
        if(tgs.rCCC() == 1)
        {
            tgs.setCCC(2);
            // Stage colliders are turned off so clicks under the panel do not reach them. sta2 to
            // sta7 are touched only when their rStaC flag is 1, and the closing branch uses the
            // same checks, so a collider left alone here is also left alone there as long as the
            // flags do not change while the panel is open.
            sta1.GetComponent<BoxCollider2D>().enabled = false;
            if(tgs.rStaC(1) == 1)
            {
                sta2.GetComponent<BoxCollider2D>().enabled = false;
            }
            if (tgs.rStaC(2) == 1)
            {
                sta3.GetComponent<BoxCollider2D>().enabled = false;
            }
            if (tgs.rStaC(3) == 1)
            {
                sta4.GetComponent<BoxCollider2D>().enabled = false;
            }
            if (tgs.rStaC(4) == 1)
            {
                sta5.GetComponent<BoxCollider2D>().enabled = false;
            }
            if (tgs.rStaC(1) == 1)
            {
                sta6.GetComponent<BoxCollider2D>().enabled = false;
            }
            if (tgs.rStaC(1) == 1)
            {
                sta7.GetComponent<BoxCollider2D>().enabled = false;
            }
            sta9.GetComponent<BoxCollider2D>().enabled = false;
            sta10.GetComponent<BoxCollider2D>().enabled = false;
            // Setting Rmode before the fade lets the option watcher below run during the fade-in.
            Rmode = 1;


        }
        else if (tgs.rCCC() == 2)
        {
            // Fade-in: alpha grows at 3 per second and is clamped to 1. For example, 0.2 s gives
            // 0.6, and 0.34 s gives 1.02, which is clamped to 1.
            Twait += Time.deltaTime;
            float Alp = Twait*3;
            Color c = RS1.color;
            if (Alp > 1)
            {
                Alp = 1;
            }
            c.a = Alp;
            RS1.color = c;
            RS2.color = c;
            RS3.color = c;
            RS4.color = c;
            RS5.color = c;
            RBack.color = c;

            // 0.34 s is just past the 1/3 s at which alpha reaches 1, so the last fade frame draws
            // the panel fully opaque before the state returns to 0.
            if (Twait >= 0.34f)
            {
                tgs.setCCC(0);
                Twait = 0;
                rb1.GetComponent<BoxCollider2D>().enabled = true;
                rb2.GetComponent<BoxCollider2D>().enabled = true;
                rb3.GetComponent<BoxCollider2D>().enabled = true;
                rb4.GetComponent<BoxCollider2D>().enabled = true;
                rb5.GetComponent<BoxCollider2D>().enabled = true;
                // On a first opening with option 0 selected, RoptMEMO already equals rRopt, so the
                // change check below never shows rb6; this line shows it.
                rb6.SetActive(true);
            }
        }
        // State 5 comes from the close button. Like state 1 it is handled once, and the fade-out
        // begins on the next frame. The buttons lose their colliders at once so they cannot be
        // clicked during the fade, and every per-option object is hidden.
        if (tgs.rCCC() == 5)
        {
            tgs.setCCC(6);
            rb1.GetComponent<BoxCollider2D>().enabled = false;
            rb2.GetComponent<BoxCollider2D>().enabled = false;
            rb3.GetComponent<BoxCollider2D>().enabled = false;
            rb4.GetComponent<BoxCollider2D>().enabled = false;
            rb5.GetComponent<BoxCollider2D>().enabled = false;
            rb6.SetActive(false);
            rb7.SetActive(false);
            rb8.SetActive(false);
            rb9.SetActive(false);
            rb10.SetActive(false);
            rb11.SetActive(false);
            rb12.SetActive(false);
            rb13.SetActive(false);
            rb14.SetActive(false);
            rb15.SetActive(false);
            rb16.SetActive(false);
            rb17.SetActive(false);
            rb18.SetActive(false);

        }
        else if (tgs.rCCC() == 6)
        {
            // Fade-out mirrors the fade-in with alpha = 1 - 3 × Twait, clamped at 0. For example,
            // 0.2 s gives 0.4, and 0.34 s gives -0.02, which is clamped to 0.
            Twait += Time.deltaTime;
            float Alp = 1-Twait * 3;
            Color c = RS1.color;
            if (Alp < 0)
            {
                Alp = 0;
            }
            c.a = Alp;
            RS1.color = c;
            RS2.color = c;
            RS3.color = c;
            RS4.color = c;
            RS5.color = c;
            RBack.color = c;
            if (Twait >= 0.34f)
            {
                // Closing ends here: the option watcher stops and the stage colliders are restored
                // using the same rStaC checks as when opening.
                Rmode = 0;
                tgs.setCCC(0);
                Twait = 0;
                sta1.GetComponent<BoxCollider2D>().enabled = true;
                if (tgs.rStaC(1) == 1)
                {
                    sta2.GetComponent<BoxCollider2D>().enabled = true;
                }
                if (tgs.rStaC(2) == 1)
                {
                    sta3.GetComponent<BoxCollider2D>().enabled = true;
                }
                if (tgs.rStaC(3) == 1)
                {
                    sta4.GetComponent<BoxCollider2D>().enabled = true;
                }
                if (tgs.rStaC(4) == 1)
                {
                    sta5.GetComponent<BoxCollider2D>().enabled = true;
                }
                if (tgs.rStaC(1) == 1)
                {
                    sta6.GetComponent<BoxCollider2D>().enabled = true;
                }
                if (tgs.rStaC(1) == 1)
                {
                    sta7.GetComponent<BoxCollider2D>().enabled = true;
                }
                sta9.GetComponent<BoxCollider2D>().enabled = true;
                sta10.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
        // Option watcher, active from the start of the fade-in to the end of the fade-out. Each of
        // its three parts compares a cached value with TopGameSystem and acts only on a
        // difference, so its work runs once per change rather than every frame.
        if (Rmode == 1)
        {
            if (RoptMEMO != tgs.rRopt())
            {
                RoptMEMO = tgs.rRopt();
                // All thirteen objects are hidden first, so afterwards exactly one is visible for
                // rRopt 0 to 12 and none for any other value.
                rb6.SetActive(false);
                rb7.SetActive(false);
                rb8.SetActive(false);
                rb9.SetActive(false);
                rb10.SetActive(false);
                rb11.SetActive(false);
                rb12.SetActive(false);
                rb13.SetActive(false);
                rb14.SetActive(false);
                rb15.SetActive(false);
                rb16.SetActive(false);
                rb17.SetActive(false);
                rb18.SetActive(false);
                // Option n shows rb(n+6); for example, option 3 shows rb9. For options 8, 11 and
                // 12 the object's trigger fires only when rStaC(5) is 1, and for options 9 and 10
                // only when rHAIBOKU() is 1. The other options show their object without a
                // trigger.
                switch (tgs.rRopt())
                {
                    case 0:
                        rb6.SetActive(true);
                        break;
                    case 1:
                        rb7.SetActive(true);
                        break;
                    case 2:
                        rb8.SetActive(true);
                        break;
                    case 3:
                        rb9.SetActive(true);
                        break;
                    case 4:
                        rb10.SetActive(true);
                        break;
                    case 5:
                        rb11.SetActive(true);
                        break;
                    case 6:
                        rb12.SetActive(true);
                        break;
                    case 7:
                        rb13.SetActive(true);
                        break;
                    case 8:
                        rb14.SetActive(true);
                        if (tgs.rStaC(5) == 1)
                        {
                            a9.SetTrigger("Rou9A");
                        }
                        break;
                    case 9:
                        rb15.SetActive(true);
                        if (tgs.rHAIBOKU() == 1)
                        {
                            a10.SetTrigger("Rou10A");
                        }
                        break;
                    case 10:
                        rb16.SetActive(true);
                        if (tgs.rHAIBOKU() == 1)
                        {
                            a11.SetTrigger("Rou11A");
                        }
                        break;
                    case 11:
                        rb17.SetActive(true);
                        if (tgs.rStaC(5) == 1)
                        {
                            a12.SetTrigger("Rou12A");
                        }
                        break;
                    case 12:
                        rb18.SetActive(true);
                        if (tgs.rStaC(5) == 1)
                        {
                            a13.SetTrigger("Rou13A");
                        }
                        break;
                }
            }
            // A change of rSUp sets the selected option's animator speed to 1.5 when rSUp is 1 and
            // to 1 otherwise. Animators of the other options keep whatever speed they had.
            if (RUp != tgs.rSUp())
            {
                RUp = tgs.rSUp();
                if (tgs.rSUp() == 1)
                {
                    switch (tgs.rRopt())
                    {
                        case 0:
                            a1.speed = 1.5f;
                            break;
                        case 1:
                            a2.speed = 1.5f;
                            break;
                        case 2:
                            a3.speed = 1.5f;
                            break;
                        case 3:
                            a4.speed = 1.5f;
                            break;
                        case 4:
                            a5.speed = 1.5f;
                            break;
                        case 5:
                            a6.speed = 1.5f;
                            break;
                        case 6:
                            a7.speed = 1.5f;
                            break;
                        case 7:
                            a8.speed = 1.5f;
                            break;
                        case 8:
                            a9.speed = 1.5f;
                            break;
                        case 9:
                            a10.speed = 1.5f;
                            break;
                        case 10:
                            a11.speed = 1.5f;
                            break;
                        case 11:
                            a12.speed = 1.5f;
                            break;
                        case 12:
                            a13.speed = 1.5f;
                            break;
                    }
                }
                else
                {
                    switch (tgs.rRopt())
                    {
                        case 0:
                            a1.speed = 1;
                            break;
                        case 1:
                            a2.speed = 1;
                            break;
                        case 2:
                            a3.speed = 1;
                            break;
                        case 3:
                            a4.speed = 1;
                            break;
                        case 4:
                            a5.speed = 1;
                            break;
                        case 5:
                            a6.speed = 1;
                            break;
                        case 6:
                            a7.speed = 1;
                            break;
                        case 7:
                            a8.speed = 1;
                            break;
                        case 8:
                            a9.speed = 1;
                            break;
                        case 9:
                            a10.speed = 1;
                            break;
                        case 10:
                            a11.speed = 1;
                            break;
                        case 11:
                            a12.speed = 1;
                            break;
                        case 12:
                            a13.speed = 1;
                            break;
                    }
                }
            }
            // A change of rF sets the selected animator's Rou bool (for example Rou4 on a4 for
            // option 3) to whether rF is 1. When the bool is turned on, the speed is reset to 1
            // and raised to 1.5 if rSUp is 1, so it matches rSUp at that moment. Options 1 and 7
            // have no case in either switch, so for them this change does nothing.
            if (F != tgs.rF())
            {
                F = tgs.rF();
                if (tgs.rF() == 1)
                {
                    switch (tgs.rRopt())
                    {
                        case 0:
                            a1.speed = 1;
                            a1.SetBool("Rou1", true);
                            if (tgs.rSUp() == 1)
                            {
                                a1.speed = 1.5f;
                            }
                            break;
                        case 2:
                            a3.speed = 1;
                            a3.SetBool("Rou3", true);
                            if (tgs.rSUp() == 1)
                            {
                                a3.speed = 1.5f;
                            }
                            break;
                        case 3:
                            a4.speed = 1;
                            a4.SetBool("Rou4", true);
                            if (tgs.rSUp() == 1)
                            {
                                a4.speed = 1.5f;
                            }
                            break;
                        case 4:
                            a5.speed = 1;
                            a5.SetBool("Rou5", true);
                            if (tgs.rSUp() == 1)
                            {
                                a5.speed = 1.5f;
                            }
                            break;
                        case 5:
                            a6.speed = 1;
                            a6.SetBool("Rou6", true);
                            if (tgs.rSUp() == 1)
                            {
                                a6.speed = 1.5f;
                            }
                            break;
                        case 6:
                            a7.speed = 1;
                            a7.SetBool("Rou7", true);
                            if (tgs.rSUp() == 1)
                            {
                                a7.speed = 1.5f;
                            }
                            break;
                        case 8:
                            a9.speed = 1;
                            a9.SetBool("Rou9", true);
                            if (tgs.rSUp() == 1)
                            {
                                a9.speed = 1.5f;
                            }
                            break;
                        case 9:
                            a10.speed = 1;
                            a10.SetBool("Rou10", true);
                            if (tgs.rSUp() == 1)
                            {
                                a10.speed = 1.5f;
                            }
                            break;
                        case 10:
                            a11.speed = 1;
                            a11.SetBool("Rou11", true);
                            if (tgs.rSUp() == 1)
                            {
                                a11.speed = 1.5f;
                            }
                            break;
                        case 11:
                            a12.speed = 1;
                            a12.SetBool("Rou12", true);
                            if (tgs.rSUp() == 1)
                            {
                                a12.speed = 1.5f;
                            }
                            break;
                        case 12:
                            a13.speed = 1;
                            a13.SetBool("Rou13", true);
                            if (tgs.rSUp() == 1)
                            {
                                a13.speed = 1.5f;
                            }
                            break;
                    }
                }
                else
                {
                    // Turning the bool off only clears it and leaves the animator's speed as it
                    // is.
                    switch (tgs.rRopt())
                    {
                        case 0:
                            a1.SetBool("Rou1", false);
                            break;
                        case 2:
                            a3.SetBool("Rou3", false);
                            break;
                        case 3:
                            a4.SetBool("Rou4", false);
                            break;
                        case 4:
                            a5.SetBool("Rou5", false);
                            break;
                        case 5:
                            a6.SetBool("Rou6", false);
                            break;
                        case 6:
                            a7.SetBool("Rou7", false);
                            break;
                        case 8:
                            a9.SetBool("Rou9", false);
                            break;
                        case 9:
                            a10.SetBool("Rou10", false);
                            break;
                        case 10:
                            a11.SetBool("Rou11", false);
                            break;
                        case 11:
                            a12.SetBool("Rou12", false);
                            break;
                        case 12:
                            a13.SetBool("Rou13", false);
                            break;
                    }
                }
            }
        }
    }
}
