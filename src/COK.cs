/*
 * Moves this object up for about one second, holds it still for five, moves it back down for one,
 * then calls set5C on the top game system. The sequence runs only on frames where r5C() returns 0
 * and rStaC(5) returns 1. Each frame moves it by deltaTime units, so the rise and fall are each
 * about one unit.
 */
using UnityEngine;

public class COK : MonoBehaviour
{
    // 全体ゲームシステムへの参照
    private TopGameSystem tgs;
    private float waittime;
    // Use this for initialization
    void Start()
    {
        // ゲームシステムを参照
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();

    }
    // Update is called once per frame
    void Update()
    {
        // ステージ５における便利ツールのポー光
        if(tgs.r5C() == 0)
        {
            if(tgs.rStaC(5) == 1)
            {
                float step = Time.deltaTime;
                // waittime is never reset in this class, so once it passes 7 seconds every frame
                // that still passes both checks calls set5C again.
                waittime += step;
                if(waittime <= 1)
                {
                    this.transform.Translate(0, step, 0);
                }
                else if(waittime <= 6)
                {

                }
                else if(waittime <= 7)
                {
                    this.transform.Translate(0, step * -1, 0);
                }
                else
                {
                    // 再びコノを光らせなくする
                    tgs.set5C();
                }
            }

        }

    }
}
