/*
 * Runs one enemy house placed by setS. The first Update after setS builds its HP bar, picks a
 * MaxHP for type num, keeps its HP in gs under key housX, and may switch it straight to the same
 * look and OBWAIT layer used when its HP runs out. After that, each frame applies hits queued by
 * getDame and spawns units through gs for a while after each hit. When the house is the front one
 * on its side during daytime 3, it also spends a shared wave count. When its HP reaches zero, it
 * moves its side's line one slot outward and its Update stops working.
 */
using UnityEngine;

public class EnHous : MonoBehaviour
{
	private GameSys gs;
	private SEsys SE;
	private SpriteRenderer SR;
	public Sprite S1;
	public GameObject HPge;
	private GameObject hp;
	private HPge0 com;
	public GameObject EF;
	public GameObject Uni;
	private float mx;
	/// <summary>
	/// Signed slot: a negative value uses the left line calls by magnitude, while zero or positive
	/// uses the right ones.
	/// </summary>
	private int housX;
	/// <summary>
	/// Update stage: 0 until setS, 1 for the single setup frame, 2 while standing, 3 once HP has
	/// run out (Update then does nothing).
	/// </summary>
	private int setnew;
	private int num;
	/// <summary>
	/// Set after the one-time burst of a damage cycle and cleared when the cycle ends, so the next
	/// hit bursts again.
	/// </summary>
	private int star;
	/// <summary>
	/// Offset added to every spawn position: +0.64 for left-side houses and for type 4, -0.64
	/// otherwise.
	/// </summary>
	private float mar;
	/// <summary>
	/// 1 while a damage cycle is spawning units; any hit sets it, and ten 3-second ticks clear it.
	/// </summary>
	private int mode;
	private float waittime;
	private float waittime2;
	private int modeK;
	/// <summary>
	/// Hits counted since the last frame; several hits in one frame are subtracted together.
	/// </summary>
	private int Dame;
	private int count2;
	private int MaxHP;

    // Use this for initialization
    void Start () {
			gs = GameObject.Find("GameSys").GetComponent<GameSys>();
			SR = gameObject.GetComponent<SpriteRenderer>();
			SE = Camera.main.gameObject.GetComponent<SEsys>();
   }
	
