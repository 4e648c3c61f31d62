using UnityEngine;

/// <summary>
/// The game's running state; each enemy's death adds one to score.
/// </summary>
public class GamePlay : MonoBehaviour {

	public static int score;
}
