/*
 * Runs a part-upgrade screen for one car. It loads each part's saved level from PlayerPrefs, lets
 * the player browse levels with plus and minus buttons, prices the browsed level, and on Buy
 * charges the shared money balance and saves the new level. Each part has a browsed level (the
 * ...Val fields) and an owned level (the ...C fields). Update compares the two every frame to set
 * a cost and an equipped flag, and OnGUI uses that flag to draw either a Buy button or an equipped
 * box. Awake must run first: it suffixes the part keys with UniquePref and fills both sets of
 * levels from saved data. After each purchase, ChangesMade re-derives CarIsBuilt and the stored
 * build flag, and Back hands control to TuneDataReciever and MainMenu before hiding the screen.
 */
using System.Collections;    
using System.Collections.Generic;  
using UnityEngine;    
using UnityEngine.SceneManagement;  
using UnityEngine.UI;

    /// <summary>
    /// Expects DataHolderScript and TuneDataScript to be assigned, and a MainMenu component on the
    /// same GameObject. Awake indexes DataHolderScript's arrays straight away, so a missing
    /// DataHolderScript throws a NullReferenceException there.
    /// </summary>
    public class VehicleBuildScript : MonoBehaviour    
{    
    public GUISkin theSkin;
    /// <summary>
    /// GearBoxAvailable and BatteryAvailable gate both the pricing in Update and the rows drawn in
    /// OnGUI. While one is false, that part's cost and equipped flag keep whatever values they last
    /// had.
    /// </summary>
    public bool GearBoxAvailable = false;
    public bool BatteryAvailable = false;
    public bool FuelTankAvailable = false;
    public int CarR;
    private bool CarReady = false;

    int AddedNumberGUI;
    int AddedLengthGUI = 33;
    int AddedWidthGUI = -152;
    int OtherButtonMovement = 0;

    public Texture Batterybtn;
    public Texture RBHbtn;
    public Texture FBHbtn;
    public Texture GearBbtn;
    public Texture Skrtbtn;
    public Texture Whlbtn;

    /// <summary>
    /// Of these option arrays, only the lengths of Battery, SparkPlug, AirFilter, GearBox and
    /// FuelTank are read here. Each plus button wraps back to level 0 once the browsed level
    /// reaches the last index.
    /// </summary>
    public int[] Battery;
    public int[] SparkPlug;
    public int[] AirFilter;
    public int[] GearBox;
    public GameObject[] Lights;
    public int[] FuelTank;
    /// <summary>
    /// Engine maps a level to an index into DataHolderScript.EngineNames and EngineSpeeds, while
    /// the level itself indexes Whlbtn and EnginePrice directly.
    /// </summary>
    public int[] Engine;
    public int[] EngineSpeeds;
    public int CurrentEngineSpeed;
    public int SelectedBodyK;

    int PriceWidth = 37;

    /// <summary>
    /// Price arrays are indexed by the browsed level. Each one needs an entry for every level its
    /// option array allows, or Update throws when the player browses to that level.
    /// </summary>
    public int[] SparkPlugPrice;
    public int[] AirFilterPrice;
    public int[] GearBoxPrice;
    public int[] EnginePrice;
    public int[] LightsPrice;
    public int[] BatteryPrice;
    public int[] FuelTankPrice;
    public int HydraulicsPrice;

    public bool BuildGUI = false;

    /// <summary>
    /// Browsed levels. The plus and minus buttons change these, and the row images and prices
    /// follow them.
    /// </summary>
    public int LightsVal;
    public int SparkPlugVal;
    public int AirFilterVal;
    public int GearBoxVal;
    public int BatteryVal;
    public int EngineVal;
    public int HydraulicsVal;
    public int FuelTankVal;

    /// <summary>
    /// Owned levels: the level last loaded or bought for each part. The build check treats a level
    /// of 0 as no part fitted.
    /// </summary>
    int LightsC;
    int FuelTankC;
    int EngineC;
    public int SparkPlugC;
    int AirFilterC;
    int GearBoxC;
    int HydraulicsC;
    int BatteryC;

    /// <summary>
    /// While NotEnough is true, OnGUI shows the warning box; NotEnoughFunction sets it back to
    /// false.
    /// </summary>
    public bool NotEnough = false;
    /// <summary>
    /// Set by Update while the screen is open: 0 when the browsed level equals the owned one,
    /// otherwise the price of the browsed level.
    /// </summary>
    public int SparkPlugCost;
    int AirFilterCost;
    int GearBoxCost;
    int EngineCost;
    int LightsCost;
    int BatteryCost;
    int FuelTankCost;

    /// <summary>
    /// Awake appends UniquePref to each part key, giving each car its own saved levels. It has to
    /// be set before Awake runs.
    /// </summary>
    public string UniquePref;
    public int CurrentEngine;

    /// <summary>
    /// SpentOnCarPref is used as given, without the UniquePref suffix.
    /// </summary>
    public string SpentOnCarPref;
    public string MoneySpentNo;
    public int OverallCost;

    int PriceW = 102;

    /// <summary>
    /// AllMoney mirrors the shared "Money" key. It is re-read before each purchase check, and
    /// NewMoney copies it after a purchase.
    /// </summary>
    public int AllMoney;
    public int NewMoney;
    int MoneySpent;
    public int SpentOnCar;

    /// <summary>
    /// The rows' Y positions. From the engine down, the first five are about 121 apart, matching
    /// the name labels at 67, 188, 309, 430 and 551.
    /// </summary>
    int SparkPlugRow = 710;
    int AirFilterRow = 588;
    int GearBoxRow = 226;
    int FuelTankRow = 469;
    int BatteryRow = 346;
    int EngineRow = 105;
    int Hydro = 667;

