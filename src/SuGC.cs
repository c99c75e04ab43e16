/*
 * Relays every collider staying in this child trigger to the SuGS found from the parent upward.
 */
using UnityEngine;

public class SuGC : MonoBehaviour
{
	private SuGS s;

    // Use this for initialization
    void Start () {
		s = transform.parent.gameObject.GetComponentInParent<SuGS>();
    }
	
	void OnTriggerStay2D(Collider2D col){
		s.getObj(col.gameObject);
	}
}
