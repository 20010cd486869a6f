/*
 * xUnit tests that build the example's levels through Game.Open and drive them with quarter-second
 * frames, direct calls to button methods and Engine.Touch. They then check object states, the
 * engine's and scripts' static fields, and the lines printed for sounds, URLs and activity calls.
 * Scene, clock, audio pause and script counters are static and shared by every test, so parallel
 * runs are turned off and the constructor resets part of that state before each test. Console
 * output is captured for each test and counted line by line.
 */
using System;
using System.IO;
using System.Linq;
using com.unity3d.player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/jobs.md, on the example's scenes with frames of a quarter second, then the
/// rules that the jobs rest on.
/// </summary>
public class JobTests {
	/// <summary>
	/// Receives everything written to Console during one test, because the constructor points
	/// Console at it.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test and undoes what
	/// others leave behind: a stopped clock from the busted screen, a paused listener from the
	/// sound button, a finished activity from exit.
	/// </summary>
	public JobTests () {
		Console.SetOut (output);
		Time.timeScale = 1;
		AudioListener.pause = false;
		EnemyCollision.check = 0;
		UnityPlayer.currentActivity.finished = false;
	}

	/// <summary>
	/// Looks through every object, hidden ones included, so a hidden button's activeSelf can still
	/// be checked; GameObject.Find would miss it.
	/// </summary>
	static GameObject Named (string name) {
		return Engine.objects.First (o => o.name == name);
	}

	/// <summary>
	/// The first component of that type in scene order; throws if the scene has none.
	/// </summary>
	static T Script<T> () {
		return Engine.objects.Select (o => o.GetComponent<T> ()).First (s => s != null);
	}

	/// <summary>
	/// Four frames a second: Run(0.25f) is one frame and Run(2) is eight; each frame's deltaTime is
	/// 0.25 times Time.timeScale.
	/// </summary>
	static void Run (float seconds) {
		for (int i = 0; i < seconds * 4; i++) Engine.Frame (0.25f);
	}

	/// <summary>
	/// The frame after the load gives each script its Start and first Update before the test looks.
	/// </summary>
	static T Open<T> (int level) {
		Game.Open (level);
		Run (0.25f);
		return Script<T> ();
	}

	/// <summary>
	/// Counts whole lines equal to the text; Trim drops a trailing carriage return.
	/// </summary>
	int Count (string line) {
		return output.ToString ().Split ('\n').Count (l => l.Trim () == line);
	}

	[Fact]
	public void MenuOpensWithTheConfirmButtonsHiddenAndTellsTheHost () {
		Open<MainMenu> (0);
		Assert.False (Named ("ao").activeSelf);
		Assert.False (Named ("na").activeSelf);
		Assert.Equal (1, Count ("activity: changeState(1)"));
	}

	[Fact]
	public void PlayClicksAndLoadsLevel1 () {
		// The button method is called directly; the frame after it lets the pending LoadLevel take
		// effect.
		Open<MainMenu> (0).warxapr ();
		Run (0.25f);
		Assert.Equal (1, Count ("sound: btnsound"));
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotNull (GameObject.Find ("Player"));
	}

	[Fact]
	public void SoundButtonPausesWhileMusicPlaysAndResumesAfter () {
		MainMenu menu = Open<MainMenu> (0);
		menu.sundara ();
		Assert.True (AudioListener.pause);
		Assert.Equal (1, Count ("sound: btnsound"));
		menu.sundara ();
		Assert.False (AudioListener.pause);
	}

	[Fact]
	public void QuitConfirmSwapsTheButtonsAndYesExits () {
		MainMenu menu = Open<MainMenu> (0);
		string[] others = { "shorosha", "awazraxe", "bandka", "more", "rate" };
		menu.bandawa ();
		Assert.True (Named ("ao").activeSelf && Named ("na").activeSelf);
		Assert.All (others, name => Assert.False (Named (name).activeSelf));
		menu.nadeghaim ();
		Assert.False (Named ("ao").activeSelf || Named ("na").activeSelf);
		Assert.All (others, name => Assert.True (Named (name).activeSelf));
		menu.aoghaimde ();
		Assert.True (UnityPlayer.currentActivity.finished);
	}