    bool ModdedVehicle;

    public int ModdedChecker;

    public string BuildCheckPref = "Bldchk2";
    public int SMLTXTButtons = -46;

    /// <summary>
    /// The background panel sits at x 16, y 57 and measures 409 by 805. The BKGUnit values place
    /// the header strip inside it.
    /// </summary>
    int BKGUnit1 = 18;
    int BKGUnit3 = 396;
    int BKGUnit4 = 86;
    int BkgX = 16;
    int BkgHeight = 805;
    int BkgWidth = 409;
    int BkgY = 57;

    /// <summary>
    /// Row sizes shared by every part: minus buttons at x pw (32), plus buttons at x sw (283),
    /// images at x lw (79), arrows 40 wide and 73 high (40 + 33).
    /// </summary>
    int NextButtonHeight = 40;
    int ArrowButtonWidth = 40;
    int sw = 283;
    int sh = 243;

    int lw = 79;
    int lh = 40;

    int pw = 32;
    int ph = 40;

    int LabelH = 32;
    int LabelS = 1630;
    int LabelW = 216;

    /// <summary>
    /// Buy buttons and equipped boxes share this 74 by 74 square at x 330. Its Y is the row's Y
    /// plus OtherButtonMovement, which is 0.
    /// </summary>
    int BuyButtonX = 330, BuyButtonWidth = 74, BuyButtonHeight = 74;

    public bool Buyed;
    public bool CustomsAvailable;
    /// <summary>
    /// Update sets these each frame while the screen is open. When one is true, OnGUI hides that
    /// row's Buy button and shows btnTexture instead.
    /// </summary>
    public bool equippedR, equippedF, equippedGearBox, equippedEngine, equippedLights, equippedBattery, equippedFuelTank, equippedHydraulics;
    public Texture btnTexture;

    MainMenu MainMenuScript;
    public DataHolder DataHolderScript;

    public bool CarIsBuilt;

    public int BuildChecker;

    string EngineNameString;

    public TuneDataReciever TuneDataScript;

    public bool FreeCar;

    /// <summary>
    /// Base keys for the saved levels. Awake appends UniquePref to every one it uses, so they are
    /// only valid after Awake.
    /// </summary>
    string SparkPlugPref = "spkrl";
    string AirFilterPref = "airfl";
    string GearBoxPref = "grbx2";
    string EnginePref = "engs";
    string LightsPref = "lghtxz";
    string HydraulicsPref = "hydr";
    string BatteryPref = "bttrs";
    string FuelTankPref = "fueltnk";
    string ModdedCheckPref = "mddpref";

    /// <summary>
    /// Turns saved state into starting levels, images and the build flag, then runs the same
    /// completeness check as ChangesMade.
    /// </summary>
    void  Awake()
    {
        // The suffix is added once per Awake, so the keys stay fixed for the life of the
        // component.
        BuildCheckPref = BuildCheckPref + UniquePref;

        SparkPlugPref = SparkPlugPref + UniquePref;
        AirFilterPref = AirFilterPref + UniquePref;
        GearBoxPref = GearBoxPref + UniquePref;
        EnginePref = EnginePref + UniquePref;
        HydraulicsPref = HydraulicsPref + UniquePref;
        BatteryPref = BatteryPref + UniquePref;
        FuelTankPref = FuelTankPref + UniquePref;
        ModdedCheckPref = ModdedCheckPref + UniquePref;

        // These lookups use the inspector values of CurrentEngine and the ...Val fields, since the
        // saved levels are only read further down.
        EngineNameString = DataHolderScript.EngineNames[CurrentEngine];

        Batterybtn = DataHolderScript.Batterybtn[BatteryVal];
        RBHbtn = DataHolderScript.RBHbtn[SparkPlugVal];
        FBHbtn = DataHolderScript.FBHbtn[AirFilterVal];
        GearBbtn = DataHolderScript.GearBbtn[GearBoxVal];
        Skrtbtn = DataHolderScript.Skrtbtn[FuelTankVal];
        Whlbtn = DataHolderScript.Whlbtn[EngineVal];

        // Until its first purchase, a free car gets every part level and the build flag written as
        // 1 before anything is read back. The reads below then load owned level-1 parts and the
        // completeness check passes without any purchase.
        if (FreeCar == true && PlayerPrefs.GetInt(ModdedCheckPref, 0) == 0)
        {
            PlayerPrefs.SetInt(BuildCheckPref, 1);
            PlayerPrefs.GetInt(ModdedCheckPref, 1);
            PlayerPrefs.SetInt(SparkPlugPref, 1);
            PlayerPrefs.SetInt(AirFilterPref, 1);
            PlayerPrefs.SetInt(GearBoxPref, 1);
            PlayerPrefs.SetInt(EnginePref, 1);
            PlayerPrefs.SetInt(BatteryPref, 1);
            PlayerPrefs.SetInt(FuelTankPref, 1);
        }

        // Read after the free-car block, so a free car seen for the first time starts with the
        // flag at 1.
        BuildChecker = PlayerPrefs.GetInt(BuildCheckPref, 0);

        MainMenuScript = GetComponent<MainMenu>();

        BuildGUI = false;

        AllMoney = PlayerPrefs.GetInt("Money");

        // Browsed and owned levels come from the same keys. On load, every part therefore shows as
        // equipped with a cost of 0.
        ModdedChecker = PlayerPrefs.GetInt(ModdedCheckPref, 0);
        SparkPlugVal = PlayerPrefs.GetInt(SparkPlugPref, 0);
        AirFilterVal = PlayerPrefs.GetInt(AirFilterPref, 0);
        GearBoxVal = PlayerPrefs.GetInt(GearBoxPref, 0);
        EngineVal = PlayerPrefs.GetInt(EnginePref, 0);
        BatteryVal = PlayerPrefs.GetInt(BatteryPref, 0);
        FuelTankVal = PlayerPrefs.GetInt(FuelTankPref, 0);

        // The engine level goes through Engine before the lookups. With EngineVal 1 and Engine[1]
        // equal to 3, the name and speed come from entry 3 of DataHolderScript's arrays.
        CurrentEngine = Engine[EngineVal];
        CurrentEngineSpeed = DataHolderScript.EngineSpeeds[CurrentEngine];
        EngineNameString = DataHolderScript.EngineNames[CurrentEngine];

        AirFilterC = PlayerPrefs.GetInt(AirFilterPref, 0);
        SparkPlugC = PlayerPrefs.GetInt(SparkPlugPref, 0);
        GearBoxC = PlayerPrefs.GetInt(GearBoxPref, 0);
        // EngineC copies EngineVal, which already holds the saved engine level just read.
        EngineC = EngineVal;
        BatteryC = PlayerPrefs.GetInt(BatteryPref, 0);
        FuelTankC = PlayerPrefs.GetInt(FuelTankPref, 0);
        SpentOnCar = PlayerPrefs.GetInt(SpentOnCarPref, 0);

        // A stored flag of 1 is cleared as soon as any of these five parts is at level 0; the
        // battery is tested only in the block below.
        if (BuildChecker == 1)
        {
            if (AirFilterC == 0)
            {
                CarIsBuilt = false;
                PlayerPrefs.SetInt(BuildCheckPref, 0);
            }
            if (FuelTankC == 0)
            {
                CarIsBuilt = false;
                PlayerPrefs.SetInt(BuildCheckPref, 0);
            }
            if (SparkPlugC == 0)
            {
                CarIsBuilt = false;
                PlayerPrefs.SetInt(BuildCheckPref, 0);
            }

            if (EngineC == 0)
            {
                CarIsBuilt = false;
                PlayerPrefs.SetInt(BuildCheckPref, 0);
            }
            if (GearBoxC == 0)
            {
                CarIsBuilt = false;
                PlayerPrefs.SetInt(BuildCheckPref, 0);
            }
        }

        // All six parts at level 1 or higher mark the car built, and store 1 if the flag was 0.
        // Levels 2,1,1,1,1,1 give true; a battery at 0 gives false.
        if (GearBoxC >= 1 && EngineC >= 1 && SparkPlugC >= 1 && FuelTankC >= 1 && AirFilterC >= 1 &&  BatteryC >= 1)
        {
            CarIsBuilt = true;
            if (BuildChecker == 0)
            {
                PlayerPrefs.SetInt(BuildCheckPref, 1);
            }
        }
        else
        {
            CarIsBuilt = false;
        }
        // Re-read so the field matches what the checks stored. With flag 1 and air filter 0, the
        // first block stores 0, and this reads 0.
        BuildChecker = PlayerPrefs.GetInt(BuildCheckPref, 0);

    } 

