/*
 * Right arrow button: a click steps the shared option index up by one, wrapping from 12 to 0
 * through the check for 13, and clears F and SUp so the new option starts with both off. Hovering
 * swaps S1 for S2.
 */
using UnityEngine;

public class RRBottan : MonoBehaviour
{
    TopGameSystem tgs;
    SpriteRenderer SR;
    public Sprite S1;
    public Sprite S2;
    int memo;
    // Start is called before the first frame update
    void Start()
    {
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        SR = this.gameObject.GetComponent<SpriteRenderer>();
    }

    private void OnMouseEnter()
    {
        SR.sprite = S2;
    }
    private void OnMouseExit()
    {
        SR.sprite = S1;
    }
    private void OnMouseDown()
    {
        tgs.setRopt(tgs.rRopt() + 1);
        if (tgs.rRopt() == 13)
        {
            tgs.setRopt(0);
        }
        tgs.setF(0);
        tgs.setSUp(0);
    }
}
