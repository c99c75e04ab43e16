/*
 * Steps through a state machine held in setnew, one stage per branch of Update. setS moves it to
 * 1, where the object destroys itself unless the tile holds code 24; if the tile does hold 24, its
 * HP is set to 1. State 2 waits for that HP to become 0, and state 3 swaps the sprite, passes
 * sereK to a GameSys setter chosen by sere and throws four effects. State 4 waits three seconds,
 * and state 5 fades out over three more, then writes code 0 to the tile and destroys the object.
 * The sign of MAPN selects the GameSys methods as in the other files.
 */
using UnityEngine;

public class BOX : MonoBehaviour
{
    private GameSys gs;
    private SpriteRenderer SR;

    public Sprite S1;

    public GameObject EFs1;
    public GameObject EFs2;

    int MAPN;
    float mx;
    /// <summary>
    /// 0 until setS. Each stage moves to the next only in a later frame, so the stages never run
    /// together in a single Update.
    /// </summary>
    int setnew;

    int sere;
    int sereK;

    float Btime;
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        SR = this.gameObject.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (setnew == 1)
        {
            if (MAPN < 0)
            {
                if (gs.rMAPd(MAPN * -1) != 24)
                {
                    Destroy(this.gameObject);
                }
                else
                {
                    gs.cMAPHP(MAPN * -1, 1);
                }
            }
            else
            {
                if (gs.rMAPd2(MAPN) != 24)
                {
                    Destroy(this.gameObject);
                }
                else
                {
                    gs.cMAPHP2(MAPN, 1);
                }
            }
            setnew = 2;    
        }
        else if (setnew == 2)
        {
            if (MAPN < 0)
            {
                if (gs.rMAPHP(MAPN * -1) == 0)
                {
                    setnew = 3;
                }
            }
            else
            {
                if (gs.rMAPHP2(MAPN) == 0)
                {
                    setnew = 3;
                }
            }    
        }
        else if(setnew == 3)
        {
            SR.sprite = S1;
            // A sere outside 1 to 3 passes sereK to none of the setters, but the effects below
            // still spawn.
            switch (sere)
            {
                case 1:
                    gs.setMokuzai(sereK);
                    break;
                case 2:
                    gs.setSyoku(sereK);
                    break;
                case 3:
                    gs.setSekizai(sereK);
                    break;
            }
            GameObject ef1 = Instantiate(EFs1);
            ef1.transform.position = new Vector3(this.transform.position.x + 0.1f, this.transform.position.y, 0);
            // The four throws mirror each other: EFs1 gets ±100 sideways and 200 up, and EFs2 gets
            // ±50 sideways and 300 up.
            ef1.GetComponent<Rigidbody2D>().AddForce(transform.right * 100 + transform.up * 200);

            GameObject ef2 = Instantiate(EFs1);
            ef2.transform.position = new Vector3(this.transform.position.x -0.1f, this.transform.position.y, 0);
            ef2.GetComponent<Rigidbody2D>().AddForce(transform.right * -100 + transform.up * 200);

            GameObject ef3 = Instantiate(EFs2);
            ef3.transform.position = new Vector3(this.transform.position.x + 0.1f, this.transform.position.y, 0);
            ef3.GetComponent<Rigidbody2D>().AddForce(transform.right * 50 + transform.up * 300);

            GameObject ef4 = Instantiate(EFs2);
            ef4.transform.position = new Vector3(this.transform.position.x - 0.1f, this.transform.position.y, 0);
            ef4.GetComponent<Rigidbody2D>().AddForce(transform.right * -50 + transform.up * 300);
                        
            setnew = 4;
        }
        else if (setnew == 4)
        {
            Btime += Time.deltaTime;
            if (Btime >= 3)
            {
                Btime = 0;
                setnew = 5;
            }
        }
        else if (setnew == 5)
        {
            Btime += Time.deltaTime;
            // Color is a struct, so it is copied, changed and assigned back. Alpha falls linearly;
            // for example, Btime 1.5 gives 0.5, and the clamp keeps it from going negative.
            float a = 1 - Btime / 3;
            Color cl = SR.color;
            if(a < 0)
            {
                a = 0;
            }
            cl.a = a;
            SR.color = cl;
            // The tile's code returns to 0 only once the fade is finished.
            if(Btime >= 3)
            {
                if(MAPN < 0)
                {
                    gs.MAPd(MAPN * -1, 0);
                }
                else
                {
                    gs.MAPd2(MAPN, 0);
                }
                Destroy(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Needed to start the state machine. a is the signed tile index, c picks the setter and d is
    /// the value passed to it.
    /// </summary>
    public void setS(int a, float b, int c, int d)
    {
        MAPN = a;
        mx = b;
        sere = c;
        sereK = d;
        setnew = 1;
    }
}
