using UnityEngine;

/// <summary>
/// Projectile that tells GameSys to spawn at its stored x on its first hit, then removes itself.
/// </summary>
public class FSArS : MonoBehaviour
{
    private GameSys gs;
    private Rigidbody2D ri;

    private float waittime;
    private float x;

    int mode = 0;

    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        ri = GetComponent<Rigidbody2D>();
        x = transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    void OnCollisionEnter2D(Collision2D c)
    {
        // mode keeps goFSArU to one call even if several contacts arrive before removal.
        if (mode == 0)
        {
            mode = 1;
            gs.goFSArU(x);
        }
        Destroy(this.gameObject);
    }

    public void setPosX(float a)
    {
        x = a;
    }
}