    /// <summary>
    /// Runs after Awake, so the loaded engine and part levels are in place before the stats and the
    /// menu refresh.
    /// </summary>
    void Start ()
    {
        TuneDataScript.UpdateStats();
        MainMenuScript.MenuUpdate();
    }

    /// <summary>
    /// Points the row images at the owned levels. Update replaces them from the browsed levels on
    /// the next frame, and right after loading those levels are the same.
    /// </summary>
    public void BuildSettingsOpened()
    {
        Batterybtn = DataHolderScript.Batterybtn[BatteryC];
        RBHbtn = DataHolderScript.RBHbtn[SparkPlugC];
        FBHbtn = DataHolderScript.FBHbtn[AirFilterC];
        GearBbtn = DataHolderScript.GearBbtn[GearBoxC];
        Skrtbtn = DataHolderScript.Skrtbtn[FuelTankC];
        Whlbtn = DataHolderScript.Whlbtn[EngineC];
    }

    /// <summary>
    /// Repeats Awake's build check on the current owned levels. Each Buy method calls it after
    /// setting the new owned level and before saving that level.
    /// </summary>
    void ChangesMade()
    {
        if (BuildChecker == 1)
        {
            if (AirFilterC == 0)
            {
                CarIsBuilt = false;
                PlayerPrefs.SetInt(BuildCheckPref, 0);
            }
            if (FuelTankC == 0)
            {
                CarIsBuilt = false;
                PlayerPrefs.SetInt(BuildCheckPref, 0);
            }
            if (SparkPlugC == 0)
            {
                CarIsBuilt = false;
                PlayerPrefs.SetInt(BuildCheckPref, 0);
            }

            if (EngineC == 0)
            {
                CarIsBuilt = false;
                PlayerPrefs.SetInt(BuildCheckPref, 0);
            }
            if (GearBoxC == 0)
            {
                CarIsBuilt = false;
                PlayerPrefs.SetInt(BuildCheckPref, 0);
            }
        }

        if (GearBoxC >= 1 && EngineC >= 1 && SparkPlugC >= 1 && FuelTankC >= 1 && AirFilterC >= 1 && BatteryC >= 1)
        {
            CarIsBuilt = true;
            if (BuildChecker == 0)
            {
                PlayerPrefs.SetInt(BuildCheckPref, 1);
            }
        }
        else
        {
            CarIsBuilt = false;
        }
        // BuildChecker follows the stored flag, which TuneDataReciever.CarBuild reads.
        BuildChecker = PlayerPrefs.GetInt(BuildCheckPref, 0);
    }

