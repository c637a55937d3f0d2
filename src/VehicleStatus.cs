using UnityEngine;

public class VehicleStatus : MonoBehaviour {

	public Hydraulics HydraulicsScript;

	/// <summary>
	/// Called once hydraulics are bought.
	/// </summary>
	public void HydraulicsEnabler()
	{
		HydraulicsScript.enabled = true;
	}
}
