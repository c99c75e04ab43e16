/*
 * Runs one melee unit each frame as a chain of priorities. Once hits fill its HP counter it plays
 * a death sequence; otherwise a pending hit is applied first; otherwise it strikes the target last
 * stored by getObj; only with no target does it move. The HP counter lives in gs under the slot
 * set by setS, rising by one per hit and falling by one every five seconds. Movement obeys the gs
 * flag for its side, then a hold band on that side when rDaytime() is 2 or more, and random
 * wandering otherwise.
 */
using UnityEngine;

public class KenS : MonoBehaviour{
    private GameSys gs;
    private Animator anime;
    private Rigidbody2D ri;
    private SEsys SE;
    /// <summary>
    /// Facing flag: 1 keeps localScale x at 1, 0 mirrors the sprite with x at -1; the spark offset
    /// in the strike reads it too.
    /// </summary>
    private int muki=1;

    /// <summary>
    /// Current target. It is written by getObj and cleared after each strike, so the next strike
    /// needs a fresh report.
    /// </summary>
    private GameObject AITE;
    public GameObject EF1;
    public GameObject EF2;
    public GameObject EF3;
    public GameObject EFs;
    private GameObject ef;
    /// <summary>
    /// Guards the death effect so EF3 is instantiated once; ef then holds whichever effect was
    /// spawned last.
    /// </summary>
    private int efS=0;

    /// <summary>
    /// 0 until the attack trigger fires, 1 during the 0.35 s wind-up, so the trigger is set once
    /// per strike.
    /// </summary>
    private int mode=0;
    /// <summary>
    /// Wander choice: 1 walks left, 2 walks right, 3 stands (no case matches it below).
    /// </summary>
    private int Ranmode=0;
    /// <summary>
    /// waittime counts up to the next strike, waittime2 times the wind-up, and waittime3 counts
    /// down the current wander choice.
    /// </summary>
    private float waittime=0;
    private float waittime2=0;
    private float waittime3=0;

    /// <summary>
    /// Becomes 1 when HP reaches MAXHP; from then on Update runs only the death branch.
    /// </summary>
    private int modeK=0;
    private int MOKU=0;
    private int MAXHP=10;
    /// <summary>
    /// Non-zero while a hit from getDame waits for Update; several hits in one frame add only one
    /// point.
    /// </summary>
    private int Dame;
    /// <summary>
    /// Used as the five-second recovery timer while alive, and reused as the 0.3 s death delay.
    /// </summary>
    private float Twait=0;

    /// <summary>
    /// 0 is the left side; any other value, including the initial -1, takes the right-side
    /// branches.
    /// </summary>
    private int RL=-1;

    /// <summary>
    /// Random per-unit offset in [-0.48, 0.48] added to the hold band so units on one line spread
    /// out.
    /// </summary>
    private float margin=0;

    private int uN;

    void Start(){
        gs=GameObject.Find("GameSys").GetComponent<GameSys>();
        anime=GetComponent<Animator>();
        ri=GetComponent<Rigidbody2D>();
        SE=Camera.main.gameObject.GetComponent<SEsys>();

        margin=Random.Range(-0.48f,0.48f);

        // Each unit shifts its z by the shared gs value and raises that value by 0.01, so units
        // spawned later sit at different depths.
        transform.Translate(0f,0f,gs.rUniZ());
        gs.setUniZ(gs.rUniZ()+0.01f);

        // Example: rMAXHPp() returning 2 gives MAXHP 25+6=31.
        MAXHP=25+gs.rMAXHPp()*3;
    }

