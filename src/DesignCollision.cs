/*
 * Takes two off the shared countdown whenever a Player-tagged object hits this one.
 */
using UnityEngine;

public class DesignCollision : MonoBehaviour {

	void OnCollisionEnter (Collision col) {
		
		if(col.gameObject.tag == "Player"){
			FullGameTimer.mygametimer -= 2; 
		}
	}
}
