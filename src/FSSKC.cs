using UnityEngine;

/// <summary>
/// Sensor child; reports whatever stays in its trigger to the FSSKS above it.
/// </summary>
public class FSSKC : MonoBehaviour
{
    private FSSKS s;
    // Start is called before the first frame update
    void Start()
    {
        s = this.transform.parent.gameObject.GetComponentInParent<FSSKS>();
    }

    void OnTriggerStay2D(Collider2D col)
    {
        s.getObj(col.gameObject);
    }
}
