/*
 * Covers the limits that the garage relies on: refusals for lack of money, a built flag that
 * doesn't match the stored parts, per-car purchases, arrow ends, upgrade ends and what the engine
 * level passes to the controller. Tests that depend on persistence restart the run.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and error paths that the garage's jobs rest on.</summary>
public class RulesTests : Play
{
    [Fact]
    public void NothingIsBoughtWithoutTheMoney()
    {
        Launch("Money=100");
        // AssertRefused checks the warning, that it goes after 2 s, and that the money and the
        // button stay. 100 pays for none of these purchases.
        AssertRefused("BUY Coupe $3000");

        Press("Next");
        Press("Build");
        Press("+", EngineRow);
        AssertRefused("Buy", EngineRow);
        Press("BACK");

        Press("Tuning");
        AssertRefused("Upgrade", 510);
        Press("BACK");

        Press("Customization");
        Press(">", 71);
        AssertRefused("Buy", 71);
        AssertRefused("Buy", 667);
        Assert.False(Get<Hydraulics>("Pickup").enabled);
    }

    [Fact]
    public void AStoredBuiltFlagWithAMissingPartIsClearedAndTheCarStays()
    {
        // The Coupe is stored as owned and built but has only five part keys, so the built flag is
        // cleared on load.
        Launch("CrprefC=1", "Bldchk2C=1", "spkrlC=1", "airflC=1", "grbx2C=1", "engsC=1", "bttrsC=1");
        Assert.False(Get<VehicleBuildScript>("Coupe").CarIsBuilt);
        Assert.Equal(0, PlayerPrefs.GetInt("Bldchk2C"));

        // Exit Garage is refused with a warning, and both the Coupe and the Data object stay.
        Press("Exit Garage");
        Assert.True(Shows("Vehicle Needs Checking"));
        Assert.True(Active("Coupe"));
        Assert.NotNull(Engine.Find("Data"));
    }

    [Fact]
    public void EachCarKeepsItsOwnPurchasesAndSettings()
    {
        Launch("Money=5000");
        Press("Next");
        Press("Customization");
        Press(">", 71);
        Press("Buy", 71);
        Press("BACK");
        Press("Paint");
        Press(">", 133);
        Press("BACK");

        Press("Previous");
        BuyCoupe();
        Press("Paint");
        // The Coupe shows Gloss although the Pickup was made Matte, so paint is kept per car.
        Assert.True(Shows("Body: Gloss"));
        Press("BACK");
        Restart();
        Assert.True(Active("CoupeFrontBumper0") && !Active("CoupeFrontBumper1"));
        Press("Next");
        Assert.True(Active("PickupFrontBumper1") && !Active("PickupFrontBumper0"));
        Press("Paint");
        Assert.True(Shows("Body: Matte"));
    }

    [Fact]
    public void PreviewArrowsStopAtTheFirstItemAndWrapFromTheLast()
    {
        Launch();
        Press("Next");
        Press("Build");
        var build = Get<VehicleBuildScript>("Pickup");
        // Minus at level 0 stays at 0, and three pluses return to 0, so the fuel tank cycles
        // through levels 0, 1 and 2.
        Press("-", FuelTankRow);
        Press("-", FuelTankRow);
        Assert.Equal(0, build.FuelTankVal);
        Press("+", FuelTankRow);
        Press("+", FuelTankRow);
        Press("+", FuelTankRow);
        Assert.Equal(0, build.FuelTankVal);
        Assert.True(Shows("FuelTank0"));
        Press("BACK");

        Press("Customization");
        var custom = Get<CustomizationScript>("Pickup");
        // The skirt wraps after two steps, going 0, 1, 0.
        Press("<", 414);
        Assert.Equal(0, custom.SkirtVal);
        Press(">", 414);
        Press(">", 414);
        Assert.Equal(0, custom.SkirtVal);
        Assert.True(Active("PickupSkirt0") && !Active("PickupSkirt1"));
    }

    [Fact]
    public void EveryUpgradeIsPaidUpToTheTopAndTheEndsAreShown()
    {
        // With the brake flag stored, the brake upgrade costs $600, which 300 can't pay, so the
        // level stays at 1.
        Launch("Money=300", "ENGS3aP=1");
        Press("Next");
        Press("Tuning");
        Assert.True(Shows("Brakes $600"));
        AssertRefused("Upgrade", 570);
        Assert.Equal(1, Get<TunningScript>("Pickup").BrakesVal);

        // With all three flags stored the upgrades cost 800, 600 and 500 and leave 100, and one
        // step tops each row.
        Launch("Money=2000", "ENGS3P=1", "ENGS3aP=1", "ENGS3sP=1");
        Press("Next");
        Press("Tuning");
        Press("Upgrade", 510);
        Press("Upgrade", 570);
        Press("Upgrade", 630);
        Assert.Equal(2000 - 800 - 600 - 500, Money);
        Assert.Equal(3, Count("Fully Upgraded"));
        Assert.False(Shows("Upgrade"));

        // Two downgrades take each row from its top to its bottom.
        foreach (var row in new float[] { 510, 570, 630 })
        {
            Press("Downgrade", row);
            Press("Downgrade", row);
        }
        Assert.Equal(3, Count("Fully Downgraded"));
        Assert.False(Shows("Downgrade"));
    }

    [Fact]
    public void PaintAndPartsComeBackOnTheNextRun()
    {
        Launch("Money=5000");
        Press("Next");
        Press("Paint");
        Press(">", 191);
        Press(">", 191);
        // The rims finish and the rain flag are both set before BACK and must both come back after
        // the restart.
        Run("set Pickup PaintScript UseRain True");
        Press("BACK");

        Restart();
        Press("Next");
        Press("Paint");
        Assert.True(Shows("Rims: Chrome"));
        Assert.Contains("_BumpMap=RainNormal", Get<Renderer>("PickupBody").sharedMaterial.ToString());
        Assert.Contains("_BumpMap=RainNormal", Get<Renderer>("PickupRims").sharedMaterial.ToString());
    }

    [Fact]
    public void BuyingAnEnginePassesThatEngineToTheController()
    {
        Launch("Money=5000");
        Press("Next");
        Press("Build");
        // One step up from the Pickup's V6 gives a top speed of 320 and the V8 sound.
        Press("+", EngineRow);
        Press("Buy", EngineRow);
        var controller = Get<RCC_CarControllerV3>("Pickup");
        Assert.Equal(320, controller.maxspeed);
        Assert.Equal("V8Sound", controller.engineClip.name);
    }

    [Fact]
    public void TheEngineLabelFollowsTheLevelsMapping()
    {
        Launch();
        Press("Next");
        Press("Build");
        Assert.True(Shows("Engine V6(250 HP)"));
        // One step down from the V6 shows None with 0 HP.
        Press("-", EngineRow);
        Assert.True(Shows("Engine None(0 HP)"));
        Press("+", EngineRow);
        Assert.True(Shows("Engine V6(250 HP)"));
    }

    [Fact]
    public void BackFromBuildLeavesTheEngineOfACarBuiltThisRunRunning()
    {
        Launch("Money=5000");
        BuyCoupe();
        Press("Build");
        BuildCoupe();
        Press("BACK");
        Press("Start Engine");
        // A Build visit and BACK must not stop an engine that was started after building this run.
        Press("Build");
        Press("BACK");
        Assert.True(Get<RCC_CarControllerV3>("Coupe").engineRunning);
    }
}
