/*
 * Pins the rules that the JobTests checks rest on: which contacts a script ignores, waits measured
 * in game time, random waypoints, limits on growth and what repeated contacts do. It reuses the
 * JobTests helpers through using static. Like JobTests, it resets the static Engine in its
 * constructor, so each test starts from an empty scene at time 0.
 */
using UnityEngine;
using Xunit;
using static JobTests;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests {

	public RuleTests () {
		Engine.Reset ();
	}

	[Fact]
	public void AutoMoveDriftsBetweenRandomPointsThenSinks () {
		GameObject cloud = Make ("Cloud", "", 0f, 5f);
		AutoMove move = cloud.AddComponent<AutoMove> ();
		move.childWithSpriteRenderer = Make ("CloudSprite");
		move.childWithSpriteRenderer.AddComponent<SpriteRenderer> ();
		move.generateRandomPoints = true;
		move.minXPoint = 2f;
		move.maxXPoint = 3f;
		move.speed = 100f;
		move.timeTilLowering = 1f;
		// Three 0.1 frames bring Time.time to 0.3, under timeTilLowering of 1, so the cloud keeps
		// its height of 5. After 25 more frames, at 2.8, it is expected at y -100, with x still
		// between 2 and 3.
		Frames (3);
		Assert.InRange (cloud.transform.position.x, 2f, 3f);
		Assert.Equal (5f, cloud.transform.position.y);
		Frames (25);
		Assert.InRange (cloud.transform.position.x, 2f, 3f);
		Assert.Equal (-100f, cloud.transform.position.y);
	}

	[Fact]
	public void ChangeSpriteFreezesAnyContactButBackgroundAndChangesOnlyOnGround () {
		GameObject hinge = Make ("EggHinge", "EggHinge");
		GameObject egg = Make ("Egg");
		egg.transform.parent = hinge.transform;
		egg.AddComponent<SpriteRenderer> ().sprite = new Sprite ("egg");
		egg.AddComponent<CircleCollider2D> ();
		ChangeSprite change = egg.AddComponent<ChangeSprite> ();
		change.changeToThis = new Sprite ("cracked");
		change.crinkleSound = Make ("Crinkle");
		GameObject sky = Make ("Sky", "Background");
		// The sky has the Background tag and the rock has none. The sky must stay free, while the
		// rock is frozen onto the hinge.
		GameObject rock = Make ("Rock");
		Frames (1);
		egg.SendMessage ("OnCollisionEnter2D", new Collision2D (sky));
		Assert.Null (sky.transform.parent);
		Assert.False (sky.GetComponent<Rigidbody2D> ().isKinematic);
		egg.SendMessage ("OnCollisionEnter2D", new Collision2D (rock));
		Assert.Equal (hinge.transform, rock.transform.parent);
		Assert.True (rock.GetComponent<Rigidbody2D> ().isKinematic);
		// The rock is not Ground, so the sprite stays egg even though the radius is expected to be
		// 2.
		Assert.Equal (2f, egg.GetComponent<CircleCollider2D> ().radius);
		Assert.Equal ("egg", egg.GetComponent<SpriteRenderer> ().sprite.name);
	}

	[Fact]
	public void FireSoundArrayWaitsForTheLastClipAboveTheThreshold () {
		GameObject player = Make ("Player", "Player", 0f, 20f);
		FireSoundArray fire = player.AddComponent<FireSoundArray> ();
		fire.soundArray = new AudioClip[] { new AudioClip ("a", 1f), new AudioClip ("b", 1f) };
		fire.yHeightThresholdGlitch = 10f;
		AudioSource sound = player.GetComponent<AudioSource> ();
		Engine.SetAxis ("Jump", 1f);
		Frames (1);
		// Clearing the clip shows when a new one is chosen. isPlaying rests on the end time of the
		// last Play, not on clip, so the first sound still counts as playing.
		sound.clip = null;
		Frames (5);
		Assert.Null (sound.clip);
		// The frames fit a 1 s clip started in the first frame, at 0.1. It is still playing at
		// 0.6, so no clip is picked then, and it has ended before 1.2, by which a new one is
		// picked.
		Frames (6);
		Assert.NotNull (sound.clip);
		// Back below the threshold, a clip is picked at 1.3 even though the one started by 1.2 is
		// still playing.
		player.transform.position = new Vector3 (0f, 0f, 0f);
		sound.clip = null;
		Frames (1);
		Assert.NotNull (sound.clip);
	}

	[Fact]
	public void GroundCheckingIgnoresItsOwnParent () {
		GameObject player = MakePlayer ();
		GameObject groundCheck = GameObject.Find ("GroundCheck");
		Frames (1);
		// The trigger here is the player's own collider, that is, the ground check's parent.
		groundCheck.SendMessage ("OnTriggerEnter2D", player.GetComponent<Collider2D> ());
		Assert.False (groundCheck.GetComponent<GroundChecking> ().GetGrounded ());
		Assert.False (groundCheck.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void MakeHorsesNeedsTheSacredCubesActive () {
		MakeHorses horses = Make ("Player", "Player").AddComponent<MakeHorses> ();
		horses.horsePrefab = Make ("Horse", "Horse");
		horses.sacredCubes = Make ("SacredCubes");
		horses.sacredCubes.SetActive (false);
		Frames (1);
		Engine.ReleaseKey (KeyCode.H);
		Frames (1);
		Assert.Null (GameObject.Find ("Horse(Clone)"));
	}

	[Fact]
	public void MoveControllerJumpsOnlyFromTheGroundAndNotTwiceWithinATenth () {
		GameObject player = MakePlayer ();
		Rigidbody2D body = player.GetComponent<Rigidbody2D> ();
		// Jump is held from 0.10 to 0.15 without ground, which gives no velocity. Once grounded,
		// the frame ending at 0.20 gives 5, and at 0.25, only 0.05 later, nothing is added. At
		// 0.35 the velocity rises by 10, twice 5 because the step doubled, which fits the stub's
		// AddForce adding force times deltaTime.
		Frames (1, 0.05f);
		Engine.SetAxis ("Jump", 1f);
		Frames (2, 0.05f);
		Assert.Equal (0f, body.velocity.y);
		GameObject.Find ("GroundCheck").SendMessage ("OnTriggerEnter2D", Make ("Ground", "Ground").GetComponent<Collider2D> ());
		Frames (1, 0.05f);
		Assert.Equal (5f, body.velocity.y, 3);
		Frames (1, 0.05f);
		Assert.Equal (5f, body.velocity.y, 3);
		Frames (1, 0.1f);
		Assert.Equal (15f, body.velocity.y, 3);
	}

	[Fact]
	public void AnUnlistedTagPlaysNoSoundAndGrabsNothing () {
		GameObject ground = Make ("Ground", "Ground");
		GameObject bell = Make ("Bell");
		bell.AddComponent<SoundAtCollision> ().tagsThatCollides = new string[] { "Player" };
		GameObject npc = Make ("NPC");
		npc.AddComponent<NPCGrabs> ().tagThatGrabs = "Player";
		Frames (1);
		// Ground is in neither list, so the bell stays silent and the NPC stays unparented and not
		// kinematic.
		bell.SendMessage ("OnCollisionEnter2D", new Collision2D (ground));
		npc.SendMessage ("OnTriggerEnter2D", ground.GetComponent<Collider2D> ());
		Assert.False (bell.GetComponent<AudioSource> ().isPlaying);
		Assert.Null (npc.transform.parent);
		Assert.False (npc.GetComponent<Rigidbody2D> ().isKinematic);
	}

	[Fact]
	public void SuddenScrollSnapsToTheWideScreensBelowTheSun () {
		GameObject player = MakePlayer ();
		Frames (1);
		player.transform.position = new Vector3 (210f, 0f, 0f);
		// Fifteen frames after the player jumps to x 210, the camera is expected at 210. Dropping
		// to y -40 moves it to 180 within one frame, and it stays there on the next.
		Frames (15);
		Assert.Equal (210f, MainCamera ().transform.position.x);
		player.transform.position = new Vector3 (210f, -40f, 0f);
		Frames (1);
		Assert.Equal (180f, MainCamera ().transform.position.x);
		Frames (1);
		Assert.Equal (180f, MainCamera ().transform.position.x);
	}

	[Fact]
	public void SunsetActsFromTheSecondEntryByTag () {
		GameObject player = MakePlayer ();
		GameObject hinge = Make ("EggHinge", "EggHinge");
		GameObject egg = Make ("Egg");
		GameObject horse = Make ("Horse", "Horse");
		GameObject sky = Make ("Sky", "Background");
		// The chained assignment parents the egg, horse and sky to the hinge.
		egg.transform.parent = horse.transform.parent = sky.transform.parent = hinge.transform;
		GameObject sun = Make ("Sun");
		sun.AddComponent<Sunset> ().youtubeLink = "https://example.com/song";
		Frames (1);
		player.GetComponent<SuddenScroll> ().SetTransformToFollow (egg.transform);
		MainCamera ().clearFlags = CameraClearFlags.Nothing;
		// Sky, horse, sky changes nothing. The second horse entry resets the clear flags to Skybox
		// but loads no scene.
		sun.SendMessage ("OnTriggerEnter2D", sky.GetComponent<Collider2D> ());
		sun.SendMessage ("OnTriggerEnter2D", horse.GetComponent<Collider2D> ());
		sun.SendMessage ("OnTriggerEnter2D", sky.GetComponent<Collider2D> ());
		Assert.Equal (CameraClearFlags.Nothing, MainCamera ().clearFlags);
		sun.SendMessage ("OnTriggerEnter2D", horse.GetComponent<Collider2D> ());
		Assert.Equal (CameraClearFlags.Skybox, MainCamera ().clearFlags);
		Assert.Null (Engine.LoadedScene);
		player.transform.position = new Vector3 (8f, 0f, 0f);
		// The player at x 8 is expected to put the camera at x 14, as in the SuddenScroll test.
		Frames (1);
		Assert.Equal (14f, MainCamera ().transform.position.x);
		// The first egg entry loads Credits, and unlike the player's entry in JobTests it opens no
		// address.
		sun.SendMessage ("OnTriggerEnter2D", egg.GetComponent<Collider2D> ());
		Assert.Equal ("Credits", Engine.LoadedScene);
		Assert.Empty (Engine.OpenedUrls);
	}

	[Fact]
	public void TriggerEffectWithoutActivationGrowsThenShrinksBack () {
		TriggerEffect effect = MakePortal (false);
		Collider2D player = Make ("Player", "Player").GetComponent<Collider2D> ();
		Frames (1);
		effect.gameObject.SendMessage ("OnTriggerStay2D", player);
		Frames (3);
		// Three 0.5 steps from 1 would reach 2.5, but the scale is expected to stop at 2. Three
		// frames after the exit it is back at 1.
		Assert.Equal (2f, effect.objectToEffect.transform.localScale.x);
		effect.gameObject.SendMessage ("OnTriggerExit2D", player);
		Frames (3);
		Assert.Equal (1f, effect.objectToEffect.transform.localScale.x);
	}
}
