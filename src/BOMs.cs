/*
 * Handles the first contact of this object with any collider. If the other object has one of six
 * tags, it calls getDame on the matching component. It then always spawns the EF effect slightly
 * to the right, plays sound 23 at its own x and destroys itself.
 */
using UnityEngine;

public class BOMs : MonoBehaviour
{
    public GameObject EF;

    void OnCollisionEnter2D(Collision2D c)
    {

        if (c.gameObject.CompareTag("SURAIMU"))
        {
            c.gameObject.GetComponent<SuS>().getDame();
        }
        else if (c.gameObject.CompareTag("MMSURAIMU"))
        {
            c.gameObject.GetComponent<MMSS>().getDame();
        }
        else if (c.gameObject.CompareTag("BIGSURAIMU"))
        {
            c.gameObject.GetComponent<BSS>().getDame();
        }
        else if (c.gameObject.CompareTag("SURAGI"))
        {
            c.gameObject.GetComponent<SuGS>().getDame();
        }
        else if (c.gameObject.CompareTag("EnHous"))
        {
            c.gameObject.GetComponent<EnHous>().getDame();
        }
        else if (c.gameObject.CompareTag("BB"))
        {
            c.gameObject.GetComponent<BBs>().getDame();
        }

        // This runs after the tag checks for every collision, so untagged hits also use up the
        // object.
        GameObject ef = Instantiate(EF);
        ef.transform.position = new Vector3(this.transform.position.x + 0.1f, this.transform.position.y, 0);
        Camera.main.gameObject.GetComponent<SEsys>().playSE(23, this.transform.position.x);

        Destroy(this.gameObject);
    }
}
