/*
 * Effect that destroys its own GameObject after 0.8 seconds.
 */
using UnityEngine;

public class EFs2 : MonoBehaviour
{
    float waittime = 0;

    void Update()
    {
        waittime += Time.deltaTime;
        if (waittime >= 0.8f)
        {
            Destroy(this.gameObject);
        }
    }
}
