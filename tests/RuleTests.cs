/*
 * Checks the limits the game keeps: which flag a spawner obeys, one fertilizer at a time, no
 * spawns while the tree grows, phase eight's bulldozer interval, game over when an enemy reaches
 * the tree, clicks with the wrong tool, and the flowers' ripening cycle.
 */
using UnityEngine;
using Xunit;

public class SpawnerRules : GameTest {
	[Fact]
	public void SpawnTakesTheFirstFlagAndKeepsOneFertilizer () {
		Load (2, "send FertilizerSpawner Spawn", "send FertilizerSpawner Spawn");
		Assert.Equal (1, Count ("Fertilizer(Clone)"));
		// With the bulldozer flag also set on the human spawner, only a human appears, so the
		// first flag wins.
		Get<Spawner> ("HumanSpawner").bulldozerSpawner = true;
		Run ("send HumanSpawner Spawn");
		Assert.Equal (1, Count ("Human(Clone)"));
		Assert.Equal (0, Count ("Bulldozer(Clone)"));
	}

	[Fact]
	public void NothingSpawnsWhileTheTreeGrows () {
		Load (2, "wait 0.1");
		TreeIntro tree = Get<TreeIntro> ("Tree");
		tree.growing = true;
		// Twelve seconds of growth spawn no clones. Seven seconds after growth stops, a
		// caterpillar appears.
		Run ("wait 12");
		Assert.DoesNotContain (Engine.scene, o => o.name.EndsWith ("(Clone)"));
		tree.growing = false;
		Run ("wait 7");
		Assert.True (Shown ("Caterpillar(Clone)"));
	}

	[Fact]
	public void BulldozersComeEverySixSecondsInPhaseEight () {
		Load (2, "wait 0.1");
		Get<Player> ("Player").phase = 8;
		// Polls for up to 720 frames, about 12 seconds, so the next timings start from the first
		// bulldozer.
		for (int i = 0; i < 720 && !Shown ("Bulldozer(Clone)"); i++)
			Run ("wait 0.0167");
		// One bulldozer at 5.9 seconds and two at 6.1 seconds pin the interval between those
		// times.
		Run ("wait 5.9");
		Assert.Equal (1, Count ("Bulldozer(Clone)"));
		Run ("wait 0.2");
		Assert.Equal (2, Count ("Bulldozer(Clone)"));
	}

	[Theory]
	[InlineData ("HumanSpawner", "Human(Clone)")]
	[InlineData ("BulldozerSpawner", "Bulldozer(Clone)")]
	public void ReachingTheTreeEndsTheGame (string spawner, string clone) {
		Load (2, "send " + spawner + " Spawn");
		GameObject first = GameObject.Find (clone);
		// No game over at 24 seconds, but game over by 25. The enemy that arrived is destroyed.
		Run ("wait 24");
		Assert.False (Shown ("GameOver"));
		Run ("wait 1");
		Assert.True (Shown ("GameOver"));
		Assert.Equal (0, Time.timeScale);
		Assert.False (first);
	}
}

public class ClickRules : GameTest {
	[Fact]
	public void WrongToolOrDeadBulldozerDoesNothing () {
		Load (2, "send BulldozerSpawner Spawn", "send HumanSpawner Spawn", "send UI ActivatedBird", "click Bulldozer(Clone)");
		Assert.False (Get<Bulldozer> ("Bulldozer(Clone)").dead);
		Run ("send UI ActivatedWrench", "click Human(Clone)");
		Assert.False (Get<Human> ("Human(Clone)").isDead);
		// Clicking the already wrenched bulldozer again adds no second point, and the wrench stays
		// selected.
		Run ("click Bulldozer(Clone)", "send UI ActivatedWrench", "click Bulldozer(Clone)");
		Assert.Equal (1, Count ("BulldozerPoint(Clone)"));
		Assert.True (Get<UI> ("UI").wrench);
	}
}

public class TreeRules : GameTest {
	[Fact]
	public void FlowersComeOutRipenAndComeOutAgainInTurn () {
		// Five ChangeState messages bring the tree's counter to 5. The next three cycle the
		// flowers through AnimState 1, 2 and 1, and they are ripe only at 2.
		Load (1, "send Tree ChangeState", "send Tree ChangeState", "send Tree ChangeState", "send Tree ChangeState", "send Tree ChangeState");
		TreeIntro tree = Get<TreeIntro> ("Tree");
		FlowerFruit[] flowers = tree.GetComponentsInChildren<FlowerFruit> ();
		Assert.Equal (5, tree.i);
		foreach (int state in new[] { 1, 2, 1 }) {
			Run ("send Tree ChangeState");
			Assert.All (flowers, f => Assert.Equal (state, f.GetComponent<Animator> ().parameters["AnimState"]));
			Assert.All (flowers, f => Assert.Equal (state == 2, f.rippen));
		}
	}
}
