// Plays the engine's part: builds the game's scene in code, then runs one line of standard input
// a frame (see README).
using System;
using UnityEngine;

static class Program {

	/// <summary>
	/// Game seconds per frame: each frame run for a line moves Time.time on by 0.02, so a line
	/// ending in 50 moves it by 1.0.
	/// </summary>
	const float Step = 0.02f;

	// Every object can be touched and heard: a collider, a body and a sound of its own.
	static GameObject Make (string name, string tag, float x, float y, GameObject parent = null) {
		GameObject obj = new GameObject (name);
		obj.tag = tag;
		obj.transform.position = new Vector3 (x, y, 0f);
		// Position is set before parenting, and the stub's parent setter keeps the world position,
		// so a child stays at the x and y given.
		obj.transform.parent = parent == null ? null : parent.transform;
		obj.AddComponent<Collider2D> ();
		obj.AddComponent<Rigidbody2D> ();
		// Each object's own clip is named after it and lasts 0.5 s of game time, so a sound
		// started by a send counts as playing for 25 frames.
		obj.AddComponent<AudioSource> ().clip = new AudioClip (name + " sound", 0.5f);
		return obj;
	}

	static void BuildScene () {
		GameObject cameraObj = Make ("Main Camera", "MainCamera", 0f, 2f);
		cameraObj.transform.position = new Vector3 (0f, 2f, -10f);
		cameraObj.AddComponent<Camera> ();
		Make ("Ground", "Ground", 0f, -1f);

		// This horse is only the template that MakeHorses copies; it is parked at y -100, and each
		// copy gets its own position from Instantiate.
		GameObject horse = Make ("Horse", "Horse", 0f, -100f);
		GameObject sacredCubes = Make ("SacredCubes", "", 5f, 5f);
		RotateController rotate = sacredCubes.AddComponent<RotateController> ();
		rotate.autoRotating = true;
		rotate._axis = RotateController.Axis.y;
		rotate.speed = 30f;

		GameObject player = Make ("Player", "Player", 0f, 0f);
		player.AddComponent<SpriteRenderer> ();
		// GroundCheck rides 0.5 below the player, because the stub moves children along when their
		// parent's position changes.
		GameObject groundCheck = Make ("GroundCheck", "", 0f, -0.5f, player);
		GroundChecking checking = groundCheck.AddComponent<GroundChecking> ();
		checking.jumpSound = new AudioClip ("jump", 0.3f);
		checking.landSound = new AudioClip ("land", 0.3f);
		player.AddComponent<MoveController> ().groundCheck = groundCheck;
		player.AddComponent<SuddenScroll> ().cameraObject = cameraObj;
		FireSoundArray fire = player.AddComponent<FireSoundArray> ();
		fire.soundArray = new AudioClip[] { new AudioClip ("fire 1", 0.4f), new AudioClip ("fire 2", 0.4f), new AudioClip ("fire 3", 0.4f) };
		fire.yHeightThresholdGlitch = 10f;
		MakeHorses horses = player.AddComponent<MakeHorses> ();
		horses.horsePrefab = horse;
		horses.sacredCubes = sacredCubes;
		horses.whistle = new AudioClip ("whistle", 1f);

		GameObject hinge = Make ("EggHinge", "EggHinge", 10f, 20f);
		GameObject egg = Make ("Egg", "", 10f, 19f, hinge);
		egg.AddComponent<SpriteRenderer> ().sprite = new Sprite ("egg");
		egg.AddComponent<CircleCollider2D> ();
		ChangeSprite change = egg.AddComponent<ChangeSprite> ();
		change.changeToThis = new Sprite ("cracked egg");
		change.scaleOfNewSprite = 2f;
		change.attachCameraOnCollision = true;
		change.crinkleSound = Make ("Crinkle", "", 10f, 19f);
		Make ("Sun", "", 20f, 30f).AddComponent<Sunset> ().youtubeLink = "https://www.youtube.com/";

		GameObject cloud = Make ("Cloud", "Background", 0f, 8f);
		AutoMove move = cloud.AddComponent<AutoMove> ();
		move.childWithSpriteRenderer = Make ("CloudSprite", "Background", 0f, 8f, cloud);
		move.childWithSpriteRenderer.AddComponent<SpriteRenderer> ();
		move.checkPoints = new Vector3[] { new Vector3 (0f, 8f, 0f), new Vector3 (6f, 8f, 0f), new Vector3 (-6f, 8f, 0f) };
		move.speed = 2f;
		move.timeTilLowering = 60f;

		Make ("Credits", "", -5f, 0f).AddComponent<TakeToLink> ();
		Make ("Link", "", -3f, 0f).AddComponent<ClickToWebSite> ().webAddress = "https://example.com/";
		Make ("ZoomOut", "", -1f, 0f).AddComponent<ClickToZoomOut> ();
		Make ("Cube", "", 3f, 3f).AddComponent<FirstPersonMovement> ();
		Make ("NPC", "", 8f, 0f).AddComponent<NPCGrabs> ().tagThatGrabs = "Player";
		GameObject bell = Make ("Bell", "", 12f, 0f);
		bell.transform.localScale = new Vector3 (2f, 2f, 2f);
		bell.AddComponent<SoundAtCollision> ().tagsThatCollides = new string[] { "Player", "Horse" };

		TriggerEffect effect = Make ("Portal", "", 15f, 0f).AddComponent<TriggerEffect> ();
		effect.objectToEffect = Make ("Tree", "", 16f, 0f);
		effect.enlargeObject = true;
		effect.activateObjectWhenFullyEnlarged = true;
		effect.objectToActivate = Make ("Flower", "", 17f, 0f);
		// The flower starts inactive, so frames give it neither Start nor Update and
		// GameObject.Find skips it.
		effect.objectToActivate.SetActive (false);
	}

