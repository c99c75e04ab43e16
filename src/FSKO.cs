/*
 * Watches one map slot whose signed index arrives through setS: a negative index selects GameSys's
 * left arrays, a positive one the right arrays. While the slot holds 25, 33 or 100, it waits for
 * the slot's HP to reach at least 1 and then fall back to 0. It then stops the FSt animation,
 * notifies TopGameSystem, stamps 33 over eight slots around it, calls pYAGURAar four times and
 * sets the slot's YAGURA count to 4. Once that count reaches 0 it floats up for 7 seconds, clears
 * the eight slots to 0, calls setFScount and destroys itself.
 */
using UnityEngine;

public class FSKO : MonoBehaviour
{
    TopGameSystem tgs;
    GameSys gs;
    Animator anime;
    /// <summary>
    /// Signed slot index from setS; at 0, the default before setS, Update does nothing.
    /// </summary>
    int MAPN;
    int mode;
    float waittime;

    // Use this for initialization
    void Start()
    {
        //初期設定
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        anime = GetComponent<Animator>();

        // FSt plays from creation until the slot's HP falls back to 0.
        anime.SetBool("FSt", true);
    }

    // Update is called once per frame
    void Update()
    {
        if (MAPN != 0)
        {
            if (MAPN < 0)
            {
                // Every frame, any other value in the slot zeroes its HP and removes this object;
                // Destroy takes effect at the end of the frame, so the mode switch below still
                // runs once.
                if (gs.rMAPd(MAPN * -1) == 25 || gs.rMAPd(MAPN * -1) == 33 || gs.rMAPd(MAPN * -1) == 100)
                { }
                else
                {
                    gs.cMAPHP(MAPN * -1, 0);
                    Destroy(gameObject);
                }
            }
            else
            {
                if (gs.rMAPd2(MAPN) == 25 || gs.rMAPd2(MAPN) == 33 || gs.rMAPd2(MAPN) == 100)
                { }
                else
                {
                    gs.cMAPHP2(MAPN, 0);
                    Destroy(gameObject);
                }
            }

            switch (mode)
            {
                // Modes 0 and 1 detect a rise and then a fall: HP must first reach 1 or more, so a
                // slot that starts at 0 does not trigger at once.
                case 0:
                    if (MAPN < 0)
                    {
                        if (gs.rMAPHP(MAPN * -1) >= 1)
                            mode = 1;
                    }
                    else
                    {
                        if (gs.rMAPHP2(MAPN) >= 1)
                            mode = 1;
                    }
                    break;

                case 1:
                    if (MAPN < 0)
                    {
                        if (gs.rMAPHP(MAPN * -1) == 0)
                            mode = 2;
                    }
                    else
                    {
                        if (gs.rMAPHP2(MAPN) == 0)
                            mode = 2;
                    }
                    break;

                case 2:
                    anime.SetBool("FSt", false);
                    tgs.setFSon(1);
                    mode = 3;
                    if (MAPN < 0)
                    {
                        // The eight slots run from 4 below to 3 above the index; for MAPN -10 that
                        // is left slots 6 to 13.
                        gs.MAPd(MAPN * -1 - 4, 33);
                        gs.MAPd(MAPN * -1 - 3, 33);
                        gs.MAPd(MAPN * -1 - 2, 33);
                        gs.MAPd(MAPN * -1 - 1, 33);
                        gs.MAPd(MAPN * -1 + 0, 33);
                        gs.MAPd(MAPN * -1 + 1, 33);
                        gs.MAPd(MAPN * -1 + 2, 33);
                        gs.MAPd(MAPN * -1 + 3, 33);
                    }
                    else
                    {
                        gs.MAPd2(MAPN - 4, 33);
                        gs.MAPd2(MAPN - 3, 33);
                        gs.MAPd2(MAPN - 2, 33);
                        gs.MAPd2(MAPN - 1, 33);
                        gs.MAPd2(MAPN + 0, 33);
                        gs.MAPd2(MAPN + 1, 33);
                        gs.MAPd2(MAPN + 2, 33);
                        gs.MAPd2(MAPN + 3, 33);
                    }

                    // Four pYAGURAar calls are made and the slot's YAGURA count is set to 4; mode
                    // 3 waits until GameSys reports that count at 0.
                    gs.pYAGURAar();
                    gs.pYAGURAar();
                    gs.pYAGURAar();
                    gs.pYAGURAar();
                    if (MAPN < 0)
                        gs.cMAPYAGURA(MAPN * -1, 4);
                    else
                        gs.cMAPYAGURA2(MAPN, 4);
                    break;

                case 3:
                    if (MAPN < 0)
                    {
                        if (gs.rMAPYAGURA(MAPN * -1) == 0)
                            mode = 4;
                    }
                    else
                    {
                        if (gs.rMAPYAGURA2(MAPN) == 0)
                            mode = 4;
                    }
                    break;

                case 4:
                    waittime += Time.deltaTime;
                    // Moves up 1 unit per second for 7 seconds, then writes 0 into the same eight
                    // slots that mode 2 stamped with 33.
                    transform.Translate(0f, Time.deltaTime * 1, 0f);
                    if (waittime >= 7f)
                    {
                        if (MAPN < 0)
                        {
                            gs.MAPd(MAPN * -1 - 4, 0);
                            gs.MAPd(MAPN * -1 - 3, 0);
                            gs.MAPd(MAPN * -1 - 2, 0);
                            gs.MAPd(MAPN * -1 - 1, 0);
                            gs.MAPd(MAPN * -1 + 0, 0);
                            gs.MAPd(MAPN * -1 + 1, 0);
                            gs.MAPd(MAPN * -1 + 2, 0);
                            gs.MAPd(MAPN * -1 + 3, 0);
                        }
                        else
                        {
                            gs.MAPd2(MAPN - 4, 0);
                            gs.MAPd2(MAPN - 3, 0);
                            gs.MAPd2(MAPN - 2, 0);
                            gs.MAPd2(MAPN - 1, 0);
                            gs.MAPd2(MAPN + 0, 0);
                            gs.MAPd2(MAPN + 1, 0);
                            gs.MAPd2(MAPN + 2, 0);
                            gs.MAPd2(MAPN + 3, 0);
                        }
                        // setFScount(1) is sent once, just before removal.
                        gs.setFScount(1);
                        Destroy(gameObject);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Must be called after creation for anything to happen; a negative value selects the left
    /// arrays, and its absolute value is the slot.
    /// </summary>
    public void setS(int a)
    {
        MAPN = a;
    }
}
