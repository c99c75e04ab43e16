/*
 * Runs a long timed effect on one map tile. When GameSys marks the tile 1, NORO starts and the
 * value becomes 2. Every 0.5 seconds after that, the value counts up by one, spawning EF effects
 * until 30 and returning to 0 with NORO off at 2000.
 */
using UnityEngine;

public class FSPPP : MonoBehaviour
{
    private GameSys gs;
    private Animator anime;
    private SEsys SE;

    private int MAPN;
    int mode=0;

    float waittime;float Z;
    int First;
    public GameObject EF;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        anime = GetComponent<Animator>();
        SE = Camera.main.gameObject.GetComponent<SEsys>();

        // There is no ±1 offset here. x = -1.0 gives ceil(-1.5625) = -1 and x = 1.0 gives 1, while
        // x between -0.64 and 0 gives 0 and so reads the second table.
        if (transform.position.x < 0)
        {
            MAPN = Mathf.CeilToInt(transform.position.x * 100 / 64);
        }
        else
        {
            MAPN = Mathf.FloorToInt(transform.position.x * 100 / 64);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (MAPN < 0)
        {
            if (gs.rMAPHP(MAPN * -1) == 1)
            {
                anime.SetBool("NORO",true);
                gs.cMAPHP(MAPN * -1, 2);
            }else if(gs.rMAPHP(MAPN * -1) >= 2){
                waittime += Time.deltaTime;

                if (waittime > 0.5f)
                {
                    waittime = 0;
                    gs.cMAPHP(MAPN * -1, gs.rMAPHP(MAPN * -1) + 1);
                    // Each new effect sits 0.01 lower in Z than the last. Spawning covers values 3
                    // to 30, which makes 28 effects per run.
                    Z = Z - 0.01f;
                    if (gs.rMAPHP(MAPN * -1) <= 30)
                    {
                        GameObject star = Instantiate(EF);
                        star.transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, Z);
                    }
                    // Value 10 arrives 8 ticks, about 4 seconds, after the start. It calls
                    // setFScount once and plays sound 16 with 9999 as its second argument.
                    if (gs.rMAPHP(MAPN * -1) == 10)
                    {
                        gs.setFScount(1);
                        SE.playSE(16,9999);
                    }
                    // From 2 to 2000 is 1998 ticks, about 999 seconds.
                    if (gs.rMAPHP(MAPN * -1) == 2000)
                    {
                        gs.cMAPHP(MAPN * -1, 0);
                        anime.SetBool("NORO", false);
                    }
                }
            }
        }
        else
        {
            if (gs.rMAPHP2(MAPN) == 1)
            {
                anime.SetBool("NORO", true);
                gs.cMAPHP2(MAPN, 2);
            }else if(gs.rMAPHP2(MAPN) >= 2){
                waittime += Time.deltaTime;
                if (waittime > 0.5f)
                {

                    waittime = 0;
                    gs.cMAPHP2(MAPN, gs.rMAPHP2(MAPN) + 1);
                    Z = Z - 0.01f;
                    if (gs.rMAPHP2(MAPN) <= 30)
                    {
                        GameObject star = Instantiate(EF);
                        star.transform.position = new Vector3(transform.position.x - 0.05f, transform.position.y, Z);
                    }
                    if (gs.rMAPHP2(MAPN) == 10)
                    {
                        gs.setFScount(1);
                        SE.playSE(16,9999);
                    }
                    if (gs.rMAPHP2(MAPN) == 2000)
                    {
                        gs.cMAPHP2(MAPN, 0);
                        anime.SetBool("NORO", false);
                    }
                }
            }
        }
    }
}
