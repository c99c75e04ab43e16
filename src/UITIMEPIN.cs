/*
 * Once a second, moves this pin along x using gs.rtime() and gs.rDaytime(), with y fixed at 330.
 * The first move comes only after a second has passed.
 */
using UnityEngine;

public class UITIMEPIN : MonoBehaviour
{
    GameSys gs;

    RectTransform pin;

    float waittime;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        pin = this.GetComponent<RectTransform>();
    }

    void Update()
    {
        waittime += Time.deltaTime;
        if (waittime >= 1)
        {
            waittime = 0f;

            // One unit of x per 5 of rtime, rounded down. For example, rtime 150 gives a = 30, and
            // in period 2 x is -616 + 30 + 60 = -526. Periods other than 0 to 3 leave the pin
            // where it is.
            int a = Mathf.FloorToInt(gs.rtime() / 5f);
            // Periods 1, 2, 3 and 0 (dawn) take offsets 0, 60, 66 and 126.
            if (gs.rDaytime() == 1)
            {
                pin.localPosition = new Vector3(-616 + a, 330, 0);
            }
            else if (gs.rDaytime() == 2)
            {
                pin.localPosition = new Vector3(-616 + a + 60, 330, 0);
            }
            else if (gs.rDaytime() == 3)
            {
                pin.localPosition = new Vector3(-616 + a + 66, 330, 0);
            }
            else if (gs.rDaytime() == 0)
            {
                pin.localPosition = new Vector3(-616 + a + 126, 330, 0);
            }
        }
    }
}
