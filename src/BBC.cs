/*
 * Forwards each collider that stays inside this trigger to the BBs above it.
 */
using UnityEngine;

public class BBC : MonoBehaviour
{
    BBs s;

    void Start()
    {
        s = transform.parent.gameObject.GetComponentInParent<BBs>();
    }

    void OnTriggerStay2D(Collider2D col)
    {
        s.getObj(col.gameObject);
    }
}
