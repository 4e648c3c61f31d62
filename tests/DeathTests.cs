using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the death scripts do, through the real scripts built as the example builds them.
/// </summary>
public class DeathTests {

	const float frame = 0.01f;
	StringWriter output = new StringWriter();

	public static TheoryData<int> Slots () {
		TheoryData<int> slots = new TheoryData<int>();
		for (int n = 1; n <= 41; n++)
			slots.Add(n);
		return slots;
	}

	public DeathTests () {
		// The scripts keep their state in statics, so every test starts by resetting the engine
		// and every static the scripts read or write.
		Engine.Clear();
		// Each public static field of MSPFps gets a fresh instance of its type, so bool signals
		// become false and int counters become 0.
		foreach (FieldInfo field in typeof(MSPFps).GetFields(BindingFlags.Public | BindingFlags.Static))
			field.SetValue(null, Activator.CreateInstance(field.FieldType));
		GamePlay.score = 0;
		MarineTroopHitDownToRun.ismuzzle = false;
		status2.counter = 0;
		status2.ischeck = false;
		status3.counter = 0;
		status3.ischeck3 = false;
		status4.counter = 0;
		// Console output is captured because the "invoke called" line is the only sign that the
		// two-second lockout has ended.
		Console.SetOut(output);
	}

	static void RunUntil (float time) {
		// Time moves in whole frames and can overshoot the target by up to one frame, which is why
		// the checks allow two frames of slack.
		while (Engine.time < time)
			Engine.Frame(frame);
	}

	static bool Signal (int n) {
		return (bool) typeof(MSPFps).GetField("isdie" + n).GetValue(null);
	}

	static Enemy KillAndRunAFrame (int n) {
		Enemy enemy = Enemy.Build(n.ToString());
		enemy.Kill(2);
		Engine.Frame(frame);
		return enemy;
	}

	[Theory, MemberData(nameof(Slots))]
	public void KillSignalPlaysTheDeathDisablesTheEnemyAndScores (int n) {
		Enemy enemy = Enemy.Build(n.ToString());
		// Slots 38 to 41 use a different walk and death animation from the other slots.
		string walk = n >= 38 ? "Idle_Crouch_Aim" : "crawl";
		Assert.True(enemy.body.animation.IsPlaying(walk));
		enemy.Kill(2);
		Engine.Frame(frame);
		Assert.False(enemy.body.animation.IsPlaying(walk));
		Assert.True(enemy.body.animation.IsPlaying(n >= 38 ? "Dead_2" : "fallBack"));
		Assert.False(enemy.patrol.enabled || enemy.marine.enabled || enemy.activHit.enabled);
		Assert.False(Signal(n));
		FieldInfo hits = typeof(MSPFps).GetField("e" + n);
		// Some slots have no eN hit field; where one exists, the kill leaves it at 0.
		Assert.True(hits == null || (int) hits.GetValue(null) == 0);
		Assert.Equal(1, GamePlay.score);
		GameObject shot = GameObject.Find("One shot audio");
		AudioSource source = shot.GetComponent<AudioSource>();
		Assert.Same(enemy.zombieAttack1, source.clip);
		Assert.Equal(1f, source.volume);
		Assert.Equal(20f, source.minDistance);
		Assert.True(source.isPlaying);
		Assert.Equal(enemy.body.transform.position, shot.transform.position);
		Assert.True(enemy.body.GetComponent<AudioSource>().isPlaying);
	}

	[Theory, MemberData(nameof(Slots))]
	public void OneHitKillsOnlyTheScriptsThatDoNotCheckTheHitCount (int n) {
		Enemy enemy = Enemy.Build(n.ToString());
		// Slots 1 to 20 and 31 to 37 need more than one hit, so one hit leaves their signal raised
		// and scores nothing.
		bool checksHits = n <= 20 || (n >= 31 && n <= 37);
		enemy.Kill(1);
		Engine.Frame(frame);
		Assert.Equal(checksHits ? 0 : 1, GamePlay.score);
		Assert.Equal(checksHits, enemy.patrol.enabled);
		Assert.Equal(checksHits, Signal(n));
	}

