/*
 * Animates one map tile through a cycle kept in GameSys. Value 1 becomes 2 with Zt1. Value 3 plays
 * Zt2, waits 5 seconds and becomes 4 with Zt3, and value 5 plays Zt4 and returns to 0. Values 2
 * and 4 are resting states changed elsewhere, and Start replays the triggers to reach them when
 * the tile already holds one.
 */
using UnityEngine;

public class ZKYUS : MonoBehaviour
{
    private GameSys gs;
    private Animator anime;
    private SEsys SE;
    private int MAPN;
    private float waittime;int SS;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        anime = GetComponent<Animator>();
        SE = Camera.main.gameObject.GetComponent<SEsys>();

        if (transform.position.x < 0)
        {
            // x = -1.0 gives ceil(-1.5625) = -1, then -2, which is slot 2 of the first table. Any
            // negative x maps to -1 or lower, so Update picks the same table as Start.
            MAPN = Mathf.CeilToInt(transform.position.x * 100 / 64);
            MAPN = MAPN - 1;

            if (gs.rMAPHP(MAPN * -1) == 2)
            {
                anime.SetTrigger("Zt1");
            }
            if (gs.rMAPHP(MAPN * -1) == 4)
            {
                anime.SetTrigger("Zt1");
                anime.SetTrigger("Zt2");
                anime.SetTrigger("Zt3");
            }
        }
        else
        {
            // x = 1.0 gives 1 + 1 = 2 in the second table.
            MAPN = Mathf.FloorToInt(transform.position.x * 100 / 64);
            MAPN = MAPN + 1;

            if (gs.rMAPHP2(MAPN) == 2)
            {
                anime.SetTrigger("Zt1");
            }
            if (gs.rMAPHP2(MAPN) == 4)
            {
                anime.SetTrigger("Zt1");
                anime.SetTrigger("Zt2");
                anime.SetTrigger("Zt3");
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (MAPN < 0)
        {
            if (gs.rMAPHP(MAPN * -1) == 1)
            {
                anime.SetTrigger("Zt1");
                gs.cMAPHP(MAPN * -1, 2);
            }
            else if (gs.rMAPHP(MAPN * -1) == 3)
            {
                // SS stops Zt2 from firing on every frame of the 5-second wait. It is cleared with
                // the timer, so the next cycle fires Zt2 again.
                if(SS == 0){
                    SS = 1;
                    anime.SetTrigger("Zt2");
                }
                waittime += Time.deltaTime;
                if (waittime >= 5f)
                {
                    SS = 0;
                    waittime = 0;
                    anime.SetTrigger("Zt3");
                    gs.cMAPHP(MAPN * -1, 4);
                }
            }
            else if (gs.rMAPHP(MAPN * -1) == 5)
            {
                anime.SetTrigger("Zt4");
                gs.cMAPHP(MAPN * -1, 0);
            }
        }
        else
        {
            if (gs.rMAPHP2(MAPN) == 1)
            {
                anime.SetTrigger("Zt1");
                gs.cMAPHP2(MAPN, 2);
            }
            else if (gs.rMAPHP2(MAPN) == 3)
            {
                if(SS == 0){
                    SS = 1;
                    anime.SetTrigger("Zt2");
                }
                waittime += Time.deltaTime;
                if (waittime >= 5f)
                {
                    SS = 0;
                    waittime = 0;
                    anime.SetTrigger("Zt3");
                    gs.cMAPHP2(MAPN, 4);
                }
            }
            else if (gs.rMAPHP2(MAPN) == 5)
            {
                anime.SetTrigger("Zt4");
                gs.cMAPHP2(MAPN, 0);
            }
        }
    }
}
