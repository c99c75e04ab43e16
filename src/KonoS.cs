/*
 * Controls one melee unit each frame in strict priority order: death once its hit counter reaches
 * MAXHP, then a pending hit, then striking the target stored by getObj, and movement only without
 * a target. The counter is kept in gs at slot uN; it goes up one per hit and down one every 5 s.
 * Moving obeys the gs flag for its side first, then holds a band near that side's line when
 * rDaytime() is 2 or more, and otherwise wanders at random.
 */
using UnityEngine;

public class KonoS : MonoBehaviour{
    private GameSys gs;
    private Animator anime;
    private Rigidbody2D ri;
    private SEsys SE;
    /// <summary>
    /// 1 faces right with localScale x 1; 0 faces left with x -1 and moves the spark spawn to the
    /// left.
    /// </summary>
    private int muki=1;

    /// <summary>
    /// Target from getObj, which KoC refreshes on every trigger stay; it is cleared after each
    /// strike.
    /// </summary>
    private GameObject AITE;
    public GameObject EF1;
    public GameObject EF2;
    public GameObject EF3;
    public GameObject EFs;
    private GameObject ef;
    /// <summary>
    /// Makes sure EF3 is created once when death begins.
    /// </summary>
    private int efS=0;

    /// <summary>
    /// Set to 1 when KonoAct fires so the trigger is not repeated during the 0.35 s wind-up.
    /// </summary>
    private int mode=0;
    /// <summary>
    /// 1 and 2 walk left and right; 3 has no case below, so the unit idles.
    /// </summary>
    private int Ranmode=0;
    private float waittime=0;
    private float waittime2=0;
    private float waittime3=0;

    /// <summary>
    /// 1 means the death branch runs exclusively.
    /// </summary>
    private int modeK=0;
    /// <summary>
    /// 1 while the gs flag for this side is on; it overrides all other movement.
    /// </summary>
    private int MOKU=0;
    private int MAXHP=10;
    /// <summary>
    /// Flag from getDame; any number of hits in one frame count once.
    /// </summary>
    private int Dame;
    private float Twait=0;

    /// <summary>
    /// RL==0 selects left; every other value, including -1 before setRL, selects right.
    /// </summary>
    private int RL=-1;

    /// <summary>
    /// Per-unit random shift in [-0.48, 0.48] so units holding the same line do not overlap.
    /// </summary>
    private float margin=0;

    private int uN;

    void Start(){
        gs=GameObject.Find("GameSys").GetComponent<GameSys>();
        anime=GetComponent<Animator>();
        ri=GetComponent<Rigidbody2D>();
        SE=Camera.main.gameObject.GetComponent<SEsys>();

        margin=Random.Range(-0.48f,0.48f);

        // Takes the current shared z from gs and bumps it by 0.01 so the next unit is drawn at
        // another depth.
        transform.Translate(0f,0f,gs.rUniZ());
        gs.setUniZ(gs.rUniZ()+0.01f);
        
        // Example: rMAXHPp() returning 2 gives MAXHP 15+6=21.
        MAXHP=15+gs.rMAXHPp()*3;
    }

