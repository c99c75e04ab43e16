/*
 * Starts this object's AudioSource at volume 0.8 and sets StaStar to 1. TopStart's Update polls
 * StaStar and begins fading out its canvas once it becomes nonzero.
 */
using UnityEngine;

public class WMmain : MonoBehaviour
{
    TopGameSystem tgs;

    AudioSource au1;


    void Start()
    {
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();

        au1 = GetComponent<AudioSource>();
        au1.Play();
        au1.volume = 0.8f;

        tgs.setStaStar(1);
    }

}
