/*
 * Stage 7 select button. Like the stage 6 button, it is unlocked by a nonzero staC[1], shows a C
 * mark and up to three stars from staC[7], and shows the SEX2 note only while hovered. A click
 * makes stage 7 current, sets Toto to 0 and loads MAPLoading.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SBottan7 : MonoBehaviour
{
    TopGameSystem tgs;

    SpriteRenderer SR;
    public Sprite S1;
    public Sprite S2;

    AudioSource au;
    public AudioClip se1;
    public AudioClip se2;

    int myN = 7;
    int memo = 0;//一回切り

    GameObject cc;//クリア記録に使う星
    GameObject st1;
    GameObject st2;
    GameObject st3;
    GameObject st4;//注意書き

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

        st1 = transform.Find("STAR1").gameObject;
        st2 = transform.Find("STAR2").gameObject;
        st3 = transform.Find("STAR3").gameObject;

        // Here the thresholds are one lower than on the stage 6 button: STAR1 needs at least 1,
        // STAR2 at least 2, and STAR3 at least 3. For example, a value of 2 shows STAR1 and STAR2.
        if (tgs.rStaC(myN) <= 0)
        {
            st1.SetActive(false);
        }
        if (tgs.rStaC(myN) <= 1)
        {
            st2.SetActive(false);
        }
        if (tgs.rStaC(myN) <= 2)
        {
            st3.SetActive(false);
        }

        st4 = transform.Find("SEX2").gameObject;
        // The SEX2 note is hidden until the pointer enters. OnMouseExit hides it again.
        st4.SetActive(false);

        if(tgs.rStaC(1)==0)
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

        st4.SetActive(true);
    }


    private void OnMouseExit()
    {
        SR.sprite = S1;
        st4.SetActive(false);
    }


    private void OnMouseDown()
    {
        if(memo==0)
        {
            //スタート前に呼び出したい出来事
            DontDestroyOnLoad(this.gameObject);
            au.PlayOneShot(se2);
            tgs.setNowStage(myN);
            tgs.setToto(0);

            memo = 1;

            //場面移行
            SceneManager.LoadScene("MAPLoading");

            Invoke("endB", 1f);

            // These child marks would otherwise stay visible in MAPLoading during the one second
            // before endB destroys the button.
            cc.SetActive(false);
            st1.SetActive(false);
            st2.SetActive(false);
            st3.SetActive(false);
        }
    }

    void endB()
    {
        Destroy(this.gameObject);//バトン消去
    }
}
