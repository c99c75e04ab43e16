/*
 * Relays every collider staying in this child trigger to the SuS found from the parent upward.
 */
using UnityEngine;

public class SuC : MonoBehaviour
{
	private SuS s;

    // Use this for initialization
    void Start () {
		s = transform.parent.gameObject.GetComponentInParent<SuS>();
    }
	
	void OnTriggerStay2D(Collider2D col){
		s.getObj(col.gameObject);
	}
}
