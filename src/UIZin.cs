/*
 * Image animation that follows the number returned by gs.rZinzai(). When that number differs from
 * the shown Level, the Image swaps to s2 and then s3, the Text1 label counts one step at a time
 * toward the new value, and the sprites then swap back through s2 to s1. mode runs from 0 through
 * 5 in order, and waittime is reset at each timed step.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIZin : MonoBehaviour
{
    private GameSys gs;
    /// <summary>
    /// Shown value; starts at 1, and Text1 is not written until the first counting step.
    /// </summary>
    private int Level = 1;
    public Sprite s1;
    public Sprite s2;
    public Sprite s3;
    private Image ime;
    private Text t1;
    private int mode = 0;
    private float waittime = 0;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        ime = GetComponent<Image>();
        t1 = GameObject.Find("Text1").GetComponent<Text>();
    }

    void Update()
    {

        if (mode == 0)
        {
            if (Level != gs.rZinzai())
            {
                ime.sprite = s2;
                mode = 1;
            }
        }
        else if (mode == 1)
        {
            waittime += Time.deltaTime;
            if (waittime >= 0.1f)
            {
                ime.sprite = s3;
                mode = 2;
                waittime = 0;
            }
        }
        else if (mode == 2)
        {
            waittime += Time.deltaTime;
            if (waittime >= 0.2f)
            {
                mode = 3;
                waittime = 0;
            }
        }
        else if (mode == 3)
        {
            // One step every 0.3 seconds, so a change from 1 to 4 takes three steps, about 0.9
            // seconds. The target is re-read each frame, so a change during counting is followed.
            waittime += Time.deltaTime;
            if (waittime >= 0.3f)
            {
                if (gs.rZinzai() > Level)
                {
                    Level += 1;
                    t1.text = Level.ToString();
                }
                else if (gs.rZinzai() < Level)
                {
                    Level -= 1;
                    t1.text = Level.ToString();
                }
                waittime = 0;
            }
            // Checked every frame, so counting can end in the same frame as its last step.
            if (gs.rZinzai() == Level)
            {
                mode = 4;
                waittime = 0;
            }
        }
        else if (mode == 4)
        {
            waittime += Time.deltaTime;
            if (waittime >= 0.2f)
            {
                mode = 5;
                waittime = 0;
                ime.sprite = s2;
            }
        }
        else if (mode == 5)
        {
            waittime += Time.deltaTime;
            if (waittime >= 0.1f)
            {
                ime.sprite = s1;
                mode = 0;
                waittime = 0;
            }
        }
    }
}
