/*
 * Quit button: hovering swaps the sprite from S1 to S2 and plays se1. A click plays se2, saves
 * progress through saveMain, stores 2 under "saveToto", and after one second quits the
 * application.
 */
using UnityEngine;

public class EBottan : MonoBehaviour
{
    TopGameSystem tgs;

    SpriteRenderer SR;
    public Sprite S1;
    public Sprite S2;

    AudioSource au;
    public AudioClip se1;
    public AudioClip se2;

    int memo=0;//一回切り


    void Start()
    {
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        SR = gameObject.GetComponent<SpriteRenderer>();
        au = GetComponent<AudioSource>();
    }


    private void OnMouseEnter()
    {
        SR.sprite = S2;
        if(memo==0)
        {
            au.PlayOneShot(se1);
        }
    }


    private void OnMouseExit()
    {
        SR.sprite = S1;
    }


    private void OnMouseDown()
    {
        au.PlayOneShot(se2);
        memo = 1;

        tgs.saveMain();
        ES3.Save("saveToto", 2);
        // The one-second delay gives se2 time to play before endB quits. Invoke finds endB by its
        // string name, so renaming the method breaks this call.
        Invoke("endB", 1f);
    }


    void endB()
    {
        Application.Quit();
        Destroy(this.gameObject);
    }
}
