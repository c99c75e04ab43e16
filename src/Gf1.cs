/*
 * Sets the GfA1 flag each frame once rDGF returns 1, and never clears it here. Independently, it
 * plays sound 3 at this x every 0.7 seconds.
 */
using UnityEngine;

public class Gf1 : MonoBehaviour
{
    private TopGameSystem gs;
    private Animator anime;
    private SEsys SE;

    float waittime;

    void Start()
    {
        gs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        anime = GetComponent<Animator>();
        SE = Camera.main.gameObject.GetComponent<SEsys>();
    }

    // Update is called once per frame
    void Update()
    {
        if(gs.rDGF() == 1){
            anime.SetBool("GfA1",true);
        }
        waittime += Time.deltaTime;
        if (waittime >= 0.7f)
        {
            waittime = 0;
            SE.playSE(3, transform.position.x);
        }
    }
}
