/*
 * Effect that scales up six times faster than real time until its scale passes 1, about a sixth of
 * a second, and is destroyed at half a second.
 */
using UnityEngine;

public class EFkaku2 : MonoBehaviour
{
    float waittime = 0;
    float waittime2 = 0;

    void Update()
    {
        if (waittime <= 1)
        {
            waittime += Time.deltaTime * 6;
            transform.localScale = new Vector3(waittime, waittime, 1);
        }
        waittime2 += Time.deltaTime;
        if (waittime2 >= 0.5f)
        {
            Destroy(this.gameObject);
        }
    }
}
