/*
 * Arrow projectile that turns each frame to point along its motion since the last frame. On its
 * first collision it calls getDame on five tagged enemy types, bursts two EF effects on a match,
 * and destroys itself.
 */
using UnityEngine;

public class Arrow2 : MonoBehaviour
{
    public GameObject EF;

    Vector3 beforePosition;
    // Start is called before the first frame update
    void Start()
    {
        // -9999 means there is no previous position yet, so the first Update only records one and
        // does not aim along a jump from this value.
        beforePosition = new Vector3(-9999, -9999, -9999);
    }

    // Update is called once per frame
    void Update()
    {
        // Only x is compared with the marker, which is enough because the x of a real position is
        // taken as never being -9999.
        if (beforePosition.x != -9999)
        {
            //変化量求める
            Vector3 velocity = transform.position - beforePosition;
            //向きを合わせる
            // Turns about z in the play plane so that the head leads; a mirrored arrow's head is on -x.
            transform.rotation = Quaternion.FromToRotation(Vector3.right, velocity * transform.localScale.x);
        }

        // Saved after aiming, so next frame's difference covers exactly one frame of motion.
        beforePosition = transform.position;
    }

    void OnCollisionEnter2D(Collision2D c)
    {
        if (c.gameObject.CompareTag("SURAIMU"))
        {
            c.gameObject.GetComponent<SuS>().getDame();
            setEF();
        }else if (c.gameObject.CompareTag("MMSURAIMU"))
        {
            c.gameObject.GetComponent<MMSS>().getDame();
            setEF();
        }else if (c.gameObject.CompareTag("BIGSURAIMU"))
        {
            c.gameObject.GetComponent<BSS>().getDame();
            setEF();
        }else if (c.gameObject.CompareTag("SURAGI"))
        {
            c.gameObject.GetComponent<SuGS>().getDame();
            setEF();
        }else if (c.gameObject.CompareTag("EnHous"))
        {
            c.gameObject.GetComponent<EnHous>().getDame();
            setEF();
        }
        
        // The BB tag is not matched here, unlike in Arrow; any collision, tagged or not, destroys
        // the arrow.
        Destroy(this.gameObject);
    }

    void setEF()
    {
        // The effect pair flies apart from the hit point with mirrored sideways forces.
        GameObject ef1 = Instantiate(EF);
        ef1.transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y, 0);
        ef1.GetComponent<Rigidbody2D>().AddForce(transform.right * 100 + transform.up * 100);
        GameObject ef2 = Instantiate(EF);
        ef2.transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, 0);
        ef2.GetComponent<Rigidbody2D>().AddForce(transform.right * -100 + transform.up * 100);
    }

}
