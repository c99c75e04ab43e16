/*
 * Stage 8 select button. It keeps only a local reference to its C star, sets stage 8 as current on
 * its first click, sets Toto to 0 and loads MAPLoading.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SBottan8 : MonoBehaviour
{
    TopGameSystem tgs;

    SpriteRenderer SR;
    public Sprite S1;
    public Sprite S2;

    AudioSource au;
    public AudioClip se1;
    public AudioClip se2;

    int myN = 8;
    int memo = 0;//一回切り

    void Start()
    {
        tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
        SR = gameObject.GetComponent<SpriteRenderer>();
        au = GetComponent<AudioSource>();
        GameObject cc = transform.Find("C").gameObject;

        if (tgs.rStaC(myN) == 0)
        {
            cc.SetActive(false);
        }

        // This tests staC[8], not staC[7], with the same zero check used for the star just above.
        // So the button remains only when stage 8 itself already has a nonzero record, and the
        // star is then always visible.
        if(tgs.rStaC(myN)==0)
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
            au.PlayOneShot(se2);
            tgs.setNowStage(myN);
            tgs.setToto(0);

            memo = 1;

            //場面移行
            SceneManager.LoadScene("MAPLoading");

            // Since cc is local to Start, the click does not hide the star before the button is
            // carried into the next scene.
            Invoke("endB", 1f);
        }
    }

    void endB()
    {
        Destroy(this.gameObject);//バトン消去
    }
}
