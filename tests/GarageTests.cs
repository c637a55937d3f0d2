/*
 * Drives the garage screens through Play's helpers, one scenario per test. Each test launches a
 * run with chosen prefs, clicks drawn buttons by their text and row, and checks labels, scene
 * objects, components and stored prefs. Restart saves the prefs and starts a new run, which shows
 * that purchases and settings survive. A fresh run opens on the Coupe, which costs $3000, and Next
 * reaches the Pickup, which starts owned and built.
 */
using UnityEngine;
using Xunit;

/// <summary>The garage's jobs, one test each.</summary>
public class GarageTests : Play
{
    [Fact]
    public void BuyingACarIsConfirmedOrCancelledAndLasts()
    {
        // With 5000 in the bank, answering No leaves both the money and the BUY button untouched.
        Launch("Money=5000");
        Press("BUY Coupe $3000");
        Press("No");
        Assert.Equal(5000, Money);
        Assert.True(Shows("BUY Coupe $3000"));

        // BuyCoupe answers Yes, so 5000 - 3000 = 2000 is left, and the owned car's menu replaces
        // the BUY button.
        BuyCoupe();
        Assert.Equal(2000, Money);
        Assert.True(Shows("BANK $2000"));
        foreach (var item in new[] { "Customization", "Tuning", "Paint", "Build", "Exit Garage" })
            Assert.True(Shows(item), item);

        // The Coupe is still owned after the restart, so the purchase came back from the saved
        // prefs.
        Restart();
        Assert.True(Shows("Exit Garage"));
        Assert.False(Shows("BUY Coupe $3000"));
    }

    [Fact]
    public void NextAndPreviousBrowseTheVehiclesRoundAndRound()
    {
        Launch();
        // Next from the Coupe selects the Pickup, a second Next returns to the Coupe, and Previous
        // steps back to the Pickup.
        Press("Next");
        Assert.True(Shows("Name: Pickup"));
        Assert.False(Active("Coupe"));
        Press("Next");
        Assert.True(Shows("Name: Coupe"));
        Assert.False(Active("Pickup"));
        Press("Previous");
        Assert.True(Shows("Name: Pickup"));
    }

    [Fact]
    public void TheEngineOfABuiltCarStartsAndStops()
    {
        Launch();
        // The Pickup is built from the start, so its engine buttons appear without any building.
        Press("Next");
        Press("Start Engine");
        Assert.True(Get<RCC_CarControllerV3>("Pickup").engineRunning);
        Press("Kill Engine");
        Assert.False(Get<RCC_CarControllerV3>("Pickup").engineRunning);
        Assert.True(Shows("Start Engine"));
    }

