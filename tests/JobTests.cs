/*
 * Checks each game script's job in a scene built by hand on the stub engine, with one test for
 * each script. A test builds objects with Make, MakePlayer or MakePortal and advances the clock
 * with Frames. It delivers contacts, clicks and calls through SendMessage, then asserts on
 * positions, sprites, sounds, opened addresses and the loaded scene. Engine keeps the scene, input
 * and clock in static fields, so the assembly attribute runs tests one at a time and the
 * constructor empties that state. Each test runs at least one frame before its first message or
 * call, so scripts have had Start.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// One test a script's job, each driving its script as the engine does.
public class JobTests {

	/// <summary>
	/// xUnit makes a new instance for every test, so this reset gives each test an empty scene at
	/// time 0 with no axes held.
	/// </summary>
	public JobTests () {
		Engine.Reset ();
	}

	// An object that can be touched and heard.
	internal static GameObject Make (string name, string tag = "", float x = 0f, float y = 0f) {
		GameObject obj = new GameObject (name);
		obj.tag = tag;
		obj.transform.position = new Vector3 (x, y, 0f);
		obj.AddComponent<Collider2D> ();
		obj.AddComponent<Rigidbody2D> ();
		// Clips last 1 s of game time, so a sound started by a message still counts as playing
		// through the next ten 0.1 frames.
		obj.AddComponent<AudioSource> ().clip = new AudioClip (name, 1f);
		return obj;
	}

	// The player with its ground check, MoveController and SuddenScroll, and the main camera.
	internal static GameObject MakePlayer () {
		GameObject cameraObj = Make ("Main Camera", "MainCamera", 0f, 2f);
		cameraObj.AddComponent<Camera> ();
		GameObject player = Make ("Player", "Player");
		player.AddComponent<SpriteRenderer> ();
		player.AddComponent<SuddenScroll> ().cameraObject = cameraObj;
		GameObject groundCheck = Make ("GroundCheck");
		// Parenting keeps the world position, so the ground check sits at the player's origin and
		// from then on moves with the player.
		groundCheck.transform.parent = player.transform;
		GroundChecking checking = groundCheck.AddComponent<GroundChecking> ();
		checking.landSound = new AudioClip ("land", 1f);
		checking.jumpSound = new AudioClip ("jump", 1f);
		player.AddComponent<MoveController> ().groundCheck = groundCheck;
		return player;
	}

	internal static Camera MainCamera () {
		return GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ();
	}

	/// <summary>
	/// The default step is 0.1, so Frames (11) leaves Time.time at 1.1.
	/// </summary>
	internal static void Frames (int count, float step = 0.1f) {
		for (int i = 0; i < count; i++) {
			Engine.Frame (step);
		}
	}

	[Fact]
	public void AutoMove () {
		GameObject cloud = Make ("Cloud");
		AutoMove move = cloud.AddComponent<AutoMove> ();
		move.childWithSpriteRenderer = Make ("CloudSprite");
		move.childWithSpriteRenderer.AddComponent<SpriteRenderer> ();
		move.checkPoints = new Vector3[] { new Vector3 (0f, 0f, 0f), new Vector3 (4f, 0f, 0f) };
		move.speed = 2f;
		// After eleven 0.1 frames at speed 2 toward the point at x 4, the cloud is expected at x 2
		// with its sprite flipped.
		Frames (11);
		Assert.Equal (2f, cloud.transform.position.x, 3);
		Assert.True (move.childWithSpriteRenderer.GetComponent<SpriteRenderer> ().flipX);
	}

	[Fact]
	public void ChangeSprite () {
		MakePlayer ();
		GameObject hinge = Make ("EggHinge", "EggHinge", 30f);
		GameObject egg = Make ("Egg", "", 30f);
		egg.transform.parent = hinge.transform;
		egg.AddComponent<SpriteRenderer> ();
		egg.AddComponent<CircleCollider2D> ();
		ChangeSprite change = egg.AddComponent<ChangeSprite> ();
		change.changeToThis = new Sprite ("cracked");
		change.scaleOfNewSprite = 2f;
		change.attachCameraOnCollision = true;
		change.crinkleSound = Make ("Crinkle");
		// Ground is a plain collider, with no body.
		GameObject ground = new GameObject ("Ground");
		ground.tag = "Ground";
		Frames (1);
		egg.SendMessage ("OnCollisionEnter2D", new Collision2D (ground));
		Assert.Equal ("cracked", egg.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (2f, egg.transform.localScale.x);
		Assert.True (egg.GetComponent<AudioSource> ().isPlaying && change.crinkleSound.GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (CameraClearFlags.Nothing, MainCamera ().clearFlags);
		Assert.Null (ground.transform.parent);
		// The camera's move shows only after the next frame: it is expected at x 28, while the egg
		// sits at x 30.
		Frames (1);
		Assert.Equal (28f, MainCamera ().transform.position.x);
	}

	[Fact]
	public void ClickToWebSite () {
		GameObject link = Make ("Link");
		link.AddComponent<ClickToWebSite> ().webAddress = "https://example.com/";
		Frames (1);
		link.SendMessage ("OnMouseDown");
		Assert.Equal (new[] { "https://example.com/" }, Engine.OpenedUrls);
	}

	[Fact]
	public void ClickToZoomOut () {
		Make ("Main Camera", "MainCamera").AddComponent<Camera> ();
		GameObject zoom = Make ("ZoomOut");
		zoom.AddComponent<ClickToZoomOut> ();
		// There are ten frames before the click and ten after. Frames (1000) is 100 s of game
		// time, after which the size is expected back at the default 5.
		Frames (10);
		zoom.SendMessage ("OnMouseDown");
		Frames (10);
		Assert.Equal (new Vector3 (-13.8f, -74.5f, -50f), MainCamera ().transform.position);
		Assert.Equal (395f, MainCamera ().orthographicSize, 3);
		Frames (1000);
		Assert.Equal (5f, MainCamera ().orthographicSize);
	}

	[Fact]
	public void FireSoundArray () {
		// The player stands at y 0, below the threshold of 10, so a held Jump is expected to play
		// a clip within one frame; RuleTests covers the case above it.
		GameObject player = Make ("Player");
		FireSoundArray fire = player.AddComponent<FireSoundArray> ();
		fire.soundArray = new AudioClip[] { new AudioClip ("a", 1f), new AudioClip ("b", 1f) };
		fire.yHeightThresholdGlitch = 10f;
		Frames (1);
		Assert.False (player.GetComponent<AudioSource> ().isPlaying);
		Engine.SetAxis ("Jump", 1f);
		Frames (1);
		Assert.True (player.GetComponent<AudioSource> ().isPlaying);
		Assert.Contains (player.GetComponent<AudioSource> ().clip, fire.soundArray);
	}

	[Fact]
	public void FirstPersonMovement () {
		GameObject cube = Make ("Cube");
		FirstPersonMovement look = cube.AddComponent<FirstPersonMovement> ();
		look.hSpeed = 2f;
		look.vSpeed = 3f;
		Engine.SetAxis ("Horizontal", 1f);
		Engine.SetAxis ("Vertical", -1f);
		Frames (1);
		// After one 0.1 frame the expected angles are axis times speed with no step factor: y = 1
		// × 2 = 2 and x = -1 × 3 = -3.
		Assert.Equal (new Vector3 (-3f, 2f, 0f), cube.transform.eulerAngles);
	}

	[Fact]
	public void GroundChecking () {
		GameObject player = MakePlayer ();
		GameObject groundCheck = GameObject.Find ("GroundCheck");
		GroundChecking checking = groundCheck.GetComponent<GroundChecking> ();
		AudioSource sound = groundCheck.GetComponent<AudioSource> ();
		GameObject ground = Make ("Ground", "Ground");
		GameObject horse = Make ("Horse", "Horse");
		Frames (1);
		groundCheck.SendMessage ("OnTriggerEnter2D", ground.GetComponent<Collider2D> ());
		Assert.True (checking.GetGrounded ());
		Assert.True (sound.clip == checking.landSound && sound.isPlaying);
		groundCheck.SendMessage ("OnTriggerExit2D", ground.GetComponent<Collider2D> ());
		Assert.False (checking.GetGrounded ());
		Assert.Equal (checking.jumpSound, sound.clip);

		// Clear flags are set to Nothing first, so the Skybox asserted below shows that the horse
		// contact reset them.
		MainCamera ().clearFlags = CameraClearFlags.Nothing;
		groundCheck.SendMessage ("OnTriggerEnter2D", horse.GetComponent<Collider2D> ());
		Assert.Equal (player.transform, horse.transform.parent);
		Assert.True (horse.GetComponent<Rigidbody2D> ().isKinematic && horse.GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (CameraClearFlags.Skybox, MainCamera ().clearFlags);
	}

	[Fact]
	public void MakeHorses () {
		GameObject player = Make ("Player", "Player", 1f, 2f);
		MakeHorses horses = player.AddComponent<MakeHorses> ();
		horses.horsePrefab = Make ("Horse", "Horse");
		horses.sacredCubes = Make ("SacredCubes");
		horses.whistle = new AudioClip ("whistle", 1f);
		Frames (1);
		// The key counts as released only in the next frame, because Engine.Frame clears released
		// keys at its end.
		Engine.ReleaseKey (KeyCode.H);
		Frames (1);
		// The stub's Instantiate names a copy after its template plus (Clone), so Find can tell
		// the copy from the template.
		GameObject horse = GameObject.Find ("Horse(Clone)");
		Assert.Equal (new Vector3 (-13f, 22f, -18f), horse.transform.position);
		Assert.Equal ("Horse", horse.tag);
		Assert.Equal ("whistle", player.GetComponent<AudioSource> ().clip.name);
		Assert.True (player.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void MoveController () {
		GameObject player = MakePlayer ();
		Rigidbody2D body = player.GetComponent<Rigidbody2D> ();
		Frames (1);
		// The ground is made after the first frame; it has no script, so it needs no Start.
		GameObject.Find ("GroundCheck").SendMessage ("OnTriggerEnter2D", Make ("Ground", "Ground").GetComponent<Collider2D> ());
		Engine.SetAxis ("Horizontal", 1f);
		Engine.SetAxis ("Jump", 1f);
		Frames (1);
		Assert.True (body.velocity.x > 0f && body.velocity.y > 0f);
		Assert.True (player.GetComponent<SpriteRenderer> ().flipX);
		Engine.SetAxis ("Horizontal", -1f);
		Frames (1);
		Assert.False (player.GetComponent<SpriteRenderer> ().flipX);
	}

	[Fact]
	public void NPCGrabs () {
		GameObject player = Make ("Player", "Player");
		GameObject npc = Make ("NPC");
		npc.AddComponent<NPCGrabs> ().tagThatGrabs = "Player";
		Frames (1);
		npc.SendMessage ("OnTriggerEnter2D", player.GetComponent<Collider2D> ());
		Assert.Equal (player.transform, npc.transform.parent);
		Assert.True (npc.GetComponent<Rigidbody2D> ().isKinematic);
	}

	[Fact]
	public void RotateController () {
		GameObject cubes = Make ("SacredCubes");
		RotateController rotate = cubes.AddComponent<RotateController> ();
		rotate.autoRotating = true;
		// Inside JobTests the bare name RotateController means this test method, so global:: is
		// needed to reach the script class and its Axis enum.
		rotate._axis = global::RotateController.Axis.z;
		rotate.manualControl = true;
		rotate.speed = 10f;
		Engine.SetAxis ("Horizontal", 1f);
		Frames (1, 0.5f);
		// With one 0.5 frame, the expected z of 5 is speed 10 times the 0.5 step. The expected y
		// of 10 is the horizontal axis 1 times speed 10, with no step factor.
		Assert.Equal (new Vector3 (0f, 10f, 5f), cubes.transform.eulerAngles);
	}

	[Fact]
	public void SoundAtCollision () {
		GameObject bell = Make ("Bell");
		bell.transform.localScale = new Vector3 (2f, 2f, 2f);
		bell.AddComponent<SoundAtCollision> ().tagsThatCollides = new string[] { "Horse", "Player" };
		Frames (1);
		bell.SendMessage ("OnCollisionEnter2D", new Collision2D (Make ("Player", "Player")));
		Assert.True (bell.GetComponent<AudioSource> ().isPlaying);
		// A bell scaled 2 is expected to ring at pitch 0.5, half the default of 1.
		Assert.Equal (0.5f, bell.GetComponent<AudioSource> ().pitch);
	}

	[Fact]
	public void SuddenScroll () {
		GameObject player = MakePlayer ();
		Frames (1);
		// The camera starts at x 0. Moving the player to x 8 is expected to put it at x 14, and
		// rising to y 15 to widen the size from 5 to 20.
		player.transform.position = new Vector3 (8f, 0f, 0f);
		Frames (1);
		Assert.Equal (14f, MainCamera ().transform.position.x);
		player.transform.position = new Vector3 (8f, 15f, 0f);
		Frames (1);
		Assert.Equal (20f, MainCamera ().orthographicSize);
		player.transform.position = new Vector3 (8f, 0f, 0f);
		Frames (1);
		Assert.Equal (5f, MainCamera ().orthographicSize);
		// An egg followed above height 10 scrolls by normal screens only.
		player.GetComponent<SuddenScroll> ().SetTransformToFollow (Make ("Egg", "", 8f, 15f).transform);
		Frames (2);
		Assert.Equal (14f, MainCamera ().transform.position.x);
	}

	[Fact]
	public void Sunset () {
		GameObject hinge = Make ("EggHinge", "EggHinge");
		GameObject player = Make ("Player", "Player");
		player.transform.parent = hinge.transform;
		GameObject sun = Make ("Sun");
		sun.AddComponent<Sunset> ().youtubeLink = "https://example.com/song";
		Frames (1);
		sun.SendMessage ("OnTriggerEnter2D", player.GetComponent<Collider2D> ());
		// A second entry by the same player opens no second address, so exactly one is recorded.
		sun.SendMessage ("OnTriggerEnter2D", player.GetComponent<Collider2D> ());
		Assert.Equal (new[] { "https://example.com/song" }, Engine.OpenedUrls);
		Assert.Equal ("Credits", Engine.LoadedScene);
	}

	[Fact]
	public void TakeToLink () {
		GameObject credits = Make ("Credits");
		credits.AddComponent<TakeToLink> ();
		Frames (1);
		// Each call is sent by method name with no argument, as Program's send does for a button.
		credits.SendMessage ("TakeToNYPL");
		credits.SendMessage ("TakeToSong");
		credits.SendMessage ("TakeToHorse");
		Assert.Equal (3, Engine.OpenedUrls.Count);
		Assert.Contains ("nypl.org", Engine.OpenedUrls[0]);
		Assert.Contains ("freemusicarchive.org", Engine.OpenedUrls[1]);
		Assert.False (Engine.QuitRequested);
		credits.SendMessage ("TakeToQuit");
		Assert.True (Engine.QuitRequested);
	}

	// The portal grows the tree while the player stays, and activates the flower when it is full.
	internal static TriggerEffect MakePortal (bool activate) {
		TriggerEffect effect = Make ("Portal").AddComponent<TriggerEffect> ();
		effect.objectToEffect = Make ("Tree");
		effect.enlargeObject = true;
		// Half a unit of scale per frame: the tree goes 1, 1.5, 2 in the TriggerEffect test.
		effect.enlargeSpeed = 0.5f;
		effect.activateObjectWhenFullyEnlarged = activate;
		if (activate) {
			effect.objectToActivate = Make ("Flower");
			// Inactive objects get no Start or Update and GameObject.Find skips them, so the
			// flower stays hidden until the portal activates it.
			effect.objectToActivate.SetActive (false);
		}
		return effect;
	}

	[Fact]
	public void TriggerEffect () {
		TriggerEffect effect = MakePortal (true);
		GameObject player = Make ("Player", "Player");
		Frames (1);
		// Only one stay message is sent, yet growth is expected to go on over the next two frames
		// without another.
		effect.gameObject.SendMessage ("OnTriggerStay2D", player.GetComponent<Collider2D> ());
		Frames (1);
		Assert.Equal (1.5f, effect.objectToEffect.transform.localScale.x);
		Assert.False (effect.objectToActivate.active);
		Frames (1);
		// Scale 2 is reached on the second frame, and the flower is expected to be active in that
		// same frame.
		Assert.Equal (2f, effect.objectToEffect.transform.localScale.x);
		Assert.True (effect.objectToActivate.active);
	}
}
