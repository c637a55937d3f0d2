/*
 * Runs a vehicle customization shop in Unity's immediate-mode GUI. For each part category it keeps
 * a previewed index (the ...Val fields) and an owned index (the ...C fields), and shows the
 * previewed GameObject while hiding the rest of that category. Awake builds per-vehicle
 * PlayerPrefs keys and, if the vehicle was marked as modified, loads both indexes; Start then
 * applies them to the scene. While CustomGUI is true, Update prices each preview against the owned
 * part every frame, and OnGUI draws rows whose arrows change the preview and whose Buy buttons
 * charge money and save the new owned index. Back reloads the saved indexes, undoing unbought
 * previews, and returns control to MainMenu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Back looks up MainMenu on this same GameObject and BuyHydraulics calls VehicleStatusScript, so
/// both must be present before those paths run.
/// </summary>
public class CustomizationScript : MonoBehaviour {

	public GUISkin theSkin;

	/// <summary>
	/// Vertical offset added to the row Y of the name and price boxes; nothing in this class
	/// assigns it, so it keeps the int default of 0.
	/// </summary>
	int AddedNumberGUI;
	/// <summary>
	/// Vertical offset added to the row Y of the Buy buttons; like AddedNumberGUI, this class never
	/// assigns it, so it stays 0.
	/// </summary>
	int OtherButtonMovement;

	public Texture Extrabtn;

	public Texture RBHbtn;
	public Texture FBHbtn;
	public Texture Spolbtn;
	public Texture Undrbtn;
	public Texture Skrtbtn;
	public Texture Whlbtn;
	public Texture Hydrobtn;

	/// <summary>
	/// One shared WheelsVal indexes all four wheel arrays, and only Wheelsbl.Length bounds the &gt;
	/// arrow, so each of the four must hold at least as many entries as Wheelsbl.
	/// </summary>
	public GameObject[] Wheelsfr;          //All GameObject related data
	public GameObject[] Wheelsfl;
	public GameObject[] Wheelsbr;
	public GameObject[] Wheelsbl;
	public GameObject[] BodyKits;
	public GameObject[] Extra;
	public GameObject[] Rbump;
	public GameObject[] Fbump;
	public GameObject[] Spoiler;
	public GameObject[] Underglow;
	public GameObject[] Skirt;

	public GameObject SelectedBodyK;

	/// <summary>
	/// Update reads each price array at the previewed index, so it needs an entry for every index
	/// of its part array; when the preview equals the owned index the price is skipped and $0 is
	/// shown.
	/// </summary>
	public int[] RbumpPrice;
	public int[] FbumpPrice;			   //All cash prices
	public int[] SpoilerPrice;
	public int[] WheelsPrice;
	public int[] UnderglowPrice;
	public int[] ExtraPrice;
	public int[] SkirtPrice;
	public int HydraulicsPrice;

	/// <summary>
	/// When false, Update leaves that category's cost and equipped flag untouched, and OnGUI shows
	/// the row as NO ITEMS with no working arrows or Buy button.
	/// </summary>
	public bool SpoilerAvailable = true;
	public bool ExtraAvailable = true;
	/// <summary>
	/// Gates both Update pricing and OnGUI drawing; Awake and Back set it false, and this class
	/// never sets it true.
	/// </summary>
	public bool CustomGUI;

	/// <summary>
	/// Previewed index per category: the arrows move it, Start and Back apply it to the scene, and
	/// Back resets it from the saved value.
	/// </summary>
	public int BodyKitVal;	
	public int UnderglowVal;          //All indexes of customization part
	public int RbumpVal;
	public int FbumpVal;
	public int SpoilerVal;
	public int ExtraVal;
	public int WheelsVal;
	/// <summary>
	/// Not an index but a flag: 1 means hydraulics were bought.
	/// </summary>
	public int HydraulicsVal;
	public int SkirtVal;

	/// <summary>
	/// These adjust the base sizes: rows become lh + 33 = 73 pixels tall, and name and price boxes
	/// become sh - 152 = 91 pixels wide.
	/// </summary>
	int AddedLengthGUI = 33;
	int AddedWidthGUI = -152;
	
	public int PriceWidth = 37;           				//All X axis positions of the Price Text Boxes
	
	public int PriceW = 102;

	/// <summary>
	/// Rows sit about 83 to 86 pixels apart. Start moves Whl, Spol, Undr, Ext and Hydro up into the
	/// bodywork slots when CustomsAvailable is false.
	/// </summary>
	public int Ext = 583;
	public int RBH = 157;
	public int FBH = 71;
	public int Spol = 328;					//All Y axis positions of the Items
	public int Undr = 497;
	public int Skrt = 414;
	public int Whl = 243;
	public int Hydro = 667;

	public int SMLTXTButtons = -46; 			//X axis position of Item name in GUI

	/// <summary>
	/// Owned index per category. A part counts as bought when its previewed index equals this
	/// value, and each Buy method copies the preview here.
	/// </summary>
	int BodyKitC;
	int UnderglowC;    
	int SkirtC;													  // Current (owned) items
	int WheelsC;
	int RbumpC;
	int FbumpC;
	int SpoilerC;
	int HydraulicsC;
	int ExtraC;

	/// <summary>
	/// Set when a Buy click fails the funds check. OnGUI shows a warning while it is true, and
	/// NotEnoughFunction clears it after a delay.
	/// </summary>
	public bool NotEnough;

	int BKGUnit1 = 18;
	public int BKGUnit3 = 396;
	int BKGUnit4 = 86;

	int RbumpCost;								//Temporary cost, using In CG to show and to use when bought
	int FbumpCost;
	int SpoilerCost;
	int WheelsCost;
	int UnderglowCost;
	int ExtraCost;
	int SkirtCost;

	/// <summary>
	/// Appended to each built-in key in Awake, so several vehicles can keep separate choices in the
	/// one PlayerPrefs store.
	/// </summary>
	public string UniquePrefID;

	/// <summary>
	/// These two keys are used exactly as set in the inspector and are not suffixed with
	/// UniquePrefID.
	/// </summary>
	public string HydraulicsPref;
	public string SpentOnCarPref;	//Prefs

	public string MoneySpentNo;

	public int OverallCost;
	public int AllMoney;
	public int NewMoney;
	/// <summary>
	/// Running value for the global "ALLMoneySpentOnCustoms" key, re-read from PlayerPrefs in each
	/// Buy method before the cost is added.
	/// </summary>
	int MoneySpent;
	/// <summary>
	/// Spend on this vehicle only, saved under SpentOnCarPref.
	/// </summary>
	public int SpentOnCar;

	int BkgX = 16;
	int BkgHeight = 698;
	int BkgWidth = 400;
	int BkgY = 57;

	string BodyKitPref = "BDYKT";
	string RbumpPref = "RSABUMPPF";
	string FbumpPref = "BUMPP";						//Prefs
	string SpoilerPref = "SlPRF";
	string WheelsPref = "WPRF";
	string UnderglowPref = "ULPREF";
	string ExtraPref = "EXTSBP";
	string SkirtPref = "SKRO2";


	bool ModdedVehicle;
	/// <summary>
	/// Only the value 1, written by every Buy method, makes Awake load the saved part indexes.
	/// </summary>
	int ModdedChecker;
	string ModdedCheckPref = "MDDEDCR";				// 100 = not modded		1 = modded




	bool Buyed;

	public bool CustomsAvailable;

	public Texture btnTexture;

	/// <summary>
	/// Update recomputes these every frame while the GUI is open; a true value swaps the Buy button
	/// for btnTexture.
	/// </summary>
	bool equippedR;
	bool equippedF;
	bool equippedSpoiler;
	bool equippedWheels;		//Bools to check if the part has been purchased
	bool equippedUnderglow;
	bool equippedExtra;
	bool equippedSkirt;
	bool equippedHydraulics;

	int NextButtonHeight = 40;
	int ArrowButtonWidth = 40;

	/// <summary>
	/// sw is the X of every &gt; arrow; sh is reused as a base width for boxes.
	/// </summary>
	int sw = 283;
	int sh = 243;

	int lw = 79;
	int lh = 40;

	int pw = 32;												// Anchor Positions
	int ph = 40;

	int LabelH = 32;
	/// <summary>
	/// Places the status panel at X 1630, right of the shop panel, with rows 40 pixels apart
	/// starting at Y 590.
	/// </summary>
	int LabelS = 1630;
	int LabelW = 216;

	/// <summary>
	/// All Buy buttons sit at X 330, inside the 400-wide background that starts at X 16.
	/// </summary>
	int BuyButtonX = 330;
	int BuyButtonWidth = 74;
	int BuyButtonHeight = 74;

	public MainMenu MainMenuScript;
	public VehicleStatus VehicleStatusScript;
 
	/// <summary>
	/// Runs before Start, so the keys are suffixed and the indexes loaded before Start activates
	/// any parts.
	/// </summary>
	void Awake(){
		BodyKitPref = BodyKitPref + UniquePrefID;
		RbumpPref = RbumpPref + UniquePrefID;
		FbumpPref = FbumpPref + UniquePrefID;
		SpoilerPref = SpoilerPref + UniquePrefID;						// appends the unique ID to each pref key
		WheelsPref = WheelsPref + UniquePrefID;
		UnderglowPref = UnderglowPref + UniquePrefID;
		ExtraPref = ExtraPref + UniquePrefID;
		SkirtPref = SkirtPref + UniquePrefID;
		ModdedCheckPref = ModdedCheckPref + UniquePrefID;



		CustomGUI = false;

		// Reads the shared balance; GetInt yields 0 if "Money" was never saved.
		AllMoney = PlayerPrefs.GetInt("Money");


		ModdedChecker = PlayerPrefs.GetInt(ModdedCheckPref,100);

		// Val and C are loaded from the same keys, so a freshly loaded vehicle previews exactly
		// what it owns and Update prices every part at 0.
		if(ModdedChecker == 1){
			RbumpVal = PlayerPrefs.GetInt(RbumpPref,0);
			FbumpVal = PlayerPrefs.GetInt(FbumpPref,0);
			SpoilerVal = PlayerPrefs.GetInt(SpoilerPref,0);
			WheelsVal = PlayerPrefs.GetInt(WheelsPref,0);
			UnderglowVal = PlayerPrefs.GetInt(UnderglowPref,0);
			HydraulicsVal = PlayerPrefs.GetInt(HydraulicsPref,0);
			ExtraVal = PlayerPrefs.GetInt(ExtraPref,0);
			SkirtVal = PlayerPrefs.GetInt(SkirtPref,0);
			
			FbumpC = PlayerPrefs.GetInt(FbumpPref,0);
			RbumpC = PlayerPrefs.GetInt(RbumpPref,0);
			SpoilerC = PlayerPrefs.GetInt(SpoilerPref,0);							
			WheelsC = PlayerPrefs.GetInt(WheelsPref,0);
			UnderglowC = PlayerPrefs.GetInt(UnderglowPref,0);
			ExtraC = PlayerPrefs.GetInt(ExtraPref,0);
			SkirtC = PlayerPrefs.GetInt(SkirtPref,0);
			
			SpentOnCar = PlayerPrefs.GetInt(SpentOnCarPref,0);
			
			// This class sets equippedHydraulics only to true (here, in Update and in Back) and
			// never back to false.
			if(HydraulicsVal == 1){
				equippedHydraulics = true;
			}
		}
	}

	// Use this for initialization
	void Start () {

	if(CustomsAvailable){
			// Each loop hides every part and then re-shows the chosen one. For example, with three
			// parts and index 1, part 1 is re-enabled on every pass and ends as the only active
			// part. An empty array skips the body, so its index is never read.
			foreach(var Part in Rbump){
				Part.SetActive(false);
				Rbump[RbumpVal].SetActive(true);
			}
			
			foreach(var Part in Fbump){
				Part.SetActive(false);
				Fbump[FbumpVal].SetActive(true);
			}


			foreach(var Part in Skirt){
				Part.SetActive(false);
				Skirt[SkirtVal].SetActive(true);
			}
	}
	 
		foreach(var Part in Underglow){
			Part.SetActive(false);
			Underglow[UnderglowVal].SetActive(true);
		}

		foreach(var Part in Wheelsfr){
			Part.SetActive(false);
			Wheelsfr[WheelsVal].SetActive(true);
		}

		foreach(var Part in Wheelsfl){
			Part.SetActive(false);
			Wheelsfl[WheelsVal].SetActive(true);
		}

		foreach(var Part in Wheelsbr){
			Part.SetActive(false);
			Wheelsbr[WheelsVal].SetActive(true);
		}

		foreach(var Part in Wheelsbl){
			Part.SetActive(false);
			Wheelsbl[WheelsVal].SetActive(true);
		}

		foreach(var Part in Spoiler){
			Part.SetActive(false);
			Spoiler[SpoilerVal].SetActive(true);
		}

		foreach(var Part in Extra){
			Part.SetActive(false);
			Extra[ExtraVal].SetActive(true);
		}

		foreach(var Part in Skirt){
				Part.SetActive(false);
				Skirt[SkirtVal].SetActive(true);
		}

		// Shifts the remaining rows into the slots the bodywork rows would have used. Wheels take
		// the front bumper's Y 71, spoiler the rear bumper's 157, underglow the wheels' 243, extra
		// the spoiler's 328, and hydraulics the skirt's 414.
		if(!CustomsAvailable){
			Whl = 71;
			Spol = 157;
			Undr = 243;
			Ext = 328;
			Hydro = 414;
		}
	}

	/// <summary>
	/// Public refresh of AllMoney from the saved "Money" key.
	/// </summary>
	public void GetMoney(){
		AllMoney = PlayerPrefs.GetInt("Money");

	}
	// Update is called once per frame
	void Update () {

		// Pricing runs only while the shop is open; while it is closed, the cost fields keep their
		// last values.
		if(CustomGUI){

			if(HydraulicsVal == 1){
				equippedHydraulics = true;
			}

			// For example, RbumpC 1 and RbumpVal 2 give RbumpCost = RbumpPrice[2] and show a Buy
			// button; stepping back to 1 makes the cost 0 and shows btnTexture instead.
			if(RbumpVal == RbumpC){
				RbumpCost = 0;
				equippedR = true;
			}else{
				RbumpCost = RbumpPrice[RbumpVal];
				equippedR = false;
			}
			
			if(FbumpVal == FbumpC){
				FbumpCost = 0;
				equippedF = true;
				}else{
				FbumpCost = FbumpPrice[FbumpVal];
				equippedF = false;
			}

			// Skipped when the spoiler is unavailable, so SpoilerPrice is never indexed then.
			if(SpoilerAvailable){
				if(SpoilerVal == SpoilerC){
					SpoilerCost = 0;
					equippedSpoiler = true;
					}else{
					SpoilerCost = SpoilerPrice[SpoilerVal];
					equippedSpoiler = false;	
				}
			}
			
			if(WheelsVal == WheelsC){
				WheelsCost = 0;
					equippedWheels = true;
				}else{
				WheelsCost = WheelsPrice[WheelsVal];
				equippedWheels = false;
			}

			if(UnderglowVal == UnderglowC){
				UnderglowCost = 0;
				equippedUnderglow = true;
				}else{
				UnderglowCost = UnderglowPrice[UnderglowVal];
				equippedUnderglow = false;
			}

			if(ExtraAvailable){
				if(ExtraVal == ExtraC){
					ExtraCost = 0;
					equippedExtra = true;
					}else{
					ExtraCost = ExtraPrice[ExtraVal];
					equippedExtra = false;	
				}
			}

			if(SkirtVal == SkirtC){
				SkirtCost = 0;
				equippedSkirt = true;
				}else{
				SkirtCost = SkirtPrice[SkirtVal];
				equippedSkirt = false;
			}		





		}

	}
	/// <summary>
	/// Discards unbought previews. Each Val is reloaded from its key, falling back to the owned
	/// index when the key was never written, so the car shows what it owns again.
	/// </summary>
	void Back () {


		
		RbumpVal = PlayerPrefs.GetInt(RbumpPref,RbumpC);
		FbumpVal = PlayerPrefs.GetInt(FbumpPref,FbumpC);
		SpoilerVal = PlayerPrefs.GetInt(SpoilerPref,SpoilerC);
		WheelsVal = PlayerPrefs.GetInt(WheelsPref,WheelsC);
		UnderglowVal = PlayerPrefs.GetInt(UnderglowPref,UnderglowC);
		HydraulicsVal = PlayerPrefs.GetInt(HydraulicsPref,0);
		ExtraVal = PlayerPrefs.GetInt(ExtraPref,ExtraC);
		SkirtVal = PlayerPrefs.GetInt(SkirtPref,SkirtC);
		
		// The owned indexes are reloaded too; when no key was saved, they keep their current
		// value.
		FbumpC = PlayerPrefs.GetInt(FbumpPref,FbumpC);
		RbumpC = PlayerPrefs.GetInt(RbumpPref,RbumpC);
		SpoilerC = PlayerPrefs.GetInt(SpoilerPref,SpoilerC);							
		WheelsC = PlayerPrefs.GetInt(WheelsPref,WheelsC);
		UnderglowC = PlayerPrefs.GetInt(UnderglowPref,UnderglowC);
		ExtraC = PlayerPrefs.GetInt(ExtraPref,ExtraC);
		SkirtC = PlayerPrefs.GetInt(SkirtPref,SkirtC);
		
		SpentOnCar = PlayerPrefs.GetInt(SpentOnCarPref,0);
		
		if(HydraulicsVal == 1){
			equippedHydraulics = true;
		}
		
	// Reapplies the restored indexes to the scene with the same hide-then-show loops as Start.
	if(CustomsAvailable){
			foreach(var Part in Rbump){
				Part.SetActive(false);
				Rbump[RbumpVal].SetActive(true);
			}
			
			foreach(var Part in Fbump){
				Part.SetActive(false);
				Fbump[FbumpVal].SetActive(true);
			}


			foreach(var Part in Skirt){
				Part.SetActive(false);
				Skirt[SkirtVal].SetActive(true);
		
			}
	}
		foreach(var Part in Underglow){
			Part.SetActive(false);
			Underglow[UnderglowVal].SetActive(true);
		}
		
		foreach(var Part in Wheelsfr){
			Part.SetActive(false);
			Wheelsfr[WheelsVal].SetActive(true);
		}
		
		foreach(var Part in Wheelsfl){
			Part.SetActive(false);
			Wheelsfl[WheelsVal].SetActive(true);
		}
		
		foreach(var Part in Wheelsbr){
			Part.SetActive(false);
			Wheelsbr[WheelsVal].SetActive(true);
		}
		
		foreach(var Part in Wheelsbl){
			Part.SetActive(false);
			Wheelsbl[WheelsVal].SetActive(true);
		}
		
		foreach(var Part in Spoiler){
			Part.SetActive(false);
			Spoiler[SpoilerVal].SetActive(true);
		}
		
		foreach(var Part in Extra){
			Part.SetActive(false);
			Extra[ExtraVal].SetActive(true);
		}

		foreach(var Part in Skirt){
				Part.SetActive(false);
				Skirt[SkirtVal].SetActive(true);
		}		


		// Closes the shop before handing over. MainMenu is fetched from this GameObject, refreshes
		// its money display through GetMoneyD, and turns its own menu back on.
		CustomGUI = false;

		MainMenuScript = GetComponent<MainMenu>();
		MainMenuScript.GetMoneyD();
		MainMenuScript.MenuGUI = true; 	
	}  
	/// <summary>
	/// Called from OnGUI only after the stored balance covered RbumpCost. It deducts the cost, adds
	/// it to the global and per-vehicle spend totals, and marks the preview as owned so the next
	/// Update prices it at 0. It then saves the index and the modded flag so Awake reloads them
	/// next session.
	/// </summary>
	void BuyR () {

		AllMoney = AllMoney - RbumpCost;
		// The global total is read fresh from PlayerPrefs, so spending on several vehicles
		// accumulates in one key.
		MoneySpent = PlayerPrefs.GetInt("ALLMoneySpentOnCustoms") + RbumpCost;
		SpentOnCar = SpentOnCar + RbumpCost;

		NewMoney = AllMoney;
		
		RbumpC = RbumpVal;

		PlayerPrefs.SetInt(RbumpPref, RbumpVal);
		

		PlayerPrefs.SetInt("Money", AllMoney);
		
		PlayerPrefs.SetInt(ModdedCheckPref, 1);
		
		PlayerPrefs.SetInt(SpentOnCarPref, SpentOnCar);
		PlayerPrefs.SetInt("ALLMoneySpentOnCustoms", MoneySpent);
		
		
		//modded now
		PlayerPrefs.SetInt(ModdedCheckPref, 1);

	}

	/// <summary>
	/// Same steps as BuyR for the front bumper; each save writes a different key, so their order
	/// does not change the stored result.
	/// </summary>
	void BuyF () {
		

		AllMoney = AllMoney - FbumpCost;
		MoneySpent = PlayerPrefs.GetInt("ALLMoneySpentOnCustoms") + FbumpCost;
		SpentOnCar = SpentOnCar + FbumpCost;

		NewMoney = AllMoney;
		FbumpC = FbumpVal;

		PlayerPrefs.SetInt("Money", AllMoney);
		
		PlayerPrefs.SetInt(ModdedCheckPref, 1);
		
		PlayerPrefs.SetInt(SpentOnCarPref, SpentOnCar);
		PlayerPrefs.SetInt("ALLMoneySpentOnCustoms", MoneySpent);

		

		PlayerPrefs.SetInt(FbumpPref, FbumpVal);
		
		
		//modded now
		PlayerPrefs.SetInt(ModdedCheckPref, 1);
	
	}

	/// <summary>
	/// Same purchase steps for the skirt, ending with the skirt index saved under SkirtPref.
	/// </summary>
	void BuySkirt () {
		

		AllMoney = AllMoney - SkirtCost;
		MoneySpent = PlayerPrefs.GetInt("ALLMoneySpentOnCustoms") + SkirtCost;
		SpentOnCar = SpentOnCar + SkirtCost;

		NewMoney = AllMoney;
		SkirtC = SkirtVal;

		PlayerPrefs.SetInt("Money", AllMoney);
		
		PlayerPrefs.SetInt(ModdedCheckPref, 1);		//Saving above values

		PlayerPrefs.SetInt(SpentOnCarPref, SpentOnCar);
		PlayerPrefs.SetInt("ALLMoneySpentOnCustoms", MoneySpent);

	
		PlayerPrefs.SetInt(SkirtPref, SkirtVal);
		
		
		//modded now
		PlayerPrefs.SetInt(ModdedCheckPref, 1);
	
	}

	/// <summary>
	/// Same purchase steps for the extra part, saving ExtraVal as the owned index.
	/// </summary>
	void BuyExtra () {
		

		AllMoney = AllMoney - ExtraCost;
		MoneySpent = PlayerPrefs.GetInt("ALLMoneySpentOnCustoms") + ExtraCost;
		SpentOnCar = SpentOnCar + ExtraCost;

		NewMoney = AllMoney;
		ExtraC = ExtraVal;

		PlayerPrefs.SetInt("Money", AllMoney);
		
		PlayerPrefs.SetInt(ModdedCheckPref, 1);
		
		PlayerPrefs.SetInt(SpentOnCarPref, SpentOnCar);
		PlayerPrefs.SetInt("ALLMoneySpentOnCustoms", MoneySpent);

	
		PlayerPrefs.SetInt(ExtraPref, ExtraVal);
		
		
		//modded now
		PlayerPrefs.SetInt(ModdedCheckPref, 1);
	
	}

	/// <summary>
	/// Same purchase steps for the spoiler, saving SpoilerVal as the owned index.
	/// </summary>
	void BuyS () {
		

		AllMoney = AllMoney - SpoilerCost;
		MoneySpent = PlayerPrefs.GetInt("ALLMoneySpentOnCustoms") + SpoilerCost;
		SpentOnCar = SpentOnCar + SpoilerCost;

		NewMoney = AllMoney;
		SpoilerC = SpoilerVal;

		PlayerPrefs.SetInt("Money", AllMoney);
		
		PlayerPrefs.SetInt(ModdedCheckPref, 1);

		PlayerPrefs.SetInt(SpentOnCarPref, SpentOnCar);
		PlayerPrefs.SetInt("ALLMoneySpentOnCustoms", MoneySpent);


		PlayerPrefs.SetInt(SpoilerPref, SpoilerVal);
		PlayerPrefs.SetInt(ModdedCheckPref, 1);

	
	}

	/// <summary>
	/// Same purchase steps for the wheels; the saved WheelsVal later restores all four wheel arrays
	/// together.
	/// </summary>
	void BuyW () {
		

		AllMoney = AllMoney - WheelsCost;
		MoneySpent = PlayerPrefs.GetInt("ALLMoneySpentOnCustoms") + WheelsCost;
		SpentOnCar = SpentOnCar + WheelsCost;

		NewMoney = AllMoney;
		WheelsC = WheelsVal;

		PlayerPrefs.SetInt("Money", AllMoney);

		PlayerPrefs.SetInt(ModdedCheckPref, 1);

		PlayerPrefs.SetInt(SpentOnCarPref, SpentOnCar);
		PlayerPrefs.SetInt("ALLMoneySpentOnCustoms", MoneySpent);

		
		PlayerPrefs.SetInt(WheelsPref, WheelsVal);
		PlayerPrefs.SetInt(ModdedCheckPref, 1);

	}


	/// <summary>
	/// Same purchase steps for the underglow, saving UnderglowVal as the owned index.
	/// </summary>
	void BuyU () {


		AllMoney = AllMoney - UnderglowCost;
		MoneySpent = PlayerPrefs.GetInt("ALLMoneySpentOnCustoms") + UnderglowCost;
		SpentOnCar = SpentOnCar + UnderglowCost;

		NewMoney = AllMoney;
		UnderglowC = UnderglowVal;

		PlayerPrefs.SetInt("Money", AllMoney);

		PlayerPrefs.SetInt(UnderglowPref, UnderglowVal);
		PlayerPrefs.SetInt(ModdedCheckPref, 1);

		PlayerPrefs.SetInt(SpentOnCarPref, SpentOnCar);
		PlayerPrefs.SetInt("ALLMoneySpentOnCustoms", MoneySpent);
	}
	

	/// <summary>
	/// Hydraulics have no index. Buying sets HydraulicsVal to 1, which Update turns into
	/// equippedHydraulics on the next frame, and asks VehicleStatusScript to enable the feature at
	/// once.
	/// </summary>
	void BuyHydraulics () {
		

		AllMoney = AllMoney - HydraulicsPrice;
		MoneySpent = PlayerPrefs.GetInt("ALLMoneySpentOnCustoms") + HydraulicsPrice;
		SpentOnCar = SpentOnCar + HydraulicsPrice;

		NewMoney = AllMoney;

		HydraulicsVal = 1;

		PlayerPrefs.SetInt("Money", AllMoney);

		PlayerPrefs.SetInt(HydraulicsPref, HydraulicsVal);
		PlayerPrefs.SetInt(ModdedCheckPref, 1);
		PlayerPrefs.SetInt(SpentOnCarPref, SpentOnCar);
		PlayerPrefs.SetInt("ALLMoneySpentOnCustoms", MoneySpent);

		VehicleStatusScript.HydraulicsEnabler();
	}


	/// <summary>
	/// Started on each failed purchase: waits WT seconds (2 by default) and then hides the warning.
	/// A later click starts another coroutine, and whichever finishes first clears the flag.
	/// </summary>
	IEnumerator NotEnoughFunction(float WT = 2.0F)
	{
		yield return new WaitForSeconds(WT);
		//What to do after waiting.
		NotEnough = false;
	}
	/// <summary>
	/// Unity can call this several times per frame, but a GUI.Button returns true only in the event
	/// where it was clicked, so each click branch runs once per click.
	/// </summary>
	void OnGUI() {

		GUI.skin = theSkin;

		if(CustomGUI){

			if(NotEnough){

				// The warning sits at a fixed position and is drawn before the panel background.
				GUI.Box(new Rect(900,838, sh, lh), "Not Enough $Cash");
					
			}

			GUI.Box(new Rect(BkgX,BkgY, BkgWidth, BkgHeight), string.Empty, "Box1n");
			if(GUI.Button(new Rect(30, 10, 80, 30), "BACK")){
				Back();
			}

			GUI.Box(new Rect(700, 10, 170, 30), "BANK $" + AllMoney );

/////////////BODYWORK
			if(CustomsAvailable){
				
				// Background strips behind the bodywork rows, all BKGUnit3 wide and BKGUnit4 tall.
				GUI.Box(new Rect (BKGUnit1,69, BKGUnit3, BKGUnit4), string.Empty, "Box1nBKG");		//R and F Bump
				GUI.Box(new Rect (BKGUnit1,110, BKGUnit3, BKGUnit4), string.Empty, "Box1nBKG");
				
				GUI.Box(new Rect (BKGUnit1,236, BKGUnit3, BKGUnit4), string.Empty, "Box1nBKG");		//extra
				
				GUI.Box(new Rect (BKGUnit1,320, BKGUnit3, BKGUnit4), string.Empty, "Box1nBKG");		//Spoiler
				
				GUI.Box(new Rect (BKGUnit1,406, BKGUnit3, BKGUnit4), string.Empty, "Box1nBKG");		//Wheels
				
				GUI.Box(new Rect (BKGUnit1,496, BKGUnit3, BKGUnit4), string.Empty, "Box1nBKG");		//Underglow
				
				GUI.Box(new Rect (BKGUnit1,581, BKGUnit3, BKGUnit4), string.Empty, "Box1nBKG");		//Skirt


//// Price boxes -	
				GUI.Box(new Rect(lw+PriceW, RBH+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), "$" + RbumpCost, "PriceTag");
				GUI.Box(new Rect(lw+PriceW, FBH+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), "$" + FbumpCost, "PriceTag");
				GUI.Box(new Rect(lw+PriceW, Skrt+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), "$" + SkirtCost, "PriceTag");
			
				GUI.Box(new Rect(lw, RBH+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), RBHbtn);
				GUI.Box(new Rect(lw, FBH+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), FBHbtn);
				GUI.Box(new Rect(lw, Skrt+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), Skrtbtn);				//Name boxes
				
				
				// The hydraulics row is drawn at Hydro without AddedNumberGUI, and its Buy button
				// is lh tall rather than BuyButtonHeight.
				GUI.Box(new Rect(lw+SMLTXTButtons, Hydro, sh, lh), "Hydraulics $" + HydraulicsPrice, "SmallTxt");			//Hydraulics default box
				
				if(!equippedHydraulics){					//Buy Buttons
					if(GUI.Button(new Rect(BuyButtonX, Hydro, BuyButtonWidth, lh), "Buy")){
						
						// The balance is re-read from PlayerPrefs before the check, so the
						// comparison uses the saved amount rather than the last displayed one.
						AllMoney = PlayerPrefs.GetInt("Money");
						if(AllMoney >= HydraulicsPrice){
							BuyHydraulics();
							
						}else{
							NotEnough = true;
							StartCoroutine(NotEnoughFunction(2.0f));
						}
					}
				}else{
					GUI.Box(new Rect(BuyButtonX, Hydro, BuyButtonWidth, lh), btnTexture);
				}
				
				if(!equippedR){
					if(GUI.Button(new Rect(BuyButtonX, RBH+OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), "Buy")){
						
						AllMoney = PlayerPrefs.GetInt("Money");
						if(AllMoney >= RbumpCost){
							BuyR();
							
						}else{
							NotEnough = true;
							StartCoroutine(NotEnoughFunction(2.0f));
						}
					}
				}else{
					GUI.Box(new Rect(BuyButtonX, RBH+OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), btnTexture);
				}
				
				if(!equippedF){
					if(GUI.Button(new Rect(BuyButtonX, FBH+OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), "Buy")){
						
						AllMoney = PlayerPrefs.GetInt("Money");
						if(AllMoney >= FbumpCost){
							BuyF();
							
						}else{
							NotEnough = true;
							StartCoroutine(NotEnoughFunction(2.0f));
						}
					}
				}else{
					GUI.Box(new Rect(BuyButtonX, FBH+OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), btnTexture);
				}
				
				if(!equippedSkirt){
					if(GUI.Button(new Rect(BuyButtonX, Skrt+OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), "Buy")){
						
						AllMoney = PlayerPrefs.GetInt("Money");
						if(AllMoney >= SkirtCost){
							BuySkirt();
							
						}else{
							NotEnough = true;
							StartCoroutine(NotEnoughFunction(2.0f));
						}
					}
				}else{
					GUI.Box(new Rect(BuyButtonX, Skrt+OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), btnTexture);
				}		//Skirt

				// The status panel shows owned levels (the C fields), not previews; the last three
				// rows are fixed text.
				GUI.Label(new Rect(LabelS, 590, LabelW,LabelH), "Vehicle Status");
				GUI.Label(new Rect(LabelS, 630, LabelW, LabelH), "R Bumper - Level " + RbumpC);				//Status panel
				GUI.Label(new Rect(LabelS, 670, LabelW, LabelH), "F Bumper - Level " + FbumpC);
				GUI.Label(new Rect(LabelS, 710, LabelW, LabelH), "Spoiler - Level " + SpoilerC);
				GUI.Label(new Rect(LabelS, 750, LabelW, LabelH), "Wheels Durability - Level 1");
				GUI.Label(new Rect(LabelS, 790, LabelW, LabelH), "Bodywork - Level 1");
				GUI.Label(new Rect(LabelS, 830, LabelW, LabelH), "Engine Sound - Level 1");
				
				
				if (GUI.Button(new Rect(pw,Skrt, ArrowButtonWidth, ph + AddedLengthGUI), "<")) {	//Skrt
					if(SkirtVal == 0){
						SkirtVal = 0;
					}else{						//Stops at 0 so the index never goes negative
						SkirtVal--;
					}
					foreach(var Part in Skirt){
						Part.SetActive(false);
						Skirt[SkirtVal].SetActive(true);
					}
				}	
				
				// The > arrow wraps from the last index to 0. For example, with four skirts, > on
				// index 3 gives 0, while < on 0 stays at 0.
				if (GUI.Button(new Rect(sw,Skrt, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), ">")) {
					if(SkirtVal == Skirt.Length-1){
						SkirtVal = 0;
					}else{
						SkirtVal++;
					}
					foreach(var Part in Skirt){
						Part.SetActive(false);
						Skirt[SkirtVal].SetActive(true);
					}
				}
				
				
				
				if (GUI.Button(new Rect(pw,RBH, ArrowButtonWidth, ph + AddedLengthGUI), "<")) {
					if(RbumpVal == 0){
						RbumpVal = 0;
					}else{						//Stops at 0 so the index never goes negative
						RbumpVal--;
					}
					foreach(var Part in Rbump){
						Part.SetActive(false);
						Rbump[RbumpVal].SetActive(true);
					}
				}
				
				if (GUI.Button(new Rect(pw,FBH, ArrowButtonWidth, ph + AddedLengthGUI), "<")) {
					if(FbumpVal == 0){
						FbumpVal = 0;
					}else{						//Stops at 0 so the index never goes negative
						FbumpVal--;
					}
					foreach(var Part in Fbump){
						Part.SetActive(false);
						Fbump[FbumpVal].SetActive(true);
					}
				}
				
				if (GUI.Button(new Rect(sw,RBH, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), ">")) {
					if(RbumpVal == Rbump.Length-1){
						RbumpVal = 0;
					}else{
						RbumpVal++;
					}
					foreach(var Part in Rbump){
						Part.SetActive(false);
						Rbump[RbumpVal].SetActive(true);
					}
				}
				
				if (GUI.Button(new Rect(sw,FBH, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), ">")) {
					if(FbumpVal == Fbump.Length-1){
						FbumpVal = 0;
					}else{
						FbumpVal++;
					}
					foreach(var Part in Fbump){
						Part.SetActive(false);
						Fbump[FbumpVal].SetActive(true);
					}
				}
			}else{

				GUI.skin = theSkin;
				
				// Without body items, this one message replaces the bumper, skirt and hydraulics
				// rows, and no hydraulics Buy button is drawn.
				GUI.Box(new Rect(80,435, 270, 40), "NO BODY ITEMS YET");		
				CustomsAvailable = false;
			}

///////////////////
			GUI.skin = theSkin;
			
			
			// Underglow, wheels, spoiler and extra rows are drawn whether or not body items exist.
			if(!equippedUnderglow){
				if(GUI.Button(new Rect(BuyButtonX, Undr+OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), "Buy")){
					
					AllMoney = PlayerPrefs.GetInt("Money");
					if(AllMoney >= UnderglowCost){
						BuyU();
						
					}else{
						NotEnough = true;
						StartCoroutine(NotEnoughFunction(2.0f));
					}
				}
			}else{
				GUI.Box(new Rect(BuyButtonX, Undr+OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), btnTexture);
			}
			
			if (GUI.Button(new Rect(pw,Undr, ArrowButtonWidth, ph + AddedLengthGUI), "<")) {
				if(UnderglowVal == 0){
					UnderglowVal = 0;
				}else{						//Stops at 0 so the index never goes negative
					UnderglowVal--;
				}
				foreach(var Part in Underglow){
					Part.SetActive(false);
					Underglow[UnderglowVal].SetActive(true);
				}
			}
			
			if (GUI.Button(new Rect(sw,Undr, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), ">")) {
				if(UnderglowVal == Underglow.Length-1){
					UnderglowVal = 0;
				}else{
					UnderglowVal++;
				}
				foreach(var Part in Underglow){
					Part.SetActive(false);
					Underglow[UnderglowVal].SetActive(true);
				}
			}
			
			// The spoiler and extra name boxes are drawn even when their category is unavailable.
			GUI.Box(new Rect(lw, Spol+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), Spolbtn);
			GUI.Box(new Rect(lw, Ext+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), Extrabtn);

			if(ExtraAvailable){
				GUI.Box(new Rect(lw+PriceW, Ext+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), "$" + ExtraCost, "PriceTag");
				
				
				if(!equippedExtra){
					if(GUI.Button(new Rect(BuyButtonX, Ext+OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), "Buy")){
						
						AllMoney = PlayerPrefs.GetInt("Money");
						if(AllMoney >= ExtraCost){
							BuyExtra();
							
						}else{
							NotEnough = true;
							StartCoroutine(NotEnoughFunction(2.0f));
						}
					}
				}else{
					GUI.Box(new Rect(BuyButtonX, Ext+OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), btnTexture);
				}
				
				if (GUI.Button(new Rect(sw,Ext, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), ">")) {
					if(ExtraVal == Extra.Length-1){
						ExtraVal = 0;
					}else{
						ExtraVal++;
					}
					foreach(var Part in Extra){
						Part.SetActive(false);
						Extra[ExtraVal].SetActive(true);
					}
				}
				
				if (GUI.Button(new Rect(pw,Ext, ArrowButtonWidth, ph + AddedLengthGUI), "<")) {
					if(ExtraVal == 0){
						ExtraVal = 0;
					}else{						//Stops at 0 so the index never goes negative
						ExtraVal--;
					}
					foreach(var Part in Extra){
						Part.SetActive(false);
						Extra[ExtraVal].SetActive(true);
						
					}
				}
			}else{
				// The unavailable extra arrows are plain boxes, so they cannot be clicked.
				GUI.Box(new Rect(lw+PriceW, Ext+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), "NO ITEMS", "NoPriceTag");
				
				GUI.Box(new Rect(sw, Ext, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), ">", "NotAvailableStyle");
				GUI.Box(new Rect(pw,Ext, ArrowButtonWidth, ph + AddedLengthGUI), "<", "NotAvailableStyle");
			}

			if(SpoilerAvailable){
				GUI.Box(new Rect(lw+PriceW, Spol+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), "$" + SpoilerCost, "PriceTag");
				if(!equippedSpoiler){
					if(GUI.Button(new Rect(BuyButtonX, Spol+OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), "Buy")){
						
						AllMoney = PlayerPrefs.GetInt("Money");
						if(AllMoney >= SpoilerCost){
							BuyS();
							
						}else{
							NotEnough = true;
							StartCoroutine(NotEnoughFunction(2.0f));
						}
					}
				}else{
					GUI.Box(new Rect(BuyButtonX, Spol+OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), btnTexture);
				}
				
				if (GUI.Button(new Rect(pw,Spol, ArrowButtonWidth, ph + AddedLengthGUI), "<")) {
					if(SpoilerVal == 0){
						SpoilerVal = 0;
					}else{						//Stops at 0 so the index never goes negative
						SpoilerVal--;
					}
					foreach(var Part in Spoiler){
						Part.SetActive(false);
						Spoiler[SpoilerVal].SetActive(true);
					}
				}
				
				if (GUI.Button(new Rect(sw,Spol, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), ">")) {
					if(SpoilerVal == Spoiler.Length-1){
						SpoilerVal = 0;
					}else{
						SpoilerVal++;
					}
					foreach(var Part in Spoiler){
						Part.SetActive(false);
						Spoiler[SpoilerVal].SetActive(true);
					}
				}
			}else{
				
				GUI.Box(new Rect(lw+PriceW, Spol+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), "NO ITEMS", "NoPriceTag");
				// These buttons use the unavailable style and their results are ignored, so clicks
				// change nothing.
				GUI.Button(new Rect(pw,Spol, ArrowButtonWidth, ph + AddedLengthGUI), "<", "NotAvailableStyle");
				GUI.Button(new Rect(sw,Spol, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), ">", "NotAvailableStyle");
			}
			
			
			// The wheel and underglow price boxes always show the cost Update last computed.
			GUI.Box(new Rect(lw+PriceW, Whl+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), "$" + WheelsCost, "PriceTag");
			GUI.Box(new Rect(lw+PriceW, Undr+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), "$" + UnderglowCost, "PriceTag");
			
			GUI.Box(new Rect(lw, Whl+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), Whlbtn);
			GUI.Box(new Rect(lw, Undr+AddedNumberGUI, sh+AddedWidthGUI, lh+AddedLengthGUI), Undrbtn);
			
			// One WheelsVal drives all four wheel arrays, so the four corners always show the same
			// index.
			if (GUI.Button(new Rect(pw,Whl, ArrowButtonWidth, ph + AddedLengthGUI), "<")) {
				if(WheelsVal == 0){
					WheelsVal = 0;
				}else{						//Stops at 0 so the index never goes negative
					WheelsVal--;
				}
				foreach(var Part in Wheelsfr){
					Part.SetActive(false);
					Wheelsfr[WheelsVal].SetActive(true);
				}			
				foreach(var Part in Wheelsfl){
					Part.SetActive(false);
					Wheelsfl[WheelsVal].SetActive(true);
				}
				foreach(var Part in Wheelsbr){
					Part.SetActive(false);
					Wheelsbr[WheelsVal].SetActive(true);
				}
				foreach(var Part in Wheelsbl){
					Part.SetActive(false);
					Wheelsbl[WheelsVal].SetActive(true);
				}
			}
			// As with the other rows, the Buy button appears only while the previewed wheels
			// differ from the owned ones.
			if(!equippedWheels){
				if(GUI.Button(new Rect(BuyButtonX, Whl+OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), "Buy")){
					
					AllMoney = PlayerPrefs.GetInt("Money");
					if(AllMoney >= WheelsCost){
						BuyW();
						
					}else{
						NotEnough = true;
						StartCoroutine(NotEnoughFunction(2.0f));
					}
				}
			}else{
				GUI.Box(new Rect(BuyButtonX, Whl+OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), btnTexture);
			}
			
			if (GUI.Button(new Rect(sw,Whl, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), ">")) {
				if(WheelsVal == Wheelsbl.Length-1){ //Since array starts counting 0,we use "-1" here
					WheelsVal = 0;	//Wraps back to the first wheel after the last index
				}else{
					WheelsVal++;
				}			
				foreach(var Part in Wheelsfr){
					Part.SetActive(false);
					Wheelsfr[WheelsVal].SetActive(true);
				}			
				foreach(var Part in Wheelsfl){
					Part.SetActive(false);
					Wheelsfl[WheelsVal].SetActive(true);
				}
				foreach(var Part in Wheelsbr){
					Part.SetActive(false);
					Wheelsbr[WheelsVal].SetActive(true);
				}
				foreach(var Part in Wheelsbl){
					Part.SetActive(false);
					Wheelsbl[WheelsVal].SetActive(true);
				}
			}
		
		}
	}
}
