/*
 * Arrow projectile. On its first collision it looks up the struck object's script by one of six
 * tags and calls its getDame, bursts two EF effects when a tag matched, and destroys itself
 * whatever it hit.
 */
using UnityEngine;

public class Arrow: MonoBehaviour
{
    public GameObject EF;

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
        }else if (c.gameObject.CompareTag("EnHous"))
        {
            c.gameObject.GetComponent<EnHous>().getDame();
            setEF();
        }else if (c.gameObject.CompareTag("BB"))
        {
            c.gameObject.GetComponent<BBs>().getDame();
            setEF();
        }

        // Destruction runs on every collision, so untagged ground or walls also end the arrow.
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Two copies start 0.1 to either side and get opposite sideways forces of 100 plus 100 upward,
    /// so they fly apart.
    /// </summary>
    void setEF()
    {
        GameObject ef1 = Instantiate(EF);
        ef1.transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y, 0);
        ef1.GetComponent<Rigidbody2D>().AddForce(transform.right * 100 + transform.up * 100);
        GameObject ef2 = Instantiate(EF);
        ef2.transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, 0);
        ef2.GetComponent<Rigidbody2D>().AddForce(transform.right * -100 + transform.up * 100);
    }

}
