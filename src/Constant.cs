/*
 * Bridges game code to the running Android activity. Each call looks up the current activity
 * through UnityPlayer and invokes the Java method whose name it passes; the getters also store the
 * returned value in a public field.
 */
using UnityEngine;

public class Constant : MonoBehaviour {
	public static Constant instance;
	public int nStatus;
	public bool bReward=true;
	public bool bOrder=true;
	public string sChannel="none";
	
	/// <summary>
	/// Creates an instance on first access when the static field is unset and returns that one
	/// instance afterwards.
	/// </summary>
	public static Constant GetInstance{  
		get  
		{  
			// The cast to object makes this a plain reference check rather than Unity's overloaded
			// null test.
			if ((object)instance == null)  
			{  
				Debug.Log("Constant instance");
				instance = new Constant();  
			}  
			
			return instance;  
		}  
	}  
	void Awake() {
	}
	public AndroidJavaObject getAndroidJo(){
		// The activity is fetched again on every call; nothing is cached between calls.
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");  
		return jc.GetStatic<AndroidJavaObject> ("currentActivity");
		
	}
	public void androidJni(string name){
		getAndroidJo().Call(name);
		
	}
	
	public int getStatus() {
		// The field keeps its declared default until the first call, then holds the value last
		// returned.
		nStatus= getAndroidJo().Call<int>("getStatus");
		
		return nStatus;
	}
	public bool getReward() {
		bReward= getAndroidJo().Call<bool>("getReward");
		
		return bReward;
	}
	public bool getOrder() {
		bOrder= getAndroidJo().Call<bool>("getOrder");
		
		return bOrder;
	}
	public string getChannel() {
		sChannel= getAndroidJo().Call<string>("getChannel");
		
		return sChannel;
	}
	
	public void openInsert(){
		androidJni("openInsert");
	}
	public void openBanner(){
		androidJni("openBanner");
	}
	public void destroyBanner(){
		androidJni("destroyBanner");
	}
	public void openVideo(int num){
		
		// The int is passed as the single argument to the Java method of the same name.
		getAndroidJo().Call("openVideo",num);
	}
	public void exit(){
		androidJni("exit");
	}
	public void pay(int num){
		getAndroidJo().Call("pay",num);
		
	}
	public void gameOver(){
		androidJni("gameOver");
		
	}
	public void changeState(int num){
		Debug.Log ("changeState" + num);
		getAndroidJo().Call("changeState", num);
	}
	public void setScene(int num){
		getAndroidJo().Call("setScene",num);
	}
	public void moreGame(){
		androidJni("moreGame");
	}
	public void clickYS(){
		androidJni("clickYS");
	}
	public void showTip(string s){
		getAndroidJo().Call("showTip",s);
		
	}
}
