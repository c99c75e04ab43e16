/*
 * Short-lived hit object that destroys itself once more than one second has passed. On a collision
 * it calls getDame for six tagged enemy types, bursts two EF effects even when no tag matched, and
 * destroys itself.
 */
using UnityEngine;

public class HADOU : MonoBehaviour
{
    public GameObject EF;
    float waittime;

    void Update()
    {
        // Lifetime builds up real frame time, so it lasts about one second at any frame rate.
        waittime += Time.deltaTime;

        if (waittime > 1)
        {
            Destroy(this.gameObject);
        }
    }

    void OnCollisionEnter2D(Collision2D c)
    {
        if (c.gameObject.CompareTag("SURAIMU"))
        {
            c.gameObject.GetComponent<SuS>().getDame();
        }else if (c.gameObject.CompareTag("MMSURAIMU"))
        {
            c.gameObject.GetComponent<MMSS>().getDame();
        }else if (c.gameObject.CompareTag("BIGSURAIMU"))
        {
            c.gameObject.GetComponent<BSS>().getDame();
        }else if (c.gameObject.CompareTag("SURAGI"))
        {
            c.gameObject.GetComponent<SuGS>().getDame();
        }else if (c.gameObject.CompareTag("EnHous"))
        {
            c.gameObject.GetComponent<EnHous>().getDame();
        }else if (c.gameObject.CompareTag("BB"))
        {
            c.gameObject.GetComponent<BBs>().getDame();
        }
        // Unlike the arrows, the effect pair spawns on every collision, tagged or not, with
        // opposite sideways forces of 100 and 100 upward.
        GameObject ef1 = Instantiate(EF);
        ef1.transform.position = new Vector3(transform.position.x+0.1f, transform.position.y, 0);
        ef1.GetComponent<Rigidbody2D>().AddForce(transform.right * 100 + transform.up * 100);
        GameObject ef2 = Instantiate(EF);
        ef2.transform.position = new Vector3(transform.position.x-0.1f, transform.position.y, 0);
        ef2.GetComponent<Rigidbody2D>().AddForce(transform.right * -100 + transform.up * 100);
        Destroy(this.gameObject);
    }
}
