/*
 * Creates every object of a scene in code; the GameObject constructor and AddComponent register
 * them with Engine, so the next RunFrame wakes them. Build picks the garage for index 0 and the
 * road for any other index, and Engine.BuildScene calls it after a pending LoadScene. Garage makes
 * one shared DataHolder and VehicleSelection, then two cars through Car. Car puts all the garage
 * components on one object, cross-links them, and derives every prefs key from the car's id. Only
 * the first car is left active, so the selection starts on it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes, built in code as the editor would lay them out: each object with its components in
/// the order that their Awake needs, and their fields set as the inspector sets them. The art is
/// blank named placeholders.
/// </summary>
public static class Scenes
{
    public static void Build(int index)
    {
        // Any index other than 0, not only 1, builds the road.
        if (index == 0) Garage();
        else Road();
    }

    static WheelCollider Wheel(string name) => new GameObject(name).AddComponent<WheelCollider>();

    static Texture[] Textures(string name, int count) =>
        Enumerable.Range(0, count).Select(i => new Texture(name + i)).ToArray();

    /// <summary>Scene 0: the Coupe to buy, the free Pickup, their selection and help.</summary>
    static void Garage()
    {
        var data = new GameObject("Data").AddComponent<DataHolder>();
        // The names, speeds and sounds set here line up by index: index 2 is "V6", speed 250 and
        // the clip "V6Sound", which is built from the name.
        data.EngineNames = new List<string> { "None", "I4", "V6", "V8" };
        data.EngineSpeeds = new[] { 0, 180, 250, 320 };
        data.EngineSounds = data.EngineNames.Select(engine => new AudioClip(engine + "Sound")).ToArray();
        // There are three textures for each of the five parts whose levels in Car run 0 to 2, and
        // four for the engine, whose levels there run 0 to 3.
        data.Batterybtn = Textures("Battery", 3);
        data.RBHbtn = Textures("SparkPlug", 3);
        data.FBHbtn = Textures("AirFilter", 3);
        data.GearBbtn = Textures("GearBox", 3);
        data.Skrtbtn = Textures("FuelTank", 3);
        data.Whlbtn = Textures("Engine", 4);

        var selection = new GameObject("Selection").AddComponent<VehicleSelection>();
        // The Coupe costs 3000 and has engine levels 0 to 3; the Pickup costs 0, is marked free
        // and has no level 1.
        var coupe = Car("Coupe", "C", 3000, new[] { 0, 1, 2, 3 }, false, data, selection);
        var pickup = Car("Pickup", "P", 0, new[] { 0, 2, 3 }, true, data, selection);
        // VehicleSelection only toggles objects in GoNext and GoPrevious, so the starting state is
        // set here: the Pickup is hidden, and the Coupe, Vehicles[0], matches the default
        // selection 0.
        pickup.SetActive(false);
        // The array order is the selection index and the order GoNext wraps through.
        selection.Vehicles = new[] { coupe, pickup };

        var help = new GameObject("Help").AddComponent<HelpInfo>();
        help.HelpObj = new GameObject("HelpPanel");
        help.LabelW = 1200;
        help.SizeGUI = 30;
    }

    static GameObject Car(string name, string id, int cost, int[] engineLevels, bool free, DataHolder data,
        VehicleSelection selection)
    {
        // One skin and one Equipped texture are shared by all of this car's menu components.
        var skin = new GUISkin(name + "Skin");
        var equipped = new Texture("Equipped");
        var wheels = new[] { "FR", "FL", "BR", "BL" }.Select(w => Wheel(name + w)).ToArray();
        // On the Coupe, Parts("Spoiler") gives CoupeSpoiler0 and CoupeSpoiler1; the price arrays
        // for these parts below also have two entries.
        GameObject[] Parts(string part) => new[] { new GameObject(name + part + "0"), new GameObject(name + part + "1") };

        var car = new GameObject(name);
        var rb = car.AddComponent<Rigidbody>();
        rb.constraints = RigidbodyConstraints.FreezeAll;
        // Engine.RunFrame calls Awake, Start, Update and OnGUI in the order the components were
        // added, so reordering these lines changes the order in which the car's scripts run.
        var controller = car.AddComponent<RCC_CarControllerV3>();
        var build = car.AddComponent<VehicleBuildScript>();
        var menu = car.AddComponent<MainMenu>();
        var tuneData = car.AddComponent<TuneDataReciever>();
        var custom = car.AddComponent<CustomizationScript>();
        var tuning = car.AddComponent<TunningScript>();
        var paint = car.AddComponent<PaintScript>();
        var status = car.AddComponent<VehicleStatus>();
        var hydraulics = car.AddComponent<Hydraulics>();
        var drift = car.AddComponent<DriftPointsScript>();
        var keep = car.AddComponent<DontDestroyOnLoad>();

        build.theSkin = skin;
        build.GearBoxAvailable = build.BatteryAvailable = build.CustomsAvailable = true;
        // Chained assignment gives all five fields one shared array, so changing an element
        // through one field changes it for all; the price arrays below are shared the same way.
        build.Battery = build.SparkPlug = build.AirFilter = build.GearBox = build.FuelTank = new[] { 0, 1, 2 };
        build.Engine = engineLevels;
        build.SparkPlugPrice = build.AirFilterPrice = build.BatteryPrice = build.FuelTankPrice = new[] { 0, 100, 200 };
        build.GearBoxPrice = new[] { 0, 300, 600 };
        // The price is 500 per engine level: the Coupe's {0,1,2,3} gives {0,500,1000,1500}, and
        // the Pickup's {0,2,3} gives {0,1000,1500}.
        build.EnginePrice = engineLevels.Select(engine => engine * 500).ToArray();
        build.btnTexture = equipped;
        build.DataHolderScript = data;
        build.TuneDataScript = tuneData;
        build.UniquePref = id;
        // The build and customization scripts both get "SpentOnCar" plus the id, e.g. SpentOnCarC
        // for the Coupe, so they are handed the same pref key.
        build.SpentOnCarPref = "SpentOnCar" + id;
        build.FreeCar = free;

        menu.theSkin = skin;
        menu.MenuGUI = true;
        menu.rb = rb;
        menu.PaintS = paint;
        menu.script = custom;
        menu.TuningScript = tuning;
        menu.DPS = drift;
        menu.DontDestroyScript = keep;
        menu.RCC_Cont = controller;
        menu.VSelect = selection;
        menu.BuildScript = build;
        menu.VehicleCost = cost;
        menu.UniquePref = id;
        menu.CarSaleValue = "CarSale" + id;
        menu.vehiclename = name;

        tuneData.TunningS = tuning;
        tuneData.MainMenuScript = menu;
        tuneData.DataHS = data;
        tuneData.VBS = build;

        custom.theSkin = skin;
        custom.Extrabtn = new Texture("Extra");
        custom.RBHbtn = new Texture("RearBumper");
        custom.FBHbtn = new Texture("FrontBumper");
        custom.Spolbtn = new Texture("Spoiler");
        custom.Undrbtn = new Texture("Underglow");
        custom.Skrtbtn = new Texture("Skirt");
        custom.Whlbtn = new Texture("Wheels");
        custom.Hydrobtn = new Texture("Hydraulics");
        custom.Wheelsfr = Parts("WheelFR");
        custom.Wheelsfl = Parts("WheelFL");
        custom.Wheelsbr = Parts("WheelBR");
        custom.Wheelsbl = Parts("WheelBL");
        // An empty array rather than null: this car has no body kits.
        custom.BodyKits = new GameObject[0];
        custom.Extra = Parts("Extra");
        custom.Rbump = Parts("RearBumper");
        custom.Fbump = Parts("FrontBumper");
        custom.Spoiler = Parts("Spoiler");
        custom.Underglow = Parts("Underglow");
        custom.Skirt = Parts("Skirt");
        custom.RbumpPrice = custom.FbumpPrice = custom.SkirtPrice = new[] { 0, 150 };
        custom.SpoilerPrice = custom.ExtraPrice = new[] { 0, 250 };
        custom.WheelsPrice = new[] { 0, 400 };
        custom.UnderglowPrice = new[] { 0, 200 };
        custom.HydraulicsPrice = 1000;
        custom.CustomsAvailable = true;
        custom.UniquePrefID = id;
        custom.HydraulicsPref = "Hydraulics" + id;
        custom.SpentOnCarPref = "SpentOnCar" + id;
        custom.btnTexture = equipped;
        custom.MainMenuScript = menu;
        custom.VehicleStatusScript = status;

        tuning.theSkin = skin;
        tuning.Engine = new[] { 200f, 340f, 380f };
        tuning.Brakes = new[] { 1000f, 1500f, 2000f };
        tuning.Torque = new[] { 300f, 400f, 500f };
        tuning.EnginePrice = new[] { 500, 800 };
        tuning.BrakePrice = new[] { 400, 600 };
        tuning.TorquePrice = new[] { 300, 500 };
        tuning.UniquePrefTuning = id;
        tuning.MaxBackStiffDefault = tuning.MaxFrontStiffDefault = 1f;
        tuning.MinBackStiffDefault = tuning.MinFrontStiffDefault = 0.5f;
        tuning.FrontStiffDefault = tuning.BackStiffDefault = 1.5f;
        tuning.SuspensionValDefault = 0.3f;
        tuning.MainMenuScript = menu;
        tuning.CustomS = custom;
        tuning.RController = controller;
        // The same four colliders, in FR, FL, BR, BL order, also go to Hydraulics below, so both
        // scripts hold the same wheels.
        tuning.FR = wheels[0];
        tuning.FL = wheels[1];
        tuning.BR = wheels[2];
        tuning.BL = wheels[3];
        tuning.TunerS = tuneData;

        paint.theSkin = skin;
        paint.MainMenuScript = menu;
        paint.PrefNo = id;
        paint.PaintHolder = new GameObject(name + "PaintHolder");
        paint.renderer = new GameObject(name + "Body").AddComponent<Renderer>();
        paint.renderer2 = new GameObject(name + "Rims").AddComponent<Renderer>();
        paint.rainNorm = new Texture("RainNormal");
        paint.noBumpMap = new Texture("NoBumpMap");

        status.HydraulicsScript = hydraulics;
        // Disabled at build: Awake still runs in the first frame, but OnEnable and Start wait
        // until HydraulicsEnabler sets enabled, which calls OnEnable at once.
        hydraulics.enabled = false;
        hydraulics.HydraulicsValue = 0.6f;
        hydraulics.HydraulicsValueDefualt = 0.3f;
        hydraulics.FR = wheels[0];
        hydraulics.FL = wheels[1];
        hydraulics.BR = wheels[2];
        hydraulics.BL = wheels[3];

        // Only the free car gets FreeCarData; it is added last, so it wakes after every other
        // component on the car.
        if (free) car.AddComponent<FreeCarData>().TuneDataScript = tuneData;
        return car;
    }

    /// <summary>Scene 1: the road, with the car that left the garage kept beside it.</summary>
    static void Road()
    {
        // These objects are made when the pending scene is built at the end of a frame, after
        // every unkept object has been dropped, and they wake in the next frame.
        var car = new GameObject("Car").AddComponent<CARSCRIPTL>();
        car.RedLights = new GameObject("RedLights");
        car.BrakeLights = new GameObject("BrakeLights");
        car.rb = car.gameObject.AddComponent<Rigidbody>();
        car.Multiplier = 0.5f;
        car.BrakeMultiplier = 1f;
        car.StopMultiplier = 1f;
        car.HighestSpeed = 20f;
        car.TurningValue = 1;

        var buggy = new GameObject("Buggy").AddComponent<vehcl>();
        buggy.Tires = new[] { "TireBL", "TireBR", "TireFL", "TireFR" }.Select(t => new GameObject(t).transform).ToArray();
        buggy.FR = Wheel("BuggyFR");
        buggy.FL = Wheel("BuggyFL");
        buggy.BR = Wheel("BuggyBR");
        buggy.BL = Wheel("BuggyBL");
        buggy.MotorForce = 100f;
        buggy.Steerforce = 30f;
        buggy.rb = buggy.gameObject.AddComponent<Rigidbody>();

        var burnout = new GameObject("Burnout").AddComponent<BurnoutScript>();
        burnout.WheelBR = new GameObject("BurnWheelBR").transform;
        burnout.WheelBL = new GameObject("BurnWheelBL").transform;

        var lowrider = new GameObject("Lowrider").AddComponent<Hydraulics>();
        lowrider.FR = Wheel("LowriderFR");
        lowrider.FL = Wheel("LowriderFL");
        lowrider.BR = Wheel("LowriderBR");
        lowrider.BL = Wheel("LowriderBL");
        lowrider.HydraulicsValue = 0.6f;
        lowrider.HydraulicsValueDefualt = 0.2f;

        new GameObject("GuiTest").AddComponent<guitest>().btn1 = new Texture("GuiTestButton");
    }
}
