/*
 * Runs one worker unit. When rASIBARo() is positive it scans z from 0 to 199 for a positive entry
 * in rMAPASIBA (kept as negative MOKU) or rMAPASIBA2 (positive MOKU), walks to that signed tile,
 * and claims it by lowering both the entry and the count. modeK marks the stage: 0 idle or
 * wandering, 1 walking, and 2 working until the tile's rMAPd/rMAPd2 value leaves 100. Any hit
 * removes the unit after 0.15 s, and a working unit gives its claim back first.
 */
using UnityEngine;

public class RoS : MonoBehaviour{
    private GameSys gs;
    private Animator anime;
    private Rigidbody2D ri;
    private SEsys SE;
    private int muki=1;

    public GameObject EF1;
    public GameObject EF2;
    public GameObject EF3;
    private GameObject ef;
    private int efS=0;

    private int mode=0;
    private float waittime=0;

    private float Twait=0;

    /// <summary>
    /// Stage: 0 idle, 1 walking to the tile, 2 working on it.
    /// </summary>
    private int modeK=0;
    /// <summary>
    /// Target tile index; its sign picks rMAPASIBA/rMAPd (negative) or rMAPASIBA2/rMAPd2
    /// (positive).
    /// </summary>
    private int MOKU=0;
    private int Dame;

    private int uN;

    void Start(){
        gs=GameObject.Find("GameSys").GetComponent<GameSys>();
        anime=GetComponent<Animator>();
        ri=GetComponent<Rigidbody2D>();
        SE=Camera.main.gameObject.GetComponent<SEsys>();

        transform.Translate(0f,0f,gs.rUniZ());
        gs.setUniZ(gs.rUniZ()+0.01f);
    }

