/*
 * Runs the garage menu for one vehicle with immediate-mode GUI. It reads the bank balance and the
 * saved owned flag, then draws buy, customization, tuning, paint, build and engine controls. It
 * hands control to the other garage scripts by clearing MenuGUI and setting their GUI flags.
 * Buying subtracts the cost and stores the balance, the owned flag and the sale value in
 * PlayerPrefs. Leaving needs a built car: it enables drift points and the persistence script,
 * frees the rigidbody, saves the selected vehicle and loads scene 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

public GUISkin theSkin;
public bool MenuGUI;
	private int sw,sh,lw,lh;
public bool buyclicked = false;
private int LabelH;
private int LabelS;
private int LabelW;
public string CarPref = "Crpref";
	public Rigidbody rb;
public PaintScript PaintS;
public CustomizationScript script;
public TunningScript TuningScript;
public DriftPointsScript DPS;
	public DontDestroyOnLoad DontDestroyScript;
	public int AllMoney;
public RCC_CarControllerV3 RCC_Cont;
public VehicleSelection VSelect;
public VehicleBuildScript BuildScript;
	int selectionNO;
	int CurrentSelectedV;
public bool ShowBuildGUI = true;
public bool ShowCustomizationGUI = true;
bool SelectShow = false;
public bool VehiclePurchased = false;
	bool DisplayBuildCheckMsg = false;
public int VehicleCost = 0;
public string UniquePref;
public int CarPurchaseChecker;
public string CarSaleValue;
public string vehiclename;
	bool NotEnough;
	GameObject thisobj;
	bool BuildButtnRed = false;


void Awake()
	{
		DPS.enabled = false;
		// Gives each vehicle its own owned-flag key; for example, UniquePref "2" makes "Crpref2".
		CarPref = CarPref + UniquePref;
		AllMoney = PlayerPrefs.GetInt("Money");
		thisobj = this.gameObject;
		DontDestroyScript.enabled = false;
		AllMoney = PlayerPrefs.GetInt ("Money");
		BuildScript = GetComponent<VehicleBuildScript> ();
		// Only a stored 1 means owned; a missing key reads as 0 and leaves the vehicle
		// unpurchased.
		CarPurchaseChecker = PlayerPrefs.GetInt(CarPref);

		// BuildButtnRed makes OnGUI draw Build in the NotAvailablestyle until the car is built;
		// MenuUpdate recomputes it later.
		if(BuildScript.CarIsBuilt == false)
		{
		BuildButtnRed = true;
		}
		else
		{
		BuildButtnRed = false;
		}

		if(CarPurchaseChecker == 1)
		VehiclePurchased = true;
		else
			VehiclePurchased = false;
}
	void Update()
	{
	selectionNO = VSelect.selection;
	CurrentSelectedV = PlayerPrefs.GetInt ("SelectedVehicle");
		
	}

public void LoadSceneNum () {

LoadingScreenScript.LoadScene (1);}
	

	void LeaveGarage()
	{
	if(BuildScript.CarIsBuilt == true)
	{
	DPS.enabled = true;
	// Clears every position and rotation constraint on the car's rigidbody before the scene
	// changes.
	rb.constraints = RigidbodyConstraints.None;
		DontDestroyScript.enabled = true;
	thisobj.SetActive(false);
	VSelect.SaveCurrentV ();
		LoadSceneNum();
	}
	else
	{
			// Without a built car nothing is loaded; OnGUI shows the check message instead.
			DisplayBuildCheckMsg = true;
	}
	}

	/// <summary>
	/// Recomputes the Build button style from CarIsBuilt, the same rule Awake applies.
	/// </summary>
	public void MenuUpdate()
	{
		if(BuildScript.CarIsBuilt == true)
		{
			
			BuildButtnRed = false;
		}
		else
		{

			BuildButtnRed = true;
		}
	}

public void GetMoneyD()
{
AllMoney = PlayerPrefs.GetInt("Money");
}

	void VehiclePurchasedCall()
	{
	
	VehiclePurchased = true;
		
	}

	/// <summary>
	/// Hides the not-enough-cash box after WT seconds. Each failed buy starts its own coroutine, so
	/// an earlier one can clear the flag less than 2 seconds after a later click.
	/// </summary>
	IEnumerator NotEnoughFunction(float WT = 2)
	{
		yield return new WaitForSeconds(WT);
		NotEnough = false;
	}

	/// <summary>
	/// The balance check happens in OnGUI before buyclicked is set. For example, 5000 with a cost
	/// of 3000 saves 2000 under "Money".
	/// </summary>
	void Buy()
	{

			AllMoney = AllMoney - VehicleCost;
			PlayerPrefs.SetInt("Money", AllMoney);

		PlayerPrefs.SetInt(CarPref, 1);
		// The price paid is also kept under the key named by CarSaleValue.
		PlayerPrefs.SetInt (CarSaleValue, VehicleCost);
		
	}
		
	void OnGUI()
	{	GUI.skin = theSkin;

	// Every widget below draws only while MenuGUI is true; sub-menus clear it and set it back when
	// they close, as PaintScript.Back does.
	if(MenuGUI)
	{
			if(DisplayBuildCheckMsg)
				GUI.Box(new Rect(79,550,243,40),"Vehicle Needs Checking","NotAvailablestyle");

			GUI.Box(new Rect(700,10,170,30),"BANK $" + AllMoney);

			// Exit appears once the vehicle is owned, but LeaveGarage still refuses an unbuilt
			// car.
			if(VehiclePurchased)
			if(GUI.Button(new Rect(1530,10,300,30),"Exit Garage"))
			{
				LeaveGarage();
			}
			if(NotEnough)
			GUI.Box(new Rect(100,190,243,30),"Not Enough $Cash");

			if(GUI.Button(new Rect(1200,838,100,40),"Next"))
		{
		
			VSelect.GoNext();

		}
			if(GUI.Button(new Rect(700,838,100,40),"Previous"))
		{
			
			VSelect.GoPrevious();
			
		}
			GUI.Box(new Rect(900,838,200,40),"Name: " + vehiclename);
		if(VehiclePurchased)
		{
			if(ShowCustomizationGUI)
			{
			if(GUI.Button(new Rect(79,100,243,40),"Customization"))
			{
				MenuGUI = false;
				script.GetMoney();
			script.CustomGUI = true;
			}
		}
			else
				GUI.Box(new Rect(79,100,243,40),"No Customization");
			if(GUI.Button(new Rect(79,190,243,40),"Tuning"))
			{
				TuningScript.GetMoney();
				MenuGUI = false;
				TuningScript.SetTunning = true;
				TuningScript.TunningGUI = true;
				
			}	
			if(GUI.Button(new Rect(79,280,243,40),"Paint"))
			{
				MenuGUI = false;
			PaintS.PaintGUI = true;
			}
			// With ShowBuildGUI, the Build button always opens the build settings; only its style
			// shows whether the car is built. Without it, just the engine toggle is drawn.
			if(ShowBuildGUI)
			{
			if(BuildButtnRed == false)
			{
				if(RCC_Cont.engineRunning == false)
				{
				if(GUI.Button(new Rect(79,460,243,40),"Start Engine","BuildBttn"))
				{
					RCC_Cont.KillOrStartEngine();
				}
				}

				else if(GUI.Button(new Rect(79,460,243,40),"Kill Engine","NotAvailablestyle"))
				{
					RCC_Cont.KillOrStartEngine();
				}
				if(GUI.Button(new Rect(79,370,243,40),"Build","BuildBttn"))
				{
				BuildScript.BuildSettingsOpened();
				MenuGUI = false;
				BuildScript.BuildGUI = true;
				}
			}
			else
				if(GUI.Button(new Rect(79,370,243,40),"Build","NotAvailablestyle"))
				{
					BuildScript.BuildSettingsOpened();
					MenuGUI = false;
					BuildScript.BuildGUI = true;
				}
		}
			else
			{
				if(RCC_Cont.engineRunning == false)
				{
					if(GUI.Button(new Rect(79,460,243,40),"Start Engine","BuildBttn"))
					{
						RCC_Cont.KillOrStartEngine();
					}
				}
				
				else if(GUI.Button(new Rect(79,460,243,40),"Kill Engine","NotAvailablestyle"))
				{
					RCC_Cont.KillOrStartEngine();
				}

			}
		}
		// The confirmation appears only after a buy click that passed the balance check.
		if(buyclicked)
		{	
				GUI.Box(new Rect(79,150,243,40),"Confirm Purchase");
				if(GUI.Button(new Rect(80,200,50,40),"Yes"))
				{
					// Yes spends the money, marks the vehicle owned for this session and closes
					// the dialog.
					Buy ();
				VehiclePurchasedCall ();
					buyclicked = false;
				}
				if(GUI.Button(new Rect(270,200,50,40),"No"))
				{buyclicked = false;}
		}
		if(VehiclePurchased == false)
			{
				if(GUI.Button(new Rect(79,100,290,40),"BUY " + vehiclename +" $" + VehicleCost))
				{
					// Equal funds are enough; a 3000 balance buys a 3000 car and leaves 0.
					if(AllMoney >= VehicleCost)
					{
						buyclicked = true;
					}
					else
					{
						NotEnough = true;
						StartCoroutine(NotEnoughFunction(2));
					}

				}

				
		}
			}

}
}