    void Update(){
        if(modeK==1){
            if(efS==0){
                efS=1;
                ef=GameObject.Instantiate(EF3);
                Twait=0;
            }
            // The death effect tracks 0.6 above the unit. After 0.3 s, goMuU receives the unit's x
            // before the slot is freed and the object destroyed.
            ef.transform.position=new Vector3(transform.position.x,transform.position.y+0.6f,0);
            Twait+=Time.deltaTime;
            if(Twait>=0.3f){
                gs.goMuU(transform.position.x);
                gs.freeChara(uN);
                Destroy(gameObject);
                return;
            }
        }else if(Dame!=0){
            // Read again per hit so the current rMAXHPp() value is used.
            MAXHP=15+gs.rMAXHPp()*3;
            gs.setHP(uN,gs.rHP(uN)+1);

            Dame=0;

            // Effects fire only on exact values 3 and 7, and can repeat as recovery lowers the
            // counter.
            if(gs.rHP(uN)==3){
                ef=Instantiate(EF1);
                ef.transform.position=new Vector3(transform.position.x,transform.position.y+0.6f,0);
            }else if(gs.rHP(uN)==7){
                ef=Instantiate(EF2);
                ef.transform.position=new Vector3(transform.position.x,transform.position.y+0.6f,0);
            }

            // At MAXHP the slot's HP is reset to 0 and the death branch takes over next frame.
            if(gs.rHP(uN)>=MAXHP){
                modeK=1;
                gs.setHP(uN,0);
            }
        }else{
            Twait+=Time.deltaTime;
            // A positive counter loses one point per 5 s without hits and never drops under 0.
            if(Twait>5f){
                Twait=0;
                if(0<gs.rHP(uN)){
                    gs.setHP(uN,gs.rHP(uN)-1);
                }
            }

            waittime+=Time.deltaTime;
            if(AITE!=null){
                // Example: rACTp() returning 0.5 starts the wind-up after 1.5 s; waittime keeps
                // counting while idle, so a late target is struck at once.
                if(waittime>2f-gs.rACTp()){
                    if(mode==0){
                        anime.SetTrigger("KonoAct");
                        mode=1;
                    }
                    waittime2+=Time.deltaTime;
                    if(waittime2>0.35f){
                        // Damage goes to the component matching the tag; other tags take none,
                        // though sparks and the SE call still happen.
                        if(AITE.CompareTag("SURAIMU")){
                            AITE.GetComponent<SuS>().getDame();
                        }else if(AITE.CompareTag("MMSURAIMU")){
                            AITE.GetComponent<MMSS>().getDame();
                        }else if(AITE.CompareTag("BIGSURAIMU")){
                            AITE.GetComponent<BSS>().getDame();
                        }else if(AITE.CompareTag("SURAGI")){
                            AITE.GetComponent<SuGS>().getDame();
                        }else if(AITE.CompareTag("EnHous")){
                            AITE.GetComponent<EnHous>().getDame();
                        }else if(AITE.CompareTag("BB")){
                            AITE.GetComponent<BBs>().getDame();
                        }
                        // Sparks spawn 1.28 ahead on the facing side and get forces along
                        // ±transform.right, which the localScale flip does not change.
                        float offset;
                        if(muki==0){
                            offset=-1.28f;
                        }else{
                            offset=1.28f;
                        }
                        GameObject ba=Instantiate(EFs);
                        ba.transform.position=new Vector3(transform.position.x+0.1f+offset,transform.position.y,0);
                        ba.GetComponent<Rigidbody2D>().AddForce(transform.right* 50f+transform.up*200f);
                        GameObject bb=Instantiate(EFs);
                        bb.transform.position=new Vector3(transform.position.x-0.1f+offset,transform.position.y,0);
                        bb.GetComponent<Rigidbody2D>().AddForce(transform.right*-50f+transform.up*200f);
                        SE.playSE(4,transform.position.x);
                        waittime2=0;
                        waittime=0;
                        // Clearing the target means the next strike waits for getObj again.
                        AITE=null;
                        mode=0;
                    }
                }
            }else{
                waittime2=0;
                mode=0;
                // With MOKU 1 the unit keeps walking toward its side and returns early; it still
                // moves once on the frame the gs flag drops to 0.
                if(MOKU==1){
                    if(RL==0){
                        if(gs.rLAct()==0){
                            MOKU=0;
                        }
                        moveL();
                        return;
                    }else{
                        if(gs.rRAct()==0){
                            MOKU=0;
                        }
                        moveR();
                        return;
                    }
                }else{
                    // A newly set MOKU is acted on next frame; the band or wander logic still runs
                    // now.
                    if(RL==0){
                        if(gs.rLAct()==1){
                            MOKU=1;
                        }
                    }else{
                        if(gs.rRAct()==1){
                            MOKU=1;
                        }
                    }
                }

                if(gs.rDaytime()>=2){
                    if(RL==0){
                        // Example: rLLine() 2 and margin -0.2 give the band -1.48 to -0.84; inside
                        // it the unit faces left and stops running.
                        if(transform.position.x>gs.rLLine()*-0.64f+margin && transform.position.x<gs.rLLine()*-0.64f+margin+0.64f){
                            if(muki==1){
                                muki=0;
                                transform.localScale=new Vector3(-1,1,1);
                            }
                            anime.SetBool("KonoRan",false);
                            return;
                        }else{
                            if(transform.position.x<gs.rLLine()*-0.64f+margin){
                                moveR();
                            }
                            if(transform.position.x>gs.rLLine()*-0.64f+margin+0.64f){
                                moveL();
                                return;
                            }
                        }
                    }else{
                        // The right band spans 0.64 below rRLine()*0.64+margin up to it; inside,
                        // the unit faces right.
                        if(transform.position.x<gs.rRLine()*0.64f+margin && transform.position.x>gs.rRLine()*0.64f+margin-0.64f){
                            if(muki==0){
                                muki=1;
                                transform.localScale=new Vector3(1,1,1);
                            }
                            anime.SetBool("KonoRan",false);
                            return;
                        }else{
                            if(transform.position.x<gs.rRLine()*0.64f+margin){
                                moveR();
                            }
                            if(transform.position.x>gs.rRLine()*0.64f+margin-0.64f){
                                moveL();
                                return;
                            }
                        }
                    }
                }else{
                    if(gs.rDaytime()==3){
                    }else{
                        waittime3-=Time.deltaTime;
                        if(waittime3<=0){
                            // Past either line the unit heads toward x=0 for 2 s.
                            if(transform.position.x<gs.rLLine()*-0.64f-0 ||  transform.position.x>gs.rRLine()*0.64f-0.64f+0){
                                if(transform.position.x<0){
                                    Ranmode=2;
                                }else{
                                    Ranmode=1;
                                }
                                waittime3=2f;
                            }else{
                                // Yields 1-4 since the maximum is excluded: a 2 s walk either way,
                                // or 3 s idle, each half the time.
                                switch(Random.Range(1,5)){
                                    case 1:
                                    Ranmode=1;
                                    waittime3=2f;
                                    break;
                                    case 2:
                                    Ranmode=2;
                                    waittime3=2f;
                                    break;
                                    case 3:
                                    Ranmode=3;
                                    waittime3=3f;
                                    anime.SetBool("KonoRan",false);
                                    break;
                                    case 4:
                                    Ranmode=3;
                                    waittime3=3f;
                                    anime.SetBool("KonoRan",false);
                                    break;
                                }
                            }
                        }else{
                            switch(Ranmode){
                                case 1:
                                moveL();
                                break;
                                case 2:
                                moveR();
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Speed cap is 1.05+rSPEEDp(); force and the facing flip happen only below it, and the push
    /// scales with deltaTime.
    /// </summary>
    void moveL(){
        anime.SetBool("KonoRan",true);
        if(ri.velocity.magnitude<1.05f+gs.rSPEEDp()){
            ri.AddForce(transform.right*-300*Time.deltaTime);
            if(muki==1){
                muki=0;
                transform.localScale=new Vector3(-1,1,1);
            }
        }
    }

    void moveR(){
        anime.SetBool("KonoRan",true);
        if(ri.velocity.magnitude<1.05f+gs.rSPEEDp()){
            ri.AddForce(transform.right*300*Time.deltaTime);
            if(muki==0){
                muki=1;
                transform.localScale=new Vector3(1,1,1);
            }
        }
    }

    public void getObj(GameObject g){
        AITE=g;
    }

    /// <summary>
    /// Only flags the hit; Update applies it outside the death branch.
    /// </summary>
    public void getDame(){
        Dame=1;
    }

    public void setRL(int a){
        RL=a;
    }

    /// <summary>
    /// Slot index for gs; it defaults to 0.
    /// </summary>
    public void setS(int a){
        uN=a;
    }
}
