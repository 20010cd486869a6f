/*
 * Handles main-menu button callbacks: each handler plays btnsound through btnaud, then loads
 * level1, toggles global audio pause, swaps which menu objects are visible, opens a store page or
 * calls the shared Constant instance. bandawa and nadeghaim undo each other: one shows ao and na
 * and hides the five menu objects, the other reverses that. Start hides ao and na, matching
 * nadeghaim's layout.
 */
using UnityEngine;
using UnityEngine.UI;
public class MainMenu : MonoBehaviour
{
	public GameObject shorosha;
	public GameObject awazraxe;
	public GameObject bandka;
	public GameObject ao;
	public GameObject na;
	public AudioSource aud;
	public AudioSource btnaud;
	public AudioClip btnsound;
	public GameObject more;
	public GameObject rate;
	public GameObject gi1;
	public GameObject gi2;
	public GameObject gi3;
	public GameObject gi4;
	public GameObject gi5;
	public GameObject interstitial;
	
	void Start ()
	{
		ao.SetActive (false);
		na.SetActive (false);
		aud.GetComponent<AudioSource> ();
		btnaud.GetComponent<AudioSource> ();

		// Passes state 1 to the shared Constant instance; what that number selects is decided
		// there.
		Constant.GetInstance.changeState (1);
	}

	public void warxapr ()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2.0f;
		// The scene is loaded by name, so a scene called level1 must be in the build.
		Application.LoadLevel ("level1");
	}

	public void sundara ()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2.0f;
		aud.volume = 1.0f;

		// AudioListener.pause silences every source in the scene, not just aud; the branch depends
		// only on whether aud reports playing.
		if (aud.isPlaying) {
			AudioListener.pause=true;
		} else {
			AudioListener.pause=false;
		}
	}

	public void bandawa ()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2.0f;
		ao.SetActive (true);
		na.SetActive (true);
		shorosha.SetActive (false);
		awazraxe.SetActive (false);
		bandka.SetActive (false);
		more.SetActive (false);
		rate.SetActive (false);
	}

	public void aoghaimde ()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2.0f;
		// Exit is handled by the shared Constant instance.
		Constant.GetInstance.exit ();
	}

	public void nadeghaim ()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2.0f;
		ao.SetActive (false);
		na.SetActive (false);
		shorosha.SetActive (true);
		awazraxe.SetActive (true);
		bandka.SetActive (true);
		more.SetActive (true);
		rate.SetActive (true);
	}

	public void more1 ()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2.0f;
	}

	public void rate1 ()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2.0f;
	}
	public void g1 ()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2.0f;
	}
	public void g2 ()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2.0f;
	}
	public void g3 ()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2.0f;
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.tellador.commando.death.strike");
	}
	public void g4 ()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2.0f;
	}
	public void g5 ()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume = 2.0f;
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
		}
	}

	public void clickYS ()
	{
		Constant.GetInstance.clickYS ();
	}
}