    /// <summary>
    /// Runs every frame, whether or not the screen is open. The row images always follow the
    /// browsed levels, so image assignments made in OnGUI last only until the next frame.
    /// </summary>
    void Update()
    {
        Batterybtn = DataHolderScript.Batterybtn[BatteryVal];
        RBHbtn = DataHolderScript.RBHbtn[SparkPlugVal];
        FBHbtn = DataHolderScript.FBHbtn[AirFilterVal];
        GearBbtn = DataHolderScript.GearBbtn[GearBoxVal];
        Skrtbtn = DataHolderScript.Skrtbtn[FuelTankVal];
        Whlbtn = DataHolderScript.Whlbtn[EngineVal];

        // Costs and equipped flags are recomputed only while the screen is open. With spark plug
        // owned at 1 and browsed at 2, the cost is SparkPlugPrice[2] and Buy shows; browsing back
        // to 1 makes it 0 and shows the equipped box.
        if (BuildGUI)
        {
            if (SparkPlugVal == SparkPlugC)
            {
                SparkPlugCost = 0;
                equippedR = true;
            }
            else
            {
                SparkPlugCost = SparkPlugPrice[SparkPlugVal];
                equippedR = false;
            }

            if (AirFilterVal == AirFilterC)
            {
                AirFilterCost = 0;
                equippedF = true;
            }
            else
            {
                AirFilterCost = AirFilterPrice[AirFilterVal];
                equippedF = false;
            }

            // An unavailable gearbox or battery keeps its old cost and equipped flag. OnGUI
            // doesn't read them for that part.
            if (GearBoxAvailable)
            {
                if (GearBoxVal == GearBoxC)
                {
                    GearBoxCost = 0;
                    equippedGearBox = true;
                }
                else
                {
                    GearBoxCost = GearBoxPrice[GearBoxVal];
                    equippedGearBox = false;
                }
            }

            if (BatteryAvailable)
            {
                if (BatteryVal == BatteryC)
                {
                    BatteryCost = 0;
                    equippedBattery = true;
                }
                else
                {
                    BatteryCost = BatteryPrice[BatteryVal];
                    equippedBattery = false;
                }
            }

            if (FuelTankVal == FuelTankC)
            {
                FuelTankCost = 0;
                equippedFuelTank = true;
            }
            else
            {
                FuelTankCost = FuelTankPrice[FuelTankVal];
                equippedFuelTank = false;
            }

            if (EngineVal == EngineC)
            {
                EngineCost = 0;
                equippedEngine = true;
            }
            else
            {
                EngineCost = EnginePrice[EngineVal];
                equippedEngine = false;
            }
        }
    }

    /// <summary>
    /// Closes the screen. The build state goes to TuneDataReciever and the menu is refreshed before
    /// MainMenu's GUI takes over.
    /// </summary>
    void Back()
    {
        // CarBuild runs first, so it sees the BuildChecker left by the last build check.
        TuneDataScript.CarBuild();
        MainMenuScript.MenuUpdate();

        // ModdedChecker is the value loaded in Awake; the Buy methods store 1 under its key but
        // don't set this field. When it is 1, browsed levels that weren't bought revert to the
        // saved ones, and the owned levels and spending total are reloaded.
        if (ModdedChecker == 1)
        {
            SparkPlugVal = PlayerPrefs.GetInt(SparkPlugPref, 0);
            AirFilterVal = PlayerPrefs.GetInt(AirFilterPref, 0);
            GearBoxVal = PlayerPrefs.GetInt(GearBoxPref, 0);
            HydraulicsVal = PlayerPrefs.GetInt(HydraulicsPref, 0);
            BatteryVal = PlayerPrefs.GetInt(BatteryPref, 0);
            FuelTankVal = PlayerPrefs.GetInt(FuelTankPref, 0);

            AirFilterC = PlayerPrefs.GetInt(AirFilterPref, 0);
            SparkPlugC = PlayerPrefs.GetInt(SparkPlugPref, 0);
            GearBoxC = PlayerPrefs.GetInt(GearBoxPref, 0);
            BatteryC = PlayerPrefs.GetInt(BatteryPref, 0);
            FuelTankC = PlayerPrefs.GetInt(FuelTankPref, 0);
            SpentOnCar = PlayerPrefs.GetInt(SpentOnCarPref, 0);
        }

        // Fetches MainMenu again from this GameObject before switching its GUI on.
        BuildGUI = false;
        MainMenuScript = GetComponent<MainMenu>();
        MainMenuScript.MenuGUI = true;
    }

    /// <summary>
    /// Sets the owned spark plug level to the browsed one and charges its cost. OnGUI calls this
    /// only after re-reading Money and checking that it covers SparkPlugCost. With Money 500 and a
    /// cost of 120, Money is saved as 380, and 120 is added to both spending totals.
    /// </summary>
    void BuySparkPlug()
	{ 
		AllMoney = AllMoney - SparkPlugCost;
		// The saved total of every purchase grows by this cost.
		MoneySpent = PlayerPrefs.GetInt("ALLMoneySpentOnCustoms") + SparkPlugCost;
        SpentOnCar = SpentOnCar + SparkPlugCost;
        NewMoney = AllMoney;
        // The owned level changes before ChangesMade so the build check sees the new part. On the
        // next frame Update makes this row's cost 0 and marks it equipped.
        SparkPlugC = SparkPlugVal;
        ChangesMade();
        PlayerPrefs.SetInt(SparkPlugPref, SparkPlugVal);
		PlayerPrefs.SetInt("Money", AllMoney);
        // Stores 1 under this car's modified key. The free-car setup in Awake runs only while that
        // key reads 0.
        PlayerPrefs.SetInt(ModdedCheckPref, 1);

        PlayerPrefs.SetInt(SpentOnCarPref, SpentOnCar);
        PlayerPrefs.SetInt("ALLMoneySpentOnCustoms", MoneySpent);
        PlayerPrefs.SetInt(ModdedCheckPref, 1);

    }

