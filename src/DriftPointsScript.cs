using UnityEngine;

/// <summary>
/// Turned on by MainMenu when the car leaves the garage.
/// </summary>
public class DriftPointsScript : MonoBehaviour {
}
