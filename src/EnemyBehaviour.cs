/*
 * Walks an enemy around three waypoints in the cycle 1→2→3→1, moving on to the next point once
 * within 6 units of the current one. It walks at speed when the player is more than 20 units away
 * and sprints at 7 units per second when closer. Each Update writes the player distance and
 * in-range flag into statics that EnemyShoot reads; all instances share them, so the instance
 * updated last in a frame sets their values.
 */
using UnityEngine;

public class EnemyBehaviour : MonoBehaviour {
	public GameObject point1;
	public GameObject point2;
	public GameObject point3;
	
	public float distance3;
	/// <summary>
	/// Static: shared by every instance and read by EnemyShoot to pick a bullet speed.
	/// </summary>
	public static float distance4;
	
	public GameObject player;
	
	public int movdst;
	public int movpt;

    public float distance1;
    public float distance2;

    /// <summary>
    /// Both movement branches need this to be 0, and Start sets it to 0.
    /// </summary>
    public float firstshoot;
    /// <summary>
    /// Static: true while the player was within 20 units at the last update.
    /// </summary>
    public static bool inrange;
	public float speed;
	public float runspeed;
    public int movepoint;
    public bool togglegamescore;

    public GameObject scorer;
	
	
	public float dist1;
	public float dist2;
	public float dist3;
	public float dist4;
	
	public GameObject busted;

	// Use this for initialization
	void Start () {
		
		player = GameObject.Find ("Player");
		
		firstshoot = 0.0f;
		movepoint = 1;
		movdst = 0;
		movpt =1;
		speed = 5.0f;
		togglegamescore = true;
		inrange = false;

        runspeed = 8.0f;

		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		distance1 = Vector3.Distance (transform.position, point1.transform.position);
		distance2 = Vector3.Distance (transform.position, point2.transform.position);
		distance3 = Vector3.Distance (transform.position, point3.transform.position);
		distance4 = Vector3.Distance (transform.position, player.transform.position);
		
		// The checks run in order, so a later one wins. Example: within 6 units of both point1 and
		// point2 gives movepoint 3.
		if (distance1 <6) {
			movepoint = 2;
		}
		if (distance2 <6) {
			movepoint = 3;
		}	
		if (distance3 <6) {
			movepoint = 1;
		}

		//慢速切换路线
		if (firstshoot == 0.0f && distance4>20) {			
			// Cleared here so shooting stops once the player is farther than 20 units.
			inrange= false;			
			if (movepoint ==1){
				GetComponent<Animation>().Play("Move_Walk225");
				// MoveTowards stops at the target instead of passing it; at speed 5 and 60 fps a
				// step is about 0.083 units.
				transform.position =Vector3.MoveTowards(transform.position, point1.transform.position , speed * Time.deltaTime);
				transform.LookAt(point1.transform.position);
			}
			if (movepoint ==2){
				GetComponent<Animation>().Play("Move_Walk225");
				transform.position =Vector3.MoveTowards(transform.position, point2.transform.position , speed * Time.deltaTime);
				transform.LookAt(point2.transform.position);
			}
			if (movepoint ==3){
				GetComponent<Animation>().Play("Move_Walk225");
				transform.position =Vector3.MoveTowards(transform.position, point3.transform.position , speed * Time.deltaTime);
				transform.LookAt(point3.transform.position);
			}			
		}
		

		
		//快速移动，路线切换
		if (firstshoot == 0.0f && distance4<=20) {
			// Set here for EnemyShoot; it stays true while the player is within 20 units.
			inrange= true;

			GetComponent<Animation>().Play("Move_Sprint450");
			
			// Same values as distance1 to distance4 this frame, because the enemy has not moved
			// yet.
			dist1 = Vector3.Distance (transform.position, point1.transform.position);
			dist2 = Vector3.Distance (transform.position, point2.transform.position);
			dist3 = Vector3.Distance (transform.position, point3.transform.position);
			dist4 = Vector3.Distance (transform.position, player.transform.position);
			
			// movpt tracks the sprint route apart from movepoint, so each mode resumes toward its
			// own last target.
			if (dist1 <6) {
				movpt = 2;
			}
			if (dist2 <6) {
				movpt = 3;
			}	
			if (dist3 <6) {
				movpt = 1;
			}				
			if (movpt ==1){
				GetComponent<Animation>().Play("Move_Sprint450");
				// Sprint speed is a fixed 7 units per second, not a field.
				transform.position =Vector3.MoveTowards(transform.position, point1.transform.position , 7 * Time.deltaTime);
				transform.LookAt(point1.transform.position);
			}
			if (movpt ==2){
				GetComponent<Animation>().Play("Move_Sprint450");
				transform.position =Vector3.MoveTowards(transform.position, point2.transform.position , 7 * Time.deltaTime);
				transform.LookAt(point2.transform.position);
			}
			if (movpt ==3){
				GetComponent<Animation>().Play("Move_Sprint450");
				transform.position =Vector3.MoveTowards(transform.position, point3.transform.position , 7 * Time.deltaTime);
				transform.LookAt(point3.transform.position);
			}	
			
		}
		
		
		
		
	}
}
