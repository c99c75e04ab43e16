/*
 * Drives a timed sequence for a sprite that shadows the player from a fixed side, with one mode
 * per phase in Update. It drifts down beside the player at 70% opacity and hovers. It then calls
 * in a run of Bom drops at y 15 that creep toward the player through setBom. Afterwards it rises,
 * reappears opaque at full size, sinks and hovers over the last drop column, and spawns two Ar
 * objects. Finally it reports that column to GameSys through goSkU and setFSs(0) and destroys
 * itself. BomX is the drop column shared by the modes and setBom, and Start fixes the side in RL
 * and RLx.
 */
using UnityEngine;

public class FS : MonoBehaviour
{
    GameSys gs;
    SpriteRenderer SR;
    GameObject pc;
    public GameObject Bom;
    private GameObject B1;
    private GameObject B2;
    private GameObject B3;
    public GameObject Ar;
    public GameObject Kisi;
    float waittime;
    /// <summary>
    /// mode is the current phase, 0 to 11; waittime is reset to 0 on each change, so each phase
    /// times itself from entry.
    /// </summary>
    int mode;
    /// <summary>
    /// Completed drop rounds; the fifth ends the bombing.
    /// </summary>
    int count;
    /// <summary>
    /// x of the latest Bom drop, set once in mode 1 from the player's position and then shifted by
    /// setBom, mode 7 and mode 11; after mode 1 it no longer follows the player.
    /// </summary>
    float BomX;

    /// <summary>
    /// RL is 1 when the object starts right of x 0 and stays 0 otherwise; RLx is the matching
    /// offset from the player, +3 on the right and -3 on the left.
    /// </summary>
    int RL;
    float RLx;

