using UnityEngine;

/// <summary>
/// A pedestrian that reacts when the player comes near and costs 2 seconds when hit.
/// </summary>
public class g11passenger : MonoBehaviour {
	
	//device
	public GameObject player;
	public float distance;
	
	public GameObject collisound;
	// Use this for initialization
	void Start () {
		
		player = GameObject.Find ("Player");
		collisound = GameObject.Find ("CollisionSound");
	}
	
	// Update is called once per frame
	void Update () {
		
		distance = Vector3.Distance (transform.position, player.transform.position);
		
		// Between 5 and 10 units a standing pedestrian plays the pleading animation; a fallen one
		// (collider off) stays down until past 20 units. Between 10 and 20 it keeps whatever is playing.
		if (distance <10&& distance>5 && gameObject.GetComponent<CapsuleCollider>().enabled){						
			
			gameObject.GetComponent<Animation>().CrossFade ("Please_Hands");
			gameObject.GetComponent<CapsuleCollider>().enabled = true;
		}
		
		if (distance >20){
			gameObject.GetComponent<Animation>().CrossFade ("Idle_Combat_Neck");
			// Moving out past 20 units turns the collider back on, so the same pedestrian can be
			// hit again.
			gameObject.GetComponent<CapsuleCollider>().enabled = true;
		}
		
		
		
	}
	
	void OnCollisionEnter (Collision coli){
		if (coli.gameObject.tag == "Player"){
			FullGameTimer.mygametimer -=2;
		
			GetComponent<Animation>().Play ("Falling_Back");
			collisound.GetComponent<AudioSource>().Play();
			// Turning off the collider stops repeat penalties while the fall animation plays.
			GetComponent<CapsuleCollider>().enabled = false;
			
		}
	}
}
