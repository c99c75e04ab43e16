/*
 * Puts s2 on this Image while gs.rRAct() is 1 and s1 otherwise. Since memo starts at 0, nothing
 * changes until the value first differs from 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIActR : MonoBehaviour
{
    GameSys gs;

    public Sprite s1;
    public Sprite s2;

    Image ime;

    int memo;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        ime = this.GetComponent<Image>();
    }

    void Update()
    {
        if (gs.rRAct() != memo)
        {
            if (gs.rRAct() == 1)
            {
                memo = 1;
                ime.sprite = s2;
            }
            else
            {
                memo = 0;
                ime.sprite = s1;
            }
        }
    }
}
