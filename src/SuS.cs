/*
 * Drives the unit in slot uN. It walks toward x = 0 until SuC reports a target, then plays SuAct
 * and throws SB at a fixed angle. Any hit fades it out over 0.3 s, frees its slot and destroys it.
 */
using UnityEngine;

public class SuS : MonoBehaviour
{
	private GameSys gs;
	private Animator anime;
	private Rigidbody2D ri;
	private SpriteRenderer SR;
	private GameObject AITE;
	public GameObject SB;
	private int muki = 1;
	private int mode;
	private float waittime;
	private float waittime2;
	private int modeK;
	private int MOKU;
	private int Dame;
	private float Twait;
	private int uN;

    // Use this for initialization
    void Start () {
		gs = GameObject.Find("GameSys").GetComponent<GameSys>();
			anime = GetComponent<Animator>();
			ri = GetComponent<Rigidbody2D>();
			SR = gameObject.GetComponent<SpriteRenderer>();
			if(transform.position.x>0){
				transform.localScale = new Vector3(-1,1,1);
				muki=0;
			}
			// Each spawn takes the current rUniZ depth and raises it by 0.01, so later units sit
			// at larger z.
			transform.Translate(0, 0, gs.rUniZ());
			gs.setUniZ(gs.rUniZ()+0.01f);
    }
	
	// Update is called once per frame
	void Update () {
		if(Mathf.Abs(transform.position.x)<=1.92f){
			gs.setStaStar(3);
		}
		if(Dame!=0){
			Twait+=Time.deltaTime;
			float kei = 1-Twait/0.3f;
			Color color = SR.color;
			if(kei<0){
				kei=0;
			}
			color.a = kei;
			SR.color = color;
			if(Twait>=0.3f){
				gs.freeChara(uN);
				Destroy(gameObject);
			}
		}else{
			waittime+=Time.deltaTime;
			if(AITE!=null){
				// waittime runs even while walking, so after a long walk SuAct fires as soon as a
				// target appears; the throw follows 0.5 s later, and the target is then dropped
				// until SuC reports again.
				if(waittime>2){
					if(mode==0){
						anime.SetTrigger("SuAct");
						mode = 1;
					}
					waittime2+=Time.deltaTime;
					if(waittime2>0.5f){
						Vector3 positionS = transform.position;
						GameObject instance = Instantiate(SB);
						instance.transform.position = new Vector3(positionS.x, -0.8f, 0);
						if(muki==1){
							instance.GetComponent<Rigidbody2D>().AddForce(transform.right*200+transform.up*200);
						}else{
							instance.GetComponent<Rigidbody2D>().AddForce(transform.right*-200+transform.up*200);
						}
						waittime2=0;
						waittime=0;
						AITE=null;
						mode=0;
					}
				}
			}else{
				if(transform.position.x<0){
					moveR();
				}else{
					moveL();
				}
			}
		}
    }

	void moveL(){
		// Force scales with Time.deltaTime and is applied only while speed is under 1.
		if(ri.velocity.magnitude<1){
			ri.AddForce(transform.right*-300*Time.deltaTime);
			if(muki==1){
				muki = 0;
				transform.localScale = new Vector3(-1,1,1);
			}
		}
	}

	void moveR(){
		if(ri.velocity.magnitude<1){
			ri.AddForce(transform.right*300*Time.deltaTime);
			if(muki==0){
				muki = 1;
				transform.localScale = new Vector3(1,1,1);
			}
		}
	}

	public void getObj(GameObject g){
		AITE=g;
	}
	public void getDame(){
		Dame=1;
	}
	public void setS(int a){
		uN=a;
	}
}
