/*
 * Effect whose x and y scale equal its age in seconds, growing from 0 to 1 before it is destroyed.
 */
using UnityEngine;

public class EFkaku : MonoBehaviour
{
    float waittime = 0;

    void Update()
    {
        waittime += Time.deltaTime;
        transform.localScale = new Vector3(waittime,waittime,1);
        if (waittime >= 1)
        {
            Destroy(this.gameObject);
        }
    }
}
