/*
 * Stage 1 select button. The C child, the clear star, stays visible only when staC[1] is nonzero.
 * The first click records stage 1 as the current stage, sets Toto to 0 and loads MAPLoading.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SBottan : MonoBehaviour
{
    TopGameSystem tgs;

    SpriteRenderer SR;
    public Sprite S1;
    public Sprite S2;

    AudioSource au;
    public AudioClip se1;
    public AudioClip se2;

    int myN = 1;
    int memo = 0;//一回切り

    GameObject cc;//クリア記録に使う星

    void Start()
    {
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        SR = gameObject.GetComponent<SpriteRenderer>();
        au = GetComponent<AudioSource>();
        cc = transform.Find("C").gameObject;

        // rStaC reads the staC array directly with no range check, so myN must be below the array
        // length of 15.
        if (tgs.rStaC(myN) == 0)
        {
            cc.SetActive(false);
        }
    }


    private void OnMouseEnter()
    {
        SR.sprite = S2;
        if (memo == 0)
        {
            au.PlayOneShot(se1);
        }
    }


    private void OnMouseExit()
    {
        SR.sprite = S1;
    }


    private void OnMouseDown()
    {
        if(memo==0)
        {
            //スタート前に呼び出したい出来事
            DontDestroyOnLoad(this.gameObject);
            // The object is kept across the scene load just above, so se2 keeps playing while
            // MAPLoading loads. endB destroys the button one second later, and the C star is
            // hidden so it does not show in the meantime.
            au.PlayOneShot(se2);
            tgs.setNowStage(myN);
            tgs.setToto(0);

            memo = 1;

            //場面移行
            SceneManager.LoadScene("MAPLoading");//ステージ番号表示へ

            Invoke("endB", 1f);
            cc.SetActive(false);
        }
    }

    void endB()
    {
        Destroy(this.gameObject);//バトン消去
    }
}
