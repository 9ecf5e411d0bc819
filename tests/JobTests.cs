/*
 * Plays the menu, tutorial and game levels through the host's typed commands and checks the
 * results a player would see: which objects exist, Animator parameters, the loaded level, time
 * scale, score text and the player's meter. The checks treat level 0 as the menu, 1 as the
 * tutorial and 2 as the game. Many waits come in pairs around a clip event's delay. The first wait
 * stops just before the event and shows it has not fired yet. A short second wait shows that it
 * has.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spriter2Unity.Runtime;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Menu flows: Play, credits, the tutorial prompt, quitting, and coming back from a finished game.
/// </summary>
public class MainMenuJobs : GameTest {
	[Fact]
	public void PlayShowsLoadingWhoseClipLoadsTheGame () {
		// PlayButton shows Loading at once. The second run uses the Play button, and its 0.9 then
		// 0.2 second waits place the switch to level 2 between 0.9 and 1.1 seconds.
		Load (0, "click PlayButton");
		Assert.True (Shown ("Loading"));
		Load (0, "click Play", "wait 0.9");
		Assert.True (Shown ("Loading"));
		Run ("wait 0.2");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void CreditHidesTheMenuAndBackOrCloseBringsItBack () {
		Load (0, "click Credit");
		Assert.True (Shown ("Credits"));
		// While credits are up, neither the Play button nor the Yes prompt exists.
		Assert.False (Shown ("Play") || Shown ("Yes"));
		Run ("click Back");
		Assert.True (Shown ("Play"));
		Assert.False (Shown ("Credits"));
		// Close is checked apart from Back, since each must restore the menu on its own.
		Run ("click Credit", "click Close");
		Assert.True (Shown ("Play"));
		Assert.False (Shown ("Credits"));
	}

	[Fact]
	public void YesLoadsTheTutorialAndNoGoesOnToTheGame () {
		Load (0, "click Yes");
		Assert.Equal (1, Application.loadedLevel);
		// No only reaches level 2 after a delay under 1.1 seconds, unlike Yes, which switches at
		// once.
		Load (0, "click No", "wait 1.1");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void EscapeQuits () {
		Load (0, "key escape");
		Assert.True (Application.quitting);
	}

	[Fact]
	public void MainMenuButtonLoadsTheMenuWhichStartsTimeAgain () {
		// Game over leaves time stopped, and the scale is still 0 just after the menu loads. It
		// returns to 1 only after a 0.1 second wait.
		Load (2, "send Player GameOver", "click MainMenuButton");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (0, Time.timeScale);
		Run ("wait 0.1");
		Assert.Equal (1, Time.timeScale);
	}
}

public class ToolJobs : GameTest {
	[Fact]
	public void EachToolPlaysTheClickClearsTheOthersAndLightsItsHighlight () {
		Load (2);
		UI ui = Get<UI> ("UI");
		// Tool names match the UI's Activated messages and, lower-cased, its bool fields.
		// Highlight names differ for two tools: Pesticide lights Spray and Bird lights Crow.
		string[] tools = { "Bucket", "Spade", "Propeller", "Pesticide", "Bird", "Wrench" };
		string[] highlights = { "Bucket", "Spade", "Propeller", "Spray", "Crow", "Wrench" };
		for (int i = 0; i < 6; i++) {
			Run ("send UI Activated" + tools[i]);
			Assert.Equal (i + 1, ui.GetComponent<AudioSource> ().played.Count (clip => clip == ui.click));
			for (int j = 0; j < 6; j++) {
				// The field is read by reflection under the lower-cased tool name, such as
				// pesticide. Only the tool just activated may be true.
				Assert.Equal (i == j, typeof (UI).GetField (tools[j].ToLower ()).GetValue (ui));
				Assert.Equal (i == j, Shown ("Highlight" + highlights[j]));
			}
		}
	}

	[Fact]
	public void PanelsSlideEightyAndBack () {
		// After one toggle each panel sits 80 closer to the middle (120 and -120). A second toggle
		// brings them back to 200 and -200.
		Load (2, "send UI ShowHideNutritionTools", "send UI ShowHideForceTools");
		Transform nutrition = GameObject.Find ("Nutrition Tools").transform, force = GameObject.Find ("Force Tools").transform;
		Assert.Equal (120, nutrition.localPosition.x);
		Assert.Equal (-120, force.localPosition.x);
		Run ("send UI ShowHideNutritionTools", "send UI ShowHideForceTools");
		Assert.Equal (200, nutrition.localPosition.x);
		Assert.Equal (-200, force.localPosition.x);
	}
}

public class TutorialJobs : GameTest {
	[Fact]
	public void StepsComeOneAtATimeAndTheLastLoadsTheGame () {
		Load (1, "wait 0.1");
		string[] steps = { "Raindrop", "Fertilizer", "Human", "Bulldozer", "Grow" };
		for (int i = 0; i < 5; i++) {
			// Single fails unless exactly one step object exists, and it must be the i-th.
			Assert.Equal (steps[i], steps.Single (Shown));
			Assert.False (Shown ("nextButton"));
			// The next button stays hidden until ActivatedNextButton is sent. Clicking it after
			// the fifth step loads the game.
			Run ("send MainCamera ActivatedNextButton", "click nextButton");
		}
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void ToolButtonsSetTheToolAndGrowGrowsTheTree () {
		Load (1, "click SpadeButton");
		Assert.True (Get<UI> ("UI").spade);
		// Four ChangeScene messages skip to the Grow step, and one growth leaves the tree's
		// counter at 1.
		Run ("send MainCamera ChangeScene", "send MainCamera ChangeScene", "send MainCamera ChangeScene", "send MainCamera ChangeScene", "click Grow");
		TreeIntro tree = Get<TreeIntro> ("Tree");
		Assert.Equal (1, tree.i);
		Assert.True (tree.growing);
		Assert.True (Shown ("nextButton"));
	}

	[Fact]
	public void RaindropTakesOnlyTheBucket () {
		// Clicking the raindrop with no tool chosen plays no sound.
		Load (1, "click Raindrop", "wait 0.5");
		Player player = Get<Player> ("Player");
		AudioSource audio = Get<AudioSource> ("Raindrop");
		Assert.Empty (audio.played);
		Run ("click BucketButton", "click Raindrop");
		Assert.Equal ("drop", audio.played.Single ().name);
		Assert.Equal (0, player.meter);
		Run ("wait 0.4");
		// The meter stays at 0 right after the bucket click and reaches 20 only after 0.4 seconds,
		// when the raindrop is gone.
		Assert.Equal (20, player.meter);
		Assert.False (Shown ("Raindrop"));
		Assert.True (Shown ("nextButton"));
	}

	[Fact]
	public void FertilizerTakesThreeSpadeClicksThenGlowsAndFillsTheMeter () {
		// One ChangeScene moves the tutorial to the fertilizer step.
		Load (1, "send MainCamera ChangeScene", "click SpadeButton", "click Fertilizer");
		FertilizerIntro fertilizer = Get<FertilizerIntro> ("Fertilizer");
		Assert.True (Shown ("Spade"));
		Run ("wait 1.1");
		Assert.True (Shown ("Again1"));
		Run ("click SpadeButton", "click Fertilizer", "wait 1.1");
		Assert.True (Shown ("Again2"));
		Run ("click SpadeButton", "click Fertilizer", "wait 1.1");
		// The third spaced spade click puts the fertilizer in AnimState 4 and makes it glow.
		Assert.Equal (4, State ("Fertilizer"));
		Assert.True (Shown ("LightEffect"));
		Assert.False (Shown ("Spade"));
		Run ("wait 2");
		// Asserting false on the component checks that the fertilizer has been destroyed, as a
		// destroyed Unity object converts to false.
		Assert.False (fertilizer);
		Assert.Equal (30, Get<Player> ("Player").meter);
		Assert.True (Shown ("nextButton"));
	}

	[Fact]
	public void HumanTakesTheBirdThenTheCrowsAttackAndHeRuns () {
		Load (1, "send MainCamera ChangeScene", "send MainCamera ChangeScene", "click BirdButton", "click Human");
		// A birded human scores 10, and a wrenched bulldozer scores 20 in the next test.
		Assert.Equal ("10", Get<Text> ("Score").text);
		Assert.True (Shown ("Crow"));
		Assert.True (Shown ("nextButton"));
		Run ("wait 1.1");
		Assert.True (Get<HumanIntro> ("Human").fleeing);
		Assert.Equal (2, State ("Human"));
	}

	[Fact]
	public void BulldozerTakesTheWrenchThenExplodesWithItsSmoke () {
		Load (1, "send MainCamera ChangeScene", "send MainCamera ChangeScene", "send MainCamera ChangeScene", "click WrenchButton", "click Bulldozer");
		GameObject bulldozer = GameObject.Find ("Bulldozer");
		Assert.Equal ("20", Get<Text> ("Score").text);
		Assert.Equal (1, State ("Bulldozer"));
		Assert.True (Shown ("nextButton"));
		// The explosion state 2 comes within 2.1 seconds of the wrench. The bulldozer is removed 2
		// seconds later.
		Run ("wait 2.1");
		Assert.Equal (2, State ("Bulldozer"));
		Assert.True (Shown ("Smoke"));
		Run ("wait 2");
		Assert.False (bulldozer);
	}

	[Fact]
	public void TreeGrowsUntilItsClipStopsAndTheCameraZoomsOut () {
		Load (1, "send Tree ChangeState");
		TreeIntro tree = Get<TreeIntro> ("Tree");
		Assert.True (tree.growing);
		Assert.Equal (2, State ("Tree", "change"));
		// Growth ends within 2.1 seconds, and the camera's orthographic size is then 35.
		Run ("wait 2.1");
		Assert.False (tree.growing);
		Assert.Equal (35, Get<Camera> ("MainCamera").orthographicSize);
	}
}

public class GameJobs : GameTest {
	[Fact]
	public void SpawnersSpawnOnTheirTimersAndTheEnemySpawnerPatrols () {
		Load (2);
		Transform patrol = GameObject.Find ("EnemySpawner").transform;
		float min = 0, max = 0;
		// 200 waits of 0.1 seconds give 20 seconds of patrol. Min and max start at 0, so each must
		// move out on its own side.
		for (int i = 0; i < 200; i++) {
			Run ("wait 0.1");
			min = Math.Min (min, patrol.localPosition.x);
			max = Math.Max (max, patrol.localPosition.x);
		}
		Assert.InRange (min, -21, -19);
		Assert.InRange (max, 19, 21);
		// Each caterpillar spawned left of 0 has a negative x scale, and each one spawned to the
		// right has a positive scale.
		Assert.All (Engine.scene.FindAll (o => o.name == "Caterpillar(Clone)"), o => Assert.Equal (o.transform.position.x < 0, o.transform.localScale.x < 0));
		Assert.All (new[] { "Caterpillar(Clone)", "Ally(Clone)", "Human(Clone)", "Bulldozer(Clone)" }, name => Assert.True (Shown (name)));
		Assert.Equal ("FertilizerSpawner", Get<Fertilizer> ("Fertilizer(Clone)").transform.parent.gameObject.name);
	}

	[Fact]
	public void WrenchedBulldozerSendsItsPointToScoreAndExplodes () {
		Load (2, "send BulldozerSpawner Spawn", "wait 1");
		GameObject bulldozer = GameObject.Find ("Bulldozer(Clone)");
		// One second after spawning, the bulldozer is at x 48 within 0.1, and its wheel has
		// turned.
		Assert.Equal (48, bulldozer.transform.position.x, 0.1);
		Assert.True (bulldozer.GetComponentInChildren<BulldozerWheel> ().transform.eulerAngles.z > 0);
		Run ("send UI ActivatedWrench", "click Bulldozer(Clone)");
		Assert.Equal (1, State ("Bulldozer(Clone)"));
		Assert.True (Shown ("BulldozerPoint(Clone)"));
		Run ("wait 2.1");
		// The score only reads 20 after 2.1 seconds, while the point object is already shown at
		// the click.
		Assert.Equal ("20", Get<Text> ("Score").text);
		Assert.Equal (2, State ("Bulldozer(Clone)"));
		Assert.True (Shown ("Smoke"));
		Run ("wait 2");
		Assert.False (bulldozer);
	}

	[Fact]
	public void BirdedHumanSendsHisPointThenRunsHomeAndIsGone () {
		Load (2, "send HumanSpawner Spawn", "wait 1", "send UI ActivatedBird", "click Human(Clone)");
		GameObject human = GameObject.Find ("Human(Clone)");
		Assert.True (Shown ("HumanPoint(Clone)"));
		Assert.True (Shown ("Crow"));
		Run ("wait 1.1");
		Assert.True (human.GetComponent<Human> ().fleeing);
		Assert.Equal ("10", Get<Text> ("Score").text);
		Run ("wait 1.5");
		Assert.False (human);
	}

	[Fact]
	public void SpadedFertilizerGlowsAndItsGrowPointFillsTheMeter () {
		// Two spade clicks with no wait between them advance the fertilizer only to phase 1.
		// Further clicks are spaced by 1.1 second waits.
		Load (2, "send FertilizerSpawner Spawn", "send UI ActivatedSpade", "click Fertilizer(Clone)", "send UI ActivatedSpade", "click Fertilizer(Clone)");
		Fertilizer fertilizer = Get<Fertilizer> ("Fertilizer(Clone)");
		Assert.Equal (1, fertilizer.phase);
		Run ("wait 1.1", "send UI ActivatedSpade", "click Fertilizer(Clone)", "wait 1.1", "send UI ActivatedSpade", "click Fertilizer(Clone)", "wait 1.1");
		Assert.True (Shown ("LightEffect"));
		Assert.False (Shown ("Spade"));
		Run ("wait 2");
		Assert.False (fertilizer);
		// The fertilizer leaves a grow point worth 50. The meter takes it only after 2 more
		// seconds.
		Assert.Equal (50, Get<FloatingPoint> ("GrowPoint(Clone)").value);
		Run ("wait 2");
		Assert.Equal (50, Get<Player> ("Player").meter);
	}

	[Fact]
	public void CloudFromPhaseSevenMovesToTheSunAndThePropellerSendsItBack () {
		// Phase 1 moves up one step for each 100 of meter, so six adds bring it to 7.
		Load (2, "send Player AddMeter 100", "send Player AddMeter 100", "send Player AddMeter 100", "send Player AddMeter 100", "send Player AddMeter 100", "send Player AddMeter 100");
		Cloud cloud = Get<Cloud> ("Cloud");
		Run ("wait 1");
		Assert.True (cloud.active);
		Assert.True (cloud.transform.position.x < -20);
		Run ("send UI ActivatedPropeller", "click Cloud");
		// A propellered cloud yields a grow point of 15, sets the SunLight Action trigger and
		// flees.
		Assert.Equal (15, Get<FloatingPoint> ("GrowPoint(Clone)").value);
		Assert.Equal (true, State ("SunLight", "Action"));
		Assert.True (cloud.fleeing);
	}

	[Fact]
	public void FullMeterMovesThePhaseAndGameOverStopsTime () {
		// At 99 the phase stays 1. The 100th point moves it to 2, empties the meter and grows the
		// tree once.
		Load (2, "send Player AddMeter 99");
		Player player = Get<Player> ("Player");
		Assert.Equal (1, player.phase);
		Run ("send Player AddMeter 1");
		Assert.Equal (2, player.phase);
		Assert.Equal (0, player.meter);
		Assert.Equal (1, Get<TreeIntro> ("Tree").i);
		Run ("send Player GameOver");
		Assert.True (Shown ("GameOver"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void FloatingPointAddsItsValueOnlyOnArrival () {
		// Clicking the cloud in phase 1 gives a grow point worth 30. It fills the meter on arrival
		// and leaves the score at 0.
		Load (2, "send UI ActivatedPropeller", "click Cloud", "wait 0.1");
		Player player = Get<Player> ("Player");
		GameObject point = GameObject.Find ("GrowPoint(Clone)");
		Assert.Equal (0, player.meter);
		Run ("wait 2");
		Assert.False (point);
		Assert.Equal (30, player.meter);
		Assert.Equal ("0", Get<Text> ("Score").text);
	}

	[Fact]
	public void EffectsGrowFadeTurnFlapAndShow () {
		Load (2, "wait 0.5");
		SprayEffect spray = Get<SprayEffect> ("Spray");
		// After 0.5 seconds the spray has reached its maximum scale and is fading. It is destroyed
		// 2 seconds later.
		Assert.True (spray.dissapear);
		Assert.True (spray.transform.localScale.x >= spray.scaleMax);
		Run ("wait 2");
		Assert.False (spray);
		Run ("send DeadEye Active");
		Assert.True (Shown ("Eye"));
		Run ("send BulldozerSpawner Spawn", "wait 0.5");
		Transform wheel = GameObject.Find ("Wheel").transform;
		Assert.True (wheel.eulerAngles.z > 0);
		Run ("send UI ActivatedWrench", "click Bulldozer(Clone)");
		float turned = wheel.eulerAngles.z;
		Run ("wait 0.5");
		// Once the bulldozer is wrenched, its wheel angle stays the same over the next 0.5
		// seconds.
		Assert.Equal (turned, wheel.eulerAngles.z);
		Run ("send HumanSpawner Spawn", "wait 3", "send UI ActivatedBird", "click Human(Clone)");
		Transform crow = GameObject.Find ("Crow").transform;
		HashSet<float> flaps = new HashSet<float> ();
		for (int i = 0; i < 120; i++) {
			// 120 waits of about a sixtieth of a second cover roughly 2 seconds. The crow's x
			// scale must take both 2 and -2 in that time.
			Run ("wait 0.0167");
			flaps.Add (crow.localScale.x);
		}
		Assert.Contains (-2, flaps);
		Assert.Contains (2, flaps);
	}

	[Fact]
	public void SortingOrderIsCopiedAndSpriterMaterialReachesEveryRenderer () {
		Load (2);
		// A SortingOrderUpdate with no renderer beside it removes itself after a frame, and its
		// object stays in the scene.
		GameObject bare = new GameObject ("Bare", typeof (SortingOrderUpdate));
		Run ("wait 0.1");
		Assert.Equal (2, Get<SpriteRenderer> ("Sorting").sortingOrder);
		Assert.Null (bare.GetComponent<SortingOrderUpdate> ());
		Assert.True (Shown ("Bare"));
		Run ("send Spriter ApplyMaterial");
		SpriterEntity spriter = Get<SpriterEntity> ("Spriter");
		// Passing true includes inactive children, so hidden renderers must get the Spriter
		// material too.
		SpriteRenderer[] renderers = spriter.gameObject.GetComponentsInChildren<SpriteRenderer> (true);
		Assert.Equal (3, renderers.Length);
		Assert.All (renderers, r => Assert.Same (spriter.SpriteMaterial, r.material));
	}

	[Fact]
	public void AnimationTestSendsSpeedAndFiresTheNamedTrigger () {
		Load (2, "wait 0.1", "send AnimTest SetTrigger Jump");
		Assert.Equal (1.5f, State ("AnimTest", "Speed"));
		Assert.Equal (true, State ("AnimTest", "Jump"));
	}
}