	[Fact]
	public void MenuLinksClickAndG3OpensTheStoreAndClickYSReachesTheHost () {
		MainMenu menu = Open<MainMenu> (0);
		// Calls each link button by name through reflection, so the seven presses give seven
		// button sounds.
		foreach (string button in new[] { "more1", "rate1", "g1", "g2", "g3", "g4", "g5" })
			typeof (MainMenu).GetMethod (button).Invoke (menu, null);
		menu.clickYS ();
		Assert.Equal (7, Count ("sound: btnsound"));
		Assert.Contains ("url: https://play.google.com/store/apps/details?id=", output.ToString ());
		Assert.Equal (1, Count ("activity: clickYS()"));
	}

	[Fact]
	public void CountdownShowsEachSecondAndAtOneLoadsTheFailScene () {
		// Opening runs one frame and Run(1) four more, 1.25 seconds in all, and the timer then
		// shows 199. With the statics set near their ends, one more second loads index 3, after
		// which the counters read 7, 200 and 1.
		Open<FullGameTimer> (1);
		Run (1);
		Assert.Equal ("199", GameObject.FindGameObjectWithTag ("GameTime").GetComponent<Text> ().text);
		FullGameTimer.mygametimer = 2;
		EnemyCount.ecount = 4;
		UIFuel.amount = 0.3F;
		Run (1);
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal ((7, 200, 1F), (EnemyCount.ecount, FullGameTimer.mygametimer, UIFuel.amount));
	}

	[Fact]
	public void TargetsLeftShowAndNoneLeftLoadsTheNextLevel () {
		// With no targets left, level 1 moves on to 2; on level 2, ramming the last target brings
		// the count to zero and opens the game-over screen, whose retry returns to level 1 with
		// time running.
		Open<EnemyCount> (1);
		Assert.Equal ("7", GameObject.FindGameObjectWithTag ("ECount").GetComponent<Text> ().text);
		EnemyCount.ecount = 0;
		FullGameTimer.mygametimer = 50;
		UIFuel.amount = 0.3F;
		Run (0.25f);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal ((7, 200, 1F), (EnemyCount.ecount, FullGameTimer.mygametimer, UIFuel.amount));
		Open<EnemyCount> (2);
		EnemyCount.ecount = 1;
		Engine.Touch (Named ("Target1"), Named ("Player"));
		Run (0.25f);
		Assert.Equal (3, Application.loadedLevel);
		Script<GameOver> ().Xayebiakoam ();
		Run (0.5f);
		Assert.Equal ((1, 1F), (Application.loadedLevel, Time.timeScale));
	}

	[Fact]
	public void RammingATargetAddsTimeCountsItAndDestroysIt () {
		Open<EnemyCollision> (1);
		// Touch runs without a frame: the counters change at once (timer 200 to 203, targets 7 to
		// 6), but the target leaves the scene only when the next frame ends.
		Engine.Touch (Named ("Target1"), Named ("Player"));
		Assert.Equal ((203, 6, 1), (FullGameTimer.mygametimer, EnemyCount.ecount, EnemyCollision.check));
		Run (0.25f);
		Assert.Null (GameObject.Find ("Target1"));
	}

	[Fact]
	public void ContactsByAnythingButThePlayerChangeNothing () {
		Open<EnemyCollision> (1);
		// A target against the wall and a pedestrian against a target: the Player is on neither
		// side.
		Engine.Touch (Named ("Target1"), Named ("Wall"));
		Engine.Touch (Named ("Pedestrian10"), Named ("Target2"));
		Run (0.25f);
		Assert.Equal ((200, 7, 0), (FullGameTimer.mygametimer, EnemyCount.ecount, EnemyCollision.check));
		Assert.NotNull (GameObject.Find ("Target1"));
		Assert.True (Named ("Pedestrian10").GetComponent<Collider> ().enabled);
	}

