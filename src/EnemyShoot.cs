/*
 * Fires bullets from point while EnemyBehaviour.inrange is set, with the bullet speed chosen by
 * the player's distance band. The bands do not overlap: (70,85], (60,70], [40,60], (25,40) and
 * (0,25]. The first shot comes after 4 seconds spent in some band, then one shot each second.
 */
using UnityEngine;

public class EnemyShoot : MonoBehaviour {
	public float speed;
	public GameObject Muzzle;
	public Rigidbody bullet;
	public GameObject player;
	public GameObject point;
	public float timer;
	
	
	public Transform target;
	
	
	// Use this for initialization
	void Start () {
		
		// Delay before the first shot; after that shot it becomes 1.
		timer = 4f;
		// Every band overwrites this before firing, so this value is not used for a shot.
		speed = 105.0f;
	}
	
	// Update is called once per frame
	void Update () {
		
		if ( EnemyBehaviour.inrange && EnemyBehaviour.distance4 >70 && EnemyBehaviour.distance4 <=85){
			speed = 75f;
			
			
			// The timer counts down only while a band matches; outside every band it keeps its
			// value.
			timer -= Time.deltaTime;
			if (timer <= 0){
				Rigidbody bulletInstance = Instantiate(bullet, point.transform.position, transform.rotation) as Rigidbody;
				// TransformDirection turns local forward into world space, so the bullet flies
				// where this object faces. Example: distance 30 gives (0,0,25), which is 25 units
				// per second forward.
				bulletInstance.velocity = transform.TransformDirection (new Vector3 (0, 0, speed));
				Instantiate (Muzzle, point.transform.position, transform.rotation);        
				// Later shots come once per second while any band matches.
				timer = 1f;
			}				
		}
		
		if (EnemyBehaviour.distance4 >60 && EnemyBehaviour.distance4 <=70  && EnemyBehaviour.inrange){
			speed = 55f;
			timer -= Time.deltaTime;
			if (timer <= 0){
				Rigidbody bulletInstance = Instantiate(bullet, point.transform.position, transform.rotation) as Rigidbody;
				bulletInstance.velocity = transform.TransformDirection (new Vector3 (0, 0, speed));
				Instantiate (Muzzle, point.transform.position, transform.rotation);        
				timer = 1f;
			}				
		}
		
		// Both ends are inclusive, so distance exactly 60 or 40 falls in this band.
		if (EnemyBehaviour.distance4 >=40 && EnemyBehaviour.distance4 <=60  && EnemyBehaviour.inrange){
			speed = 48f;
			
			
			timer -= Time.deltaTime;
			if (timer <= 0){
				Rigidbody bulletInstance = Instantiate(bullet, point.transform.position, transform.rotation) as Rigidbody;
				bulletInstance.velocity = transform.TransformDirection (new Vector3 (0, 0, speed));
				Instantiate (Muzzle, point.transform.position, transform.rotation);        
				timer = 1f;
			}				
		}
		
		//between 25-40
		if (EnemyBehaviour.distance4 >25 && EnemyBehaviour.distance4 <40 && EnemyBehaviour.inrange){
			speed = 25f;
			
			
			timer -= Time.deltaTime;
			if (timer <= 0){
				Rigidbody bulletInstance = Instantiate(bullet, point.transform.position, transform.rotation) as Rigidbody;
				bulletInstance.velocity = transform.TransformDirection (new Vector3 (0, 0, speed));
				Instantiate (Muzzle, point.transform.position, transform.rotation);        
				timer = 1f;
			}				
		}
		
		//between 0-25
		if (EnemyBehaviour.distance4 >0 && EnemyBehaviour.distance4 <=25 && EnemyBehaviour.inrange){
			speed = 10f;
			
			
			timer -= Time.deltaTime;
			if (timer <= 0){
				Rigidbody bulletInstance = Instantiate(bullet, point.transform.position, transform.rotation) as Rigidbody;
				bulletInstance.velocity = transform.TransformDirection (new Vector3 (0, 0, speed));
				Instantiate (Muzzle, point.transform.position, transform.rotation);        
				timer = 1f;
			}				
		}
		
		
		
	}
}
