using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the caught screen when a target is rammed, freezes play and hides the fuel and slider UI
/// until the button resumes it.
/// </summary>
public class BustedIMage : MonoBehaviour {

	public GameObject bImage;
	public GameObject fuel;
	public GameObject sliderrr;


	// Use this for initialization
	void Start () {
		bImage.SetActive (false);
		// The last ram pauses play in the frame that loads the next scene, so each scene starts it again.
		Time.timeScale = 1f;
	
	}
	
	// Update is called once per frame
	void Update () {
		// EnemyCollision.check is a static flag set on any ram; clearing it here means each ram
		// shows the screen once.
		if (EnemyCollision.check == 1 ){
			bImage.SetActive(true);
			sliderrr.SetActive(false);
			fuel.SetActive(false);
			
			GameObject.Find("Bustedscript").GetComponent<BustedIMage>().enabled = false;
			GameObject.Find ("Player").GetComponent<RCCCarControllerV2>().enabled=false;
			GameObject.Find ("Player").GetComponent<Radar>().enabled=false;
			
			
			// Update keeps running at timeScale 0, so the flag is cleared afterward to stop the
			// screen from being reshown.
			Time.timeScale = 0f;
			EnemyCollision.check=0;
		}
	
	}
	public void Bimagebtn(){
		// The timer and the car scripts resume together; this undoes every step of the pause in
		// Update.
		Time.timeScale = 1f;
		sliderrr.SetActive(true);
		fuel.SetActive(true);
		
		
		GameObject.Find("Bustedscript").GetComponent<BustedIMage>().enabled = true;
		GameObject.Find ("Player").GetComponent<RCCCarControllerV2>().enabled=true;
		GameObject.Find ("Player").GetComponent<Radar>().enabled=true;
		EnemyCollision.check=0;
		bImage.SetActive (false);
		
	}
}
