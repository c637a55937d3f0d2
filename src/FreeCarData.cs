/*
 * Marks the vehicle on this object as bought and built by writing both flags to PlayerPrefs. It
 * then refreshes the tuning stats. Start repeats the Awake steps after every component's Awake has
 * run.
 */
using UnityEngine;

public class FreeCarData : MonoBehaviour {

   public string FreeCarPref;
	private MainMenu MS;
	private VehicleBuildScript VBS;
	public TuneDataReciever TuneDataScript;

	void Awake () 
	{


		// MainMenu and VehicleBuildScript must sit on this same GameObject.
		MS = GetComponent<MainMenu>();
		VBS = GetComponent<VehicleBuildScript>();
		VBS.CarIsBuilt = true;
		PlayerPrefs.SetInt(MS.CarPref, 1);
		  PlayerPrefs.SetInt(VBS.BuildCheckPref, 1);
		MS.VehiclePurchased = true;
		TuneDataScript.UpdateStats();
	}

	void Start () 
	{

		VBS.CarIsBuilt = true;
		PlayerPrefs.SetInt(MS.CarPref, 1);
		PlayerPrefs.SetInt(VBS.BuildCheckPref, 1);
		MS.VehiclePurchased = true;
		TuneDataScript.UpdateStats();
	}


}
