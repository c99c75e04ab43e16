/*
 * Effect that removes its own GameObject once one second has passed.
 */
using UnityEngine;

public class EFhuki1 : MonoBehaviour
{
    float waittime = 0;

    void Update()
    {
        waittime += Time.deltaTime;
        if (waittime >= 1)
        {
            Destroy(this.gameObject);
        }
    }
}
