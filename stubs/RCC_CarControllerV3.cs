// Stand-in for the third-party car controller asset, not the asset itself: the engine switch and
// the tuned stats that the garage scripts hand it. Driving physics is not rebuilt.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool engineRunning;
	public float maxspeed;
	public float brakeTorque;
	public float engineTorque;
	public AudioClip engineClip;

	public void KillOrStartEngine()
	{
		engineRunning = !engineRunning;
	}

	/// <summary>The car is no longer built, so its engine stops.</summary>
	public void CarBuildChanged()
	{
		engineRunning = false;
	}

	/// <summary>Takes the stats of the TuneDataReciever on this car.</summary>
	public void UpdateTuning()
	{
		TuneDataReciever tuneData = GetComponent<TuneDataReciever>();
		maxspeed = tuneData.maxspeed;
		brakeTorque = tuneData.brake;
		engineTorque = tuneData.engineTorque;
		engineClip = tuneData.CurrentEngineSound;
	}
}
