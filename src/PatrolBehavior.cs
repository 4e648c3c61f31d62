using UnityEngine;

/// <summary>
/// An enemy's patrol; death disables it.
/// </summary>
public class PatrolBehavior : MonoBehaviour {
}