    // Use this for initialization
    void Start()
    {
        //初期設定
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        SR = gameObject.GetComponent<SpriteRenderer>();
        pc = GameObject.Find("PC");
        // The three child markers B1 to B3 start hidden and are shown one at a time while bombs
        // drop.
        B1 = transform.Find("FSB1").gameObject;
        B1.SetActive(false);
        B2 = transform.Find("FSB2").gameObject;
        B2.SetActive(false);
        B3 = transform.Find("FSB3").gameObject;
        B3.SetActive(false);

        // Starts at 70% alpha; mode 7 raises it to 1.
        Color color = SR.color;
        color.a = 0.7f;
        SR.color = color;

        // Objects on the right are mirrored with a negative x scale and stay at 0.3 scale until
        // mode 7 enlarges them to 1.
        if (transform.position.x > 0)
        {
            transform.localScale = new Vector3(-0.3f, 0.3f, 1f);
            RL = 1;
            RLx = 3.0f;
        }
        else
        {
            transform.localScale = new Vector3(0.3f, 0.3f, 1f);
            RLx = -3.0f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        switch (mode)
        {
            case 0://ふわふわ
                // Every mode up to 7 re-applies the player-relative x each frame; here the object
                // also sinks 0.5 units per second until it reaches y 3.
                transform.position = new Vector3(pc.transform.position.x + RLx, transform.position.y - (Time.deltaTime * 0.5f), 0.0f);
                if (transform.position.y <= 3.0f)
                {
                    mode = 1;
                    waittime = 0f;
                }
                break;

            case 1://一定時間待つ
                waittime += Time.deltaTime;
                // Holds at y 3 for 5 seconds.
                transform.position = new Vector3(pc.transform.position.x + RLx, 3.0f, 0.0f);
                if (waittime >= 5.0f)
                {
                    mode = 2;
                    waittime = 0f;
                    B1.SetActive(true);

                    // The first drop lands 6 units beyond the player on the object's own side,
                    // e.g. player at x 2 with RL 1 gives BomX 8.
                    if (RL == 1)
                    {
                        BomX = pc.transform.position.x + 6f;
                    }
                    else
                    {
                        BomX = pc.transform.position.x - 6f;
                    }
                    GameObject g = Instantiate(Bom);
                    g.transform.position = new Vector3(BomX, 15f, 0f);
                }
                break;

            case 2://ボム設置0.3秒後にチェンジ
                // Modes 2, 3 and 4 each last 0.3 seconds; modes 2 and 3 end with a drop and move
                // the visible marker from B1 to B2 to B3.
                waittime += Time.deltaTime;
                transform.position = new Vector3(pc.transform.position.x + RLx, 3.0f, 0.0f);
                if (waittime >= 0.3f)
                {
                    mode = 3;
                    waittime = 0f;
                    B1.SetActive(false);
                    B2.SetActive(true);
                    setBom();
                }
                break;

            case 3://ボム設置0.3秒後にチェンジ
                waittime += Time.deltaTime;
                transform.position = new Vector3(pc.transform.position.x + RLx, 3.0f, 0.0f);
                if (waittime >= 0.3f)
                {
                    mode = 4;
                    waittime = 0f;
                    B2.SetActive(false);
                    B3.SetActive(true);
                    setBom();
                }
                break;

            case 4://ボム設置0.3秒後にチェンジ
                waittime += Time.deltaTime;
                transform.position = new Vector3(pc.transform.position.x + RLx, 3.0f, 0.0f);
                // Ending mode 4 closes a round, and after the fifth round mode 6 replaces the mode
                // 5 just set. The first round drops in modes 1, 2 and 3, and each later round
                // drops in 5, 2 and 3. That gives 15 drops and 14 setBom shifts of 0.3, moving
                // BomX 4.2 toward the player: 8 becomes 3.8 in the example above.
                if (waittime >= 0.3f)
                {
                    mode = 5;
                    waittime = 0f;
                    B3.SetActive(false);
                    count += 1;
                    if (count >= 5)
                    {
                        mode = 6;
                    }
                }
                break;

            case 5:
                waittime += Time.deltaTime;
                transform.position = new Vector3(pc.transform.position.x + RLx, 3.0f, 0.0f);
                // waittime is at least 0 here, so mode 5 drops a bomb, shows B1 and returns to
                // mode 2 on its first frame.
                if (waittime >= 0.0f)
                {
                    mode = 2;
                    waittime = 0f;
                    B1.SetActive(true);
                    setBom();
                }
                break;

            case 6:
                waittime += Time.deltaTime;
                transform.position = new Vector3(pc.transform.position.x + RLx, 3.0f, 0.0f);
                // Pauses 3 seconds at hover height after the last drop.
                if (waittime >= 3.0f)
                {
                mode = 7;
                    waittime = 0f;
                }
                break;

            case 7://ふわふわ
                waittime += Time.deltaTime;
                // Rises 0.5 units per second for 5 seconds, 2.5 units in all.
                transform.position = new Vector3(pc.transform.position.x + RLx, transform.position.y + (Time.deltaTime * 0.5f), 0.0f);
                if (waittime >= 5.0f)
                {
                    mode = 8;
                    waittime = 0f;

                    // At the end of the rise the object becomes opaque and full size, mirrored on
                    // the right as in Start.
                    Color color = SR.color;
                    color.a = 1.0f;
                    SR.color = color;

                    if (RL == 1)
                    {
                        transform.localScale = new Vector3(-1f, 1f, 1f);
                    }
                    else
                    {
                        transform.localScale = new Vector3(1f, 1f, 1f);
                    }

                    // BomX moves 1.5 back toward the player's side, so 3.8 becomes 2.3 in the
                    // example; mode 11 reverses this before reporting.
                    if (RL == 1)
                    {
                        BomX -= 1.5f;
                    }
                    else
                    {
                        BomX += 1.5f;
                    }
                }

                break;
            case 8://ふわふわ
                // From here x follows BomX + RLx instead of the player, sinking 0.9 units per
                // second until y 2.
                transform.position = new Vector3(BomX + RLx, transform.position.y - (Time.deltaTime * 0.9f), 0.0f);
                if (transform.position.y <= 2.0f)
                {
                    mode = 9;
                    waittime = 0f;
                }
                break;

            case 9://一定時間待つ
                waittime += Time.deltaTime;
                // Holds at y 2 for 2 seconds.
                transform.position = new Vector3(BomX + RLx, 2.0f, 0.0f);
                if (waittime >= 2.0f)
                {
                    mode = 10;
                    waittime = 0f;
                }
                break;

            case 10://ふわふわ
                waittime += Time.deltaTime; ;
                // Rises 0.7 units per second for 7 seconds, then spawns two Ar objects 0.64 apart
                // around BomX at heights 4.6 and 5.0; on the left side both are mirrored.
                transform.position = new Vector3(BomX + RLx, transform.position.y + (Time.deltaTime * 0.7f), 0.0f);
                if (waittime >= 7.0f)
                {
                    mode = 11;
                    waittime = 0f;
                    GameObject g = Instantiate(Ar);
                    g.transform.position = new Vector3(BomX + 0.32f, 4.6f, 0.0f);
                    GameObject g2 = Instantiate(Ar);
                    g2.transform.position = new Vector3(BomX - 0.32f, 5.0f, 0.0f);

                    if (RL == 0)
                    {
                        g.transform.localScale = new Vector3(-1f, 1f, 1f);
                        g2.transform.localScale = new Vector3(-1f, 1f, 1f);
                    }
                }
                break;
            case 11:
                // No movement in this mode. After 3 seconds BomX shifts 1.5 outward again (2.3
                // back to 3.8 in the example) and is passed to goSkU, setFSs(0) is called, and the
                // object removes itself.
                waittime += Time.deltaTime;
                if (waittime >= 3f)
                {
                    if (RL == 1)
                    {
                        BomX += 1.5f;
                    }
                    else
                    {
                        BomX -= 1.5f;
                    }

                    gs.goSkU(BomX);
                    gs.setFSs(0);
                    Destroy(gameObject);
                }
                break;
        }
    }

    /// <summary>
    /// Moves BomX 0.3 toward the player's side (down for RL 1, up for RL 0) before spawning, so
    /// each drop lands closer than the one before; the mode 1 drop spawns without this shift.
    /// </summary>
    private void setBom()
    {
        if (RL == 1)
        {
            BomX -= 0.3f;
        }
        else
        {
            BomX += 0.3f;
        }

        GameObject g = Instantiate(Bom);
        g.transform.position = new Vector3(BomX, 15f, 0.0f);
    }
}
