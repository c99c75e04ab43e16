/*
 * Passes each collider staying in this trigger to the MMSS above as its target.
 */
using UnityEngine;

public class MMSC2 : MonoBehaviour
{
    MMSS s;

    void Start()
    {
        s = transform.parent.gameObject.GetComponentInParent<MMSS>();
    }

    void OnTriggerStay2D(Collider2D col)
    {
        s.getObj(col.gameObject);
    }
}
