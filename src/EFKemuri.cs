/*
 * Puff effect that swells by 0.1 scale units per second from 0.5, drifts up one unit per second in
 * local space, and destroys itself after five seconds.
 */
using UnityEngine;

public class EFKemuri : MonoBehaviour
{
    float waittime = 0;
    float waittime2 = 0;
    private float size = 0.5f;
    private float Z = 0;

    void Start()
    {
        Z = transform.position.z;
    }

    void Update()
    {
        size += Time.deltaTime * 0.1f;
        transform.localScale = new Vector3(size, size, Z);
        transform.Translate(0, 1 * Time.deltaTime, 0);

        waittime += Time.deltaTime;
        if (waittime >= 5)
        {
            Destroy(this.gameObject);
        }
    }
}
