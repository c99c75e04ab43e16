/*
 * Animates a wall piece at a fixed x that rises from y -2.4 to -0.4. It sinks and rises again with
 * a new sprite when GameSys's Kabe slot under it changes to 12, and again when it changes to 13.
 * Start derives the slot and side from the object's own x, and a slot already at 12 or 13 skips
 * straight to the matching stage. waittime doubles as the y position throughout.
 */
using UnityEngine;

public class KABEb : MonoBehaviour
{
    GameSys gs;
    SpriteRenderer SR;
    public Sprite S1;
    public Sprite S2;

    int mode;
    int RL;
    int MAPN;
    /// <summary>
    /// waittime is the current y, starting at the low end and moving 1 unit per second, so each
    /// rise or sink takes 2 seconds.
    /// </summary>
    float waittime = -2.4f;

    // Use this for initialization
    void Start()
    {
        //初期設定

        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        SR = gameObject.GetComponent<SpriteRenderer>();

        // RL is 1 only for positive x; x 0 counts as left.
        if (transform.position.x > 0)
        {
            RL = 1;
        }
        if (transform.position.x < 0)
        {
            // A slot is 0.64 units wide, and left positions round toward zero and are made
            // positive. x -2.0 gives -3.125, ceiling -3, left slot 3; x 2.0 gives right slot 3.
            MAPN = Mathf.CeilToInt(transform.position.x * 100 / 64);
            MAPN *= -1;
        }
        else
        {
            MAPN = Mathf.FloorToInt(transform.position.x * 100 / 64);
        }

        if (RL == 0)
        {
            if (gs.rMAPKabe(MAPN) == 12)
            {
                SR.sprite = S1;
                mode = 3;
            }
        }
        else
        {
            if (gs.rMAPKabe2(MAPN) == 12)
            {
                SR.sprite = S1;
                mode = 3;
            }
        }

        // The 13 check runs second, so a slot already at 13 starts in mode 6 with S2 and only
        // finishes rising.
        if (RL == 0)
        {
            if (gs.rMAPKabe(MAPN) == 13)
            {
                SR.sprite = S2;
                mode = 6;
            }
        }
        else
        {
            if (gs.rMAPKabe2(MAPN) == 13)
            {
                SR.sprite = S2;
                mode = 6;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Modes 0 to 2 are skipped once passed. The separate blocks below let a mode set by one
        // block run its next stage in the same frame, e.g. mode 2 ending goes straight into the
        // mode 3 rise.
        if (mode != 7)
        {
            if (mode == 0)
            {
                waittime += Time.deltaTime;
                // The y is clamped before it is applied, so the piece never overshoots -0.4.
                if (waittime > -0.4f)
                {
                    waittime = -0.4f;
                }
                transform.position = new Vector3(transform.position.x, waittime, 0f);
                if (waittime >= -0.4f)
                {
                    mode = 1;
                }
            }
            else if (mode == 1)
            {
                // Mode 1 idles until the slot reads 12; mode 2 then sinks the piece and swaps to
                // S1 at the bottom.
                if (RL == 0)
                {
                    if (gs.rMAPKabe(MAPN) == 12)
                    {
                        mode = 2;
                    }
                }
                else
                {
                    if (gs.rMAPKabe2(MAPN) == 12)
                    {
                        mode = 2;
                    }
                }
            }
            else if (mode == 2)
            {
                waittime -= Time.deltaTime;
                if (waittime < -2.4f)
                {
                    waittime = -2.4f;
                }
                transform.position = new Vector3(transform.position.x, waittime, 0f);
                if (waittime <= -2.4f)
                {
                    SR.sprite = S1;
                    mode = 3;
                }
            }
        }

        if (mode == 3)
        {
            waittime += Time.deltaTime;
            if (waittime > -0.4f)
            {
                waittime = -0.4f;
            }
            transform.position = new Vector3(transform.position.x, waittime, 0f);
            if (waittime >= -0.4f)
            {
                mode = 4;
            }
        }
        else if (mode == 4)
        {
            // Mode 4 waits for 13; mode 5 sinks the piece and swaps to S2, then mode 6 rises, and
            // mode 7 ends all movement.
            if (RL == 0)
            {
                if (gs.rMAPKabe(MAPN) == 13)
                {
                    mode = 5;
                }
            }
            else
            {
                if (gs.rMAPKabe2(MAPN) == 13)
                {
                    mode = 5;
                }
            }
        }
        else if (mode == 5)
        {
            waittime -= Time.deltaTime;
            if (waittime < -2.4f)
            {
                waittime = -2.4f;
            }
            transform.position = new Vector3(transform.position.x, waittime, 0f);
            if (waittime <= -2.4f)
            {
                SR.sprite = S2;
                mode = 6;
            }
        }

        if (mode == 6)
        {
            waittime += Time.deltaTime;
            if (waittime > -0.4f)
            {
                waittime = -0.4f;
            }
            transform.position = new Vector3(transform.position.x, waittime, 0f);
            if (waittime >= -0.4f)
            {
                mode = 7;
            }
        }
    }
}
