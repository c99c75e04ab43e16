/*
 * Projectile that, on its first collision, damages the hit object when its tag is one of the
 * listed ones, then destroys itself. Start plays a sound through the SEsys on the main camera and
 * passes this object's x. A hit on a listed tag calls getDame on the matching component and bursts
 * two EF effects. Any other collision only removes the projectile.
 */
using UnityEngine;

public class BBall : MonoBehaviour
{
    public GameObject EF;

    void Start()
    {
        // Sound index 12 is passed with the current x; the main camera must carry an SEsys, or
        // GetComponent returns null and the call throws.
        UnityEngine.Camera.main.gameObject.GetComponent<SEsys>().playSE(12, this.transform.position.x);
    }

    void OnCollisionEnter2D(Collision2D c)
    {
        // Tags are checked in order and at most one branch runs; each tag expects its own
        // component type on the hit object.
        if (c.gameObject.CompareTag("KABE"))
        {
            c.gameObject.GetComponent<KABE1>().getDame();
            setEF();
        }
        else if (c.gameObject.CompareTag("SAKUMOTU"))
        {
            c.gameObject.GetComponent<SaS>().getDame();
            setEF();
        }
        else if (c.gameObject.CompareTag("Mu"))
        {
            c.gameObject.GetComponent<FSSKS>().getDame();
            setEF();
        }
        else if (c.gameObject.CompareTag("Ro"))
        {
            c.gameObject.GetComponent<RoS>().getDame();
            setEF();
        }
        else if (c.gameObject.CompareTag("SK"))
        {
            c.gameObject.GetComponent<SKS>().getDame();
            setEF();
        }
        else if (c.gameObject.CompareTag("Ar"))
        {
            c.gameObject.GetComponent<ArS>().getDame();
            setEF();
        }
        else if (c.gameObject.CompareTag("Kono"))
        {
            c.gameObject.GetComponent<KonoS>().getDame();
            setEF();
        }
        else if (c.gameObject.CompareTag("Ken"))
        {
            c.gameObject.GetComponent<KenS>().getDame();
            setEF();
        }
        else if (c.gameObject.CompareTag("IE"))
        {
            c.gameObject.GetComponent<ie>().getDame();
            setEF();
        }
        else if (c.gameObject.CompareTag("IE2"))
        {
            c.gameObject.GetComponent<ie2>().getDame();
            setEF();
        }
        else if (c.gameObject.CompareTag("PC"))
        {
            c.gameObject.GetComponent<Key>().getDame();
            setEF();
        }

        // This runs for every collision, so the projectile never survives its first contact, even
        // with an untagged object.
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Spawns two EF copies 0.1 left and right of the projectile, pushed up-right and up-left by
    /// 50; EF must have a Rigidbody2D.
    /// </summary>
    void setEF()
    {
        GameObject clone;
        clone = Instantiate(EF);
        clone.transform.position = new Vector3(this.transform.position.x + 0.1f, this.transform.position.y, 0f);
        clone.GetComponent<Rigidbody2D>().AddForce(transform.right * 50.0f + transform.up * 50.0f);

        clone = Instantiate(EF);
        clone.transform.position = new Vector3(this.transform.position.x - 0.1f, this.transform.position.y, 0f);
        clone.GetComponent<Rigidbody2D>().AddForce(transform.right * -50.0f + transform.up * 50.0f);
    }
}
