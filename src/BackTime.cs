/*
 * Cycles the background through four day phases on a timer and keeps GameSys in step: phases 0 and
 * 2 last 30 seconds, and phases 1 and 3 last 300. Each frame adds the frame time to waittime and
 * writes it to GameSys. When a phase ends, the next sprite goes onto the BT2 renderer and GameSys
 * advances the phase. This object's own sprite then fades out over 5 seconds and takes the new
 * sprite at full alpha. Leaving phase 0 also advances the day, relabels the day text and sets the
 * enemy level; on stage 7, certain days show one of three child objects for 10 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

//背景を更新する
public class BackTime : MonoBehaviour
{
    GameSys gs;
    TopGameSystem tgs;
    SpriteRenderer SR;
    SpriteRenderer SR2;
    public Sprite S1;
    public Sprite S2;
    public Sprite S3;
    public Sprite S4;

    /// <summary>
    /// Length in seconds of the current phase; Start and each transition overwrite it.
    /// </summary>
    private float nexttime = 300;
    float waittime;
    /// <summary>
    /// Seconds into the 5-second alpha fade; mode stays 1 while it runs.
    /// </summary>
    private float Twait = 0;
    private int mode = 0;

    private Text t1;

    GameObject st1;
    GameObject st2;
    GameObject st3;
    int SC = 0;//表示するか
    /// <summary>
    /// Seconds the chosen child object has been shown.
    /// </summary>
    float Swait = 0;
    /// <summary>
    /// 0 means the object picked by SC still needs activating; 1 means it is shown and being timed.
    /// </summary>
    int Smode = 0;


    void Start()
    {

        //実行するのに必要
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        SR = gameObject.GetComponent<SpriteRenderer>();
        SR2 = GameObject.Find("BT2").GetComponent<SpriteRenderer>();
        t1 = GameObject.Find("Days").GetComponent<Text>();
        t1.text = gs.rDays().ToString() + "day";

        switch (gs.rDaytime())
        {
            case 0:
                SR.sprite = S1;
                nexttime = 30;
                break;
            case 1:
                SR.sprite = S2;
                nexttime = 300;
                break;
            case 2:
                SR.sprite = S3;
                nexttime = 30;
                break;
            case 3:
                SR.sprite = S4;
                nexttime = 300;
                break;
        }
        // Starts the phase clock from the value GameSys holds instead of 0, so elapsed time kept
        // there carries into this phase.
        waittime = gs.rtime();//やばそーだけどなしにはできない

        //ぜってぇもっといい方法あるんです、分かってるんです。
        st1 = transform.Find("EX2S1").gameObject;
        st2 = transform.Find("EX2S2").gameObject;
        st3 = transform.Find("EX2S3").gameObject;

        // All three child objects start hidden; only EX2c, through SC, turns one on.
        st1.SetActive(false);
        st2.SetActive(false);
        st3.SetActive(false);
    }

    void Update()
    {

        //時間で背景切替
        waittime += Time.deltaTime;
        // Copies the running phase time into GameSys every frame.
        gs.setwaittime(waittime);
        if (waittime > nexttime)
        {

            // The switch reads the phase before changing it, so each case handles leaving that
            // phase.
            switch (gs.rDaytime())
            {
                case 0://日中から夕方に(30秒)
                    SR2.sprite = S2;
                    nexttime = 300;
                    gs.setDaytime(1);
                    gs.setDays(1);//日にちを経過させる
                    t1.text = gs.rDays().ToString() + "day";//日にちを表示
                    LevelUp();              
                    if (tgs.rNowStage() == 7) { EX2c(); }//エキストラ2の変身シーン
                    break;
                case 1://夕方から夜に
                    SR2.sprite = S3;
                    nexttime = 30;
                    gs.setDaytime(2);
                    break;
                case 2://夜から深夜に(30秒)
                    SR2.sprite = S4;
                    nexttime = 300;
                    gs.setDaytime(3);
                    break;
                case 3://深夜から朝に
                    SR2.sprite = S1;
                    nexttime = 30;
                    gs.setDaytime(0);//gsの，背景変化
                    break;
            }
            mode = 1;//遷移
            // Resetting to 0 drops any overshoot past nexttime, e.g. 300.02 seconds starts the
            // next phase at 0.
            waittime = 0;
        }
        if (mode == 1)
        {
            Twait += Time.deltaTime;


            // Alpha falls linearly from 1 to 0 over 5 seconds, e.g. Twait 2 gives 0.6, and is
            // clamped at 0 on the last frame.
            float aa = 1 - Twait/5;

            Color T = SR.color;

            if (aa < 0) { aa = 0; }
            T.a = aa;
            SR.color = T;

            // After the fade, the renderer takes the sprite of the phase now in GameSys and alpha
            // 1, so it shows the new sprite at full opacity.
            if (Twait >= 5)
            {
                switch (gs.rDaytime())
                {
                    case 0:
                        SR.sprite = S1;
                        break;
                    case 1:
                        SR.sprite = S2;
                        break;
                    case 2:
                        SR.sprite = S3;
                        break;
                    case 3:
                        SR.sprite = S4;
                        break;
                }
                T.a = 1.0f;
                SR.color = T;
                Twait = 0;
                mode = 0;
            }
        }

        // Each SC value runs the same two steps: activate its object once, then after 10 seconds
        // hide it and reset SC, Smode and Swait.
        if (SC == 1)
        {
            switch (Smode)
            {
                case 0:
                    st1.SetActive(true);
                    Smode = 1;
                    break;
                case 1:
                    Swait += Time.deltaTime;
                    if (Swait >= 10)
                    {
                        Smode = 0;
                        Swait = 0;
                        st1.SetActive(false);
                        SC = 0;
                    }
                    break;
            }
        } else if (SC == 2)
        {
            switch (Smode)
            {
                case 0:
                    st2.SetActive(true);
                    Smode = 1;
                    break;
                case 1:
                    Swait += Time.deltaTime;
                    if (Swait >= 10)
                    {
                        Smode = 0;
                        Swait = 0;
                        st2.SetActive(false);
                        SC = 0;
                    }
                    break;
            }
        }
        else if (SC == 3)
        {
            switch (Smode)
            {
                case 0:
                    st3.SetActive(true);
                    Smode = 1;
                    break;
                case 1:
                    Swait += Time.deltaTime;
                    if (Swait >= 10)
                    {
                        Smode = 0;
                        Swait = 0;
                        st3.SetActive(false);
                        SC = 0;
                    }
                    break;
            }
        }

    }

    private void LevelUp(){
        // Stages 1, 2, 3, 6 and 8 set level 1, and stages 4 and 5 set level 2. Stage 7 uses the
        // day count read after setDays(1) in Update. Any other stage leaves the level unchanged.
        switch (tgs.rNowStage())
        {
            case 1:
                gs.setEnemylevel(1);
                break;
            case 2:
                gs.setEnemylevel(1);
                break;
            case 3:
                gs.setEnemylevel(1);
                break;
            case 4:
                gs.setEnemylevel(2);
                break;
            case 5:
                gs.setEnemylevel(2);
                break;
            case 6:

                gs.setEnemylevel(1);
                break;
            case 7:
                gs.setEnemylevel(gs.rDays());
                break;
            case 8:
                gs.setEnemylevel(1);
                break;
        }
    }

    //エキストラ2の、変身のアレ
    private void EX2c()
    {
        // Only days 7, 10 and 13 pick an object; other days leave SC as it is.
        if (gs.rDays()==7)
        {
            SC = 1;
        } else if(gs.rDays() == 10)
        {
            SC = 2;
        }
        else if(gs.rDays()== 13)
        {
            SC = 3;
        }
    }
}
