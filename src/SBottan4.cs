/*
 * Stage 4 select button. It is unlocked by a nonzero staC[3], marked with the C star when staC[4]
 * is nonzero, and on click sets stage 4 as current, sets Toto to 0 and loads MAPLoading.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SBottan4 : MonoBehaviour
{
    TopGameSystem tgs;

    SpriteRenderer SR;
    public Sprite S1;
    public Sprite S2;

    AudioSource au;
    public AudioClip se1;
    public AudioClip se2;

    int myN = 4;
    int memo = 0;//一回切り

    GameObject cc;//クリア記録に使う星

    void Start()
    {
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        SR = gameObject.GetComponent<SpriteRenderer>();
        au = GetComponent<AudioSource>();
        cc = transform.Find("C").gameObject;

        if (tgs.rStaC(myN) == 0)
        {
            cc.SetActive(false);
        }

        // This checks staC[3]. For example, a value of 0 destroys the button, while 1 or more
        // leaves it available.
        if(tgs.rStaC(myN-1)==0)
        {
            Destroy(this.gameObject);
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
            // DontDestroyOnLoad lets this se2 play across the switch to MAPLoading. memo = 1 below
            // blocks any repeat click during that second.
            au.PlayOneShot(se2);
            tgs.setNowStage(myN);
            tgs.setToto(0);

            memo = 1;

            //場面移行
            SceneManager.LoadScene("MAPLoading");

            Invoke("endB", 1f);

            cc.SetActive(false);
        }
    }

    void endB()
    {
        Destroy(this.gameObject);//バトン消去
    }
}
