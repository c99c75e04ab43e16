using UnityEngine;

/// <summary>
/// Trigger relay that hands whatever object it touches to the owning unit as its attack target.
/// </summary>
public class DraKC2 : MonoBehaviour
{
    private DarkNS s;

    // Start is called before the first frame update
    void Start()
    {
        // Looks up from the parent, so this collider must be a child below the unit.
        s = transform.parent.gameObject.GetComponentInParent<DarkNS>();
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        s.getObj(col.gameObject);
    }
}
