/*
 * Any collider staying in this trigger starts a dash on the MMSS above, if idle.
 */
using UnityEngine;

public class MMSC : MonoBehaviour
{
    MMSS s;

    void Start()
    {
        s = transform.parent.gameObject.GetComponentInParent<MMSS>();
    }

    void OnTriggerStay2D(Collider2D col)
    {
        s.getObj();
    }
}