    /// <summary>
    /// Same steps as BuySparkPlug, for the air filter. Its level is saved after the money and the
    /// totals.
    /// </summary>
    void BuyAirFilter()
    {
        AllMoney = AllMoney - AirFilterCost;
        MoneySpent = PlayerPrefs.GetInt("ALLMoneySpentOnCustoms") + AirFilterCost;
        SpentOnCar = SpentOnCar + AirFilterCost;
        NewMoney = AllMoney;
        AirFilterC = AirFilterVal;
        ChangesMade();
        PlayerPrefs.SetInt("Money", AllMoney);
        PlayerPrefs.SetInt(ModdedCheckPref, 1);

        PlayerPrefs.SetInt(SpentOnCarPref, SpentOnCar);
        PlayerPrefs.SetInt("ALLMoneySpentOnCustoms", MoneySpent);
        PlayerPrefs.SetInt(AirFilterPref, AirFilterVal);
        PlayerPrefs.SetInt(ModdedCheckPref, 1);

    }

    /// <summary>
    /// Same steps as BuyAirFilter, for the fuel tank level and FuelTankCost.
    /// </summary>
    void BuyFuelTank()
    {
        AllMoney = AllMoney - FuelTankCost;
        MoneySpent = PlayerPrefs.GetInt("ALLMoneySpentOnCustoms") + FuelTankCost;
        SpentOnCar = SpentOnCar + FuelTankCost;
        NewMoney = AllMoney;
        FuelTankC = FuelTankVal;
        ChangesMade();
        PlayerPrefs.SetInt("Money", AllMoney);
        PlayerPrefs.SetInt(ModdedCheckPref, 1);

        PlayerPrefs.SetInt(SpentOnCarPref, SpentOnCar);
        PlayerPrefs.SetInt("ALLMoneySpentOnCustoms", MoneySpent);
        PlayerPrefs.SetInt(FuelTankPref, FuelTankVal);
        PlayerPrefs.SetInt(ModdedCheckPref, 1);

    }

    /// <summary>
    /// Same steps as BuyAirFilter, for the battery. It is only reachable while BatteryAvailable is
    /// true, since only then is its Buy button drawn.
    /// </summary>
    void BuyBattery()
    {
        AllMoney = AllMoney - BatteryCost;
        MoneySpent = PlayerPrefs.GetInt("ALLMoneySpentOnCustoms") + BatteryCost;
        SpentOnCar = SpentOnCar + BatteryCost;
        NewMoney = AllMoney;
        BatteryC = BatteryVal;
        ChangesMade();
        PlayerPrefs.SetInt("Money", AllMoney);
        PlayerPrefs.SetInt(ModdedCheckPref, 1);

        PlayerPrefs.SetInt(SpentOnCarPref, SpentOnCar);
        PlayerPrefs.SetInt("ALLMoneySpentOnCustoms", MoneySpent);
        PlayerPrefs.SetInt(BatteryPref, BatteryVal);
        PlayerPrefs.SetInt(ModdedCheckPref, 1);

    }

    /// <summary>
    /// Same steps as BuyAirFilter, for the gearbox. It is only reachable while GearBoxAvailable is
    /// true.
    /// </summary>
    void BuyGearBox()
    {
        AllMoney = AllMoney - GearBoxCost;
        MoneySpent = PlayerPrefs.GetInt("ALLMoneySpentOnCustoms") + GearBoxCost;
        SpentOnCar = SpentOnCar + GearBoxCost;
        NewMoney = AllMoney;
        GearBoxC = GearBoxVal;
        ChangesMade();
        PlayerPrefs.SetInt("Money", AllMoney);
        PlayerPrefs.SetInt(ModdedCheckPref, 1);

        PlayerPrefs.SetInt(SpentOnCarPref, SpentOnCar);
        PlayerPrefs.SetInt("ALLMoneySpentOnCustoms", MoneySpent);
        PlayerPrefs.SetInt(GearBoxPref, GearBoxVal);
        PlayerPrefs.SetInt(ModdedCheckPref, 1);

    }

    /// <summary>
    /// Like the other purchases, but it also maps the new level through Engine into CurrentEngine
    /// and calls TuneDataScript.UpdateStats. Both happen before the engine level and money are
    /// written to PlayerPrefs.
    /// </summary>
    void BuyEngine()
    {
        AllMoney = AllMoney - EngineCost;
        MoneySpent = PlayerPrefs.GetInt("ALLMoneySpentOnCustoms") + EngineCost;
        SpentOnCar = SpentOnCar + EngineCost;
        NewMoney = AllMoney;
        EngineC = EngineVal;
        ChangesMade();
        CurrentEngine = Engine[EngineVal];
        TuneDataScript.UpdateStats();
        PlayerPrefs.SetInt("Money", AllMoney);
        PlayerPrefs.SetInt(ModdedCheckPref, 1);

        PlayerPrefs.SetInt(SpentOnCarPref, SpentOnCar);
        PlayerPrefs.SetInt("ALLMoneySpentOnCustoms", MoneySpent);
        PlayerPrefs.SetInt(EnginePref, EngineVal);
        PlayerPrefs.SetInt(ModdedCheckPref, 1);

    }

    /// <summary>
    /// Clears NotEnough after WT seconds; every call here passes 2. Each failed Buy starts its own
    /// coroutine, and the first one to finish hides the message.
    /// </summary>
    IEnumerator  NotEnoughFunction(float WT = 2.0f)
    {
        yield return  new WaitForSeconds (WT);
        NotEnough = false;
    }

