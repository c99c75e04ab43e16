/*
 * Passes every collider staying in this trigger to the ancestor KonoS as its target.
 */
using UnityEngine;

public class KoC : MonoBehaviour{
    private KonoS s;
    
    void Start(){
        s=transform.parent.gameObject.GetComponentInParent<KonoS>();
    }

    void OnTriggerStay2D(Collider2D col){
        s.getObj(col.gameObject);
    }
}
