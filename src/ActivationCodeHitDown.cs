using UnityEngine;

/// <summary>
/// An enemy's hit handling; death disables it.
/// </summary>
public class ActivationCodeHitDown : MonoBehaviour {
}
