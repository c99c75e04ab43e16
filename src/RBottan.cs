/*
 * Sprite button that shows S2 while hovered and S1 otherwise. On click it sets TopGameSystem's CCC
 * to 1 and Ropt to 0.
 */
using UnityEngine;

public class RBottan : MonoBehaviour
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
        // memo only stops the hover sound. Later clicks still run and repeat both setters.
        memo = 1;

        tgs.setCCC(1);
        tgs.setRopt(0);//Ropt：左下の選択肢
    }
}
