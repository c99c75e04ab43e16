/*
 * Animates the number in Text2 toward gs.rMokuzai(). mode runs through six states. On a difference
 * the Image shows s2, then s3 after 0.1 s, and 0.2 s pass before counting starts. Once the number
 * matches, s2 returns after 0.2 s and s1 0.1 s after that, ready for the next change.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMoku : MonoBehaviour
{
    GameSys gs;

    public Sprite s1;
    public Sprite s2;
    public Sprite s3;

    Image ime;

    int mode;
    float waittime;

    /// <summary>
    /// The shown number begins at 1. Text2 is written only on a step, so its scene text stays up
    /// until the first one.
    /// </summary>
    int Level = 1;

    Text t1;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        ime = this.GetComponent<Image>();
        t1 = GameObject.Find("Text2").GetComponent<Text>();
    }

    void Update()
    {
        if (mode == 0 && Level != gs.rMokuzai())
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
            // Every 0.3 s Level moves 1 toward the current value, which may change meanwhile.
            // Going from 1 down to 0 is one step, and going from 1 to 6 is five steps, about 1.5
            // s.
            if (waittime >= 0.3f)
            {
                if (gs.rMokuzai() > Level)
                {
                    Level += 1;
                    t1.text = Level.ToString();
                }
                else if (gs.rMokuzai() < Level)
                {
                    Level -= 1;
                    t1.text = Level.ToString();
                }

                waittime = 0f;
            }

            if (gs.rMokuzai() == Level)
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
