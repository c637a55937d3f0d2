/*
 * Collects the current build and tuning values into public fields, then calls UpdateTuning on the
 * car controller. A car counts as built when its build flag is 1, and only then are top speed,
 * brake and engine torque copied. Top speed comes from the DataHolder engine table when EngineVal
 * is 0 and from TunningScript otherwise. Start and UpdateStats do this full pass, while CarBuild
 * only refreshes the built flag.
 */
using UnityEngine;

public class TuneDataReciever : MonoBehaviour
{



	public float maxspeed;
	public float brake;
	public float engineTorque;
	public TunningScript TunningS;
	private RCC_CarControllerV3 RCC_Cont;
	public bool RBActive;
	public MainMenu MainMenuScript;
	public DataHolder DataHS;
	public VehicleBuildScript VBS;
	public bool CarIsBuilt = false;
	int BuildChecker;
	public bool SetSound;
	public AudioClip CurrentEngineSound;
	public string EngineSoundPref;
	public int EngineSoundVal;
	public float MaxEnginePitch = 0.75f;
	public float MinEnginePitch;
	int BuildType;

	public bool NotInCustomShop;
	void Awake () {
		RCC_Cont = GetComponent<RCC_CarControllerV3>();



		}
void Start () {


		// A missing key reads as 0, so a car with no saved build counts as not built.
		BuildChecker = PlayerPrefs.GetInt(VBS.BuildCheckPref, 0);
		if(BuildChecker == 1)
		{CarIsBuilt = true;}
		else
		{CarIsBuilt = false;}

		
		// BuildType is captured only while the tuning screen is open.
		if(TunningS.TunningGUI)
		{RBActive = true;
			BuildType = TunningS.CurrentBuildType;}
		else
		{RBActive = false;}


			if(CarIsBuilt == true)
		{



					if(TunningS.EngineVal == 0)
					{
					maxspeed = DataHS.EngineSpeeds[VBS.CurrentEngine];
							
					}
					else
					{
					maxspeed = TunningS.CurrentEngineSpeed;
					}
		CurrentEngineSound = DataHS.EngineSounds[VBS.CurrentEngine];
		brake = TunningS.CurrentBrakesTorque;
		engineTorque = TunningS.CurrentEngineTorque;
		RCC_Cont.UpdateTuning ();
			}
// After the tuning pass, CarIsBuilt is set again from VehicleBuildScript's own BuildChecker, so
// that value decides the final flag rather than PlayerPrefs.
BuildChecker = VBS.BuildChecker;

		if(BuildChecker == 1)
		{
			CurrentEngineSound = DataHS.EngineSounds[VBS.CurrentEngine];
			CarIsBuilt = true;
		}
		else
		{CarIsBuilt = false;}
}

	public void CarBuild()
	{
		BuildChecker = VBS.BuildChecker;
		// Clearing the build while the engine runs notifies the controller through
		// CarBuildChanged.
		if(RCC_Cont.engineRunning == true && BuildChecker == 0)
		{
			RCC_Cont.CarBuildChanged ();
		}

		if(BuildChecker == 1)
		{
			CarIsBuilt = true;
		}
		else
		{
			CarIsBuilt = false;
		}

	}

	/// <summary>
	/// FreeCarData calls this after saving the built flag, so the fresh PlayerPrefs value and
	/// tuning reach the controller.
	/// </summary>
	public void UpdateStats()
	{
		BuildChecker = PlayerPrefs.GetInt(VBS.BuildCheckPref, 0);
		if(BuildChecker == 1)
		{CarIsBuilt = true;}
		else
		{CarIsBuilt = false;}

		
		if(TunningS.TunningGUI)
		{RBActive = true;
			BuildType = TunningS.CurrentBuildType;}
		else
		{RBActive = false;}


		if(CarIsBuilt == true)
		{
					if(TunningS.EngineVal == 0)
		{
					maxspeed = DataHS.EngineSpeeds[VBS.CurrentEngine];
		}
		else
		{
		maxspeed = TunningS.CurrentEngineSpeed;
		}
		CurrentEngineSound = DataHS.EngineSounds[VBS.CurrentEngine];
		brake = TunningS.CurrentBrakesTorque;
		engineTorque = TunningS.CurrentEngineTorque;
		RCC_Cont.UpdateTuning ();
		}
	
	}
}
