/*
 * Lets the player buy engine, brake and torque levels, step them back down, and adjust wheel
 * stiffness, suspension, wheel offset and camber for one vehicle through an immediate-mode GUI.
 * Everything is stored in PlayerPrefs under keys that carry a per-vehicle suffix. Awake builds the
 * keys, loads money, levels and settings, and calls the car controller's UpdateTuning. Update
 * recomputes the next-level prices and applies suspension distance and collider offset to the four
 * wheels every frame. OnGUI calls the upgrade and downgrade methods, which save levels and money
 * at once. Slider values stay in fields until Back saves them and returns control to the main
 * menu.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TunningScript : MonoBehaviour
{
   /// <summary>
   /// Assigned to GUI.skin at the start of every OnGUI pass; the named styles such as Design2,
   /// Design3, Box1 and UIButtons are looked up in this skin.
   /// </summary>
   public GUISkin theSkin;
   /// <summary>
   /// Gates the whole tuning panel in OnGUI; within this class only Awake and Back write it, and
   /// both set it to false.
   /// </summary>
   public bool TunningGUI;
   /// <summary>
   /// Current level indices into Engine, Brakes and Torque and into the matching price arrays;
   /// loaded with a default of 0 and saved on every upgrade or downgrade.
   /// </summary>
   public int EngineVal;
   public int BrakesVal;
   public int TorqueVal;
   float GearDelayVal;
   /// <summary>
   /// Slider-edited stiffness values; Awake loads them with the matching Default field as fallback,
   /// and they are written back only in Back.
   /// </summary>
   public float FrontStiffVal;
   public float BackStiffVal;
   public float MinBackStiffVal;
   public float MaxBackStiffVal;
   public float MinFrontStiffVal;
   public float MaxFrontStiffVal;
   /// <summary>
   /// Suspension distance copied to all four wheel colliders every Update.
   /// </summary>
   public float SuspensionVal;
   public int MinStiffVals;
   public int MaxStiffVals;
   /// <summary>
   /// Per-level stat tables indexed directly by the level fields, so a saved level at or past an
   /// array's length throws when Awake reads it.
   /// </summary>
   public float[] Engine;
   public float[] Brakes;
   public float[] Torque;
   /// <summary>
   /// Price to move up from the level at the same index; Update reads EnginePrice[EngineVal] for
   /// every level below the last, so each price array needs at least Length - 1 entries of its stat
   /// array.
   /// </summary>
   public int[] EnginePrice;
   public int[] BrakePrice;
   public int[] TorquePrice;
   public float Speed;
   public float BrakesTorque;
   public float TorqueSpeed;
   /// <summary>
   /// Price shown on the panel and charged by the next upgrade; Update recomputes it every frame,
   /// so zeroing it elsewhere lasts at most until the next frame.
   /// </summary>
   public int EngineCost;
   public int TorqueCost;
   public int BrakeCost;
   int EngineC;
   int TorqueC;
   int BrakeC;
   int CurrentEngine;
   int CurrentBrakes;
   int CurrentTorque;
   /// <summary>
   /// Stat values for the current levels, shown in the stats labels and reassigned whenever a level
   /// changes.
   /// </summary>
   public float CurrentEngineSpeed;
   public float CurrentBrakesTorque;
   public float CurrentEngineTorque;

   int height;

    /// <summary>
    /// Suffix that Awake appends to every tuning key so each vehicle keeps its own saved values; it
    /// must hold its final value before Awake runs.
    /// </summary>
    public string UniquePrefTuning;

    public int[] BuildTypes;
    /// <summary>
    /// Cached copy of the Money pref; upgrades deduct from this copy and write it back, and the
    /// affordability checks in OnGUI compare against it.
    /// </summary>
    private int AllMoney;
    private int MoneySpent;

    bool ModdedVehicle;

    private int ModdedChecker2;

    /// <summary>
    /// Read in Awake; a stored 1 sets FoundTunning or FoundSettings, and any other value leaves
    /// those fields as they were.
    /// </summary>
    public int tunecheck;
    public int settingscheck;

    public string BuildTypePref;


    public int CurrentBuildType;
    public bool FoundTunning;
    public bool FoundSettings;
    /// <summary>
    /// Fallbacks used when this vehicle has nothing saved, and the targets that ResetAll restores.
    /// </summary>
    public float FrontStiffDefault;
    public float BackStiffDefault;
    public float MaxBackStiffDefault;
    public float MinBackStiffDefault;
    public float MaxFrontStiffDefault;
    public float MinFrontStiffDefault;
    public float SuspensionValDefault;



    /// <summary>
    /// Replaced in Back by the MainMenu found on this same GameObject before it is used.
    /// </summary>
    public MainMenu MainMenuScript;

    public CustomizationScript CustomS;

   public RCC_CarControllerV3 RController;

   float FrontSuspension;
    float BackSuspension;

   /// <summary>
   /// Camber values edited on the More Settings page within -10 to 24 and persisted in Back.
   /// </summary>
   public float CamberR;
   public float CamberF;
   /// <summary>
   /// Sideways offset written as the X of each wheel collider's center every Update.
   /// </summary>
   float Center;

    /// <summary>
    /// Highest flags swap an Upgrade button for a Fully Upgraded box, and Lowest flags swap a
    /// Downgrade button for a Fully Downgraded box.
    /// </summary>
    bool HighestEngineLvl;
    bool HighestTorqueLvl;
    bool HighestBrakeLvl;

    bool LowestEngineLvl;
    bool LowestTorqueLvl;
    bool LowestBrakeLvl;


    public bool equippedEngine;
    public bool equippedBrakes;
    public bool equippedTorque;

    public WheelCollider FR;
   public WheelCollider BR;
   public WheelCollider FL;
   public WheelCollider BL;

   public bool SetTunning;

   /// <summary>
   /// These two flags pick which page OnGUI draws; each button that switches pages sets one to true
   /// and the other to false.
   /// </summary>
   public bool SettingsShow;
   public bool MoreSettings;

   /// <summary>
   /// Fixed layout values for OnGUI in screen pixels; no GUI matrix is set here, so the panel does
   /// not scale with resolution.
   /// </summary>
   int LabelH = 32;
   int LabelS = 1630;
   int LabelW = 216;

   int BkgX = 22;
   int BkgY = 81;
   int BkgWidth = 508;
   int BkgHeight = 666;

    int SettingsButtonX = 315;

    int size = 160;

   public int width = 38;
   int PriceBoxX = 214;
   int ValueBoxX = 451;

   int SliderX = 223;
    int h = 36;

   int SliderWidth = 218;

   int UpgradeButtonX = 383;
   int DowngradeButtonX = 46;
    int LevelButtonWidth = 152;

   public int lw = 31;

   /// <summary>
   /// Base key names; Awake appends UniquePrefTuning to each, so the keys are only final after
   /// Awake.
   /// </summary>
   private string EnginePref = "ENGS3";
   private string BrakesPref = "ENGS3a";
   private string TorquePref = "ENGS3s";
   private string FrontStiffPref = "ENGS3d";
   private string BackStiffPref = "ENGS3f";
   private string MinBackPref = "ENGS3g";
   private string MaxBackPref = "ENGS3h";
   private string MinFrontPref = "ENGS3k";
   private string MaxFrontPref = "ENGS3ll";
   private string SusPref = "ENGS093";
   private string ModdedCheckPref = "ENGS387";
   private string tunestring = "ENGS3ju";
   private string settingspref = "ENGS3nh";
   private string CamberPrefF = "ENGS3gtr";
   private string CamberPrefR = "ENGS356";
   private string CenterPref = "ENGS3cmbr";


   private int NewMoney;

    bool Reset;

    /// <summary>
    /// Key and running total copied from CustomS in Awake; upgrades add their cost to the total and
    /// save it under that key, while downgrades leave it unchanged.
    /// </summary>
    private string SpentOnCarPrefVar;
    private int MoneySpentOnUpgrades;

    /// <summary>
    /// Shows the not-enough-cash box; a failed purchase sets it, and NotEnoughFunction clears it
    /// after its delay.
    /// </summary>
    public bool NotEnough;

    public TuneDataReciever TunerS;

    void Awake()
   {

    // The keys must get their suffix before any PlayerPrefs read below, since every read goes
    // through them.
    EnginePref = EnginePref + UniquePrefTuning;
    BrakesPref = BrakesPref + UniquePrefTuning;
    TorquePref = TorquePref + UniquePrefTuning;

    FrontStiffPref = FrontStiffPref + UniquePrefTuning;
    BackStiffPref = BackStiffPref + UniquePrefTuning;

    MinBackPref = MinBackPref + UniquePrefTuning;
    MaxBackPref = MaxBackPref + UniquePrefTuning;

    MinFrontPref = MinFrontPref + UniquePrefTuning;
    MaxFrontPref = MaxFrontPref + UniquePrefTuning;

    SusPref = SusPref + UniquePrefTuning;
    ModdedCheckPref = ModdedCheckPref + UniquePrefTuning;

    tunestring = tunestring + UniquePrefTuning;
    settingspref = settingspref + UniquePrefTuning;

    CamberPrefF = CamberPrefF + UniquePrefTuning;
    CamberPrefR = CamberPrefR + UniquePrefTuning;
    CenterPref = CenterPref + UniquePrefTuning;

    SettingsShow = true;

        SetTunning = true;

        // Money is cached once here; a change stored by other code is seen only after GetMoney or
        // Back reads it again.
        AllMoney = PlayerPrefs.GetInt("Money");

        // CustomS must already be assigned; its key and total are copied here, and later upgrade
        // totals are saved under that key.
        SpentOnCarPrefVar = CustomS.SpentOnCarPref;
        MoneySpentOnUpgrades = CustomS.SpentOnCar;

        TunningGUI= false;

        tunecheck = PlayerPrefs.GetInt(tunestring, 0);
        settingscheck = PlayerPrefs.GetInt(settingspref, 0);

        // Every wheel collider gets a mass of 250, whatever tuning is saved.
        FR.mass = 250;
        FL.mass = 250;
        BR.mass = BL.mass = 250;

        if (tunecheck == 1)
        {
            FoundTunning = true;
        }
        if (settingscheck == 1)
        {
            FoundSettings = true;
        }


        // Levels default to 0 when this vehicle has no saved key.
        BrakesVal = PlayerPrefs.GetInt(BrakesPref, 0);
       EngineVal = PlayerPrefs.GetInt(EnginePref, 0);
       TorqueVal = PlayerPrefs.GetInt(TorquePref, 0);


       Center = PlayerPrefs.GetInt(CenterPref, 0);


        CurrentEngine = EngineVal;
      CurrentBrakes = BrakesVal;
      CurrentTorque = TorqueVal;

      // Stat values come straight from the level arrays; an empty array or an out-of-range saved
      // level throws here.
      CurrentEngineSpeed = Engine[EngineVal];
      CurrentBrakesTorque = Brakes[BrakesVal];
      CurrentEngineTorque = Torque[TorqueVal];

      // Called once, after the Current stat fields hold the loaded levels.
      RController.UpdateTuning();

      // Each setting falls back to its Default field when this vehicle has nothing saved.
      MaxBackStiffVal = PlayerPrefs.GetFloat(MaxBackPref, MaxBackStiffDefault);
      MinBackStiffVal = PlayerPrefs.GetFloat(MinBackPref, MinBackStiffDefault);

      MaxFrontStiffVal = PlayerPrefs.GetFloat(MaxFrontPref, MaxFrontStiffDefault);
      MinFrontStiffVal = PlayerPrefs.GetFloat(MinFrontPref, MinFrontStiffDefault);


      FrontStiffVal = PlayerPrefs.GetFloat(FrontStiffPref, FrontStiffDefault);
      BackStiffVal = PlayerPrefs.GetFloat(BackStiffPref, BackStiffDefault);

      SuspensionVal = PlayerPrefs.GetFloat(SusPref, SuspensionValDefault);
      Center = PlayerPrefs.GetFloat(CenterPref, 0);

      CamberF = PlayerPrefs.GetFloat(CamberPrefF, 0);
      CamberR = PlayerPrefs.GetFloat(CamberPrefR, 0);

        // Update re-evaluates these top-level flags and costs every frame against Length - 1, so
        // the values set here hold only until the first frame.
        if (EngineVal == Engine.Length - 2)
        {
            HighestEngineLvl = true;
            EngineCost = 0;
        }
        else
        {
            HighestEngineLvl = false;
        }
        if (BrakesVal == Brakes.Length - 2)
        {
            HighestBrakeLvl = true;
            BrakeCost = 0;
        }
        else
        {
            HighestBrakeLvl = false;
        }
        if (TorqueVal == Torque.Length - 2)
        {
            HighestTorqueLvl = true;
            TorqueCost = 0;
        }
        else
        {
            HighestTorqueLvl = false;
        }



        // A level of 0 marks the lowest tier, which hides that row's Downgrade button.
        if (BrakesVal == 0)
        {
            LowestBrakeLvl = true;
        }
        else
        {
            LowestBrakeLvl = false;
        }
        if (EngineVal == 0)
        {
            LowestEngineLvl = true;
        }
        else
        {
            LowestEngineLvl = false;
        }
        if (TorqueVal == 0)
        {
            LowestTorqueLvl = true;
        }
        else
        {
            LowestTorqueLvl = false;
        }

        NotEnough = false;

    }


    /// <summary>
    /// Closes the tuning panel and returns to the main menu, saving the slider-driven values; the
    /// upgrade and downgrade methods have already saved level changes.
    /// </summary>
    private void Back()
    {
        TunningGUI = false;
        SetTunning = false;

        // Looks up MainMenu on the same GameObject and replaces any reference assigned earlier.
        MainMenuScript = GetComponent<MainMenu>();
        MainMenuScript.GetMoneyD();
        // Money is read again after GetMoneyD so the cache matches the stored pref.
        AllMoney = PlayerPrefs.GetInt("Money");

        //saving wheels

        PlayerPrefs.SetFloat(MaxBackPref, MaxBackStiffVal);
        PlayerPrefs.SetFloat(MinBackPref, MinBackStiffVal);

        PlayerPrefs.SetFloat(MaxFrontPref, MaxFrontStiffVal);
        PlayerPrefs.SetFloat(MinFrontPref, MinFrontStiffVal);


        // Camber, Center, stiffness and suspension are written only here in this class, so edits
        // on the panel reach PlayerPrefs only once Back runs.
        PlayerPrefs.SetFloat(CamberPrefR, CamberR);
        PlayerPrefs.SetFloat(CamberPrefF, CamberF);

        PlayerPrefs.SetFloat(CenterPref, Center);

        PlayerPrefs.SetFloat(FrontStiffPref, FrontStiffVal);
        PlayerPrefs.SetFloat(BackStiffPref, BackStiffVal);

        PlayerPrefs.SetFloat(SusPref, SuspensionVal);

        // The menu is re-enabled and TunerS refreshed only after the saves above.
        MainMenuScript.MenuGUI = true;
        TunerS.UpdateStats();
    }


   /// <summary>
   /// Refreshes the cached balance from the Money pref; prices and flags are left for Update.
   /// </summary>
   public void GetMoney()
   {
       AllMoney = PlayerPrefs.GetInt("Money");
   }

   /// <summary>
   /// Runs every frame: reprices the three upgrades, re-evaluates the top-level flags and reapplies
   /// suspension distance and collider offset, so slider drags show on the wheels immediately.
   /// </summary>
   void Update()
   {
       // Price is the entry at the current level, or 0 at the last level. Example: with Engine of
       // length 5, EnginePrice {100, 250, 400, 700} and EngineVal 2, EngineCost becomes 400.
       if (EngineVal == Engine.Length - 1)
       {
           EngineCost = 0;
       }
       else
       {
           EngineCost = EnginePrice[EngineVal];
       }
       if (BrakesVal == Brakes.Length - 1)
       {
           BrakeCost = 0;
       }
       else
       {
           BrakeCost = BrakePrice[BrakesVal];
       }
       if (TorqueVal == Torque.Length - 1)
        {
            TorqueCost = 0;
        }
        else
        {
            TorqueCost = TorquePrice[TorqueVal];
        }




      FR.suspensionDistance = SuspensionVal;
        FL.suspensionDistance = SuspensionVal;
        BR.suspensionDistance = SuspensionVal;
        BL.suspensionDistance = SuspensionVal;

      FR.suspensionDistance = SuspensionVal;
        FL.suspensionDistance = SuspensionVal;
        BR.suspensionDistance = SuspensionVal;
        BL.suspensionDistance = SuspensionVal;

      // Only the X axis carries Center; Y and Z are set to 0 every frame, which overwrites any
      // other center offset on these colliders.
      Vector3 CenterV3 = new Vector3(Center, 0, 0);
      FR.center = CenterV3;
        FL.center = CenterV3;
        BR.center = CenterV3;
        BL.center = CenterV3;

        // Top flags follow the last array index, so an Engine array of length 5 counts as fully
        // upgraded at level 4.
        if (EngineVal == Engine.Length - 1)
        {
            HighestEngineLvl = true;
            EngineCost = 0;
        }
        else
        {
            HighestEngineLvl = false;
        }
        if (BrakesVal == Brakes.Length - 1)
        {
            HighestBrakeLvl = true;
            BrakeCost = 0;
        }
        else
        {
            HighestBrakeLvl = false;
        }
        if (TorqueVal == Torque.Length - 1)
        {
            HighestTorqueLvl = true;
            TorqueCost = 0;
        }
        else
        {
            HighestTorqueLvl = false;
        }


    }



   /// <summary>
   /// Restores only the suspension distance and applies it to the wheels at once; nothing is saved
   /// until Back.
   /// </summary>
   void ResetSusp()
   {

      SuspensionVal = SuspensionValDefault;

      FR.GetComponent<WheelCollider>().suspensionDistance = SuspensionVal;
       FL.GetComponent<WheelCollider>().suspensionDistance = SuspensionVal;
       BR.GetComponent<WheelCollider>().suspensionDistance = SuspensionVal;
       BL.GetComponent<WheelCollider>().suspensionDistance = SuspensionVal;

   }

   /// <summary>
   /// Restores stiffness and suspension to their defaults and leaves camber and Center as they are;
   /// the restored values reach PlayerPrefs only through Back.
   /// </summary>
   void ResetAll()
   {
       MaxBackStiffVal = MaxBackStiffDefault;
       MinBackStiffVal = MinBackStiffDefault;
       MaxFrontStiffVal = MaxFrontStiffDefault;
       MinFrontStiffVal = MinFrontStiffDefault;
       FrontStiffVal = FrontStiffDefault;
       BackStiffVal = BackStiffDefault;


       SuspensionVal = SuspensionValDefault;

       FR.GetComponent<WheelCollider>().suspensionDistance = SuspensionVal;
       FL.GetComponent<WheelCollider>().suspensionDistance = SuspensionVal;
       BR.GetComponent<WheelCollider>().suspensionDistance = SuspensionVal;
       BL.GetComponent<WheelCollider>().suspensionDistance = SuspensionVal;

   }

   /// <summary>
   /// Buys one engine level: deducts EngineCost from the cached balance, saves the new balance,
   /// level and upgrade total, then updates the shown stat. It checks neither funds nor the top
   /// level; OnGUI calls it only after AllMoney &gt;= EngineCost and while HighestEngineLvl is
   /// false. Example: AllMoney 1000 and EngineCost 400 store 600 in Money and move EngineVal from 2
   /// to 3.
   /// </summary>
   void UpgradeEngine()
    {
        AllMoney = AllMoney - EngineCost;

        PlayerPrefs.SetInt("Money", AllMoney);

        MoneySpent = MoneySpent + EngineCost;

        MoneySpentOnUpgrades = MoneySpentOnUpgrades + EngineCost;

        LowestEngineLvl = false;
        // EngineVal + 1 must be a valid index into Engine for the stat lookup below.
        EngineVal++;
      CurrentEngine = EngineVal;
      CurrentEngineSpeed = Engine[EngineVal];


      PlayerPrefs.SetInt(EnginePref, EngineVal);
        PlayerPrefs.SetInt(SpentOnCarPrefVar, MoneySpentOnUpgrades);

        // A cost zeroed here lasts until the next Update, which prices the new level from
        // EnginePrice.
        if (EngineVal == Engine.Length - 2)
        {
            HighestEngineLvl = true;

            EngineCost = 0;
        }
   }

   /// <summary>
   /// Same purchase sequence as UpgradeEngine, for brakes: deduct, save money, level and upgrade
   /// total, then set the brake stat.
   /// </summary>
   void UpgradeBrakes()
   {
      AllMoney = AllMoney - BrakeCost;

      PlayerPrefs.SetInt("Money", AllMoney);


      MoneySpent = MoneySpent + BrakeCost;

        MoneySpentOnUpgrades = MoneySpentOnUpgrades + BrakeCost;

        LowestBrakeLvl = false;
      BrakesVal++;
      CurrentBrakes = BrakesVal;
      CurrentBrakesTorque = Brakes[BrakesVal];


      PlayerPrefs.SetInt(BrakesPref, BrakesVal);

        PlayerPrefs.SetInt(SpentOnCarPrefVar, MoneySpentOnUpgrades);

        // BrakeCost set here is replaced from BrakePrice by the next Update.
        if (BrakesVal == CurrentBrakes)
      {
         BrakeCost = 0;

      }
      else
      {
         BrakeCost = BrakePrice[BrakesVal];
      }
   }

   /// <summary>
   /// Torque counterpart of UpgradeEngine; the torque stat goes to CurrentEngineTorque.
   /// </summary>
   void UpgradeTorque()
    {
        AllMoney = AllMoney - TorqueCost;

        PlayerPrefs.SetInt("Money", AllMoney);

        MoneySpent = MoneySpent + TorqueCost;

        MoneySpentOnUpgrades = MoneySpentOnUpgrades + TorqueCost;

        LowestTorqueLvl = false;

      TorqueVal++;
      CurrentTorque = TorqueVal;
      CurrentEngineTorque = Torque[TorqueVal];

      PlayerPrefs.SetInt(TorquePref, TorqueVal);

        PlayerPrefs.SetInt(SpentOnCarPrefVar, MoneySpentOnUpgrades);

        // TorqueCost set here is replaced from TorquePrice by the next Update.
        if (TorqueVal == CurrentTorque)
      {
         TorqueCost = 0;
      }
      else
      {
         TorqueCost = TorquePrice[TorqueVal];
      }
   }

   /// <summary>
   /// Drops one level without refunding money or changing the upgrade total, and saves the new
   /// level at once. OnGUI calls it only when EngineVal is above 0, so the index stays valid.
   /// </summary>
   void DownGradeEngine()
   {
      EngineVal--;
      CurrentEngine = EngineVal;
      CurrentEngineSpeed = Engine[EngineVal];

      PlayerPrefs.SetInt(EnginePref, EngineVal);

        if (EngineVal == 0)
        {
            LowestEngineLvl = true;
            EngineCost = 0;
        }
   }

   /// <summary>
   /// Brake counterpart of DownGradeEngine; BrakeCost is left for Update to recompute.
   /// </summary>
   void DownGradeBrakes()
   {

      BrakesVal--;
      CurrentBrakes = BrakesVal;
      CurrentBrakesTorque = Brakes[BrakesVal];

      PlayerPrefs.SetInt(BrakesPref, BrakesVal);
        if (BrakesVal == 0)
        {
            LowestBrakeLvl = true;
        }


    }

   /// <summary>
   /// Torque counterpart of DownGradeEngine, with the same no-refund rule.
   /// </summary>
   void DownGradeTorque()
    {
        TorqueVal--;
        CurrentTorque = TorqueVal;
        CurrentEngineTorque = Torque[TorqueVal];

        PlayerPrefs.SetInt(TorquePref, TorqueVal);
        if (TorqueVal == 0)
        {
            LowestTorqueLvl = true;
        }
    }

    /// <summary>
    /// Cost-zeroing helpers used by the Downgrade buttons; Update overwrites the value on the next
    /// frame.
    /// </summary>
    void ZeroBrakeCosts()
    {
        BrakeCost = 0;
    }

    void ZeroTorqueCosts()
    {
        TorqueCost = 0;
    }

    void ZeroEngineCosts()
    {
        EngineCost = 0;
    }
    /// <summary>
    /// Immediate-mode panel that is rebuilt on every GUI event; a button call returns true on the
    /// pass that handles its click, and purchases and downgrades run there. Nothing is drawn unless
    /// TunningGUI is true, and then SettingsShow and MoreSettings choose between the tuning page
    /// and the suspension page.
    /// </summary>
    void OnGUI()
    {

        GUI.skin = theSkin;
        if (TunningGUI == true)
        {
            if (NotEnough == true)
            {
                // Drawn while NotEnough is set, which lasts for the coroutine's delay after a
                // failed purchase.
                GUI.Box(new Rect(900, 838, 243, 40), "Not Enough $Cash", "Design2");
            }

            GUI.Box(new Rect(BkgX, BkgY, BkgWidth, BkgHeight), string.Empty, "Box1");
            GUI.Box(new Rect(700, 10, 170, 30), "BANK $" + AllMoney, "Design2");

            if (GUI.Button(new Rect(30, 10, 80, 30), "BACK", "Design2"))
            {
                SetTunning = true;
                Back();
            };

            // The stats labels sit at a fixed X of 1630 pixels and are drawn on both pages.
            GUI.Label(new Rect(LabelS, 590, LabelW, LabelH), "Tuning");

            GUI.Label(new Rect(LabelS, 630, LabelW, LabelH), "Engine Speed " + CurrentEngineSpeed);
            GUI.Label(new Rect(LabelS, 670, LabelW, LabelH), "Engine Torque " + CurrentEngineTorque);
            GUI.Label(new Rect(LabelS, 710, LabelW, LabelH), "Brake Torque " + CurrentBrakesTorque);


            if (SettingsShow == true)
            {


                // Prices show whatever EngineCost, BrakeCost and TorqueCost hold at draw time, as
                // last set by Update or by the methods that zero them.
                GUI.Box(new Rect(PriceBoxX, 510, size, 30), "Engine $" + EngineCost, "Design2");
                GUI.Box(new Rect(PriceBoxX, 570, size, 30), "Brakes $" + BrakeCost, "Design2");
                GUI.Box(new Rect(PriceBoxX, 630, size, 30), "Torque $" + TorqueCost, "Design2");

                // For each row, the Highest flag decides whether a Fully Upgraded box or an
                // Upgrade button is drawn at UpgradeButtonX, and the Lowest flag does the same for
                // the Downgrade side.
                if (HighestEngineLvl == true)
                {
                    GUI.Box(new Rect(UpgradeButtonX, 510, LevelButtonWidth, 30), "Fully Upgraded", "Design3");
                }
                if (HighestBrakeLvl == true)
                {
                    GUI.Box(new Rect(UpgradeButtonX, 570, LevelButtonWidth, 30), "Fully Upgraded", "Design3");
                }
                if (HighestTorqueLvl == true)
                {
                    GUI.Box(new Rect(UpgradeButtonX, 630, LevelButtonWidth, 30), "Fully Upgraded", "Design3");
                }

                if (LowestEngineLvl == true)
                {
                    GUI.Box(new Rect(DowngradeButtonX, 510, LevelButtonWidth, 30), "Fully Downgraded", "Design3");
                }
                if (LowestBrakeLvl == true)
                {
                    GUI.Box(new Rect(DowngradeButtonX, 570, LevelButtonWidth, 30), "Fully Downgraded", "Design3");
                }
                if (LowestTorqueLvl == true)
                {
                    GUI.Box(new Rect(DowngradeButtonX, 630, LevelButtonWidth, 30), "Fully Downgraded", "Design3");
                }

                if (HighestEngineLvl == false)
                {
                    if (GUI.Button(new Rect(UpgradeButtonX, 510, LevelButtonWidth, lw), "Upgrade", "Design2"))
                    {
                        // The flag is set before the funds check, when this purchase would reach
                        // the last index. Example: Engine of length 5 and EngineVal 3 set the
                        // flag, and buying moves the level to 4.
                        if (EngineVal == Engine.Length - 2)
                        {
                            HighestEngineLvl = true;

                        }
                        else
                        {
                            HighestEngineLvl = false;
                        }
                        // Cost is checked against the cached AllMoney.
                        if (AllMoney >= EngineCost)
                        {
                            UpgradeEngine();
                        }
                        else
                        {
                            // A failed purchase changes only NotEnough; each failed click starts
                            // its own timer, and the first one to finish clears the message.
                            NotEnough = true;
                            StartCoroutine(NotEnoughFunction(2.0f));

                        }
                    }
                }
                if (HighestBrakeLvl == false)
                {
                    if (GUI.Button(new Rect(UpgradeButtonX, 570, LevelButtonWidth, lw), "Upgrade", "Design2"))
                    {
                        if (BrakesVal == Brakes.Length - 2)
                        {
                            HighestBrakeLvl = true;
                        }
                        else
                        {
                            HighestBrakeLvl = false;
                        }
                        if (AllMoney >= BrakeCost)
                        {
                            UpgradeBrakes();
                        }
                        else
                        {
                            NotEnough = true;
                            StartCoroutine(NotEnoughFunction(2.0f));
                        }
                    }
                }
                if (HighestTorqueLvl == false)
                {
                    if (GUI.Button(new Rect(UpgradeButtonX, 630, LevelButtonWidth, lw), "Upgrade", "Design2"))
                    {
                        if (TorqueVal == Torque.Length - 2)
                        {
                            HighestTorqueLvl = true;

                        }
                        else
                        {
                            HighestTorqueLvl = false;
                        }

                        if (AllMoney >= TorqueCost)
                        {
                            UpgradeTorque();
                        }
                        else
                        {
                            NotEnough = true;
                            StartCoroutine(NotEnoughFunction(2.0f));
                        }
                    }
                }


                if (LowestEngineLvl == false)
                {
                    if (GUI.Button(new Rect(DowngradeButtonX, 510, LevelButtonWidth, lw), "Downgrade", "Design2"))
                    {
                        // At level 0 the click only marks the lowest tier again; otherwise the
                        // cost is zeroed and one level is removed.
                        if (EngineVal == 0)
                        {
                            HighestEngineLvl = false;
                            LowestEngineLvl = true;
                            ZeroEngineCosts();
                        }
                        else
                        {
                            HighestEngineLvl = false;
                            ZeroEngineCosts();
                            DownGradeEngine();
                        }
                    }
                }
                if (LowestBrakeLvl == false)
                {
                    if (GUI.Button(new Rect(DowngradeButtonX, 570, LevelButtonWidth, lw), "Downgrade", "Design2"))
                    {
                        if (BrakesVal == 0)
                        {
                            HighestEngineLvl = false;
                            LowestBrakeLvl = true;
                            ZeroBrakeCosts();
                        }
                        else
                        {
                            HighestEngineLvl = false;
                            ZeroBrakeCosts();
                            DownGradeBrakes();
                        }
                    }
                }
                if (LowestTorqueLvl == false)
                {
                    if (GUI.Button(new Rect(DowngradeButtonX, 630, LevelButtonWidth, lw), "Downgrade", "Design2"))
                    {
                        if (TorqueVal == 0)
                        {
                            LowestTorqueLvl = true;
                            HighestTorqueLvl = false;
                            ZeroTorqueCosts();
                        }
                        else
                        {
                            HighestTorqueLvl = false;
                            ZeroTorqueCosts();
                            DownGradeTorque();
                        }
                    }
                }


                GUI.Label(new Rect(width, 95, 410, 40), "Back Settings");

                GUI.Box(new Rect(width, 147, size, 30), "Max Stiffness (Back)");
                GUI.Box(new Rect(width, 187, size, 30), "Min Stiffness (Back)");
                GUI.Box(new Rect(width, 227, size, 30), "Back Stiffness");

                // The two back limits slide within 0.2 to 1.8 and back stiffness within 0.5 to
                // 3.8; each returned value goes straight into its field and reaches PlayerPrefs
                // only through Back.
                MaxBackStiffVal = GUI.HorizontalSlider(new Rect(SliderX, 155, SliderWidth, 30), MaxBackStiffVal, 0.2f, 1.8f);
                MinBackStiffVal = GUI.HorizontalSlider(new Rect(SliderX, 195, SliderWidth, 30), MinBackStiffVal, 0.2f, 1.8f);
                BackStiffVal = GUI.HorizontalSlider(new Rect(SliderX, 235, SliderWidth, 30), BackStiffVal, 0.5f, 3.8f);

                GUI.Label(new Rect(width, 265, 410, 40), "Front Settings");

                GUI.Box(new Rect(width, 317, size, 30), "Max Stiffness (Front)");
                GUI.Box(new Rect(width, 357, size, 30), "Min Stiffness (Front)");
                GUI.Box(new Rect(width, 397, size, 30), "Front Stiffness");

                MaxFrontStiffVal = GUI.HorizontalSlider(new Rect(SliderX, 325, SliderWidth, 30), MaxFrontStiffVal, 0.2f, 1.8f);
                MinFrontStiffVal = GUI.HorizontalSlider(new Rect(SliderX, 365, SliderWidth, 30), MinFrontStiffVal, 0.2f, 1.8f);
                // Front stiffness slides within 0.8 to 3.8, a narrower range than back stiffness.
                FrontStiffVal = GUI.HorizontalSlider(new Rect(SliderX, 405, SliderWidth, 30), FrontStiffVal, 0.8f, 3.8f);

                // Values are shown as raw float text with no rounding.
                GUI.Box(new Rect(ValueBoxX, 147, 60, 30), "" + MaxBackStiffVal);
                GUI.Box(new Rect(ValueBoxX, 187, 60, 30), "" + MinBackStiffVal);
                GUI.Box(new Rect(ValueBoxX, 317, 60, 30), "" + MaxFrontStiffVal);
                GUI.Box(new Rect(ValueBoxX, 357, 60, 30), "" + MinFrontStiffVal);
                GUI.Box(new Rect(ValueBoxX, 397, 60, 30), "" + FrontStiffVal);
                GUI.Box(new Rect(ValueBoxX, 227, 60, 30), "" + BackStiffVal);



                GUI.Label(new Rect(width, 450, 410, 40), "Performance Settings");


                // Switches to the suspension page; the tuning rows and their buttons are not drawn
                // while SettingsShow is false.
                if (GUI.Button(new Rect(SettingsButtonX, 680, size, 30), "More Settings", "UIButtons"))
                {
                    SettingsShow = false;
                    MoreSettings = true;
                }
            }

            if (MoreSettings == true)
            {
                GUI.Label(new Rect(width, 95, 410, 40), "More Settings");

                GUI.Box(new Rect(width, 147, size, 30), "Suspension");
                GUI.Box(new Rect(width, 187, size, 30), "Wheel Position");

                GUI.Box(new Rect(width, 227, size, 30), "Front Camber ");
                GUI.Box(new Rect(width, 267, size, 30), "Rear Camber ");

                // Suspension slides within 0.21 to 0.8, and Update applies it to the wheels each
                // frame.
                SuspensionVal = GUI.HorizontalSlider(new Rect(SliderX, 155, SliderWidth, 30), SuspensionVal, 0.21f, 0.8f);
                // The left end is 0.23 and the right end is -0.13, so dragging to the right lowers
                // Center.
                Center = GUI.HorizontalSlider(new Rect(SliderX, 195, SliderWidth, 30), Center, 0.23f, -0.13f);
                // Both cambers slide within -10 to 24; they are stored in fields here and saved in
                // Back.
                CamberF = GUI.HorizontalSlider(new Rect(SliderX, 235, SliderWidth, 30), CamberF, -10f, 24f);
                CamberR = GUI.HorizontalSlider(new Rect(SliderX, 275, SliderWidth, 30), CamberR, -10f, 24f);

                GUI.Box(new Rect(ValueBoxX, 147, 60, 30), "" + SuspensionVal);
                GUI.Box(new Rect(ValueBoxX, 187, 60, 30), "" + Center);
                GUI.Box(new Rect(ValueBoxX, 227, 60, 30), "" + CamberF);
                GUI.Box(new Rect(ValueBoxX, 267, 60, 30), "" + CamberR);

                // These two buttons use the skin's default button style, since no style name is
                // passed.
                if (GUI.Button(new Rect(width, 317, size, 30), "Reset Suspension"))
                {
                    ResetSusp();

                }

                if (GUI.Button(new Rect(width, 357, size, 30), "Reset All"))
                {
                    ResetAll();
                }

                // Returns to the tuning page; the suspension controls are hidden again.
                if (GUI.Button(new Rect(SettingsButtonX, 450, size, 30), "Tuner Settings", "UIButtons"))
                {
                    SettingsShow = true;
                    MoreSettings = false;
                }
            }




            GUI.skin = theSkin;
        }
   }

    /// <summary>
    /// Waits WT seconds of scaled game time, then hides the message; while Time.timeScale is 0 the
    /// WaitForSeconds does not complete.
    /// </summary>
    private IEnumerator NotEnoughFunction(float WT = 2.0f)
    {
        yield return new WaitForSeconds(WT);
        NotEnough = false;
    }
}