    [Fact]
    public void ABuiltCarLeavesForTheRoadAndIsKept()
    {
        Launch();
        Press("Next");
        // Leaving the garage puts an object named Car in the scene, removes the Coupe and hides
        // the Pickup. It also enables the Pickup's drift and keep-on-load components, frees its
        // rigidbody and stores it as vehicle 1.
        Press("Exit Garage");
        Assert.NotNull(Engine.Find("Car"));
        Assert.Null(Engine.Find("Coupe"));
        Assert.False(Active("Pickup"));
        Assert.True(Get<DriftPointsScript>("Pickup").enabled);
        Assert.True(Get<DontDestroyOnLoad>("Pickup").enabled);
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("Pickup").constraints);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedVehicle"));
    }

    [Fact]
    public void TheCarIsReadyOnceAllSixPartsAreBought()
    {
        Launch("Money=5000");
        BuyCoupe();
        Press("Build");
        // Each of the first five parts is bought at level 1, one "+" from level 0, and the car
        // stays not ready until the sixth.
        foreach (var row in new[] { GearBoxRow, BatteryRow, FuelTankRow, AirFilterRow, SparkPlugRow })
        {
            Press("+", row);
            Press("Buy", row);
            Assert.True(Shows("Car Not Ready"));
        }
        // The engine is bought last for $500. The car left 2000, and 800 remains, so the other
        // five parts cost 700 together.
        Press("+", EngineRow);
        Assert.True(Shows("$500"));
        Press("Buy", EngineRow);
        Assert.True(Shows("Car Ready"));
        Assert.True(Shows("Engine I4(180 HP)"));
        Assert.Equal(800, Money);
        Assert.Equal(1, PlayerPrefs.GetInt("Bldchk2C"));

        Press("BACK");
        Assert.True(Shows("Start Engine"));
        Restart();
        Assert.True(Get<VehicleBuildScript>("Coupe").CarIsBuilt);
    }

    [Fact]
    public void TuningUpgradesAndSetsTheCarAndPassesItsStatsOn()
    {
        Launch("Money=5000");
        Press("Next");
        Press("Tuning");
        // Here the three upgrades cost 500, 400 and 300, and the downgrade refunds nothing, so
        // 3800 remains.
        Press("Upgrade", 510);
        Press("Upgrade", 570);
        Press("Upgrade", 630);
        Press("Downgrade", 630);
        Assert.Equal(5000 - 500 - 400 - 300, Money);
        Assert.True(Shows("Engine Speed 340"));
        Assert.True(Shows("Brake Torque 1500"));
        Assert.True(Shows("Engine Torque 300"));

        var tuning = Get<TunningScript>("Pickup");
        // The slider starts at x 223 and is 218 wide, so a quarter click lands at x 277.5, y 170
        // and sets the rear stiffness to 0.6.
        Slide(223, 155, 0.25f);
        Assert.Equal(0.6f, tuning.MaxBackStiffVal, 3);
        Press("More Settings");
        Slide(223, 155, 0.5f);
        Assert.True(Shows("0.505"));
        Press("Reset Suspension");
        Assert.True(Shows("0.3"));
        Slide(223, 235, 0.5f);
        Press("Tuner Settings");
        Press("BACK");

        // Going BACK passes the tuned stats to the car controller.
        var controller = Get<RCC_CarControllerV3>("Pickup");
        Assert.Equal(340, controller.maxspeed);
        Assert.Equal(1500, controller.brakeTorque);
        Assert.Equal(300, controller.engineTorque);
        Assert.True(Shows("Tuning"));

        // After the restart the slider values and the engine level are read back from prefs, and
        // Reset All returns the rear stiffness to 1.
        Restart();
        Press("Next");
        tuning = Get<TunningScript>("Pickup");
        Assert.Equal(0.6f, tuning.MaxBackStiffVal, 3);
        Assert.Equal(7f, tuning.CamberF, 3);
        Assert.Equal(1, tuning.EngineVal);
        Press("Tuning");
        Press("More Settings");
        Press("Reset All");
        Assert.Equal(1f, tuning.MaxBackStiffVal);
    }

    [Fact]
    public void PaintSwitchesFinishesAndTheRainMap()
    {
        Launch();
        Press("Next");
        // Row 133 cycles the body finish and row 191 cycles the rims, which reach Chrome after two
        // presses.
        Press("Paint");
        Assert.True(Active("PickupPaintHolder"));
        Press(">", 133);
        Assert.True(Shows("Body: Matte"));
        Press(">", 191);
        Press(">", 191);
        Assert.True(Shows("Rims: Chrome"));
        Assert.Equal("Standard _Glossiness=0", Get<Renderer>("PickupBody").sharedMaterial.ToString());

        // Setting UseRain through a console command swaps the rain normal map onto the body and
        // rims, and clearing it puts the no-bump map back.
        Run("set Pickup PaintScript UseRain True");
        Assert.Contains("_BumpMap=RainNormal", Get<Renderer>("PickupBody").sharedMaterial.ToString());
        Assert.Equal("Reflective/Bumped Diffuse _Glossiness=0 _BumpMap=RainNormal",
            Get<Renderer>("PickupRims").sharedMaterial.ToString());
        Run("set Pickup PaintScript UseRain False");
        Assert.Contains("_BumpMap=NoBumpMap", Get<Renderer>("PickupRims").sharedMaterial.ToString());

        Press("BACK");
        Assert.False(Active("PickupPaintHolder"));
        // After BACK hides the paint holder, the chosen finishes are read from prefs as 2 and 3.
        Assert.Equal(2, PlayerPrefs.GetInt("colprefawP"));
        Assert.Equal(3, PlayerPrefs.GetInt("colprefzP"));
    }

    [Fact]
    public void CustomizingBuysPartsAndBackPutsTheOwnedSetBack()
    {
        // Each of the seven part rows is stepped once and bought, then row 667 buys hydraulics.
        // The total is 150×3 + 400 + 250×2 + 200 + 1000 = 2550, which leaves 2450.
        Launch("Money=5000");
        Press("Next");
        Press("Customization");
        foreach (var row in new float[] { 71, 157, 243, 328, 414, 497, 583 })
        {
            Press(">", row);
            Press("Buy", row);
        }
        Press("Buy", 667);
        Assert.Equal(5000 - 150 * 3 - 400 - 250 * 2 - 200 - 1000, Money);
        Assert.True(Get<Hydraulics>("Pickup").enabled);
        foreach (var part in new[] { "FrontBumper", "RearBumper", "WheelFR", "WheelBL", "Spoiler", "Skirt", "Underglow", "Extra" })
            Assert.True(Active("Pickup" + part + "1") && !Active("Pickup" + part + "0"), part);

        // Stepping the bumper and wheel rows previews unbought pieces, and BACK must swap the
        // bought ones back in.
        Press(">", 71);
        Press(">", 243);
        Assert.True(Active("PickupFrontBumper0"));
        Press("BACK");
        Assert.True(Active("PickupFrontBumper1") && !Active("PickupFrontBumper0"));
        Assert.True(Active("PickupWheelFL1") && !Active("PickupWheelFL0"));
        Assert.True(Shows("Customization"));
    }

    [Fact]
    public void TheFreeCarIsBoughtAndBuiltWithoutPaying()
    {
        // With only 300 in the bank, selecting the Pickup owns and builds it at no cost.
        Launch("Money=300");
        Press("Next");
        Assert.True(Shows("Exit Garage"));
        Assert.True(Shows("Start Engine"));
        Assert.Equal(300, Money);
        Assert.Equal(1, PlayerPrefs.GetInt("CrprefP"));
        Assert.Equal(1, PlayerPrefs.GetInt("Bldchk2P"));
        Assert.Equal("V6Sound", Get<RCC_CarControllerV3>("Pickup").engineClip.name);

        Press("Build");
        // The battery costs 200, and after a restart the screen still shows Battery2 with 100
        // left.
        Press("+", BatteryRow);
        Press("Buy", BatteryRow);
        Restart();
        Press("Next");
        Press("Build");
        Assert.True(Shows("Battery2"));
        Assert.Equal(100, Money);
    }

    [Fact]
    public void HelpOpensAndCloseHidesIt()
    {
        Launch();
        Assert.False(Active("HelpPanel"));
        Press("Help");
        Assert.True(Active("HelpPanel"));
        // The Close message goes straight to the Help object rather than through a click.
        Run("send Help Close");
        Assert.False(Active("HelpPanel"));
    }
}
