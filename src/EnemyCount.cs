using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts uncaught targets; at zero it resets the shared state and loads the next scene.
/// </summary>
public class EnemyCount : MonoBehaviour {
	
	//需要的空车数
	public static int ecount = 7;
	
	public Text ectxt;
	
	// Use this for initialization
	void Start () {
		
		
		// The static keeps its value between scenes, so Start resets it.
		ecount = 7;
		ectxt = GameObject.FindGameObjectWithTag ("ECount").GetComponent<Text> ();
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		
		//显示未被捕获的车辆数
		ectxt.text = ecount.ToString ();
		
		
		
		
		//下一关
		if (ecount <= 0){
			ecount = 7;
			FullGameTimer.mygametimer = 200;
			UIFuel.amount =1F;
			Application.LoadLevel (Application.loadedLevel + 1);
			
		}
		
		
	}
}
