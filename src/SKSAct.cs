/*
 * Short-lived arrow: it removes itself after 1 s or on its first collision, whichever comes first.
 * A collision with one of the listed tags calls getDame on that object's matching component and
 * bursts two EF effects.
 */
using UnityEngine;

public class SKSAct : MonoBehaviour
{
    float waittime;
    public GameObject EF;

    void Update()
    {
        waittime += Time.deltaTime;
        if(waittime > 1.0f)
        {
            Destroy(this.gameObject);
        }
    }

    void OnCollisionEnter2D(Collision2D c)
    {
        if (c.gameObject.CompareTag("SURAIMU"))
        {
            c.gameObject.GetComponent<SuS>().getDame();
            setEF();
        }
        else if (c.gameObject.CompareTag("MMSURAIMU"))
        {
            c.gameObject.GetComponent<MMSS>().getDame();
            setEF();
        }
        else if (c.gameObject.CompareTag("BIGSURAIMU"))
        {
            c.gameObject.GetComponent<BSS>().getDame();
            setEF();
        }
        else if (c.gameObject.CompareTag("SURAGI"))
        {
            c.gameObject.GetComponent<SuGS>().getDame();
            setEF();
        }
        else if (c.gameObject.CompareTag("EnHous"))
        {
            c.gameObject.GetComponent<EnHous>().getDame();
            setEF();
        }
        else if(c.gameObject.CompareTag("BB"))
        {
            c.gameObject.GetComponent<BBs>().getDame();
            setEF();
        }

        // Every collision destroys the arrow, including ones with unlisted tags.
        Destroy(this.gameObject);
    }

    void setEF()
    {
        GameObject clone;
        clone = Instantiate(EF);
        // Both effects are shifted 0.64 to the right: an arrow at x 2.0 puts them at 2.74 and
        // 2.54, pushed up-right and up-left by 100.
        clone.transform.position = new Vector3(this.transform.position.x + 0.1f + 0.64f, this.transform.position.y, 0f);
        clone.GetComponent<Rigidbody2D>().AddForce(transform.right * 100.0f + transform.up * 100.0f);

        clone = Instantiate(EF);
        clone.transform.position = new Vector3(this.transform.position.x - 0.1f + 0.64f, this.transform.position.y, 0f);
        clone.GetComponent<Rigidbody2D>().AddForce(transform.right * -100.0f + transform.up * 100.0f);
    }
}
