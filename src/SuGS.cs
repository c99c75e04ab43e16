/*
 * Drives the unit in slot uN. While it holds a target reported by SuGC, it throws SB and spawns
 * SuU. During daytime 3 with no target, it walks toward x = 0. Hits raise its HP in gs toward
 * MAXHP, after which it fades out and frees its slot.
 */
using UnityEngine;

public class SuGS : MonoBehaviour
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
	private float waittime3;
	private int modeK;
	private int MOKU;
	private int MAXHP = 100;
	private int Dame;
	private float Twait;
	private int uN;

    // Use this for initialization
    void Start () {
		gs = GameObject.Find("GameSys").GetComponent<GameSys>();
			anime = GetComponent<Animator>();
			ri = GetComponent<Rigidbody2D>();
			SR = gameObject.GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void Update () {
		// Being within 1.92 of the centre passes 3 to setStaStar every frame.
		if(Mathf.Abs(transform.position.x)<=1.92f){
			gs.setStaStar(3);
		}
		if(Dame!=0){
			// Each hit adds 1 to the HP held by gs; from 100 on, the unit fades, and HP keeps
			// rising every frame of the 0.3 s fade.
			gs.setHP(uN, gs.rHP(uN)+1);
			if(gs.rHP(uN)>=MAXHP){
				Twait+=Time.deltaTime;
				// Alpha falls linearly: 0.15 s into the fade gives 1 - 0.5 = 0.5, clamped at 0.
				float kei = 1-Twait/0.3f;
				Color color = SR.color;
				if(kei<0){
					kei=0;
				}
				color.a = kei;
				SR.color = color;
				if(Twait>=0.3f){
					gs.setHP(uN, 0);
					gs.freeChara(uN);
					Destroy(gameObject);
				}
			}else{
				Dame=0;
			}
		}else{
			waittime+=Time.deltaTime;
			waittime3+=Time.deltaTime;
			if(AITE!=null){
				if(waittime>0.2f){
					waittime2+=Time.deltaTime;
					// waittime runs even with no target, so a throw needs 0.2 s of waittime2 plus
					// whatever remains of waittime's 0.2 s since the last throw.
					if(waittime2>0.2f){
						Vector3 positionS = transform.position;
						GameObject instance = Instantiate(SB);
						instance.transform.position = new Vector3(positionS.x, -0.8f, 0);
						if(muki==1){
							instance.GetComponent<Rigidbody2D>().AddForce(transform.right*Random.Range(10f, 100f)+transform.up*400);
						}else{
							instance.GetComponent<Rigidbody2D>().AddForce(transform.right*Random.Range(-10f, -100f)+transform.up*400);
						}
						waittime2=0;
						waittime=0;
						AITE=null;
						mode=0;
					}
				}
				if(waittime3>3){
					gs.goSuU(transform.position.x);
					waittime3=0;
				}
			}else if(gs.rDaytime()==3){
				if(transform.position.x<0){
					moveR();
				}else{
					moveL();
				}
			}
		}
    }

	void moveL(){
		// Force is applied only while speed is under 0.5, which caps walking speed; the sprite
		// flips when direction changes.
		if(ri.velocity.magnitude<0.5f){
			ri.AddForce(transform.right*-100);
			if(muki==1){
				muki = 0;
				transform.localScale = new Vector3(-1,1,1);
			}
		}
	}

	void moveR(){
		if(ri.velocity.magnitude<0.5f){
			ri.AddForce(transform.right*100);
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
