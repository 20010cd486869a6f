/*
 * When the Player rams this object, it adds three to the countdown, lowers the enemy count, raises
 * the caught flag and destroys itself.
 */
using UnityEngine;

public class EnemyCollision : MonoBehaviour {

	/// <summary>
	/// BustedIMage reads this and sets it back to 0.
	/// </summary>
	public static int check = 0;

	void OnCollisionEnter (Collision col ){
		if (col.gameObject.tag == "Player") {
			FullGameTimer.mygametimer +=3;
			EnemyCount.ecount--;
			check =1;
			
			Destroy(gameObject);
			
						
		}
	}

}
