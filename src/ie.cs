/*
 * Object that accumulates a counter in the cell's stored HP, one per second, and once it passes
 * 660 switches to sprite S2 and writes 22 to the cell with MAPd or MAPd2. It then waits until the
 * cell reads 21, resets the counter to 0 and goes back to counting with sprite S1. getDame flags a
 * hit that shows S3, moves the object to the OBWAIT layer, writes 23 and clears the counter;
 * removal comes from RclearObj. A negative MAPN uses the negated index with the first set of
 * accessors.
 */
using UnityEngine;

public class ie : MonoBehaviour
{

    private GameSys gs;
    private int MAPN;
    private int setnew = 0;
    //1=MAPデータ設定
    //2=作動処理用
    private int Dame = 0;
    private int mode = 0;
    //0=待機
    //1=吹き
    private float waittime = 0;
    private SpriteRenderer SR;
    public Sprite S1;
    public Sprite S2;
    public Sprite S3;
    public Sprite S4;
    private int memo;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        SR = gameObject.GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        // The first frame checks the stored value at once, so a cell already above 660 starts in
        // mode 1 without counting.
        if (setnew == 1)
        {
            setnew = 2;
            if (MAPN < 0)
            {
                memo = gs.rMAPHP(MAPN * -1);
            }
            else
            {
                memo = gs.rMAPHP2(MAPN);
            }
            if (memo > 660)
            {
                SR.sprite = S2;
                mode = 1;
                if (MAPN < 0)
                {
                    gs.MAPd(MAPN * -1, 22);
                }
                else
                {
                    gs.MAPd2(MAPN, 22);
                }
            }
        }
        if (setnew == 2)
        {
            if (mode == 1)
            {
                if (MAPN < 0)
                {
                    if (gs.rMAPd(MAPN * -1) == 21)
                    {
                        mode = 0;
                        SR.sprite = S1;
                        gs.cMAPHP(MAPN * -1, 0);
                    }
                }
                else
                {
                    if (gs.rMAPd2(MAPN) == 21)
                    {
                        mode = 0;
                        SR.sprite = S1;
                        gs.cMAPHP2(MAPN, 0);
                    }
                }
            }
            else if (mode == 0)
            {
                // Counting from 0 needs 661 increments, so a little over 661 seconds pass before
                // the switch.
                waittime += Time.deltaTime;
                if (waittime > 1)
                {
                    waittime = 0;
                    if (MAPN < 0)
                    {
                        gs.cMAPHP(MAPN * -1, gs.rMAPHP(MAPN * -1) + 1);
                    }
                    else
                    {
                        gs.cMAPHP2(MAPN, gs.rMAPHP2(MAPN) + 1);
                    }
                }
                // The value is re-read from GameSys every frame, not only on the frames it is
                // incremented.
                if (MAPN < 0)
                {
                    memo = gs.rMAPHP(MAPN * -1);
                }
                else
                {
                    memo = gs.rMAPHP2(MAPN);
                }
                if (memo > 660)
                {
                    SR.sprite = S2;
                    mode = 1;
                    if (MAPN < 0)
                    {
                        gs.MAPd(MAPN * -1, 22);
                    }
                    else
                    {
                        gs.MAPd2(MAPN, 22);
                    }
                }
            }

            // A hit leaves mode untouched: in mode 0 counting restarts from the cleared 0, and in
            // mode 1 the wait for 21 continues.
            if (Dame == 1)
            {
                SR.sprite = S3;
                gameObject.layer = LayerMask.NameToLayer("OBWAIT");
                Dame = 0;
                if (MAPN < 0)
                {
                    gs.MAPd(MAPN * -1, 23);
                    gs.cMAPHP(MAPN * -1, 0);
                }
                else
                {
                    gs.MAPd2(MAPN, 23);
                    gs.cMAPHP2(MAPN, 0);
                }
            }
            if (gs.RclearObj(MAPN) == 1)
            {
                gs.clearObjOK(MAPN);
                Destroy(gameObject);
            }
        }
    }
    public void setS(int a, float b)
    {
        MAPN = a;
        setnew = 1;
    }
    /// <summary>
    /// The hit is applied in the next Update once setnew is 2.
    /// </summary>
    public void getDame()
    {//HP処理用
        Dame = 1;
    }
}
