/*
 * Projectile that plays sound 24 on spawn, is pushed sideways toward a target given through setS,
 * and on its first collision damages an object with one of six tags before lingering one second
 * and being destroyed. Update has two states: mode 0 applies steering forces while a target is
 * set, and mode 1 only counts down. OnCollisionEnter2D chooses the component to call getDame on by
 * tag, then setEF spawns the hit effect and plays sound 11.
 */
using UnityEngine;

public class Meteo : MonoBehaviour
{
    /// <summary>
    /// Prefab spawned at each damaging hit, placed 0.1 to the right of this object at z 0.
    /// </summary>
    public GameObject EF;
    private SEsys SE;
    private Rigidbody2D ri;
    private GameObject En;
    private int mode = 0;
    private float waittime = 0;

    void Start()
    {
        ri = GetComponent<Rigidbody2D>();
        SE = Camera.main.gameObject.GetComponent<SEsys>();
        SE.playSE(24, transform.position.x);
    }

    void Update()
    {
        // After any collision only the one-second countdown runs; no more steering force is
        // applied.
        if (mode == 1)
        {
            waittime += Time.deltaTime;
            if (waittime > 1)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            // Without a target the body moves under physics alone. The first two checks push when
            // more than 5 units off the target's x, the last two whenever outside a 4-unit band
            // around it, so far away both add up. Example: target x 10 and own x 3 gives two
            // pushes of 300 per second, own x 7 gives one, own x 9 gives none.
            if (En != null)
            {
                if ((En.transform.position.x - 2.0f) - transform.position.x > 3.0f)
                {
                    ri.AddForce(transform.right * 300 * Time.deltaTime);
                }
                if (transform.position.x - (En.transform.position.x+2.0f) > 3.0f)
                {
                    ri.AddForce(transform.right * -300 * Time.deltaTime);
                }
                if (En.transform.position.x - 2.0f > transform.position.x)
                {
                    ri.AddForce(transform.right * 300 * Time.deltaTime);
                }
                if (En.transform.position.x + 2.0f < transform.position.x)
                {
                    ri.AddForce(transform.right * -300 * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Every collision switches to mode 1, even with an untagged object; only the six listed tags
    /// get getDame and the hit effect.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D c)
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
        mode = 1;
    }

    public void setS(GameObject a)
    {
        En = a;
    }

    void setEF()
    {
        GameObject obj = Instantiate(EF);
        obj.transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y, 0);
        SE.playSE(11, transform.position.x);
    }

}
