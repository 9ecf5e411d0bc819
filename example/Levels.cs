// Does the host's part that Unity's scene and prefab files would do: registers the prefabs that
// the scripts load by name and lays out level 0 (main menu), 1 (tutorial) and 2 (game) in code,
// with only the objects, tags and field values that the scripts look up, and blank art.
using System;
using UnityEngine;
using UnityEngine.UI;
using Spriter2Unity.Runtime;

public static class Levels {
	/// <summary>
	/// The order sets each intro button's place and name, e.g. BucketButton. The lowercased name is
	/// the IntroToolsButton bool field that the button sets.
	/// </summary>
	static readonly string[] tools = { "Bucket", "Spade", "Propeller", "Spray", "Bird", "Wrench" };

	/// <summary>
	/// Must run before any level loads, since Engine.Load calls Engine.levels directly. Each prefab
	/// is built into the scene by the GameObject constructor, then Resources.Register unlists it
	/// with its children, so only Resources.Load and Instantiate reach it.
	/// </summary>
	public static void Register () {
		Engine.levels[0] = Level0;
		Engine.levels[1] = Level1;
		Engine.levels[2] = Level2;
		GameObject caterpillar = new GameObject ("Caterpillar");
		// Instantiate copies components memberwise, so every clone starts at this 0.2 scale.
		caterpillar.transform.localScale = new Vector3 (0.2f, 0.2f, 0.2f);
		Resources.Register ("Caterpillar", caterpillar);
		Resources.Register ("Ally", new GameObject ("Ally"));
		GameObject fertilizer = MakeFertilizer (0, 0, typeof (Fertilizer));
		// Sets val1 to val6 to 50, 40, 35, 30, 25 and 20, and valFinal to 20.
		Values (fertilizer.GetComponent<Fertilizer> (), 50, 40, 35, 30, 25, 20, 20);
		Resources.Register ("Fertilizer", fertilizer);
		Resources.Register ("Human", MakeHuman (0, 0, typeof (Human)));
		Resources.Register ("Cloud", MakeCloud ());
		Resources.Register ("Bulldozer", MakeBulldozer (0, 0, typeof (Bulldozer)));
		Resources.Register ("BulldozerPoint", MakePoint ("BulldozerPoint", 20));
		Resources.Register ("HumanPoint", MakePoint ("HumanPoint", 10));
		Resources.Register ("GrowPoint", MakePoint ("GrowPoint", 0));
	}

	/// <summary>
	/// SetParent keeps no world position, so x and y are relative to the parent, or world
	/// coordinates when parent is null. The z coordinate is always 0.
	/// </summary>
	static GameObject Make (string name, float x, float y, Transform parent, params Type[] types) {
		GameObject o = new GameObject (name, types);
		o.transform.SetParent (parent, false);
		o.transform.localPosition = new Vector3 (x, y, 0);
		return o;
	}

	/// <summary>
	/// The tag equals the name, so scripts can find the object with FindGameObjectWithTag, as
	/// Player does for Tree.
	/// </summary>
	static GameObject Tagged (string name, float x, float y, params Type[] types) {
		GameObject o = Make (name, x, y, null, types);
		o.tag = name;
		return o;
	}

	/// <summary>
	/// Returns its argument so it can wrap a Make call. An inactive object and its children are
	/// skipped by Find, Start and Update until shown.
	/// </summary>
	static GameObject Hidden (GameObject o) {
		o.SetActive (false);
		return o;
	}

	// Sets val1 to val6 and valFinal, the values for each phase of the player.
	static void Values (MonoBehaviour script, params int[] values) {
		for (int i = 0; i < 7; i++)
			script.GetType ().GetField (i < 6 ? "val" + (i + 1) : "valFinal").SetValue (script, values[i]);
	}

	/// <summary>
	/// Used for both the Fertilizer prefab and the tutorial's FertilizerIntro, so both get the same
	/// Animator events and the hidden Spade and LightEffect children.
	/// </summary>
	static GameObject MakeFertilizer (float x, float y, Type script) {
		GameObject o = Make ("Fertilizer", x, y, null, typeof (Animator), script);
		Animator animator = o.GetComponent<Animator> ();
		animator.AddEvent ("ChangingPhase", 1, "AnimState", 1);
		animator.AddEvent ("ChangingPhase", 1, "AnimState", 2);
		animator.AddEvent ("Transition", 1, "AnimState", 3);
		animator.AddEvent ("Dead", 2, "AnimState", 4);
		Hidden (Make ("Spade", 0, 2, o.transform));
		Hidden (Make ("LightEffect", 0, 0, o.transform));
		return o;
	}

	static GameObject MakeHuman (float x, float y, Type script) {
		GameObject o = Make ("Human", x, y, null, typeof (Animator), typeof (BoxCollider2D), script);
		o.GetComponent<Animator> ().AddEvent ("StartingRun", 1, "AnimState", 1);
		// The trigger sits 4 above the human and holds three hidden crows at x 0, 2 and 4, which
		// BirdTrigger.AssaultTriggerred shows. Each crow's Rigidbody2D lets the engine move it by
		// velocity.
		GameObject trigger = Make ("BirdTrigger", 0, 4, o.transform, typeof (BirdTrigger));
		for (int i = 0; i < 3; i++)
			Hidden (Make ("Crow", i * 2, 0, trigger.transform, typeof (Rigidbody2D), typeof (BirdAssault)));
		return o;
	}

