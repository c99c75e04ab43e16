using UnityEngine.SceneManagement;
using UnityEngine;

public class TopStart : MonoBehaviour
{
    TopGameSystem tgs;

    [SerializeField] CanvasGroup a=default;//透明度カンバス
    int mode;//どのフェーズかを
    float waittime;//待ち時間（実時間）

    /// <summary>
    /// Loads the saved progress and Toto from "saveToto" (0 when absent). 0 (a new game) and 1 (a
    /// game in progress) load the Games scene; 2 (quit from the select screen) stays on it.
    /// </summary>
    void Start()
    {
        Screen.SetResolution(1280, 720, false, 60);

        DontDestroyOnLoad(this.gameObject);

        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();

        tgs.roadMain();
        tgs.setToto(ES3.Load("saveToto", 0));

        if (tgs.rToto() <= 1)
        {
            SceneManager.LoadScene("Games");
        }
    }

    
    /// <summary>
    /// Waits until StaStar becomes nonzero, then fades the canvas over 0.5 seconds. For example,
    /// after 0.25 s the alpha is 0.5.
    /// </summary>
    void Update()
    {
        if(mode==1)
        {
            waittime += Time.deltaTime;

            a.alpha = 1f-(waittime / 0.5f);//インクリメントで透明化に

            // The object is destroyed once it is fully transparent.
            if (waittime >= 0.5f)
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            if(tgs.rStaStar()!=0)
            {
                mode = 1;
            }
        }
    }
}
