// The example host: it does the Unity engine's part for the project's scripts. It builds each scene of the
// build list in code, runs its frames and delivers the player's typed commands (see the README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using com.unity3d.player;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part from the console: it holds the build list, builds each level's objects
/// in code when the engine loads an index, and turns typed lines into calls and frames on the
/// shared scene.
/// </summary>
public static class Game {
	/// <summary>
	/// Build-index order: 0 is the menu, 1 and 2 are the chase levels, 3 is the game-over screen;
	/// LoadLevel by name and Status both look names up here.
	/// </summary>
	public static readonly string[] levels = { "levelM", "level1", "level2", "GameOver" };
	/// <summary>
	/// Each frame is a sixtieth of a second, so wait 1 runs 60 frames.
	/// </summary>
	const float frame = 1f / 60;

	/// <summary>
	/// The first frame gives the menu's scripts their Start and a first Update before the first
	/// status line; the loop ends when input runs out, a line reads quit, or the activity's exit()
	/// has set finished.
	/// </summary>
	public static void Main () {
		Open (0);
		Engine.Frame (frame);
		Status ();
		string line;
		while (!UnityPlayer.currentActivity.finished && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			// A bad command (unknown object or method, missing or unparsable argument) throws; its
			// message is printed after ? and the loop goes on.
			try {
				Command (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) {
				Console.WriteLine ("? " + e.Message);
			}
			Status ();
		}
	}

	/// <summary>
	/// Hands the build list to the engine and opens the scene of that build index.
	/// </summary>
	public static void Open (int index) {
		// Both must be set before Load, which empties the scene and calls build with the index;
		// every later LoadLevel rebuilds through the same delegate.
		Engine.levels = levels;
		Engine.build = Build;
		Engine.Load (index);
	}

	/// <summary>
	/// Commands that run a frame run it after their action, so a Destroy or LoadLevel that the
	/// action asked for has taken effect by the next status line; move and show run none.
	/// </summary>
	static void Command (string[] words) {
		switch (words.FirstOrDefault ()) {
		case "click":
			// Takes the first script, in scene order on active objects, whose type has a public
			// parameterless method of that name, as a UI button would call it; if there is none,
			// First throws.
			MonoBehaviour script = Engine.Active ().SelectMany (o => o.GetComponents<MonoBehaviour> ())
				.First (s => s.GetType ().GetMethod (words[1], Type.EmptyTypes) != null);
			script.GetType ().GetMethod (words[1], Type.EmptyTypes).Invoke (script, null);
			Engine.Frame (frame);
			break;
		case "wait":
			// Seconds are rounded to whole frames: wait 0.5 runs 30 frames, and anything below
			// half a frame, or negative, runs none.
			for (int i = (int)Math.Round (Number (words[1]) * 60); i > 0; i--) Engine.Frame (frame);
			break;
		case "move":
			Named (words[1]).transform.position = new Vector3 (Number (words[2]), Number (words[3]), Number (words[4]));
			break;
		case "hit":
			// The second object defaults to the Player.
			Engine.Touch (Named (words[1]), Named (words.Length > 2 ? words[2] : "Player"));
			Engine.Frame (frame);
			break;
		case "show":
			Show (Named (words[1]));
			break;
		// A blank line leaves no words after the split, so FirstOrDefault gives null and nothing
		// runs.
		case null:
			break;
		default:
			Console.WriteLine ("commands: click METHOD, wait SECONDS, move NAME X Y Z, hit NAME [OTHER], show NAME, quit");
			break;
		}
	}

	/// <summary>
	/// Invariant culture, so 1.5 parses the same on any locale.
	/// </summary>
	static float Number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Searches every object, hidden ones too, unlike GameObject.Find; throws if no object has that
	/// name.
	/// </summary>
	static GameObject Named (string name) {
		return Engine.objects.First (o => o.name == name);
	}

	static void Show (GameObject o) {
		Animation animation = o.GetComponent<Animation> ();
		Collider collider = o.GetComponent<Collider> ();
		Rigidbody body = o.GetComponent<Rigidbody> ();
		Text text = o.GetComponent<Text> ();
		Console.WriteLine (o.name + (o.activeSelf ? " shown" : " hidden") + " at " + o.transform.position + " facing " + o.transform.forward
			+ (animation != null ? " playing " + animation.playing : "")
			+ (collider != null ? " collider " + (collider.enabled ? "on" : "off") : "")
			+ (body != null ? " velocity " + body.velocity : "")
			+ (text != null ? " text " + text.text : ""));
	}

	/// <summary>
	/// Build index and level name, time scale, then the text of every Text component in scene
	/// order, hidden objects included.
	/// </summary>
	static void Status () {
		Console.WriteLine ("[" + Application.loadedLevel + " " + levels[Application.loadedLevel] + "] timeScale " + Time.timeScale
			+ string.Concat (Engine.objects.Select (o => o.GetComponent<Text> ()).Where (t => t != null).Select (t => " | " + t.gameObject.name + " " + t.text)));
	}

	/// <summary>
	/// Reached through the delegate set in Open; any other index builds nothing and leaves the
	/// scene empty.
	/// </summary>
	static void Build (int index) {
		if (index == 0) Menu ();
		if (index == 1 || index == 2) Chase (index == 2);
		if (index == 3) Over ();
	}

	static void Menu () {
		// Wired makes the menu's buttons and sounds as objects named after its fields; its aud
		// field then plays the music.
		Music (Wired<MainMenu> ("MainMenu").aud);
	}

	static void Over () {
		GameOver over = Wired<GameOver> ("GameOver");
		Music (over.aud);
		// The fail script goes on the same object and is given the game-over screen's interstitial
		// field.
		over.gameObject.AddComponent<FailGameOver> ().interstitial = over.interstitial;
	}

	/// <summary>
	/// Only level 2 gets CarHealth; otherwise both levels are built alike. Objects enter the scene
	/// in creation order, which is also the order in which their scripts start and update.
	/// </summary>
	static void Chase (bool health) {
		GameObject player = Put ("Player", 0, 0, 0);
		player.tag = "Player";
		player.AddComponent<Collider> ();
		player.AddComponent<RCCCarControllerV2> ();
		player.AddComponent<Radar> ();
		if (health) player.AddComponent<CarHealth> ();

		// The busted screen's fuel field holds an object that Wired made; the fuel gauge goes on
		// it.
		Wired<BustedIMage> ("Bustedscript").fuel.AddComponent<UIFuel> ();
		Tagged ("GameTime").AddComponent<FullGameTimer> ();
		Tagged ("ECount").AddComponent<EnemyCount> ();
		new GameObject ("CollisionSound").AddComponent<AudioSource> ().clip = new AudioClip { name = "crash" };

		// Seven targets at z 50, with x running from -45 to 45 in steps of 15 (Target1 is at -45);
		// each new GameObject is appended to Engine.objects, so Last is the one just put.
		for (int i = 1; i <= 7; i++) {
			Put ("Target" + i, 15 * i - 60, 0, 50).AddComponent<Collider> ();
			Engine.objects.Last ().AddComponent<EnemyCollision> ();
		}
		// Six pedestrians at z -30, 20 units apart from x -50 to 50, each with its own script
		// type.
		Pedestrian<g10passenger> ("Pedestrian10", -50);
		Pedestrian<g11passenger> ("Pedestrian11", -30);
		Pedestrian<g12passenger> ("Pedestrian12", -10);
		Pedestrian<g13passenger> ("Pedestrian13", 10);
		Pedestrian<g14passenger> ("Pedestrian14", 30);
		Pedestrian<g15passenger> ("Pedestrian15", 50);
		Put ("Wall", 0, 0, -80).AddComponent<Collider> ();
		Engine.objects.Last ().AddComponent<DesignCollision> ();

		// The stand-in has no parenting, so the enemy itself is its fire point; the bullet and the muzzle
		// flash stand below the ground, as prefabs that are copied.
		GameObject enemy = Put ("Enemy", 80, 0, 0);
		enemy.AddComponent<Animation> ();
		EnemyBehaviour walk = enemy.AddComponent<EnemyBehaviour> ();
		walk.point1 = Put ("Point1", 100, 0, 0);
		walk.point2 = Put ("Point2", 100, 0, 40);
		walk.point3 = Put ("Point3", 60, 0, 40);
		EnemyShoot shoot = enemy.AddComponent<EnemyShoot> ();
		shoot.bullet = Put ("Bullet", 0, -100, 0).AddComponent<Rigidbody> ();
		shoot.Muzzle = Put ("MuzzleFlash", 0, -100, 0);
		shoot.point = enemy;

		// The rotor starts 3 units along x from the helicopter, which is its pivot.
		Put ("Rotor", 3, 20, 100).AddComponent<HeliRotate> ().pivot = Put ("Helicopter", 0, 20, 100).transform;
	}

	/// <summary>
	/// The constructor adds the object to the scene, active, so everything made here is in
	/// Engine.objects.
	/// </summary>
	static GameObject Put (string name, float x, float y, float z) {
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	/// <summary>
	/// Named and tagged alike, with a Text for the script to write into and for Status to print.
	/// </summary>
	static GameObject Tagged (string tag) {
		GameObject o = new GameObject (tag) { tag = tag };
		o.AddComponent<Text> ();
		return o;
	}

	/// <summary>
	/// CapsuleCollider is a Collider, so Touch finds it.
	/// </summary>
	static void Pedestrian<T> (string name, float x) where T : MonoBehaviour, new() {
		GameObject o = Put (name, x, 0, -30);
		o.AddComponent<CapsuleCollider> ();
		o.AddComponent<Animation> ();
		o.AddComponent<T> ();
	}

	static void Music (AudioSource music) {
		music.clip = new AudioClip { name = "music" };
		music.Play ();
	}

	/// <summary>
	/// The script on an object of that name, each object, sound and clip that it names made and given to it
	/// under the field's name, as a scene's inspector wires them.
	/// </summary>
	static T Wired<T> (string name) where T : MonoBehaviour, new() {
		T script = new GameObject (name).AddComponent<T> ();
		// Only public instance fields of these three types are filled, and each GameObject or
		// AudioSource gets a new active object named after its field, so a button can be reached
		// by its field name; fields of other types keep their defaults.
		foreach (FieldInfo field in typeof (T).GetFields (BindingFlags.Instance | BindingFlags.Public)) {
			if (field.FieldType == typeof (GameObject)) field.SetValue (script, new GameObject (field.Name));
			if (field.FieldType == typeof (AudioSource)) field.SetValue (script, new GameObject (field.Name).AddComponent<AudioSource> ());
			if (field.FieldType == typeof (AudioClip)) field.SetValue (script, new AudioClip { name = field.Name });
		}
		return script;
	}
}
