using UnityEngine;

/// <summary>
/// Trigger relay that tells the owning unit something touched this collider, which makes it flinch.
/// </summary>
public class DarKC : MonoBehaviour
{
    private DarkNS s;

    // Start is called before the first frame update
    void Start()
    {
        // Looks up from the parent, so this collider must sit on a child below the unit's object.
        s = transform.parent.gameObject.GetComponentInParent<DarkNS>();
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        s.getObj();
    }
}
