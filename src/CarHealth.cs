using UnityEngine;

/// <summary>
/// Drains health by 0.5 every frame, so the rate depends on frame rate: at 60 fps, 227 lasts about
/// 7.6 seconds.
/// </summary>
public class CarHealth : MonoBehaviour {
	
	public float health;
	private GameObject healthGUI;
	
	
	void Start () {
		health = 227;
		healthGUI = GameObject.Find ("Health");
	}
	
	void Update () {
		HealthDecrease1 ();
		
		// Update also writes timeScale every frame while health is at least 1, except while the caught
		// screen (whose script turns itself off) holds play paused.
		if(health >= 1 && GameObject.Find ("Bustedscript").GetComponent<BustedIMage>().enabled){
			Time.timeScale =1 ;							
		}else if (health <= 0 ){
			Time.timeScale = 0;							
		}
	}
	
	/// <summary>
	/// The per-hit cost is chosen by build index; indexes 10 to 12 share the 8-point cost, and any
	/// other index costs nothing.
	/// </summary>
	public void HealthDecrease (){
		//lv1
		if (Application.loadedLevel == 1){
			health = health - 4.9F;
		}
		//lv2
		if (Application.loadedLevel == 2){
			health = health - 5F;
		}
		//lv3
		if (Application.loadedLevel == 3){
			health = health - 5.96F;
		}
		//lv4
		if (Application.loadedLevel == 4){
			health = health - 5.56F;
		}
		//lv5
		if (Application.loadedLevel == 5){
			health = health - 6.56F;
		}
		//lv6
		if (Application.loadedLevel == 6){
			health = health - 6.56F;
		}
		//lv7
		if (Application.loadedLevel == 7){
			health = health - 6.56F;
		}
		//lv8
		if (Application.loadedLevel == 8){
			health = health - 6F;
		}
		//lv9
		if (Application.loadedLevel == 9){
			health = health - 6F;
		}
		//lv10
		if (Application.loadedLevel == 10||Application.loadedLevel == 11||Application.loadedLevel==12){
			health = health - 8F;
		}
	}
	public void HealthDecrease1 (){
		health = health - 0.5F; 
	}
}
