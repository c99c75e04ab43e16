/*
 * Effect that destroys its own GameObject after one second; Start does nothing.
 */
using UnityEngine;

public class EFs1 : MonoBehaviour
{
    float waittime = 0;

    void Start()
    {

    }

    void Update()
    {
        waittime += Time.deltaTime;
        if (waittime >= 1)
        {
            Destroy(this.gameObject);
        }
    }
}
