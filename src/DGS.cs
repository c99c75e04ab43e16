/*
 * Animates one map tile from its value in GameSys. Start turns the x position into a tile index
 * and replays the entered pose if the tile already holds 2. Update then moves 1 to 2 with trigger
 * DGAt, and 3 to 0 with trigger DGA.
 */
using UnityEngine;

public class DGS : MonoBehaviour
{
    private GameSys gs;
    private Animator anime;
    private SEsys SE;

    private int MAPN;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        anime = GetComponent<Animator>();
        SE = Camera.main.gameObject.GetComponent<SEsys>();

        if (transform.position.x < 0)
        {
            // Tiles are 0.64 units wide. x = -1.0 gives floor(-1.5625) = -2, then -3, which is
            // read as slot 3 of the first table; x = 1.0 gives 1 + 1 = 2 in the second table.
            MAPN = Mathf.FloorToInt(transform.position.x * 100 / 64);
            MAPN = MAPN - 1;

            if (gs.rMAPHP(MAPN * -1) == 2)
            {
                anime.SetTrigger("DGAt");
            }
        }
        else
        {
            MAPN = Mathf.FloorToInt(transform.position.x * 100 / 64);
            MAPN = MAPN + 1;

            if (gs.rMAPHP2(MAPN) == 2)
            {
                anime.SetTrigger("DGAt");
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
                anime.SetTrigger("DGAt");
                gs.cMAPHP(MAPN * -1, 2);
            }
            else if (gs.rMAPHP(MAPN * -1) == 3)
            {
                anime.SetTrigger("DGA");
                gs.cMAPHP(MAPN * -1, 0);
            }
        }
        else
        {
            if (gs.rMAPHP2(MAPN) == 1)
            {
                anime.SetTrigger("DGAt");
                gs.cMAPHP2(MAPN, 2);
            }
            else if (gs.rMAPHP2(MAPN) == 3)
            {
                anime.SetTrigger("DGA");
                gs.cMAPHP2(MAPN, 0);
            }
        }
    }
}
