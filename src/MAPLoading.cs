/*
 * Keeps this loading overlay alive across the scene change and loads the Games scene when a stage
 * is selected. Once rStaStar becomes nonzero, it fades the overlay out over half a second and
 * destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;

public class MAPLoading : MonoBehaviour
{
    // フェードアウトさせるCanvasGroup
    [SerializeField]
    [FormerlySerializedAs("a")]
    CanvasGroup group = default;

    // 全体ゲームシステムを参照する
    TopGameSystem tgs;
    float waittime;
    int mode;
    // 初期化
    void Start()
    {
        // シーン切り替え後もこのオブジェクトを残す
        DontDestroyOnLoad(this.gameObject);
        // ゲームシステムを参照
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        // ステージが選択されている場合
        if (tgs.rNowStage() >= 1)
        {
            // ゲームシーンに移動する
            SceneManager.LoadScene("Games");
        }
    }
    // 毎フレーム実行
    void Update()
    {
        // ロードが終わった場合
        if (mode == 1)
        {
            // 徐々にフェードアウトし、ゲーム画面をしめす
            waittime += Time.deltaTime;
            // Linear fade: at 0.25 seconds alpha is 0.5, and at 0.5 seconds it reaches 0.
            group.alpha = 1 - waittime / 0.5f;
            if (waittime >= 0.5f)
            {

                // The object is destroyed in the same frame the fade completes.
                Destroy(this.gameObject);
            }
        }
        // ステージ状態がスタートに変わった場合
        else if (tgs.rStaStar() != 0)
        {
            // ロード完了
            mode = 1;
        }

    }
}
