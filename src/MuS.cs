/*
 * Each frame pushes the unit toward x=0 under a speed cap of 0.7+rSPEEDp(), and finishes as soon
 * as x is strictly between -0.64 and 0.64.
 */
using UnityEngine;

/// <summary>
/// Recruit: walks to the centre tile, then calls setZinzai(1) and freeChara with its slot, and
/// removes itself.
/// </summary>
public class MuS : MonoBehaviour{
    private GameSys gs;
    private Animator anime;
    private Rigidbody2D ri;
    private SpriteRenderer SR;
    private int muki=1;

    private int mode=0;
    private float waittime=0;

    private float Twait=0;

    private int uN;

    void Start(){
        gs=GameObject.Find("GameSys").GetComponent<GameSys>();
        anime=GetComponent<Animator>();
        ri=GetComponent<Rigidbody2D>();
        SR=gameObject.GetComponent<SpriteRenderer>();
    }

    void Update(){
        if(mode==0){
            float x=transform.position.x;
            // The check runs before any push, so a unit spawned inside the interval finishes on
            // its first Update.
            if(x>-0.64f && x<0.64f){
                gs.setZinzai(1);
                gs.freeChara(uN);
                Destroy(gameObject);
            }else{
                if(x<0){
                    moveR();
                }else{
                    moveL();
                }
            }
        }
    }

    /// <summary>
    /// Adds force only below the speed cap, and flips the sprite only on frames that push.
    /// </summary>
    void moveL(){
        anime.SetBool("MuRan",true);
        if(ri.velocity.magnitude<0.7f+gs.rSPEEDp()){
            ri.AddForce(transform.right*-300*Time.deltaTime);
            if(muki==1){
                muki=0;
                transform.localScale=new Vector3(-1,1,1);
            }
        }
    }

    void moveR(){
        anime.SetBool("MuRan",true);
        if(ri.velocity.magnitude<0.7f+gs.rSPEEDp()){
            ri.AddForce(transform.right*300*Time.deltaTime);
            if(muki==0){
                muki=1;
                transform.localScale=new Vector3(1,1,1);
            }
        }
    }

    /// <summary>
    /// Empty, so hits have no effect on this unit.
    /// </summary>
    public void getDame(){
    }

    public void setS(int a){
        uN=a;
    }
}
