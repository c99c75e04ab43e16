/*
 * Effect that destroys its own GameObject after half a second.
 */
using UnityEngine;

public class EFt1 : MonoBehaviour
{
    float waittime = 0;

    void Update()
    {
        waittime += Time.deltaTime;
        if (waittime >= 0.5f)
        {
            Destroy(this.gameObject);
        }
    }
}