	// Update is called once per frame
	void Update () {
		if(setnew==1){
			// The bar starts full at 20 segments until the real ratio is set below.
			hp = Instantiate(HPge);
			com = hp.GetComponent<HPge0>();
			com.setHPge(20);
			// Types 1-7 choose MaxHP and bar placement; type 4's bar sits 1.16 to the right of the
			// house.
			switch(num){
				case 1:
					MaxHP = 20;
					hp.transform.position = new Vector3(transform.position.x, 0.3f, 0);
					break;
				case 2:
					MaxHP = 30;
					hp.transform.position = new Vector3(transform.position.x, 1.1f, 0);
					break;
				case 3:
					MaxHP = 50;
					hp.transform.position = new Vector3(transform.position.x, 0.9f, 0);
					break;
				case 4:
					MaxHP = 40;
					hp.transform.position = new Vector3(transform.position.x+1.16f, 0.5f, 0);
					break;
				case 5:
					MaxHP = 70;
					hp.transform.position = new Vector3(transform.position.x, 1.1f, 0);
					break;
				case 6:
					MaxHP = 30;
					hp.transform.position = new Vector3(transform.position.x, 0.1f, 0);
					break;
				case 7:
					MaxHP = 200;
					hp.transform.position = new Vector3(transform.position.x, 1.74f, 0);
					break;
			}
			// HP is written only when rToto() returns 0; otherwise the value gs already holds for
			// housX is kept, so the bar may start partly empty.
			if(gs.rToto()==0){
				gs.setEnHP(housX,MaxHP);
			}
			// Bar fill for 13 of 20 HP is ceil(20*13/20) = 13; at 7 of 30 HP it rounds 140/30 up to 5.
			com.setHPge(Mathf.CeilToInt(20f*gs.rEnHP(housX)/MaxHP));
			setnew=2;
			if(housX<0){
				mar = 0.64f;
			}else{
				mar = -0.64f;
				if(num==4){
					mar = 0.64f;
				}
			}
			// A house counts as down when its slot magnitude is below the side's line, e.g. housX
			// -2 with rEnLLine 3 gives 2 < 3.
			int diedown=0;
			if(housX<0){
				if(housX*-1<gs.rEnLLine()){
					diedown=1;
				}
			}else{
				if(housX<gs.rEnRLine()){
					diedown=1;
				}
			}
			if(diedown==1){
				// Types 2, 3 and 5 also stop their Animator so the S1 sprite stays; type 7 keeps
				// its sprite and fires MAYAEND instead.
				switch(num){
					case 1:
					SR.sprite = S1;
					gameObject.layer = LayerMask.NameToLayer("OBWAIT");
					Destroy(hp.gameObject);
					break;
				case 2:
					GetComponent<Animator>().enabled = false;
					SR.sprite = S1;
					gameObject.layer = LayerMask.NameToLayer("OBWAIT");
					Destroy(hp.gameObject);
					break;
				case 3:
					GetComponent<Animator>().enabled = false;
					SR.sprite = S1;
					gameObject.layer = LayerMask.NameToLayer("OBWAIT");
					Destroy(hp.gameObject);
					break;
				case 4:
					SR.sprite = S1;
					gameObject.layer = LayerMask.NameToLayer("OBWAIT");
					Destroy(hp.gameObject);
					break;
				case 5:
					GetComponent<Animator>().enabled = false;
					SR.sprite = S1;
					gameObject.layer = LayerMask.NameToLayer("OBWAIT");
					Destroy(hp.gameObject);
					break;
				case 6:
					SR.sprite = S1;
					gameObject.layer = LayerMask.NameToLayer("OBWAIT");
					Destroy(hp.gameObject);
					break;
				case 7:
					GetComponent<Animator>().SetTrigger("MAYAEND");
					gameObject.layer = LayerMask.NameToLayer("OBWAIT");
					Destroy(hp.gameObject);
					break;
				}
			}
		}else if(setnew==2){
			if(mode==1){
				if(star==0){
					star = 1;
					// Burst size grows with rEnemylevel, e.g. type 1 at level 85 passes both the
					// 40 and 80 checks and spawns SuU twice, then MMSU and BSuU.
					switch(num){
						case 1:
							gs.goSuU(transform.position.x+mar);
							gs.goSuU(transform.position.x+mar);
							if(gs.rEnemylevel()>=40){
								gs.goMMSU(transform.position.x+mar);
							}
							if(gs.rEnemylevel()>=80){
								gs.goBSuU(transform.position.x+mar);
							}
							break;
						case 2:
							gs.goSuU(transform.position.x+mar);
							gs.goSuU(transform.position.x+mar);
							if(gs.rEnemylevel()>=40){
								gs.goMMSU(transform.position.x+mar);
							}
							if(gs.rEnemylevel()>=80){
								gs.goBSuU(transform.position.x+mar);
							}
							break;
						case 3:
							gs.goMMSU(transform.position.x+mar);
							if(gs.rEnemylevel()>=40){
								gs.goMMSU(transform.position.x+mar);
							}
							if(gs.rEnemylevel()>=80){
								gs.goBSuU(transform.position.x+mar);
							}
							break;
						case 4:
							gs.goBSuU(transform.position.x+mar);
							if(gs.rEnemylevel()>=40){
								gs.goBSuU(transform.position.x+mar);
							}
							if(gs.rEnemylevel()>=80){
								gs.goBSuU(transform.position.x+mar);
							}
							break;
						case 5:
							gs.goSuU(transform.position.x+mar);
							gs.goSuU(transform.position.x+mar);
							gs.goBSuU(transform.position.x+mar);
							if(gs.rEnemylevel()>=40){
								gs.goBSuU(transform.position.x+mar);
							}
							if(gs.rEnemylevel()>=80){
								gs.goBSuU(transform.position.x+mar);
							}
							break;
						case 6:
							gs.goKuU(transform.position.x+mar);
							gs.goKu2U(transform.position.x+mar);
							break;
						case 7:
							gs.goKuU(transform.position.x+mar);
							gs.goKu2U(transform.position.x+mar);
							gs.goBSuU(transform.position.x+mar);
							gs.goMMSU(transform.position.x+mar);
							break;
					}
				}
				// waittime only advances during a cycle and is zeroed each tick, so ticks come 3 s
				// apart counted from the burst.
				waittime+=Time.deltaTime;
				if(waittime>3){
					count2++;
					waittime=0;
					switch(num){
						case 1:
							gs.goSuU(transform.position.x+mar);
							if(gs.rEnemylevel()>=50){
								gs.goSuU(transform.position.x+mar);
							}
							break;
						case 2:
							gs.goSuU(transform.position.x+mar);
							if(gs.rEnemylevel()>=50){
								gs.goSuU(transform.position.x+mar);
							}
							break;
						case 3:
							gs.goSuU(transform.position.x+mar);
							if(gs.rEnemylevel()>=50){
								gs.goSuU(transform.position.x+mar);
							}
							break;
						case 4:
							gs.goSuU(transform.position.x+mar);
							if(gs.rEnemylevel()>=50){
								gs.goSuU(transform.position.x+mar);
							}
							break;
						case 5:
							gs.goSuU(transform.position.x+mar);
							if(gs.rEnemylevel()>=50){
								gs.goSuU(transform.position.x+mar);
							}
							break;
						case 6:
							gs.goKuU(transform.position.x+mar);
							gs.goKu2U(transform.position.x+mar);
							break;
						case 7:
							// Type 7 also throws EF upward, its sideways push pointing toward x =
							// 0 by the sign of its own position.
							GameObject instance = Instantiate(EF);
							instance.transform.position = new Vector3(transform.position.x, transform.position.y, 0);
							if(transform.position.x<0){
								instance.GetComponent<Rigidbody2D>().AddForce(transform.right*Random.Range(80f, 100f)+transform.up*400);
							}else{
								instance.GetComponent<Rigidbody2D>().AddForce(transform.right*Random.Range(-80f, -100f)+transform.up*400);
							}
							gs.goKuU(transform.position.x+mar);
							gs.goKu2U(transform.position.x+mar);
							gs.goKuU(transform.position.x+mar);
							gs.goKu2U(transform.position.x+mar);
							break;
					}
					// After ten ticks (over 30 s) the cycle ends; a hit during a cycle keeps mode
					// at 1 but does not reset count2.
					if(count2>=10){
						count2=0;
						star=0;
						mode=0;
					}
				}
			}
			// Hits are applied after the cycle code, so the burst of a new cycle fires on the next
			// frame.
			if(Dame>=1){
				mode=1;
				gs.setEnHP(housX, gs.rEnHP(housX)-Dame);
				// HP is clamped at 0 for the bar so overkill shows an empty bar rather than a
				// negative fill.
				com.setHPge(Mathf.CeilToInt(20f*Mathf.Max(gs.rEnHP(housX), 0)/MaxHP));
				Dame=0;
				if(gs.rEnHP(housX)<=0){
					setnew=3;
					// Each type passes its own value to setEnemylevel: 2, 3, 5, 3, 5, 2 for types
					// 1-6; type 7 passes none.
					switch(num){
						case 1:
							SE.playSE(23, transform.position.x);
							Instantiate(EF).transform.position = new Vector3(transform.position.x,transform.position.y,0);
							SR.sprite = S1;
							gs.setEnemylevel(2);
							break;
						case 2:
							SE.playSE(23, transform.position.x);
							Instantiate(EF).transform.position = new Vector3(transform.position.x,transform.position.y,0);
							Instantiate(Uni).transform.position = new Vector3(transform.position.x,0,0);
							GetComponent<Animator>().enabled = false;
							SR.sprite = S1;
							gs.setEnemylevel(3);
							break;
						case 3:
							SE.playSE(23, transform.position.x);
							Instantiate(EF).transform.position = new Vector3(transform.position.x,transform.position.y,0);
							Instantiate(Uni).transform.position = new Vector3(transform.position.x,0,0);
							GetComponent<Animator>().enabled = false;
							SR.sprite = S1;
							gs.setEnemylevel(5);
							break;
						case 4:
							SE.playSE(23, transform.position.x);
							Instantiate(EF).transform.position = new Vector3(transform.position.x,transform.position.y,0);
							SR.sprite = S1;
							gs.setEnemylevel(3);
							break;
						case 5:
							SE.playSE(23, transform.position.x);
							Instantiate(EF).transform.position = new Vector3(transform.position.x,transform.position.y,0);
							Instantiate(Uni).transform.position = new Vector3(transform.position.x,0,0);
							GetComponent<Animator>().enabled = false;
							SR.sprite = S1;
							gs.setEnemylevel(5);
							break;
						case 6:
							SE.playSE(23, transform.position.x);
							Instantiate(EF).transform.position = new Vector3(transform.position.x,transform.position.y,0);
							SR.sprite = S1;
							gs.setEnemylevel(2);
							break;
						case 7:
							SE.playSE(23, transform.position.x);
							GetComponent<Animator>().SetTrigger("MAYAEND");
							break;
					}
					gameObject.layer = LayerMask.NameToLayer("OBWAIT");
					Destroy(hp.gameObject);
					// Moves the line one slot past this house: housX -2 sets the left line to 3,
					// making the house at -3 the front one for the wave code below.
					if(housX<0){
						gs.setEnLLine(-1*housX+1);
					}else{
						gs.setEnRLine(housX+1);
					}
				}
			}
			// Any daytime other than 3 resets daywave and count every frame, so the next daytime 3
			// seeds them again.
			if(gs.rDaytime()==3){
				// The first house to see daywave 0 seeds count: level 150 gives 150, while level
				// 30 gives 60 if either line exceeds its MAX value, else 120.
				if(gs.rdaywave()==0){
					gs.setdaywave(1);
					if(gs.rEnemylevel()>=100){
						gs.setcount(gs.rEnemylevel());
					}else if(gs.rEnLLineMAX()<gs.rEnLLine() || gs.rEnRLineMAX()<gs.rEnRLine()){
						gs.setcount(gs.rEnemylevel()*2);
					}else{
						gs.setcount(gs.rEnemylevel()*4);
					}
				}
				// Recomputed each frame, so only the house whose slot magnitude equals its side's
				// current line spawns wave units.
				modeK=0;
				if(gs.rdaywave()==1){
					if(housX<0){
						if(housX*-1 == gs.rEnLLine()){
							modeK=1;
						}
					}else{
						if(housX == gs.rEnRLine()){
							modeK=1;
						}
					}
				}
				if(modeK == 1){
					waittime2+=Time.deltaTime;
					// Each 0.5 s tick adds units when count is a multiple of 10, 41, 51 or 121
					// (count 120 adds an MMSU), then a base spawn by level band.
					if(waittime2>0.5f){
						waittime2 = 0;
						if(gs.rcount() % 10 == 0){
							gs.goMMSU(transform.position.x+mar);
						}
						if(gs.rcount() % 41 == 0){
							gs.goBSuU(transform.position.x+mar);
						}
						if(gs.rcount() % 51 == 0){
							gs.goMMSU(transform.position.x+mar);
						}
						if(gs.rcount() % 121 == 0){
							gs.goSuGU(transform.position.x+mar);
						}
						if(gs.rEnemylevel()>=100 && gs.rEnemylevel()<200){
							gs.goMMSU(transform.position.x+mar);
						}else if(gs.rEnemylevel()>=200 && gs.rEnemylevel()<300){
							gs.goMMSU(transform.position.x+mar);
							gs.goSuU(transform.position.x+mar);
						}else if(gs.rEnemylevel()>=300){
							gs.goMMSU(transform.position.x+mar);
							gs.goMMSU(transform.position.x+mar);
						}else{
							gs.goSuU(transform.position.x+mar);
						}
						// When count reaches 0, daywave becomes 2 and spawning stops until daytime
						// leaves 3; a seed of 0 still gives one tick, where 0 matches every
						// modulo.
						gs.setcount(gs.rcount()-1);
						if(gs.rcount()<=0){
							gs.setdaywave(2);
						}
					}
				}
			}else{
				gs.setdaywave(0);
				gs.setcount(0);
			}
		}
	}

	/// <summary>
	/// a is the type (1-7) and c the signed slot; stage 1 makes the next Update run setup.
	/// </summary>
	public void setS(int a, int c){
		num = a;
		housX = c;
		setnew=1;
	}
	
	public void getDame(){
		Dame++;
	}
}
