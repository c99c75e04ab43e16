/*
 * Widens its BoxCollider2D to a random 3 to 3.48 units, and on every physics step passes each
 * object overlapping the trigger to the ArS found from its parent upward.
 */
using UnityEngine;

public class ArC : MonoBehaviour
{
    private ArS s;

    // Start is called before the first frame update
    void Start()
    {
        s = this.transform.parent.gameObject.GetComponentInParent<ArS>();
        BoxCollider2D col = this.GetComponent<BoxCollider2D>();
        float a = Random.Range(0, 0.48f);
        col.size = new Vector3(3 + a, 0.6f, 0);
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        s.getObj(col.gameObject);
    }
}
