/*
 * Pause help panel that pages through eleven sprites, indices 0 to 10, with A and D, wrapping at
 * both ends. Space ends the pause through GameSys and destroys the panel, and Escape quits the
 * application.
 */
using UnityEngine;
using UnityEngine.UI;

public class PHS : MonoBehaviour
{
    public Sprite[] sp = new Sprite[20];

    private TopGameSystem tgs;
    private GameSys gs;
    private Image ime;
    private int opt;

    // 初期化する
    void Start()
    {
        // ゲームシステムを参照
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        // ポーズ画像を参照
        ime = this.transform.Find("HELP").gameObject.GetComponent<Image>();
        // ステージ1の場合
        if (tgs.rNowStage() == 1)
        {
            // 最後から3枚目の画像を表示させる
            opt -= 1;
            // opt starts at 0, so three steps give 10, 9 and then 8; on stage 1 the panel
            // therefore opens on sp[8], third from the end of the eleven pages.
            if (opt < 0)
            {
                opt = 10;
            }
            ime.sprite = sp[opt];
            opt -= 1;
            if (opt < 0)
            {
                opt = 10;
            }
            ime.sprite = sp[opt];
            opt -= 1;
            if (opt < 0)
            {
                opt = 10;
            }
            ime.sprite = sp[opt];

        }
    }

    // Update is called once per frame
    void Update()
    {
        // 前の画像を表示する
        if (Input.GetKeyDown(KeyCode.A))
        {
            opt -= 1;
            if (opt < 0)
            {
                opt = 10;
            }
            ime.sprite = sp[opt];
        }
        // 次の画像を表示する
        else if (Input.GetKeyDown(KeyCode.D))
        {
            // Stepping past 10 wraps to 0, the mirror of the A branch.
            opt += 1;
            if (opt >= 11)
            {
                opt = 0;
            }
            ime.sprite = sp[opt];
        }
        // ポーズ終了
        else if (Input.GetKeyDown(KeyCode.Space))
        {
            // The pause is ended before the panel destroys itself.
            gs.pauseEnd();
            Destroy(gameObject);
        }
        // ゲーム終了
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

}
