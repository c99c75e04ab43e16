/*
 * Close button for the panel: hovering swaps S1 for S2, and a click sets the shared state to 5,
 * which the panel script turns into its fade-out.
 */
using UnityEngine;

public class REBottan : MonoBehaviour
{
    TopGameSystem tgs;
    SpriteRenderer SR;
    public Sprite S1;
    public Sprite S2;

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
        tgs.setCCC(5);
    }
}
