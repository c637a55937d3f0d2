using UnityEngine;

/// <summary>
/// Once enabled, keeps this car across scene loads.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour {

	void OnEnable()
	{
		DontDestroyOnLoad(gameObject);
	}
}
