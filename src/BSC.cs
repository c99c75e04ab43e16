/*
 * Forwards each collider that stays inside this trigger to the BSS above it.
 */
using UnityEngine;

public class BSC : MonoBehaviour
{
    BSS s;

    void Start()
    {
        s = transform.parent.gameObject.GetComponentInParent<BSS>();
    }

    void OnTriggerStay2D(Collider2D col)
    {
        s.getObj(col.gameObject);
    }
}