	[Fact]
	public void BustedScreenPausesPlayAndItsButtonUndoesEveryStep () {
		Open<BustedIMage> (1);
		BustedIMage busted = Script<BustedIMage> ();
		Engine.Touch (Named ("Target1"), Named ("Player"));
		// Two seconds of frames let the busted screen come up; the asserts that follow read the
		// whole paused state.
		Run (2);
		Assert.True (Named ("bImage").activeSelf);
		Assert.False (Named ("fuel").activeSelf || Named ("sliderrr").activeSelf);
		Assert.False (busted.enabled || Named ("Player").GetComponent<RCCCarControllerV2> ().enabled || Named ("Player").GetComponent<Radar> ().enabled);
		Assert.Equal ((0F, 0, 203), (Time.timeScale, EnemyCollision.check, FullGameTimer.mygametimer));
		busted.Bimagebtn ();
		Assert.False (Named ("bImage").activeSelf);
		Assert.True (Named ("fuel").activeSelf && Named ("sliderrr").activeSelf);
		Assert.True (busted.enabled && Named ("Player").GetComponent<RCCCarControllerV2> ().enabled && Named ("Player").GetComponent<Radar> ().enabled);
		Assert.Equal (1F, Time.timeScale);
		// Level 2, which adds CarHealth, also ends a ramming with time stopped.
		Open<CarHealth> (2);
		Engine.Touch (Named ("Target1"), Named ("Player"));
		Run (1);
		Assert.Equal (0F, Time.timeScale);
	}

	[Fact]
	public void SceneryCostsTwoSecondsOnEachContact () {
		Open<DesignCollision> (1);
		// Two wall contacts at two seconds each turn 200 into 196.
		Engine.Touch (Named ("Wall"), Named ("Player"));
		Engine.Touch (Named ("Wall"), Named ("Player"));
		Assert.Equal (196, FullGameTimer.mygametimer);
	}

	[Fact]
	public void EachPedestrianPleadsFallsOnceAndIsReArmedPastTwentyUnits () {
		// The countdown is switched off so that the timer changes only through contacts; a
		// disabled script gets no Update.
		Open<FullGameTimer> (1).enabled = false;
		GameObject player = Named ("Player");
		foreach (int n in new[] { 10, 11, 12, 13, 14, 15 }) {
			GameObject walker = Named ("Pedestrian" + n);
			Vector3 at = walker.transform.position;
			// At seven units the walker pleads; the contact is made at two units.
			player.transform.position = at + new Vector3 (7, 0, 0);
			Run (0.25f);
			Assert.Equal ("Please_Hands", walker.GetComponent<Animation> ().playing);
			player.transform.position = at + new Vector3 (2, 0, 0);
			int before = FullGameTimer.mygametimer;
			// Cleared so that Count sees only this walker's crash.
			output.GetStringBuilder ().Clear ();
			Engine.Touch (walker, player);
			Run (0.25f);
			// This second contact finds the walker's collider off, so Touch does nothing: one
			// fall, one crash, two seconds.
			Engine.Touch (walker, player);
			Assert.Equal (before - 2, FullGameTimer.mygametimer);
			Assert.Equal ("Falling_Back", walker.GetComponent<Animation> ().playing);
			Assert.Equal (1, Count ("sound: crash"));
			Assert.False (walker.GetComponent<CapsuleCollider> ().enabled);
			// At twenty-five units the walker is re-armed: its idle animation returns and the next
			// contact costs two seconds more.
			player.transform.position = at + new Vector3 (25, 0, 0);
			Run (0.25f);
			Assert.Equal ("Idle_Combat_Neck", walker.GetComponent<Animation> ().playing);
			Engine.Touch (walker, player);
			Assert.Equal (before - 4, FullGameTimer.mygametimer);
		}
	}

