/*
 * Counts the shared countdown down by one for each second of scaled time and shows it on the text
 * tagged GameTime. When it reaches 1 or below, it resets the shared counters and loads scene index
 * 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullGameTimer : MonoBehaviour {

	
	public static int mygametimer = 0;
	public static int check;

	public float timerinstance = 1.0f;
	
	public Text gametimertext;
	
	// Use this for initialization
	void Start () {
		
		gametimertext = GameObject.FindGameObjectWithTag ("GameTime").GetComponent<Text> ();
		mygametimer = 200;
	}
	
	// Update is called once per frame
	void Update () {
		
		//倒计时，payer
		
		
		
		timerinstance -= (1.0f * Time.deltaTime);
		
		
		
		// Uses scaled deltaTime, so the countdown stops while Time.timeScale is 0.
		if (timerinstance <= 0.0f) {
			
			check = 1;
			mygametimer--;
			timerinstance = 1.0f;
			
			
		} 
		gametimertext.text = mygametimer.ToString ();			
		if (mygametimer <= 1) {
			EnemyCount.ecount = 7;
			mygametimer = 200;
			UIFuel.amount =1F;
			
			Application.LoadLevel(3);
			
		}
		
	}
}
