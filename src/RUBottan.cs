/*
 * Toggle button for TopGameSystem's SUp flag, which the panel script maps to an animation speed of
 * 1.5 or 1. S1 and S2 are the normal and hovered sprites when SUp is 0, and S3 and S4 when SUp is
 * 1. A click flips the flag and shows the hovered sprite for the new value.
 */
using UnityEngine;

public class RUBottan : MonoBehaviour
{
    TopGameSystem tgs;
    SpriteRenderer SR;
    public Sprite S1;
    public Sprite S2;
    public Sprite S3;
    public Sprite S4;
    int RoptMEMO = 0;

    // Start is called before the first frame update
    void Start()
    {
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        SR = this.gameObject.GetComponent<SpriteRenderer>();

    }
    private void Update()
    {
        // The arrow buttons reset SUp and F to 0 with every option change, so this normally lands
        // on S2.
        if (RoptMEMO != tgs.rRopt())
        {
            RoptMEMO = tgs.rRopt();
            if (tgs.rF() == 0)
            {
                SR.sprite = S2;
            }
            else
            {
                SR.sprite = S4;
            }
        }
    }
    private void OnMouseEnter()
    {
        if (tgs.rSUp() == 0)
        {
            SR.sprite = S2;
        }
        else
        {
            SR.sprite = S4;
        }
    }
    private void OnMouseExit()
    {
        if (tgs.rSUp() == 0)
        {
            SR.sprite = S1;
        }
        else
        {
            SR.sprite = S3;
        }
    }
    private void OnMouseDown()
    {
        if (tgs.rSUp() == 0)
        {
            tgs.setSUp(1);
        }
        else
        {
            tgs.setSUp(0);
        }
        if (tgs.rSUp() == 0)
        {
            SR.sprite = S2;
        }
        else
        {
            SR.sprite = S4;
        }
    }
}