	[Fact]
	public void EnemyWalksItsLoopAndSprintsWhenThePlayerIsNear () {
		EnemyBehaviour enemy = Open<EnemyBehaviour> (1);
		// 81.25 after one frame: 1.25 units in a quarter second from x 80 toward Point1, which is
		// 5 units a second.
		Assert.Equal (81.25F, enemy.transform.position.x);
		Assert.Equal ("Move_Walk225", enemy.GetComponent<Animation> ().playing);
		Assert.False (EnemyBehaviour.inrange);
		foreach ((GameObject near, int next) in new[] { (enemy.point1, 2), (enemy.point2, 3), (enemy.point3, 1) }) {
			// Three units above a point is close enough for the enemy to switch to the next one: 1
			// to 2, 2 to 3, then 3 back to 1.
			enemy.transform.position = near.transform.position + new Vector3 (0, 3, 0);
			Run (0.25f);
			Assert.Equal (next, enemy.movepoint);
		}
		// With the Player 10 units off along z, one frame moves the sprinting enemy 1.75 units,
		// which is 7 a second.
		Named ("Player").transform.position = enemy.transform.position + new Vector3 (0, 0, 10);
		Vector3 from = enemy.transform.position;
		Run (0.25f);
		Assert.True (EnemyBehaviour.inrange);
		Assert.Equal (10F, EnemyBehaviour.distance4, 3);
		Assert.Equal ("Move_Sprint450", enemy.GetComponent<Animation> ().playing);
		Assert.Equal (1.75F, Vector3.Distance (from, enemy.transform.position), 3);
	}

	[Fact]
	public void EnemyShootsFirstAfterFourSecondsThenOnceASecond () {
		EnemyShoot gun = Open<EnemyShoot> (1);
		for (int frame = 1; frame <= 20; frame++) {
			// The Player is placed again each frame because the enemy walks.
			Named ("Player").transform.position = gun.transform.position + new Vector3 (5, 0, 0);
			Engine.Frame (0.25f);
			int shots = Engine.objects.Count (o => o.name == "Bullet(Clone)");
			// At a quarter second a frame, frame 16 ends the fourth second and brings the first
			// shot; frame 20 brings the second, one second later.
			Assert.Equal (frame < 16 ? 0 : frame < 20 ? 1 : 2, shots);
			Assert.Equal (shots, Engine.objects.Count (o => o.name == "MuzzleFlash(Clone)"));
		}
		Rigidbody bullet = Engine.objects.Last (o => o.name == "Bullet(Clone)").GetComponent<Rigidbody> ();
		// The last bullet starts at the enemy itself, its fire point, and moves 10 units a second
		// along the enemy's facing.
		Assert.Equal (0F, Vector3.Distance (bullet.velocity, gun.transform.forward * 10), 3);
		Assert.Equal (0F, Vector3.Distance (bullet.transform.position, gun.transform.position), 3);
	}

	[Fact]
	public void CarHealthDrainsEachFrameStopsTimeAtZeroAndTakesTheLevelsHitCost () {
		CarHealth car = Open<CarHealth> (2);
		// 226.5 once level 2 has run one frame; a hit then takes 5, the level 2 entry of the cost
		// table below.
		Assert.Equal (226.5F, car.health);
		car.HealthDecrease ();
		Assert.Equal (221.5F, car.health);
		// A health of 0.4 runs out within one frame, and time stops.
		car.health = 0.4F;
		Run (0.25f);
		Assert.Equal (0F, Time.timeScale);
		// Cost by build index. Indices past 3 build an empty scene but still set the loaded index,
		// and the test keeps calling the same car script, so index 1 turns 100 into 95.1 and index
		// 13 leaves it at 100.
		float[] cost = { 0, 4.9F, 5, 5.96F, 5.56F, 6.56F, 6.56F, 6.56F, 6, 6, 8, 8, 8, 0 };
		for (int level = 0; level < cost.Length; level++) {
			Engine.Load (level);
			car.health = 100;
			car.HealthDecrease ();
			Assert.Equal (100 - cost[level], car.health, 3);
		}
	}