	/// <summary>
	/// Gives 1 when the word appears anywhere on the line. With both left and right the horizontal
	/// axis is 1 - 1 = 0, and because every line sets all three axes, a direction not written is
	/// released.
	/// </summary>
	static float Held (string[] words, string word) {
		return Array.IndexOf (words, word) >= 0 ? 1f : 0f;
	}

	// send OBJECT Method [OTHER]: a click or a button with no OTHER, else a contact with OTHER.
	static void Send (string[] words) {
		// OTHER is looked up by name among active objects. When no fourth word is given or no
		// object has that name, the message goes out with no argument. A missing OBJECT throws,
		// and Main prints the error.
		GameObject other = words.Length > 3 ? GameObject.Find (words[3]) : null;
		if (other == null) {
			GameObject.Find (words[1]).SendMessage (words[2]);
		} else if (words[2] == "OnCollisionEnter2D") {
			// Collision handlers get a Collision2D wrapping the other object; any other method,
			// such as a trigger handler, gets the other object's Collider2D.
			GameObject.Find (words[1]).SendMessage (words[2], new Collision2D (other));
		} else {
			GameObject.Find (words[1]).SendMessage (words[2], other.GetComponent<Collider2D> ());
		}
	}

	static void Main () {
		BuildScene ();
		// This frame runs before any input, so every script's Start has run before the first line,
		// and Time.time already stands at 0.02.
		Engine.Frame (Step);
		Transform player = GameObject.Find ("Player").transform;
		Camera cam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			Engine.SetAxis ("Horizontal", Held (words, "right") - Held (words, "left"));
			Engine.SetAxis ("Vertical", Held (words, "up") - Held (words, "down"));
			Engine.SetAxis ("Jump", Held (words, "jump"));
			// The H key counts as released only during the first frame run for this line, because
			// Engine.Frame clears released keys at its end.
			if (Held (words, "h") == 1f) {
				Engine.ReleaseKey (KeyCode.H);
			}
			// The last number on the line wins: 'right 10 20' runs 20 frames. 0 or a negative
			// number runs none, but a send still happens.
			int frames = 1, number;
			foreach (string word in words) {
				if (int.TryParse (word, out number)) {
					frames = number;
				}
			}
			// A failing send or frame prints the error and skips the rest of this line's frames;
			// the status line and the next input line still run.
			try {
				if (words.Length > 2 && words[0] == "send") {
					Send (words);
				}
				for (int i = 0; i < frames; i++) {
					Engine.Frame (Step);
				}
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
			Console.WriteLine ("t " + Time.time.ToString ("F2") + ": player " + player.position + ", camera " + cam.transform.position + " size " + cam.orthographicSize.ToString ("F2"));
		}
	}
}
