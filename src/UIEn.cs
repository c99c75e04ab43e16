/*
 * Counts the number in Text5 toward gs.rEnemylevel() one step at a time, with this Image as a
 * frame. mode cycles from 0 to 5: a difference sets s2, and s3 follows after 0.1 s. Then come a
 * 0.2 s pause, the counting and a 0.2 s hold, then s2 again and s1 after 0.1 s, and it goes back
 * to waiting.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIEn : MonoBehaviour
{
    GameSys gs;

    public Sprite s1;
    public Sprite s2;
    public Sprite s3;

    Image ime;

    int mode;
    float waittime;

    /// <summary>
    /// Starts at 1, so the first run begins when the getter returns anything else. Text5 keeps its
    /// scene text until the first step.
    /// </summary>
    int Level = 1;

    Text t1;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        ime = this.GetComponent<Image>();
        t1 = GameObject.Find("Text5").GetComponent<Text>();
    }

    void Update()
    {
        if (mode == 0 && Level != gs.rEnemylevel())
        {
            ime.sprite = s2;
            mode = 1;
        }
        else if (mode == 1)
        {
            waittime += Time.deltaTime;
            if (waittime >= 0.1f)
            {
                ime.sprite = s3;
                mode = 2;
                waittime = 0f;
            }
        }
        else if (mode == 2)
        {
            waittime += Time.deltaTime;
            if (waittime >= 0.2f)
            {
                mode = 3;
                waittime = 0f;
            }
        }
        else if (mode == 3)
        {
            waittime += Time.deltaTime;
            // One step of 1 every 0.3 s, reading the target again each time: going from 1 to 4
            // takes three steps, about 0.9 s. The equality check runs every frame, so the last
            // step leads straight into mode 4.
            if (waittime >= 0.3f)
            {
                if (gs.rEnemylevel() > Level)
                {
                    Level += 1;
                    t1.text = Level.ToString();
                }
                else if (gs.rEnemylevel() < Level)
                {
                    Level -= 1;
                    t1.text = Level.ToString();
                }

                waittime = 0f;
            }

            if (gs.rEnemylevel() == Level)
            {
                mode = 4;
                waittime = 0f;
            }
        }
        else if (mode == 4)
        {
            waittime += Time.deltaTime;
            if (waittime >= 0.2f)
            {
                mode = 5;
                waittime = 0f;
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
                waittime = 0f;
            }
        }
    }
}
