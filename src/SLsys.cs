/*
 * In Awake it copies the Toto value from the top system into GameSys and hides the save indicator.
 * Each frame it checks whether a save has been requested. If so, it shows the indicator, has
 * GameSys save characters and objects, writes saveToto as 1 and the PC position through Easy Save,
 * saves the main data, then calls saveEnd. It quits when the game-end flag is set, as after Key's
 * Q. Otherwise the indicator hides after two seconds.
 */
using UnityEngine;

public class SLsys : MonoBehaviour
{
    // TGS情報を参照する
    private TopGameSystem tgs;
    private GameSys gs;
    private GameObject savenow;
    GameObject PC;
    private int Toto;
    private int Savecoll;
    private float waittime;

    // 初期化する
    void Awake()
    {
        gs = this.GetComponent<GameSys>();
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        savenow = GameObject.Find("SAVEnow");
        // The indicator is found before it is hidden, because Find cannot locate inactive objects.
        savenow.SetActive(false);
        PC = GameObject.Find("PC");
        gs.setToto(tgs.rToto());
    }

    // 毎フレーム実行される
    void Update()
    {
        // ゲームをセーブする条件になっている場合
        if (gs.rsaveCall() == 1)
        {
            // SAVENowを表示させ、GameSYS内の各クラスからゲーム状況をこのクラスに記録する
            savenow.SetActive(true);
            gs.saveChara();
            gs.saveObject();
            ES3.Save<int>("saveToto", 1);
            ES3.Save<Vector3>("savePC", PC.transform.position);
            tgs.saveMain();
            Savecoll = 1;
            gs.saveEnd();
            if (gs.rGameEnd() == 1)
            {
                Application.Quit();
            }
        }
        // セーブ表示を消す処理
        if (Savecoll == 1)
        {
            // The two-second timer starts only after a save and resets once the indicator is
            // hidden.
            waittime += Time.deltaTime;
            if (waittime >= 2.0f)
            {
                waittime = 0;
                Savecoll = 0;
                savenow.SetActive(false);
            }
        }
    }
}
