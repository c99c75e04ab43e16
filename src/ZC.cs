using UnityEngine;

/// <summary>
/// Trigger relay that passes whatever it touches to the parent ZSS component.
/// </summary>
public class ZC : MonoBehaviour
{
    private ZSS s;

    // Start is called before the first frame update
    void Start()
    {
        // Looks up from the parent, so this collider must be a child below the ZSS object.
        s = transform.parent.gameObject.GetComponentInParent<ZSS>();
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        s.getObj(col.gameObject);
    }
}
