/*
 * Drives the player each frame: while not paused it maps Q to save-and-end, T and Y to the left
 * and right actions, F to the fail-safe and Space to the pause screen, then handles damage,
 * defeat, regeneration, firing and walking. getDame only raises a flag that the next unpaused
 * Update consumes. Firing locks out walking until the shot cycle ends, and GameSys is told through
 * setPCAct. Camera, backdrop and mountain follow the player every frame, even during pause.
 */
using UnityEngine;

public class Key : MonoBehaviour
{
    // オブジェクトの参照
    private Transform tf;
    Camera cam;
    Rigidbody2D ri;
    GameObject pc;
    Animator anime;
    SEsys SE;
    public GameObject EF1;  // ダメージ時のエフェクト
    public GameObject EF2;  // 回復時のエフェクト
    public GameObject EF3;  // 回避時のエフェクト
    GameObject ef;
    public GameObject PH;   // ポーズ画面

    private GameSys gs;
    private TopGameSystem tgs;
    // プレイヤー状態情報
    private int muki;           // プレイヤーの向きの情報
    private GameObject hai;
    private GameObject yama;
    public GameObject HADOU;
    // チカラを溜める時間
    private float waittime;     // 通常弾
    private float waittime2;    // 被ダメージからの回復時間
    private float waittime3;    // 敗北時の時間
    /// <summary>
    /// 0 is idle and can fire or walk, 1 is waiting to spawn the shot, and 2 is waiting for the
    /// cooldown to end.
    /// </summary>
    private int Act;            // 弾を出す事が可能かどうかの判定
    private float yamaX;        // 横スクロール時の景色の奥行きの場所
    private int HP = 3;         // 体力
    /// <summary>
    /// A flag rather than a counter, so several getDame calls before the next unpaused frame cost
    /// only one HP.
    /// </summary>
    private int Dame;           // 被ダメージ判定
    /// <summary>
    /// Makes the defeat setup (stop running, light mass) run only once per defeat.
    /// </summary>
    private int HPs;
    // Use this for initialization
    void Start()
    {
        // ゲームシステムを取得する
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        // カメラオブジェクトを取得する
        tf = GameObject.Find("Main Camera").GetComponent<Transform>();
        cam = GameObject.Find("Main Camera").GetComponent<Camera>();
        // プレイヤーオブジェクトを取得する
        pc = GameObject.Find("PC");
        ri = pc.GetComponent<Rigidbody2D>();
        muki = 1;
        anime = pc.GetComponent<Animator>();
        SE = Camera.main.gameObject.GetComponent<SEsys>();

        hai = GameObject.Find("BackTime");
        yama = GameObject.Find("YAMA1");
    }
    void Update()
    {
        Vector3 pcpos;
        // ポーズ状態でない場合
        if (gs.rPause() != 1)
        {
            // ステージクリアになっていない場合
            if (Input.GetKeyDown(KeyCode.Q) && gs.rStaStar() != 2)
            {
                gs.saveCall();
                gs.GAMEENDCall();
            }
            // アクション
            if (Input.GetKeyDown(KeyCode.T))
            {
                // setLAct toggles or sets the state inside GameSys; the sound plays only when the
                // read-back value is 1.
                gs.setLAct();
                if (gs.rLAct() == 1)
                {
                    SE.playSE(20, 9999);
                }
            }
            if (Input.GetKeyDown(KeyCode.Y))
            {
                gs.setRAct();
                if (gs.rRAct() == 1)
                {
                    SE.playSE(20, 9999);
                }
            }
            // フェイルセーフを起動
            if (Input.GetKeyDown(KeyCode.F) && gs.rFSs() == 0 && gs.rFScount() > 0)
            {
                gs.setFScount(-1);
                gs.setFSs(1);
                gs.goFS(pc.transform.position.x);
            }

            // ポーズ開始
            if (Input.GetKeyDown(KeyCode.Space) && gs.rStaStar() != 2 && gs.rStaStar() != 3)
            {
                gs.pauseCall();
                Instantiate(PH);
            }
            // ダメージを受けた場合
            if (Dame == 1)
            {
                Dame = 0;
                HP--;
                // ダメージエフェクトを出す
                int Efn = Random.Range(1, 4);
                switch (Efn)
                {
                    case 1:
                        ef = Instantiate(EF1);
                        break;
                    case 2:
                        ef = Instantiate(EF2);
                        break;
                    case 3:
                        ef = Instantiate(EF3);
                        break;
                }
                // The effect is placed 0.6 above this object, not above the PC object.
                ef.transform.position = new Vector3(transform.position.x, transform.position.y + 0.6f, 0);

            }
            // 体力が無い場合
            if (HP <= 0)
            {
                // 撃破演出
                if (HPs == 0)
                {
                    anime.SetBool("Arun", false);
                    // The mass drops to 0.1 while defeated and returns to 1.0 on revival.
                    ri.mass = 0.1f;
                    HPs = 1;
                }
                anime.SetBool("PCD", true);
                // プレイヤー撃破時間をカウントする
                waittime3 += Time.deltaTime;
                // 規定時間が来た場合
                if (waittime3 >= 10)
                {
                    // 回復復活
                    HP = 3;
                    HPs = 0;
                    waittime3 = 0;
                    anime.SetBool("PCD", false);
                    ri.mass = 1.0f;
                }
            }
            else
            {
                // 被ダメージ時の回復処理
                if (HP < 3)
                {
                    waittime2 += Time.deltaTime;
                    if (waittime2 >= 5)
                    {
                        waittime2 = 0;
                        HP++;
                    }
                }
                // 弾を出す時間のカウントをする
                if (Act >= 1)
                {
                    waittime += Time.deltaTime;
                    if (Act == 1)
                    {
                        // 大砲の波動を出す
                        if (waittime > 0.4f)
                        {
                            pcpos = pc.transform.position;
                            GameObject hado2 = Instantiate(HADOU);
                            if (muki == 0)
                            {
                                hado2.transform.position = new Vector3(pcpos.x - 0.45f, -0.6f, 0);
                                Rigidbody2D hadoR2 = hado2.GetComponent<Rigidbody2D>();
                                hado2.transform.localScale = new Vector3(-1, 1, 1);
                                hadoR2.AddForce(transform.right * -100);
                            }
                            else
                            {
                                hado2.transform.position = new Vector3(pcpos.x + 0.45f, -0.6f, 0);
                                Rigidbody2D hadoR2 = hado2.GetComponent<Rigidbody2D>();
                                hadoR2.AddForce(transform.right * 100);
                            }
                            Act = 2;
                        }
                    }
                    else
                    {
                        // waittime is not reset when the shot spawns, so the 1.4 seconds count
                        // from the E press: about 1.0 second of cooldown after the shot.
                        if (waittime > 1.4f)
                        {
                            waittime = 0;
                            Act = 0;
                            gs.setPCAct(0);
                        }
                    }
                }
                else
                {
                    // 弾を出す
                    if (Input.GetKeyDown(KeyCode.E))
                    {
                        anime.SetTrigger("ActTrigger");
                        Act = 1;
                        gs.setPCAct(1);
                        SE.playSE(1, 9999);
                    }
                    // プレイヤーを動かす
                    if (Input.GetKey(KeyCode.A))
                    {
                        anime.SetBool("Arun", true);
                        // Force is added only while speed is below 2 plus rSPEEDp; for example
                        // with rSPEEDp 1 pushing stops at 3. The facing flips only on frames where
                        // force is added.
                        if (ri.velocity.magnitude < 2 + gs.rSPEEDp())
                        {
                            ri.AddForce(transform.right * -500 * Time.deltaTime);
                            if (muki != 0)
                            {
                                muki = 0;
                                // 画像を反転させる
                                pc.transform.localScale = new Vector3(-1, 1, 1);
                            }
                        }
                    }
                    else if (Input.GetKey(KeyCode.D))
                    {
                        anime.SetBool("Arun", true);
                        if (ri.velocity.magnitude < 2 + gs.rSPEEDp())
                        {
                            ri.AddForce(transform.right * 500 * Time.deltaTime);
                            if (muki != 1)
                            {
                                muki = 1;
                                // 画像を反転させる
                                pc.transform.localScale = new Vector3(1, 1, 1);
                            }
                        }
                    }
                    else
                    {
                        anime.SetBool("Arun", false);
                    }

                }
            }
        }
        // カメラをプレイヤーに追従させる
        pcpos = pc.transform.position;
        // Runs outside the pause check, so the view keeps tracking the player while paused.
        tf.position = new Vector3(pcpos.x, 0, -10);
        gs.setCameX(pcpos.x);
        hai.transform.position = new Vector3(pcpos.x, 0, 0);
        // The mountain moves at 0.95 of the player's x, so at x 10 it sits at 9.5 and appears to
        // drift slowly for depth.
        yama.transform.position = new Vector3(pcpos.x * 0.95f, 0.24f, 0);
    }
    // ダメージを与えられた場合
    public void getDame()
    {
        // Only sets the flag; HP changes in the next unpaused Update.
        Dame = 1;
    }
}