	static GameObject MakeBulldozer (float x, float y, Type script) {
		GameObject o = Make ("Bulldozer", x, y, null, typeof (Animator), script);
		// Only the game's Bulldozer gets the two wheels; the tutorial's BulldozerIntro gets just
		// the hidden smoke.
		if (script == typeof (Bulldozer)) {
			Make ("Wheel", -2, -1, o.transform, typeof (BulldozerWheel));
			Make ("Wheel", 2, -1, o.transform, typeof (BulldozerWheel));
		}
		Hidden (Make ("Smoke", 0, 3, o.transform));
		Hidden (Make ("Smoke", 1, 4, o.transform));
		return o;
	}

	static GameObject MakeCloud () {
		GameObject o = Make ("Cloud", -20, 20, null, typeof (Cloud));
		Values (o.GetComponent<Cloud> (), 30, 30, 25, 25, 20, 20, 15);
		return o;
	}

	static GameObject MakePoint (string name, int value) {
		// Built without Make, so the point sits at the origin with no parent. The value is 20, 10
		// or 0 for the three registered prefabs.
		GameObject o = new GameObject (name, typeof (Rigidbody2D), typeof (FloatingPoint));
		o.GetComponent<FloatingPoint> ().value = value;
		return o;
	}

	// What levels 1 and 2 share: camera, UI and its panels, Player, Score, the two fields, Tree.
	static GameObject Shared () {
		// The camera is returned so that Level1 can add IntroMaster to it.
		GameObject camera = Tagged ("MainCamera", 0, 0, typeof (Camera), typeof (CameraToTheTree));
		camera.GetComponent<Camera> ().orthographicSize = 25;
		GameObject ui = Tagged ("UI", 0, -25, typeof (AudioSource), typeof (UI));
		ui.GetComponent<UI> ().click = new AudioClip { name = "click" };
		string[] highlights = { "Bucket", "Spade", "Propeller", "Spray", "Crow", "Wrench" };
		// Fills UI's fields highlightBucket to highlightWrench by reflection with hidden children
		// of UI, spaced 10 apart from x -25 to 25 at world y -25. The bird tool's highlight is
		// named Crow.
		for (int i = 0; i < 6; i++)
			typeof (UI).GetField ("highlight" + highlights[i]).SetValue (ui.GetComponent<UI> (), Hidden (Make ("Highlight" + highlights[i], -25 + i * 10, 0, ui.transform)));
		Tagged ("Nutrition Tools", 200, 0, typeof (RectTransform));
		Tagged ("Force Tools", -200, 0, typeof (RectTransform));
		// Hidden until Player.GameOver shows it; its MainMenuButton child is inactive along with
		// it.
		GameObject gameOver = Hidden (Make ("GameOver", 0, 0, null));
		Make ("MainMenuButton", 0, -5, gameOver.transform, typeof (MainMenuButton));
		Player player = Tagged ("Player", 0, 0, typeof (Player)).GetComponent<Player> ();
		// AddMeter moves to the next phase each time the meter reaches 100.
		player.maxMeter = 100;
		player.gameOver = gameOver;
		Tagged ("Score", -40, 35, typeof (Text), typeof (Score)).GetComponent<Text> ().text = "0";
		Tagged ("ScoreField", -40, 30, typeof (RectTransform));
		Tagged ("GrowField", 40, 30, typeof (RectTransform));
		// Player.Start finds this object by its Tree tag and takes its TreeIntro. The loop adds
		// one StopGrowing event for each change value from 2 to 6.
		GameObject tree = Tagged ("Tree", 0, 0, typeof (Animator), typeof (TreeIntro));
		for (int change = 2; change <= 6; change++)
			tree.GetComponent<Animator> ().AddEvent ("StopGrowing", 2, "change", change);
		for (int i = 0; i < 3; i++)
			Make ("Flower", -3 + i * 3, 8, tree.transform, typeof (Animator), typeof (FlowerFruit));
		Tagged ("Target Ground", 0, -10);
		return camera;
	}

	static void Level0 () {
		MainMenu menu = Tagged ("MainMenu", 0, 0, typeof (MainMenu)).GetComponent<MainMenu> ();
		menu.menu = new[] { Make ("Play", 0, 5, null, typeof (Play)), Make ("Credit", 0, -5, null, typeof (Credit)) };
		menu.play = new[] { Make ("PlayButton", 10, 5, null, typeof (PlayButton)), Make ("Yes", 8, 0, null, typeof (Yes)), Make ("No", 12, 0, null, typeof (No)) };
		menu.credit = new[] { Make ("Credits", 0, 0, null), Make ("Back", -10, -10, null, typeof (Back)), Make ("Close", 10, 10, null, typeof (Close)) };
		// Only the credit group starts hidden; the menu and play groups stay active.
		foreach (GameObject o in menu.credit)
			o.SetActive (false);
		menu.loading = Hidden (Make ("Loading", 0, 0, null, typeof (Animator), typeof (Loading)));
		// Loading gets a link back to the menu and, like the credit group, starts inactive.
		menu.loading.GetComponent<Loading> ().mainMenu = menu;
		menu.loading.GetComponent<Animator> ().AddEvent ("GoPlayNow", 1);
	}