    void Update(){
        // Any hit is fatal. Range(1,4) picks one of EF1-EF3, which follows the unit until removal
        // after 0.15 s.
        if(Dame!=0){
            if(efS==0){
                efS=1;
                switch(Random.Range(1,4)){
                    case 1:
                    ef=GameObject.Instantiate(EF1);
                    break;
                    case 2:
                    ef=GameObject.Instantiate(EF2);
                    break;
                    case 3:
                    ef=GameObject.Instantiate(EF3);
                    break;
                }
            }
            ef.transform.position=new Vector3(transform.position.x,transform.position.y+0.6f,0);
            Twait+=Time.deltaTime;
            if(Twait>=0.15f){
                // Only modeK 2 holds a claim, so only then are the count and the tile entry raised
                // by one, undoing the decrement made when work began.
                if(modeK==2){
                    if(MOKU<0){
                        gs.pASIBARo();
                        gs.cMAPASIBA(MOKU*-1,1);
                    }else{
                        gs.pASIBARo();
                        gs.cMAPASIBA2(MOKU,1);
                    }
                }
                gs.freeChara(uN);
                gs.goMuU(transform.position.x);
                Destroy(gameObject);
            }
        }else{
            if(modeK==0){
                if(gs.rASIBARo()>0){
                    // Both arrays are checked for each z before the next, so lower z wins and
                    // rMAPASIBA wins a tie. If nothing positive is found this frame does nothing.
                    for(int z=0;z<200;z++){
                        if(gs.rMAPASIBA(z)>0){
                            MOKU=z*-1;
                            modeK=1;
                            return;
                        }
                        if(gs.rMAPASIBA2(z)>0){
                            MOKU=z;
                            modeK=1;
                            return;
                        }
                    }
                }else{
                    waittime-=Time.deltaTime;
                    if(waittime<=0){
                        // Within 1.38 of either line, or beyond it, the unit walks back toward x=0
                        // for 2 s.
                        if(transform.position.x<gs.rLLine()*-0.64f+1.38f ||  transform.position.x>gs.rRLine()*0.64f-1.38f){
                            if(transform.position.x<0){
                                mode=2;
                            }else{
                                mode=1;
                            }
                            waittime=2;
                        }else{
                            // Range(1,7) gives 1-6: a 1.5 s walk either way with chance 1/3, or 3
                            // s idle with chance 2/3.
                            switch(Random.Range(1,7)){
                                case 1:
                                mode=1;
                                waittime=1.5f;
                                break;
                                case 2:
                                mode=2;
                                waittime=1.5f;
                                break;
                                case 3:
                                mode=3;
                                waittime=3f;
                                anime.SetBool("RoACr",false);
                                break;
                                case 4:
                                mode=3;
                                waittime=3f;
                                anime.SetBool("RoACr",false);
                                break;
                                case 5:
                                mode=3;
                                waittime=3f;
                                anime.SetBool("RoACr",false);
                                break;
                                case 6:
                                mode=3;
                                waittime=3f;
                                anime.SetBool("RoACr",false);
                                break;
                            }
                        }
                    }else{
                        switch(mode){
                            case 1:
                            moveL();
                            break;
                            case 2:
                            moveR();
                            break;
                        }
                    }
                }
            }else if(modeK==2){
                // Work ends once the tile's rMAPd value is no longer 100; waittime now counts up
                // instead of down.
                if(MOKU<0){
                    if(gs.rMAPd(MOKU*-1)!=100){
                        modeK=0;
                        anime.SetBool("RoAC",false);
                    }
                }else{
                    if(gs.rMAPd2(MOKU)!=100){
                        modeK=0;
                        anime.SetBool("RoAC",false);
                    }
                }

                waittime+=Time.deltaTime;
                // While working, SE.playSE(3, x) is called every 0.7 s.
                if(waittime>=0.7f){
                    waittime=0f;
                    SE.playSE(3,transform.position.x);
                }
            }else{
                // While walking, return to idle if the total count or this tile's entry has fallen
                // to 0 in the meantime.
                if(gs.rASIBARo()==0){
                    modeK=0;
                }
                if(MOKU<0){
                    if(gs.rMAPASIBA(MOKU*-1)<=0){
                        modeK=0;
                    }
                }else{
                    if(gs.rMAPASIBA2(MOKU)<=0){
                        modeK=0;
                    }
                }

                if(modeK==1){
                    Vector3 pos=transform.position;
                    int tile;
                    // Truncation toward zero: x=-1.5 gives -2.34, ceiled to -2, and x=1.5 gives
                    // 2.34, floored to 2. So tile 0 covers x strictly between -0.64 and 0.64.
                    if(pos.x<0){
                        tile=Mathf.CeilToInt(pos.x*100/64);
                    }else{
                        tile=Mathf.FloorToInt(pos.x*100/64);
                    }
                    int kyori=MOKU-tile;
                    if(kyori<0){
                        kyori=kyori*-1;
                    }
                    // Walks until the signed tile equals MOKU exactly.
                    if(kyori>0){
                        if(MOKU-tile<0){
                            moveL();
                        }else{
                            moveR();
                        }
                    }else{
                        anime.SetBool("RoACr",false);
                        // On arrival the entry is checked again. Then the count and the entry each
                        // drop by one to claim the tile, and work begins.
                        if(MOKU<0){
                            if(gs.rMAPASIBA(MOKU*-1)>0){
                                gs.mASIBARo();
                                gs.cMAPASIBA(MOKU*-1,-1);
                                modeK=2;
                                anime.SetBool("RoAC",true);
                            }else{
                                modeK=0;
                            }
                        }else{
                            if(gs.rMAPASIBA2(MOKU)>0){
                                gs.mASIBARo();
                                gs.cMAPASIBA2(MOKU,-1);
                                modeK=2;
                                anime.SetBool("RoAC",true);
                            }else{
                                modeK=0;
                            }
                        }
                    }
                }
            }
        }
    }

    void moveL(){
        anime.SetBool("RoACr",true);
        // Speed cap is 1+rSPEEDp(); force and the facing flip happen only under it.
        if(ri.velocity.magnitude<1f+gs.rSPEEDp()){
            ri.AddForce(transform.right*-300*Time.deltaTime);
            if(muki==1){
                muki=0;
                transform.localScale=new Vector3(-1,1,1);
            }
        }
    }

    void moveR(){
        anime.SetBool("RoACr",true);
        if(ri.velocity.magnitude<1f+gs.rSPEEDp()){
            ri.AddForce(transform.right*300*Time.deltaTime);
            if(muki==0){
                muki=1;
                transform.localScale=new Vector3(1,1,1);
            }
        }
    }

    /// <summary>
    /// Sets the flag checked first in Update, which overrides every stage.
    /// </summary>
    public void getDame(){
        Dame=1;
    }

    public void setS(int a){
        uN=a;
    }
}
