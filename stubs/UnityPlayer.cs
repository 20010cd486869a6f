// Stand-in for the Android side that hosts the game: com.unity3d.player.UnityPlayer, whose static
// currentActivity the scripts reach through AndroidJavaClass, and the activity with the methods that
// Constant calls. Each prints the call that it received. Ads and billing are not rebuilt: nothing is ever
// paid or rewarded.
using System;

namespace com.unity3d.player {

	public class UnityPlayer {
		public static UnityPlayerActivity currentActivity = new UnityPlayerActivity ();
	}

	public class UnityPlayerActivity {
		public string channel = "local";
		public bool finished;
		int state;

		void Received (string call) {
			Console.WriteLine ("activity: " + call);
		}

		public int getStatus () { Received ("getStatus()"); return state; }
		public bool getReward () { Received ("getReward()"); return false; }
		public bool getOrder () { Received ("getOrder()"); return false; }
		public string getChannel () { Received ("getChannel()"); return channel; }
		public void openInsert () { Received ("openInsert()"); }
		public void openBanner () { Received ("openBanner()"); }
		public void destroyBanner () { Received ("destroyBanner()"); }
		public void openVideo (int num) { Received ("openVideo(" + num + ")"); }
		public void pay (int num) { Received ("pay(" + num + "): nothing is paid"); }
		public void gameOver () { Received ("gameOver()"); }
		public void changeState (int num) { Received ("changeState(" + num + ")"); state = num; }
		public void setScene (int num) { Received ("setScene(" + num + ")"); }
		public void moreGame () { Received ("moreGame()"); }
		public void clickYS () { Received ("clickYS()"); }
		public void showTip (string s) { Received ("showTip(" + s + ")"); }

		/// <summary>
		/// Finishes the activity; the host ends on it.
		/// </summary>
		public void exit () { Received ("exit()"); finished = true; }
	}
}
