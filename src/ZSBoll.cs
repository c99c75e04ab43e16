/*
 * Projectile with no time limit that damages the same tagged targets as SKSAct on its first
 * collision and then destroys itself; any collision removes it.
 */
using UnityEngine;

public class ZSBoll : MonoBehaviour
{
    public GameObject EF;

    /// <summary>
    /// At most one tag branch runs, and each expects the matching component on the hit object.
    /// </summary>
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
        else if (c.gameObject.CompareTag("BB"))
        {
            c.gameObject.GetComponent<BBs>().getDame();
            setEF();
        }

        Destroy(this.gameObject);
    }

    /// <summary>
    /// Spawns two EF copies 0.1 either side of the ball, at its height and at z 0, pushed up-right
    /// and up-left by 100; EF needs a Rigidbody2D.
    /// </summary>
    void setEF()
    {
        GameObject clone;
        clone = Instantiate(EF);
        clone.transform.position = new Vector3(this.transform.position.x + 0.1f, this.transform.position.y, 0f);
        clone.GetComponent<Rigidbody2D>().AddForce(transform.right * 100.0f + transform.up * 100.0f);

        clone = Instantiate(EF);
        clone.transform.position = new Vector3(this.transform.position.x - 0.1f, this.transform.position.y, 0f);
        clone.GetComponent<Rigidbody2D>().AddForce(transform.right * -100.0f + transform.up * 100.0f);
    }
}
