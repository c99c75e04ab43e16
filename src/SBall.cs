/*
 * Plays sound 10 when spawned; on its first collision it calls getDame on the component matching
 * the hit object's tag, spawns a pair of EF and destroys itself.
 */
using UnityEngine;

public class SBall : MonoBehaviour
{
	public GameObject EF;

    // Use this for initialization
    void Start () {
		GameObject cs = Camera.main.gameObject;
		cs.GetComponent<SEsys>().playSE(10, transform.position.x);
    }
	
	/// <summary>
	/// Each recognised tag maps to one component type; an object with none of these tags takes no
	/// damage and gets no EF, yet the ball is still destroyed.
	/// </summary>
	void OnCollisionEnter2D(Collision2D c){
		if(c.gameObject.CompareTag("KABE")){
			c.gameObject.GetComponent<KABE1>().getDame();
			setEF();
		}else if(c.gameObject.CompareTag("SAKUMOTU")){
			c.gameObject.GetComponent<SaS>().getDame();
			setEF();
		}else if(c.gameObject.CompareTag("Mu")){
			c.gameObject.GetComponent<FSSKS>().getDame();
			setEF();
		}else if(c.gameObject.CompareTag("Ro")){
			c.gameObject.GetComponent<RoS>().getDame();
			setEF();
		}else if(c.gameObject.CompareTag("SK")){
			c.gameObject.GetComponent<SKS>().getDame();
			setEF();
		}else if(c.gameObject.CompareTag("Ar")){
			c.gameObject.GetComponent<ArS>().getDame();
			setEF();
		}else if(c.gameObject.CompareTag("Kono")){
			c.gameObject.GetComponent<KonoS>().getDame();
		setEF();
		}else if(c.gameObject.CompareTag("Ken")){
			c.gameObject.GetComponent<KenS>().getDame();
			setEF();
		}else if(c.gameObject.CompareTag("IE")){
			c.gameObject.GetComponent<ie>().getDame();
			setEF();
		}else if(c.gameObject.CompareTag("IE2")){
			c.gameObject.GetComponent<ie2>().getDame();
			setEF();
		}else if(c.gameObject.CompareTag("PC")){
			c.gameObject.GetComponent<Key>().getDame();
			setEF();
		}else if(c.gameObject.CompareTag("DGU")){
			c.gameObject.GetComponent<DarkNS>().getDame();
			setEF();
		}
		Destroy(gameObject);
	}

	/// <summary>
	/// The two EF copies start 0.1 either side of the ball and get mirrored pushes, (+50, +50) and
	/// (-50, +50), so they fly apart upward.
	/// </summary>
	void setEF(){
		GameObject instance = Instantiate(EF);
		instance.transform.position = new Vector3(transform.position.x+0.1f, transform.position.y, 0);
		instance.GetComponent<Rigidbody2D>().AddForce(transform.right*50+transform.up*50);
		GameObject instance2 = Instantiate(EF);
		instance2.transform.position = new Vector3(transform.position.x-0.1f, transform.position.y, 0);
		instance2.GetComponent<Rigidbody2D>().AddForce(transform.right*-50+transform.up*50);
	}
}
