using UnityEngine;

/// <summary>
/// An enemy's reaction to being hit; death disables it. ismuzzle is the shared muzzle flag that
/// status1 to status3 clear.
/// </summary>
public class MarineTroopHitDownToRun : MonoBehaviour {

	public static bool ismuzzle;
}