	static void Level1 () {
		IntroMaster intro = Shared ().AddComponent<IntroMaster> ();
		// Hidden until IntroMaster.ActivatedNextButton shows it.
		intro.nextButton = Hidden (Make ("nextButton", 30, -20, null, typeof (nextButton)));
		for (int i = 0; i < 6; i++) {
			IntroToolsButton button = Make (tools[i] + "Button", -30 + i * 5, -25, null, typeof (IntroToolsButton)).GetComponent<IntroToolsButton> ();
			// The buttons run 5 apart from x -30 to -5. For example, the Bird button sits at x -10
			// and gets its bird field set true.
			typeof (IntroToolsButton).GetField (tools[i].ToLower ()).SetValue (button, true);
		}
		GameObject raindrop = Make ("Raindrop", 10, 10, null, typeof (AudioSource), typeof (WaterDropIntro));
		raindrop.GetComponent<WaterDropIntro> ().audioClip = new AudioClip { name = "drop" };
		Values (raindrop.GetComponent<WaterDropIntro> (), 20, 20, 20, 20, 20, 20, 20);
		FertilizerIntro fertilizer = MakeFertilizer (-15, -10, typeof (FertilizerIntro)).GetComponent<FertilizerIntro> ();
		fertilizer.value = 30;
		fertilizer.again1 = Hidden (Make ("Again1", -15, 0, null));
		fertilizer.again2 = Hidden (Make ("Again2", -15, 0, null));
		GameObject human = MakeHuman (-20, -10, typeof (HumanIntro));
		human.GetComponent<HumanIntro> ().introMod = true;
		human.GetComponent<HumanIntro> ().value = 10;
		GameObject bulldozer = MakeBulldozer (20, -10, typeof (BulldozerIntro));
		bulldozer.GetComponent<BulldozerIntro> ().introMod = true;
		bulldozer.GetComponent<BulldozerIntro> ().value = 20;
		GameObject grow = Make ("Grow", 0, -20, null, typeof (IntroToolsButton));
		grow.GetComponent<IntroToolsButton> ().grow = true;
		// The order is the tutorial's. The camera holding IntroMaster is made first, so its Start
		// hides every step but the first before the other steps' scripts are reached. Each step's
		// scripts therefore start only once ChangeScene shows that step.
		intro.steps = new[] { raindrop, fertilizer.gameObject, human, bulldozer, grow };
	}

	static void Level2 () {
		Shared ();
		Tagged ("Sun", -40, 40);
		Tagged ("SunLight", -40, 40, typeof (Animator), typeof (SunLight));
		MakeCloud ();
		// Only the enemy spawner gets a Rigidbody2D, so the engine can move it by its velocity.
		MakeSpawner ("EnemySpawner", -5, 20, "enemySpawner").AddComponent<Rigidbody2D> ();
		MakeSpawner ("RaindropSpawner", 10, 25, "raindropSpawner");
		MakeSpawner ("FertilizerSpawner", -20, -10, "fertilizerSpawner");
		MakeSpawner ("HumanSpawner", -50, -10, "humanSpawner");
		MakeSpawner ("BulldozerSpawner", 50, -10, "bulldozerSpawner");
		Make ("Spray", 10, 0, null, typeof (SpriteRenderer), typeof (SprayEffect));
		GameObject deadEye = Make ("DeadEye", 15, 0, null, typeof (CaterpillarDeadEye));
		Hidden (Make ("Eye", -1, 0, deadEye.transform));
		Hidden (Make ("Eye", 1, 0, deadEye.transform));
		Make ("AnimTest", 20, 0, null, typeof (Animator), typeof (AnimationTestScript)).GetComponent<AnimationTestScript> ().Speed = 1.5f;
		GameObject spriter = Make ("Spriter", 25, 0, null, typeof (SpriteRenderer), typeof (SpriterEntity));
		spriter.GetComponent<SpriterEntity> ().SpriteMaterial = new Material { name = "SpriteMaterial" };
		Make ("Part", 0, 1, spriter.transform, typeof (SpriteRenderer));
		Hidden (Make ("Part", 0, -1, spriter.transform, typeof (SpriteRenderer)));
		Make ("Sorting", 30, 0, null, typeof (SpriteRenderer), typeof (SortingOrderUpdate)).GetComponent<SortingOrderUpdate> ().SortingOrder = 2.7f;
	}

	static GameObject MakeSpawner (string name, float x, float y, string kind) {
		// kind must name a public bool field of Spawner, which is set true. The spawn field is 1
		// for every spawner.
		Spawner spawner = Make (name, x, y, null, typeof (Spawner)).GetComponent<Spawner> ();
		typeof (Spawner).GetField (kind).SetValue (spawner, true);
		spawner.spawn = 1;
		return spawner.gameObject;
	}
}
