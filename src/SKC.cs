/*
 * Hands every collider staying in this trigger to the ancestor SKS.
 */
using UnityEngine;

public class SKC : MonoBehaviour{
    private SKS s;
    
    void Start(){
        s=transform.parent.gameObject.GetComponentInParent<SKS>();
    }

    void OnTriggerStay2D(Collider2D col){
        s.getObj(col.gameObject);
    }
}