    void Update(){
        // Death sequence: EF3 follows 0.6 above the unit, and after 0.3 s the slot is freed and
        // the unit destroyed; the return skips the rest of the frame.
        if(modeK==1){
            if(efS==0){
                efS=1;
                ef=GameObject.Instantiate(EF3);
                Twait=0;
            }
            ef.transform.position=new Vector3(transform.position.x,transform.position.y+0.6f,0);
            Twait+=Time.deltaTime;
            if(Twait>=0.3f){
                gs.freeChara(uN);
                Destroy(gameObject);
                return;
            }
        }else if(Dame!=0){
            // Recomputed on every hit, so a change in rMAXHPp() applies without respawning.
            MAXHP=25+gs.rMAXHPp()*3;
            gs.setHP(uN,gs.rHP(uN)+1);

            Dame=0;

            // EF1 and EF2 mark the counter landing on exactly 3 and 7; because the counter also
            // decays, either can appear again.
            if(gs.rHP(uN)==3){
                ef=Instantiate(EF1);
                ef.transform.position=new Vector3(transform.position.x,transform.position.y+0.6f,0);
            }else if(gs.rHP(uN)==7){
                ef=Instantiate(EF2);
                ef.transform.position=new Vector3(transform.position.x,transform.position.y+0.6f,0);
            }

            // Reaching MAXHP clears the slot's HP and switches to the death branch from the next
            // frame.
            if(gs.rHP(uN)>=MAXHP){
                modeK=1;
                gs.setHP(uN,0);
            }
        }else{
            Twait+=Time.deltaTime;
            // Recovery: every 5 s without a hit a positive counter drops by one, so it stays at 0
            // or above.
            if(Twait>5f){
                Twait=0;
                if(0<gs.rHP(uN)){
                    gs.setHP(uN,gs.rHP(uN)-1);
                }
            }

            // waittime grows even with no target, so a target that arrives after the threshold is
            // struck without further delay.
            waittime+=Time.deltaTime;
            if(AITE!=null){
                // Example: rACTp() returning 0.3 starts the wind-up 0.7 s after the previous
                // strike; the hit lands 0.35 s later.
                if(waittime>1f-gs.rACTp()){
                    if(mode==0){
                        anime.SetTrigger("KenAct");
                        mode=1;
                    }
                    waittime2+=Time.deltaTime;
                    if(waittime2>0.35f){
                        // The tag picks which component takes the hit. For any other tag nothing
                        // is damaged, but the sparks and the SE call below still run.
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
                        // Sparks appear one unit ahead on the facing side. transform.right follows
                        // rotation, not the localScale flip, so one piece is pushed toward +right
                        // and the other toward -right.
                        float offset;
                        if(muki==0){
                            offset=-1;
                        }else{
                            offset=1;
                        }
                        GameObject ba=Instantiate(EFs);
                        ba.transform.position=new Vector3(transform.position.x+0.1f+offset,transform.position.y,0);
                        ba.GetComponent<Rigidbody2D>().AddForce(transform.right* 50f+transform.up*200f);
                        GameObject bb=Instantiate(EFs);
                        bb.transform.position=new Vector3(transform.position.x-0.1f+offset,transform.position.y,0);
                        bb.GetComponent<Rigidbody2D>().AddForce(transform.right*-50f+transform.up*200f);
                        SE.playSE(5,transform.position.x);
                        waittime2=0;
                        waittime=0;
                        AITE=null;
                        mode=0;
                    }
                }
            }else{
                waittime2=0;
                mode=0;
                // While MOKU is 1 the unit walks toward its side every frame and skips everything
                // below; on the frame the flag reads 0 it still moves once.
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
                    // Setting MOKU here acts from the next frame; this frame still runs the
                    // position logic below.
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
                        // Example: rLLine() 3 and margin 0.1 give the band -1.82 to -1.18. Inside
                        // it the unit turns left and stops running; outside it walks toward it.
                        if(transform.position.x>gs.rLLine()*-0.64f+margin && transform.position.x<gs.rLLine()*-0.64f+margin+0.64f){
                            if(muki==1){
                                muki=0;
                                transform.localScale=new Vector3(-1,1,1);
                            }
                            anime.SetBool("KenRan",false);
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
                        // The right band runs from 0.64 below rRLine()*0.64+margin up to that
                        // value, and the unit faces right inside it.
                        if(transform.position.x<gs.rRLine()*0.64f+margin && transform.position.x>gs.rRLine()*0.64f+margin-0.64f){
                            if(muki==0){
                                muki=1;
                                transform.localScale=new Vector3(1,1,1);
                            }
                            anime.SetBool("KenRan",false);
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
                            // Outside the span between the two lines the unit walks back toward
                            // x=0 for 2 s instead of choosing at random.
                            if(transform.position.x<gs.rLLine()*-0.64f ||  transform.position.x>gs.rRLine()*0.64f-0.64f){
                                if(transform.position.x<0){
                                    Ranmode=2;
                                }else{
                                    Ranmode=1;
                                }
                                waittime3=2f;
                            }else{
                                // The integer Range excludes its maximum, giving 1-4: half the
                                // time a 2 s walk, half the time 3 s of standing.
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
                                    anime.SetBool("KenRan",false);
                                    break;
                                    case 4:
                                    Ranmode=3;
                                    waittime3=3f;
                                    anime.SetBool("KenRan",false);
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
    /// The running flag is set on every call, but force is added only under the speed cap
    /// 1.1+rSPEEDp(). The force scales with deltaTime, and the sprite flips only on frames that
    /// push.
    /// </summary>
    void moveL(){
        anime.SetBool("KenRan",true);
        if(ri.velocity.magnitude<1.1f+gs.rSPEEDp()){
            ri.AddForce(transform.right*-300*Time.deltaTime);
            if(muki==1){
                muki=0;
                transform.localScale=new Vector3(-1,1,1);
            }
        }
    }

    void moveR(){
        anime.SetBool("KenRan",true);
        if(ri.velocity.magnitude<1.1f+gs.rSPEEDp()){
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
    /// Only sets the flag that Update applies; the death branch never reads it, so hits during
    /// death have no effect.
    /// </summary>
    public void getDame(){
        Dame=1;
    }

    public void setRL(int a){
        RL=a;
    }

    /// <summary>
    /// Slot index used for every gs HP call and freeChara; it is 0 until this is called.
    /// </summary>
    public void setS(int a){
        uN=a;
    }
}
