/*
 * Runs the game-over screen. On start it hides the confirmation pair and sends state 3 to the
 * Android side. The buttons restart level1, return to levelM, or open a quit confirmation whose
 * yes calls native exit and whose no brings back the first buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {
	
	
	public GameObject biadasara;
	public GameObject bandawa;
	public GameObject ao;
	public GameObject na;
	
	public GameObject dakarha;
	public AudioSource aud;
	public AudioSource btnaud;
	public AudioClip btnsound;
	public GameObject interstitial;
	// Use this for initialization
	void Start () {
		ao.SetActive (false);
		na.SetActive (false);
		aud.GetComponent<AudioSource>();
		btnaud.GetComponent<AudioSource>();
		
		
		Debug.Log ("insert 结束");
		Constant.GetInstance.changeState(3);

		
	}
	
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
		}
	}
	public void Xayebiakoam(){
		
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2;
		// Loads by scene name, so the name must match a scene in the build.
		Application.LoadLevel ("level1");
	}
	
	public void Main(){
		Application.LoadLevel ("levelM");
		Debug.Log("banner 返回菜单");
	}
	
	/// <summary>
	/// Shows ao and na and hides biadasara and bandawa; nadeghaim undoes this.
	/// </summary>
	public void bandka(){
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2;
		ao.SetActive (true);
		na.SetActive (true);			
		biadasara.SetActive (false);
		bandawa.SetActive (false);
	}
	public void aoghaimde() {
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2;
		
		Constant.GetInstance.exit();
		
	}
	public void nadeghaim(){
		
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2;
		ao.SetActive (false);
		na.SetActive (false);			
		biadasara.SetActive (true);
		bandawa.SetActive (true);
	}
	
}
