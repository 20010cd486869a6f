using UnityEngine;
public class FailGameOver : MonoBehaviour {

	public GameObject interstitial;	
	// Use this for initialization
	void Start () {
		Debug.Log ("insert 结束");
		// Notifies the host that the fail screen was reached, with state code 3.
		Constant.GetInstance.changeState(3);

	}

}
