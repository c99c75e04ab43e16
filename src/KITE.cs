/*
 * Shows a sprite over one map slot, checking the slot every 10 seconds; once the slot's value is
 * neither 5 nor 100, it fades out over 2 seconds and destroys itself.
 */
using UnityEngine;

public class KITE : MonoBehaviour
{
    GameSys gs;
    SpriteRenderer SR;
    int MAPN;
    int mode;
    float waittime;

    // Use this for initialization
    void Start()
    {
        //初期設定
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        SR = gameObject.GetComponent<SpriteRenderer>();

        if (transform.position.x < 0f)
        {
            // Slot index from x in 0.64-unit steps, kept signed: a negative index selects the left
            // arrays, so x -2.0 gives -3, left slot 3.
            MAPN = Mathf.CeilToInt(transform.position.x * 100f / 64f);
        }
        else
        {
            MAPN = Mathf.FloorToInt(transform.position.x * 100f / 64f);
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (mode == 0)
        {
            waittime += Time.deltaTime;
            if (waittime >= 10)
            {
                waittime = 0f;
                if (MAPN < 0)
                {
                    if (gs.rMAPd(MAPN * -1) == 5 || gs.rMAPd(MAPN * -1) == 100)
                    { }
                    else
                    {
                        mode = 1;
                    }
                }
                else
                {
                    if (gs.rMAPd2(MAPN) == 5 || gs.rMAPd2(MAPN) == 100)
                    { }
                    else
                    {
                        mode = 1;
                    }
                }
            }
        }
        else
        {
            waittime += Time.deltaTime;
            // Alpha falls linearly from 1, e.g. to 0.75 after 0.5 seconds, and is clamped at 0 in
            // the last frame.
            float p = 1f - (waittime / 2f);
            Color color = SR.color;
            if (p < 0f)
                p = 0f;
            color.a = p;
            SR.color = color;
            if (waittime >= 2f)
            {
                Destroy(gameObject);
            }
        }
    }
}
