/*
 * Swaps the object's sprite to ime[index] on the frame after setHPge is called, and endHPge
 * destroys the object.
 */
using UnityEngine;


public class HPge0 : MonoBehaviour
{

    public Sprite[] ime = new Sprite[21];

    private SpriteRenderer SR;
    private int setN = 100;

    void Start()
    {
        SR = gameObject.GetComponent<SpriteRenderer>();
        
    }
   
    void Update()
    {
        if (setN < 21)
        {
            SR.sprite = ime[setN];
            // Reset to 100 so the swap happens only once per setHPge call.
            setN = 100;
        }
    }

    public void setHPge(int a)
    {
        setN = a;
    }
    public void endHPge()
    {
        Destroy(gameObject);
    }

}
