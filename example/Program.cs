using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does Unity's part for the death scripts: builds the enemies of the slots given as a scene would,
/// raises the muzzle flag and each enemy's kill signal (as after the second hit), and runs frames of
/// 1/30 s for 8 s, printing the state at about 0, 1, 5.5 and 8 s.
/// </summary>
public class Program {

	static void Main (string[] args) {
		if (args.Length == 0) {
			Console.WriteLine("usage: dotnet run --project example -- SLOT [SLOT ...]   (slots 1 to 41, one enemy each)");
			return;
		}
		List<Enemy> enemies = new List<Enemy>();
		foreach (string slot in args) {
			Enemy enemy = Enemy.Build(slot);
			if (enemy == null)
				Console.WriteLine("slot " + slot + ": no script, skipped");
			else
				enemies.Add(enemy);
		}
		MarineTroopHitDownToRun.ismuzzle = true;
		foreach (Enemy enemy in enemies)
			enemy.Kill(2);
		for (int frame = 1; frame <= 240; frame++) {
			Engine.Frame(1f / 30);
			if (frame != 1 && frame != 30 && frame != 165 && frame != 240)
				continue;
			Console.WriteLine("t = " + Engine.time.ToString("0.00") + " s: score " + GamePlay.score + ", ismuzzle " + MarineTroopHitDownToRun.ismuzzle
				+ ", status2 counter " + status2.counter + " ischeck " + status2.ischeck
				+ ", status3 counter " + status3.counter + " ischeck3 " + status3.ischeck3 + ", status4 counter " + status4.counter);
			foreach (Enemy enemy in enemies)
				Console.WriteLine("  " + enemy.Report());
		}
	}
}
