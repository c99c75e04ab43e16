/*
 * Moves a fixed 0.2 units up each frame for the first half second, then 0.4 right and 0.4 down
 * each frame until 5.5 seconds, then calls gs.setEnemylevel(1) and destroys itself; the steps are
 * per frame, not per second.
 */
using UnityEngine;

public class EFgetR : MonoBehaviour
{
    GameSys gs;
    private float s = 0.1f;
    float waittime = 0;
    int EnLevel = 1;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
    }

    void Update()
    {
        waittime += Time.deltaTime;
        if (waittime <= 0.5f)
        {
            transform.Translate(0, 0.2f, 0);
        }
        else if(waittime > 0.5f && waittime <= 5.5f)
        {
            transform.Translate(0.4f, -0.4f, 0);
        }
        else if (waittime > 5.5f)
        {
            gs.setEnemylevel(1);
            Destroy(gameObject);
        }
    }
    public void setS(int a)
    {
        EnLevel = a;
    }

}
