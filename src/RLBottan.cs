/*
 * Left arrow button: a click steps the shared option index down by one, wrapping from 0 to 12, and
 * clears F and SUp so the newly chosen option starts with both off. Hovering swaps S1 for S2.
 */
using UnityEngine;

public class RLBottan : MonoBehaviour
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
        tgs.setRopt(tgs.rRopt()-1);
        if(tgs.rRopt() == -1) {
            tgs.setRopt(12);
        }
        tgs.setF(0);
        tgs.setSUp(0);
    }

}