    /// <summary>
    /// Draws the screen only while BuildGUI is true. Unity's immediate-mode GUI calls this several
    /// times per frame, and a GUI.Button returns true only in the call that handles its click, so
    /// each click runs its branch once.
    /// </summary>
    void  OnGUI()
    {
        GUI.skin = theSkin;

        if (BuildGUI)
        {
            

            GUI.Box(new Rect(BkgX, BkgY, BkgWidth, BkgHeight), string.Empty, "Box1n");

            if (GUI.Button(new Rect(30, 10, 80, 30), "BACK"))
            {
                Back();
            }
            // BANK shows AllMoney, which is read from Money in Awake and again on each Buy click,
            // and lowered by each purchase.
            GUI.Box(new Rect(700, 10, 170, 30), "BANK $" + AllMoney);

            if (CustomsAvailable)
            {

                GUI.Box(new Rect(BKGUnit1, 69, BKGUnit3, BKGUnit4), string.Empty, "Box1nBKG");




                // Price boxes sit at x 181 (79 + 102), on the row's Y, and measure 91 wide (243 −
                // 152) by 73 high (40 + 33).
                GUI.Box(new Rect(lw + PriceW, SparkPlugRow + AddedNumberGUI, sh + AddedWidthGUI, lh + AddedLengthGUI), "$" + SparkPlugCost, "PriceTag");
                GUI.Box(new Rect(lw + PriceW, AirFilterRow + AddedNumberGUI, sh + AddedWidthGUI, lh + AddedLengthGUI), "$" + AirFilterCost, "PriceTag");
                GUI.Box(new Rect(lw + PriceW, FuelTankRow + AddedNumberGUI, sh + AddedWidthGUI, lh + AddedLengthGUI), "$" + FuelTankCost, "PriceTag");

                // The engine label shows the name and HP set in Awake or by the engine arrows;
                // Update doesn't change them.
                GUI.Box(new Rect(31, 67, 374, 30), "Engine " + EngineNameString + "(" + CurrentEngineSpeed + " HP)", "ItemNames");
                GUI.Box(new Rect(31, 188, 374, 30), "GearBox", "ItemNames");
                GUI.Box(new Rect(31, 309, 374, 30), "Battery", "ItemNames");
                GUI.Box(new Rect(31, 430, 374, 30), "Fuel Tank", "ItemNames");
                GUI.Box(new Rect(31, 551, 374, 30), "Air Filter", "ItemNames");
                GUI.Box(new Rect(31, 672, 374, 30), "Spark Plugs", "ItemNames");



                GUI.Box(new Rect(lw, SparkPlugRow + AddedNumberGUI, sh + AddedWidthGUI, lh + AddedLengthGUI), RBHbtn);
                GUI.Box(new Rect(lw, AirFilterRow + AddedNumberGUI, sh + AddedWidthGUI, lh + AddedLengthGUI), FBHbtn);
                GUI.Box(new Rect(lw, FuelTankRow + AddedNumberGUI, sh + AddedWidthGUI, lh + AddedLengthGUI), Skrtbtn);

                // CarIsBuilt comes from the last build check, run in Awake or in ChangesMade after
                // a purchase.
                if (CarIsBuilt)
                {
                    GUI.Box(new Rect(82, 810, 258, 37), "Car Ready", "CarReady");
                }
                else
                {
                    GUI.Box(new Rect(82, 810, 258, 37), "Car Not Ready", "CarNotReady");
                }



                if (NotEnough)
                {
                    GUI.Box(new Rect(900, 838, sh, lh), "Not Enough $Cash");
                }

                if (!equippedR)
                {
                    // Money is re-read from PlayerPrefs before the comparison, so the check uses
                    // the saved balance. A cost equal to the balance passes and leaves 0.
                    if (GUI.Button(new Rect(BuyButtonX, SparkPlugRow + OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), "Buy"))
                    {
                        AllMoney = PlayerPrefs.GetInt("Money");
                        if (AllMoney >= SparkPlugCost)
                        {
                            BuySparkPlug();

                        }
                        else
                        {
                            NotEnough = true;
                            StartCoroutine(NotEnoughFunction(2.0f));

                        }
                    }
                }
                else
                {
                    GUI.Box(new Rect(BuyButtonX, SparkPlugRow + OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), btnTexture);
                }
                if (!equippedF)
                {
                    if (GUI.Button(new Rect(BuyButtonX, AirFilterRow + OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), "Buy"))
                    {
                        AllMoney = PlayerPrefs.GetInt("Money");
                        if (AllMoney >= AirFilterCost)
                        {
                            BuyAirFilter();
                        }
                        else
                        {
                            NotEnough = true;
                            StartCoroutine(NotEnoughFunction(2.0f));
                        }
                    }
                }
                else
                {
                    GUI.Box(new Rect(BuyButtonX, AirFilterRow + OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), btnTexture);
                }

                if (!equippedFuelTank)
                {
                    if (GUI.Button(new Rect(BuyButtonX, FuelTankRow + OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), "Buy"))
                    {
                        AllMoney = PlayerPrefs.GetInt("Money");
                        if (AllMoney >= FuelTankCost)
                        {
                            BuyFuelTank();
                        }
                        else
                        {
                            NotEnough = true;
                            StartCoroutine(NotEnoughFunction(2.0f));
                        }
                    }
                }
                else
                {
                    GUI.Box(new Rect(BuyButtonX, FuelTankRow + OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), btnTexture);
                }



                // These labels list the owned levels at x 1630, 40 apart. The lights, fuel tank
                // and battery lines are fixed text.
                GUI.Label(new Rect(LabelS, 590, LabelW, LabelH), "Vehicle Build");
                GUI.Label(new Rect(LabelS, 630, LabelW, LabelH), "Spark Plug - Level " + SparkPlugC);
                GUI.Label(new Rect(LabelS, 670, LabelW, LabelH), "Air Filter - Level " + AirFilterC);
                GUI.Label(new Rect(LabelS, 710, LabelW, LabelH), "GearBox - Level " + GearBoxC);
                GUI.Label(new Rect(LabelS, 750, LabelW, LabelH), "Lights: Yes");
                GUI.Label(new Rect(LabelS, 790, LabelW, LabelH), "Fuel TankSmall");
                GUI.Label(new Rect(LabelS, 830, LabelW, LabelH), "Battery Condition Good");

              

                // Minus stops at level 0, and plus wraps from the last index of FuelTank back to
                // 0. In the wrap case no image is set here; Update sets it from the new level on
                // the next frame.
                if (GUI.Button(new Rect(pw, FuelTankRow, ArrowButtonWidth, ph + AddedLengthGUI), "-", "PlusMinus"))
                {
                    if (FuelTankVal == 0)
                    {
                        FuelTankVal = 0;
                    }
                    else
                    {
                        FuelTankVal--;
                        Skrtbtn = DataHolderScript.Skrtbtn[FuelTankVal];
                    }
                }

                if (GUI.Button(new Rect(sw, FuelTankRow, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), "+", "PlusMinus"))
                {
                    if (FuelTankVal == FuelTank.Length - 1)
                    {
                        FuelTankVal = 0;
                    }
                    else
                    {
                        FuelTankVal++;
                        Skrtbtn = DataHolderScript.Skrtbtn[FuelTankVal];
                    }
                }
                if (GUI.Button(new Rect(pw, SparkPlugRow, ArrowButtonWidth, ph + AddedLengthGUI), "-", "PlusMinus"))
                {
                    if (SparkPlugVal == 0)
                    {
                        SparkPlugVal = 0;
                    }
                    else
                    {
                        SparkPlugVal--;
                        RBHbtn = DataHolderScript.RBHbtn[SparkPlugVal];
                    }
                }
                // Plus wraps at SparkPlug.Length − 1: with 3 options, level 2 goes to 0, and the
                // image is refreshed in both cases.
                if (GUI.Button(new Rect(sw, SparkPlugRow, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), "+", "PlusMinus"))
                {
                    if (SparkPlugVal == SparkPlug.Length - 1)
                    {
                        SparkPlugVal = 0;
                    }
                    else
                    {
                        SparkPlugVal++;
                    }
                    RBHbtn = DataHolderScript.RBHbtn[SparkPlugVal];
                }
                if (GUI.Button(new Rect(pw, AirFilterRow, ArrowButtonWidth, ph + AddedLengthGUI), "-", "PlusMinus"))
                {
                    if (AirFilterVal == 0)
                    {
                        AirFilterVal = 0;
                    }
                    else
                    {
                        AirFilterVal--;
                    }
                    FBHbtn = DataHolderScript.FBHbtn[AirFilterVal];
                }
                // Plus wraps at AirFilter.Length − 1. With 4 options, pressing it at level 3 gives
                // 0 and the level-0 image.
                if (GUI.Button(new Rect(sw, AirFilterRow, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), "+", "PlusMinus"))
                {
                    if (AirFilterVal == AirFilter.Length - 1)
                    {
                        AirFilterVal = 0;
                    }
                    else
                    {
                        AirFilterVal++;
                    }

                    FBHbtn = DataHolderScript.FBHbtn[AirFilterVal];
                }

            }

          

            else
            {
                // Without customs, this message replaces the spark plug, air filter and fuel tank
                // rows. The battery, gearbox and engine rows below are still drawn.
                GUI.skin = theSkin;

                GUI.Box(new Rect(80, AirFilterRow, 270, 40), "NO BODY ITEMS AVAILABLE YET");

                CustomsAvailable = false;

            }

            GUI.skin = theSkin;


            // The gearbox and battery images are drawn whether or not those parts are available.
            GUI.Box(new Rect(lw, GearBoxRow + AddedNumberGUI, sh + AddedWidthGUI, lh + AddedLengthGUI), GearBbtn);
            GUI.Box(new Rect(lw, BatteryRow + AddedNumberGUI, sh + AddedWidthGUI, lh + AddedLengthGUI), Batterybtn);


            if (BatteryAvailable)
            {
                GUI.Box(new Rect(lw + PriceW, BatteryRow + AddedNumberGUI, sh + AddedWidthGUI, lh + AddedLengthGUI), "$" + BatteryCost, "PriceTag");

                if (!equippedBattery)
                {
                    if (GUI.Button(new Rect(BuyButtonX, BatteryRow + OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), "Buy"))
                    {
                        AllMoney = PlayerPrefs.GetInt("Money");
                        if (AllMoney >= BatteryCost)
                        {
                            BuyBattery();
                        }
                        else
                        {
                            NotEnough = true;
                            StartCoroutine(NotEnoughFunction(2.0f));
                        }
                    }
                }
                else
                {
                    GUI.Box(new Rect(BuyButtonX, BatteryRow + OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), btnTexture);
                }

                // Plus wraps from the last index of Battery back to 0. Only the step-up case sets
                // the image here; after a wrap, Update sets it on the next frame.
                if (GUI.Button(new Rect(sw, BatteryRow, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), "+", "PlusMinus"))
                {
                    if (BatteryVal == Battery.Length - 1)
                    {
                        BatteryVal = 0;
                    }
                    else
                    {
                        BatteryVal++;
                        Batterybtn = DataHolderScript.Batterybtn[BatteryVal];
                    }
                }

                if (GUI.Button(new Rect(pw, BatteryRow, ArrowButtonWidth, ph + AddedLengthGUI), "-", "PlusMinus"))
                {
                    if (BatteryVal == 0)
                    {
                        BatteryVal = 0;
                    }
                    else
                    {
                        BatteryVal--;
                    }
                    Batterybtn = DataHolderScript.Batterybtn[BatteryVal];
                }
            }
            else
            {
                // Plain boxes take the place of the arrows, so the battery level can't be changed
                // while the battery is unavailable.
                GUI.Box(new Rect(lw + PriceW, BatteryRow + AddedNumberGUI, sh + AddedWidthGUI, lh + AddedLengthGUI), "NO ITEMS", "NoPriceTag");
                GUI.Box(new Rect(sw, BatteryRow, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), "+", "NotAvailableStyle");
                GUI.Box(new Rect(pw, BatteryRow, ArrowButtonWidth, ph + AddedLengthGUI), "-", "NotAvailableStyle");
            }

            if (GearBoxAvailable)
            {
                GUI.Box(new Rect(lw + PriceW, GearBoxRow + AddedNumberGUI, sh + AddedWidthGUI, lh + AddedLengthGUI), "$" + GearBoxCost, "PriceTag");

                if (!equippedGearBox)
                {
                    if (GUI.Button(new Rect(BuyButtonX, GearBoxRow + OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), "Buy"))
                    {
                        AllMoney = PlayerPrefs.GetInt("Money");
                        if (AllMoney >= GearBoxCost)
                        {
                            BuyGearBox();
                        }
                        else
                        {
                            NotEnough = true;
                            StartCoroutine(NotEnoughFunction(2.0f));

                        }
                    }

                }
                else
                {
                    GUI.Box(new Rect(BuyButtonX, GearBoxRow + OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), btnTexture);
                }

                if (GUI.Button(new Rect(pw, GearBoxRow, ArrowButtonWidth, ph + AddedLengthGUI), "-", "PlusMinus"))
                {
                    if (GearBoxVal == 0)
                    {
                        GearBoxVal = 0;
                    }
                    else
                    {
                        GearBoxVal--;
                    }
                    GearBbtn = DataHolderScript.GearBbtn[GearBoxVal];
                }
                if (GUI.Button(new Rect(sw, GearBoxRow, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), "+", "PlusMinus"))
                {


                    if (GearBoxVal == GearBox.Length - 1)
                    {
                        GearBoxVal = 0;
                    }
                    else
                    {
                        GearBoxVal++;
                    }
                    GearBbtn = DataHolderScript.GearBbtn[GearBoxVal];
                }
            }
            else
            {
                // These buttons draw in the unavailable style, and their results are ignored, so
                // clicks on them change nothing.
                GUI.Box(new Rect(lw + PriceW, GearBoxRow + AddedNumberGUI, sh + AddedWidthGUI, lh + AddedLengthGUI), "NO ITEMS", "NoPriceTag");
                GUI.Button(new Rect(pw, GearBoxRow, ArrowButtonWidth, ph + AddedLengthGUI), "-", "NotAvailableStyle");
                GUI.Button(new Rect(sw, GearBoxRow, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), "+", "NotAvailableStyle");
            }

            // The engine row has no availability flag, so its price, image, arrows and Buy button
            // are always drawn while the screen is open.
            GUI.Box(new Rect(lw + PriceW, EngineRow + AddedNumberGUI, sh + AddedWidthGUI, lh + AddedLengthGUI), "$" + EngineCost, "PriceTag");
            GUI.Box(new Rect(lw, EngineRow + AddedNumberGUI, sh + AddedWidthGUI, lh + AddedLengthGUI), Whlbtn);

            // Both engine arrows refresh the name, speed and image through Engine, so the label
            // follows the browsed engine before it is bought.
            if (GUI.Button(new Rect(pw, EngineRow, ArrowButtonWidth, ph + AddedLengthGUI), "-", "PlusMinus"))
            {
                if (EngineVal == 0)
                {
                    EngineVal = 0;
                }
                else
                {
                    EngineVal--;
                }

                CurrentEngineSpeed = DataHolderScript.EngineSpeeds[Engine[EngineVal]];
                EngineNameString = DataHolderScript.EngineNames[Engine[EngineVal]];
                Whlbtn = DataHolderScript.Whlbtn[EngineVal];
            }
            if (!equippedEngine)
            {
                if (GUI.Button(new Rect(BuyButtonX, EngineRow + OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), "Buy"))
                {
                    AllMoney = PlayerPrefs.GetInt("Money");
                    if (AllMoney >= EngineCost)
                    {
                        BuyEngine();
                    }
                    else
                    {
                        NotEnough = true;
                        StartCoroutine(NotEnoughFunction(2.0f));
                    }
                }
            }
            else
            {
                GUI.Box(new Rect(BuyButtonX, EngineRow + OtherButtonMovement, BuyButtonWidth, BuyButtonHeight), btnTexture);
            }
            if (GUI.Button(new Rect(sw, EngineRow, ArrowButtonWidth, NextButtonHeight + AddedLengthGUI), "+", "PlusMinus"))
            {

                // Plus wraps from the last entry of Engine back to 0. With 5 engines, level 4 goes
                // to 0, and Engine[0] then picks the name and speed shown.
                if (EngineVal == Engine.Length - 1)
                {
                    EngineVal = 0;
                }
                else
                {
                    EngineVal++;
                }

                CurrentEngineSpeed = DataHolderScript.EngineSpeeds[Engine[EngineVal]];
                EngineNameString = DataHolderScript.EngineNames[Engine[EngineVal]];
                Whlbtn = DataHolderScript.Whlbtn[EngineVal];
            }

        }
    }
}
