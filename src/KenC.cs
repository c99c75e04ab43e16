using UnityEngine;

/// <summary>
/// Sensor child; reports whatever stays in its trigger to the KenS above it.
/// </summary>
public class KenC : MonoBehaviour
{
    private KenS s;
    // Start is called before the first frame update
    void Start()
    {
        s = this.transform.parent.gameObject.GetComponentInParent<KenS>();
    }

    void OnTriggerStay2D(Collider2D col)
    {
        s.getObj(col.gameObject);
    }
}
