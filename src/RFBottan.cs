/*
 * Toggle button for TopGameSystem's F flag, which the panel script turns into an option's
 * animation bool and the sound script turns into a one-shot clip. S1 and S2 are the normal and
 * hovered sprites when F is 0, and S3 and S4 when F is 1. A click flips F and shows the hovered
 * sprite for the new value.
 */
using UnityEngine;

public class RFBottan : MonoBehaviour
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
        // The arrow buttons set F to 0 on every option change, so this usually picks S2.
        if(RoptMEMO != tgs.rRopt())
        {
            RoptMEMO = tgs.rRopt();
            if(tgs.rF() == 0)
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
        if (tgs.rF() == 0)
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
        if (tgs.rF() == 0)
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
        if(tgs.rF() == 0)
        {
            tgs.setF(1);
        }
        else
        {
            tgs.setF(0);
        }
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