	[Theory, MemberData(nameof(Slots))]
	public void SecondSignalWithinTwoSecondsGivesNoPointAndNoSound (int n) {
		Enemy enemy = KillAndRunAFrame(n);
		float death = Engine.time;
		// The first one-shot is destroyed so that the Null check below can only see a sound from
		// the second signal.
		UnityEngine.Object.Destroy(GameObject.Find("One shot audio"));
		RunUntil(death + 1);
		enemy.Kill(2);
		Engine.Frame(frame);
		Assert.False(Signal(n));
		Assert.Equal(1, GamePlay.score);
		Assert.Null(GameObject.Find("One shot audio"));
		Assert.DoesNotContain("invoke called", output.ToString());
		RunUntil(death + 2 + 2 * frame);
		Assert.Contains("invoke called", output.ToString());
		enemy.Kill(2);
		Engine.Frame(frame);
		Assert.Equal(2, GamePlay.score);
		Assert.NotNull(GameObject.Find("One shot audio"));
	}

	[Theory, MemberData(nameof(Slots))]
	public void DeathClipStopsAfterFiveSecondsAndTheBodyGoesOnTime (int n) {
		Enemy enemy = KillAndRunAFrame(n);
		string death = n >= 38 ? "Dead_2" : "fallBack";
		// Slots up to 29 remove the body and slots 31 and 32 remove the model. The other slots
		// remove nothing.
		GameObject removed = n <= 29 ? enemy.body : n == 31 || n == 32 ? enemy.model : null;
		float removeAt = n == 1 ? 5.009f : n == 31 ? 7.1f : 7;
		float t0 = Engine.time, stopped = 0, gone = 0;
		while (Engine.time < t0 + 8) {
			Engine.Frame(frame);
			if (stopped == 0 && !enemy.body.animation.IsPlaying(death))
				stopped = Engine.time - t0;
			if (gone == 0 && removed != null && GameObject.Find(removed.name) == null)
				gone = Engine.time - t0;
		}
		Assert.InRange(stopped, 5 - 2 * frame, 5 + 2 * frame);
		if (removed != null)
			Assert.InRange(gone, removeAt - 2 * frame, removeAt + 2 * frame);
		Assert.Equal(removed != enemy.body, GameObject.Find(enemy.body.name) != null);
		Assert.Equal(removed != enemy.model, GameObject.Find(enemy.model.name) != null);
		// A removed body no longer updates, so nothing takes its signal.
		enemy.Kill(2);
		Engine.Frame(frame);
		// The signal stays raised only when no updating body remains to take it.
		Assert.Equal(removed == enemy.body, Signal(n));
	}

	static object[] Removals () {
		return new object[] { status2.counter, status2.ischeck, status3.counter, status3.ischeck3, status4.counter };
	}

	[Fact]
	public void RemovalsAreCountedWhenTheyHappen () {
		foreach (string slot in new string[] { "2", "3", "4" })
			Enemy.Build(slot).Kill(2);
		Engine.Frame(frame);
		float t0 = Engine.time;
		RunUntil(t0 + 7 - 2 * frame);
		Assert.Equal(new object[] { 0, false, 0, false, 0 }, Removals());
		RunUntil(t0 + 7 + 2 * frame);
		Assert.Equal(new object[] { 1, true, 1, true, 1 }, Removals());
	}

	[Theory, InlineData(1), InlineData(2), InlineData(3), InlineData(4)]
	public void Status1To3ClearTheMuzzleFlagAfterNineTenthsOfASecond (int n) {
		Enemy.Build(n.ToString());
		MarineTroopHitDownToRun.ismuzzle = true;
		Engine.Frame(frame);
		float raised = Engine.time;
		RunUntil(raised + 0.9f - 2 * frame);
		Assert.True(MarineTroopHitDownToRun.ismuzzle);
		RunUntil(raised + 0.9f + 2 * frame);
		// Only slot 4 leaves the flag raised.
		Assert.Equal(n == 4, MarineTroopHitDownToRun.ismuzzle);
	}

	[Fact]
	public void TheStartRunsTheSlotsGivenAndSkipsTheRest () {
		// Slot 42 has no script, so the run has to skip it and carry on.
		typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { new string[] { "2", "42" } });
		string printed = output.ToString();
		Assert.Contains("slot 42: no script, skipped", printed);
		Assert.Contains("t = 8.00 s: score 1, ismuzzle False, status2 counter 1 ischeck True", printed);
		Assert.Contains("enemy 2: playing; patrol False, marine False, activHit False; object False, model True", printed);
	}
}
