using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Enemy N as a scene holds it: its object with Animation, AudioSource, the three behaviours that
/// death disables and the script statusN, whose public fields are set by name as Unity's inspector
/// sets them, and a separate model object.
/// </summary>
public class Enemy {

	static string[] clips = { "attack2", "crawl", "fallBack", "Standing_Fire_One_Shot", "Idle_Crouch_Aim", "Dead_2" };

	public int slot;
	public GameObject body;
	public GameObject model;
	public PatrolBehavior patrol;
	public MarineTroopHitDownToRun marine;
	public ActivationCodeHitDown activHit;
	// A blank placeholder for the death sound, one second long.
	public AudioClip zombieAttack1 = new AudioClip { length = 1 };

	/// <summary>The enemy of that slot, or null where no statusN script exists.</summary>
	public static Enemy Build (string slot) {
		int n;
		Type script = int.TryParse(slot, out n) ? typeof(MSPFps).Assembly.GetType("status" + n) : null;
		if (script == null)
			return null;
		Enemy enemy = new Enemy();
		enemy.slot = n;
		enemy.body = new GameObject("enemy" + n);
		enemy.body.transform.position = new Vector3(n, 0, 0);
		enemy.body.AddComponent<Animation>().Play(n >= 38 ? "Idle_Crouch_Aim" : "crawl", PlayMode.StopAll);
		enemy.body.AddComponent<AudioSource>();
		enemy.patrol = enemy.body.AddComponent<PatrolBehavior>();
		enemy.marine = enemy.body.AddComponent<MarineTroopHitDownToRun>();
		enemy.activHit = enemy.body.AddComponent<ActivationCodeHitDown>();
		enemy.model = new GameObject("model" + n);
		Component status = enemy.body.AddComponent(script);
		script.GetField("patrolBehaviour").SetValue(status, enemy.patrol);
		script.GetField("marine").SetValue(status, enemy.marine);
		script.GetField("activHit").SetValue(status, enemy.activHit);
		script.GetField("model").SetValue(status, enemy.model);
		script.GetField("zombieAttack1").SetValue(status, enemy.zombieAttack1);
		return enemy;
	}

	/// <summary>The kill signal, as the weapon raises it: isdieN, and eN (where it exists) set to hits.</summary>
	public void Kill (int hits) {
		typeof(MSPFps).GetField("isdie" + slot).SetValue(null, true);
		FieldInfo count = typeof(MSPFps).GetField("e" + slot);
		if (count != null)
			count.SetValue(null, hits);
	}

	public string Report () {
		string playing = "";
		foreach (string clip in clips)
			if (body.animation.IsPlaying(clip))
				playing += " " + clip;
		return "enemy " + slot + ": playing" + playing + "; patrol " + patrol.enabled + ", marine " + marine.enabled
			+ ", activHit " + activHit.enabled + "; object " + (GameObject.Find(body.name) != null)
			+ ", model " + (GameObject.Find(model.name) != null);
	}
}
