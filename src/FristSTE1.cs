/*
 * Once TopGameSystem's rStaStar becomes nonzero, waits one second. Then, on stage 1 only, it
 * pauses the game through GameSys and spawns PH, and destroys itself, so this happens at most
 * once.
 */
using UnityEngine;

public class FristSTE1 : MonoBehaviour
{
    public GameObject PH;
    TopGameSystem tgs;
    GameSys gs;
    float waittime;

    
    void Start()
    {
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
    }

    void Update()
    {
        if (tgs.rStaStar() != 0)
        {
            waittime += Time.deltaTime;
            if(waittime >= 1)
            {
                if (tgs.rNowStage() == 1){
                    gs.pauseCall();
                    Instantiate(PH);
                }

                Destroy(this.gameObject);
            }
        }
    }
}