	[Fact]
	public void GameOverScreenRetriesGoesToTheMenuConfirmsAndExits () {
		GameOver over = Open<GameOver> (3);
		// getStatus reads 3 because the fail script on this screen has called changeState(3).
		Assert.False (Named ("ao").activeSelf || Named ("na").activeSelf);
		Assert.Equal (3, UnityPlayer.currentActivity.getStatus ());
		over.bandka ();
		Assert.True (Named ("ao").activeSelf && Named ("na").activeSelf);
		Assert.False (Named ("biadasara").activeSelf || Named ("bandawa").activeSelf);
		over.nadeghaim ();
		Assert.False (Named ("ao").activeSelf || Named ("na").activeSelf);
		Assert.True (Named ("biadasara").activeSelf && Named ("bandawa").activeSelf);
		over.aoghaimde ();
		Assert.True (UnityPlayer.currentActivity.finished);
		over.Xayebiakoam ();
		Run (0.25f);
		Assert.Equal (1, Application.loadedLevel);
		// This is the screen's own Main, not Game.Main; it leads to the menu, index 0.
		Open<GameOver> (3).Main ();
		Run (0.25f);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void FailScreenTellsTheHostState3 () {
		// Index 4 builds nothing, so the fail script is alone in the scene and its one frame
		// reports state 3.
		Engine.Load (4);
		new GameObject ("Fail").AddComponent<FailGameOver> ();
		Run (0.25f);
		Assert.Equal (1, Count ("activity: changeState(3)"));
	}

	[Fact]
	public void RotorTurnsAThousandDegreesASecondAboutThePivot () {
		HeliRotate rotor = Open<HeliRotate> (1);
		// One quarter-second frame at 1000 degrees a second is 250 degrees; turning about the up
		// axis carries the offset (3, 0, 0) to (3 cos a, 0, -3 sin a) around the helicopter at (0,
		// 20, 100).
		double angle = 250 * Math.PI / 180;
		Vector3 expected = new Vector3 ((float)(3 * Math.Cos (angle)), 20, (float)(100 - 3 * Math.Sin (angle)));
		Assert.Equal (0F, Vector3.Distance (expected, rotor.transform.position), 3);
	}

	[Fact]
	public void ConstantReachesTheActivityByNameAndKeepsItsAnswers () {
		// Constant is made directly, with no scene; each answer comes from the activity and stays
		// in the matching field, the channel being the activity's default, local.
		Constant bridge = new Constant ();
		Assert.False (bridge.getReward () || bridge.bReward || bridge.getOrder () || bridge.bOrder);
		Assert.Equal ("local", bridge.getChannel ());
		Assert.Equal ("local", bridge.sChannel);
		bridge.changeState (5);
		Assert.Equal (5, bridge.getStatus ());
		Assert.Equal (5, bridge.nStatus);
		bridge.openInsert ();
		bridge.openBanner ();
		bridge.destroyBanner ();
		bridge.openVideo (2);
		bridge.pay (1);
		bridge.gameOver ();
		bridge.setScene (4);
		bridge.moreGame ();
		bridge.clickYS ();
		bridge.showTip ("tip");
		bridge.exit ();
		foreach (string call in new[] { "openInsert()", "openBanner()", "destroyBanner()", "openVideo(2)", "pay(1): nothing is paid",
			"gameOver()", "setScene(4)", "moreGame()", "clickYS()", "showTip(tip)", "exit()" })
			Assert.Equal (1, Count ("activity: " + call));
		Assert.Throws<AndroidJavaException> (() => bridge.androidJni ("rate"));
	}
}
