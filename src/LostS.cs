/*
 * Watches the stage state and runs the end-of-stage sequence. On defeat (rStaStar 3) it spawns
 * four letters, and after 7 seconds it records the stage 7 result by survival days, marks the
 * defeat, resets the current stage, saves and quits. Otherwise it declares victory once both enemy
 * line counters pass their maxima. On victory it spawns three letters, alternates two effects
 * every 0.2 seconds, and after 9 seconds records the clear grade, saves and quits. Both ends write
 * 2 under saveToto, while SLsys writes 1 there on a normal save.
 */
using UnityEngine;

public class LostS : MonoBehaviour
{
    // 全体ゲームシステムへの参照
    private TopGameSystem tgs;
    private GameSys gs;
    // オブジェクト参照
    public GameObject Lost1;
    public GameObject Lost2;
    public GameObject Lost3;
    public GameObject Lost4;
    public GameObject V1;
    public GameObject V2;
    public GameObject V3;
    public GameObject EF1;
    public GameObject EF2;
    // 演出に使用する変数
    private float waittime;
    /// <summary>
    /// Ensures the letters are spawned only once; it is shared by the defeat and victory branches.
    /// </summary>
    private int sta;
    private float Twait;
    private int count;
    // Use this for initialization
    void Start()
    {
        // ゲームシステムを参照
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
    }
    // Update is called once per frame
    void Update()
    {
        // 敗北状態の場合
        if (gs.rStaStar() == 3)
        {
            if (sta == 0)
            {
                sta = 1;
                // 文字を発生させる
                // The four defeat letters are centred on the camera X, 2.24 and 0.63 units each
                // side.
                Instantiate(Lost1).transform.position = new Vector3(gs.rCameX() - 2.24f, 4.4f, 0);
                Instantiate(Lost2).transform.position = new Vector3(gs.rCameX() - 0.63f, 4.4f, 0);
                Instantiate(Lost3).transform.position = new Vector3(gs.rCameX() + 0.63f, 4.4f, 0);
                Instantiate(Lost4).transform.position = new Vector3(gs.rCameX() + 2.24f, 4.4f, 0);

            }
            // 時間カウント
            waittime += Time.deltaTime;
            if (waittime >= 7)
            {
                // ステージ記録付け
                if (tgs.rNowStage() == 7)
                {
                    // 日付によって変化
                    // The longest survival is tested first: 22 days give 3, 13 give 2, 7 give 1.
                    if (gs.rDays() >= 22)
                    {
                        // Each grade is written only if it is higher than the stored one: a stored
                        // 2 with 15 days stays 2. Fewer than 7 days records nothing.
                        if (tgs.rStaC(7) < 3)
                        {
                            tgs.setStaC(7, 3);
                        }
                    }
                    else if (gs.rDays() >= 13)
                    {
                        if (tgs.rStaC(7) < 2)
                        {
                            tgs.setStaC(7, 2);
                        }
                    }
                    else if (gs.rDays() >= 7)
                    {
                        if (tgs.rStaC(7) < 1)
                        {
                            tgs.setStaC(7, 1);
                        }
                    }

                }
                // Runs for every stage, not just stage 7.
                tgs.setHAIBOKU();
                tgs.setNowStage(0);
                tgs.saveMain();
                ES3.Save("saveToto", 2);
                Application.Quit();
            }
        }
        else
        {
            // 敵がもういない場合
            if (gs.rEnLLineMAX() < gs.rEnLLine() && gs.rEnRLineMAX() < gs.rEnRLine())
            {
                // Both counters must be strictly above their maximum; a line exactly at its
                // maximum does not count.
                gs.setStaStar(2);
            }
            // 勝ち判定
            if (gs.rStaStar() == 2)
            {
                if (sta == 0)
                {
                    sta = 1;
                    Instantiate(V1).transform.position = new Vector3(gs.rCameX() - 1.2f, 4.4f, 0);
                    Instantiate(V2).transform.position = new Vector3(gs.rCameX(), 4.4f, 0);
                    Instantiate(V3).transform.position = new Vector3(gs.rCameX() + 1.2f, 4.4f, 0);
                }
                waittime += Time.deltaTime;
                Twait += Time.deltaTime;
                // About five effects spawn per second, so roughly 45 over the 9-second wait.
                if (Twait >= 0.2f)
                {
                    Twait = 0;
                    // Even counts spawn EF1 and odd counts EF2, so the two alternate.
                    if (count % 2 == 0)
                    {
                        Instantiate(EF1).transform.position = new Vector3(gs.rCameX(), 6, 0);
                    }
                    else
                    {
                        Instantiate(EF2).transform.position = new Vector3(gs.rCameX(), 6, 0);
                    }
                    count++;
                }
                if (waittime >= 9)
                {
                    // 全体ゲームシステムに記録
                    if (tgs.rNowStage() == 6)
                    {
                        // スピードキングの時、時間によって取得率が変わる
                        if (gs.rDays() <= 5)
                        {
                            // Fewer days gives a higher grade: 5 or less gives 4, 6 or 7 gives 3,
                            // 8 or 9 gives 2, and more gives 1. Each is written only if higher
                            // than the stored one.
                            if (tgs.rStaC(6) < 4)
                            {
                                tgs.setStaC(6, 4);
                            }
                        }
                        else if (gs.rDays() <= 7)
                        {
                            if (tgs.rStaC(6) < 3)
                            {
                                tgs.setStaC(6, 3);
                            }
                        }
                        else if (gs.rDays() <= 9)
                        {
                            if (tgs.rStaC(6) < 2)
                            {
                                tgs.setStaC(6, 2);
                            }
                        }
                        else
                        {
                            if (tgs.rStaC(6) < 1)
                            {
                                tgs.setStaC(6, 1);
                            }
                        }
                    }
                    else
                    {
                        // For other stages 1 is written directly, without comparing it to the
                        // stored value.
                        tgs.setStaC(tgs.rNowStage(), 1);
                    }

                    // The current stage and star state are cleared before saving, so the saved
                    // state shows no stage in progress.
                    tgs.setNowStage(0);
                    tgs.setStaStar(0);
                    tgs.saveMain();
                    ES3.Save("saveToto", 2);
                    Application.Quit();
                }
            }
        }
    }
}
