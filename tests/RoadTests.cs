/*
 * Checks driving on the road. The constructor starts a fresh run, selects the Pickup and leaves
 * the garage. Each test then sends messages, axis values, keys and waits as console commands and
 * reads the objects that moved.
 */
using UnityEngine;
using Xunit;

/// <summary>The road's jobs, one test each, on the road that the free car leaves for.</summary>
public class RoadTests : Play
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from its own launch.
    /// </summary>
    public RoadTests()
    {
        Launch();
        Press("Next");
        Press("Exit Garage");
    }

    [Fact]
    public void TheButtonDrivenCarDrivesBrakesCoastsAndTurns()
    {
        var car = Get<CARSCRIPTL>("Car");
        // After one second of driving the rpm is 20, and braking for 0.08 s drops it to 15.
        Run("send Car Drive");
        Run("wait 1");
        Assert.Equal(20, car.rpm);
        Assert.True(car.transform.position.z > 10);
        Assert.True(Active("RedLights") && !Active("BrakeLights"));

        Run("send Car Braking");
        Run("wait 0.08");
        Assert.Equal(15, car.rpm);
        Assert.True(Active("BrakeLights"));

        Run("send Car NotDriving");
        Run("wait 0.1");
        // Coasting for 0.1 s gives 15 - 0.03 - 5 × 0.06 = 14.67, compared to three decimals.
        Assert.Equal(15 - 0.03f - 5 * 0.06f, car.rpm, 3);
        Assert.False(Active("BrakeLights"));

        // Turning left for 0.88 s makes the car face -x. The full right axis for the same time
        // turns it back to +z.
        Run("send Car Left");
        Run("wait 0.88");
        Assert.Equal(-1, car.transform.forward.x, 3);
        Run("send Car LeftOFF");
        Assert.Equal(-1, car.transform.forward.x, 3);

        Run("axis Horizontal 1");
        Run("wait 0.88");
        Assert.Equal(1, car.transform.forward.z, 3);
    }

    [Fact]
    public void TheBuggySteersItsFrontTyresAndSpinsThemAll()
    {
        // The front collider steers 30 degrees, and sin 30 = 0.50 and cos 30 = 0.87 give the tyre
        // directions, mirrored on the right.
        Run("axis Horizontal 1");
        Assert.Equal(30, Get<WheelCollider>("BuggyFL").steerAngle);
        Assert.Equal("(0.50, 0.00, 0.87)", Get<Transform>("TireFL").forward.ToString());
        Assert.Equal("(-0.50, 0.00, 0.87)", Get<Transform>("TireFR").forward.ToString());
        Run("axis Horizontal 0");
        Assert.Equal("(0.00, 0.00, 1.00)", Get<Transform>("TireFL").forward.ToString());

        // A collider rpm of 100 tips the tyre's forward up by about 12 degrees, since sin 12 is
        // about 0.21.
        Run("set BuggyBL WheelCollider rpm 100");
        Assert.Equal("(0.00, 0.21, 0.98)", Get<Transform>("TireBL").forward.ToString());
    }

    [Fact]
    public void WAndFireTogetherSpinTheBurnoutUpAndItRunsDown()
    {
        var burnout = Get<BurnoutScript>("Burnout");
        Run("down w Fire1");
        Run("wait 0.18");
        Assert.Equal(1, burnout.speedUp, 3);
        Assert.Equal(0, burnout.WheelBR.forward.x, 3);
        Assert.True(burnout.WheelBR.forward.y < 0);
        // Releasing Fire1 drops speedUp to 0.9 at once, and it reaches 0 within 0.2 s.
        Run("up Fire1");
        Assert.Equal(0.9f, burnout.speedUp, 3);
        Run("wait 0.2");
        Assert.Equal(0, burnout.speedUp);
    }

    [Fact]
    public void HydraulicsRaiseOnePairAndReleaseDropsAll()
    {
        // l raises the front pair to 0.6, k moves the raise to the back pair, and releasing l
        // drops them.
        Run("down l");
        Assert.Equal(0.6f, Get<WheelCollider>("LowriderFR").suspensionDistance);
        Assert.Equal(0.6f, Get<WheelCollider>("LowriderFL").suspensionDistance);
        Assert.Equal(0.2f, Get<WheelCollider>("LowriderBR").suspensionDistance);
        Run("down k");
        Assert.Equal(0.2f, Get<WheelCollider>("LowriderFR").suspensionDistance);
        Assert.Equal(0.6f, Get<WheelCollider>("LowriderBL").suspensionDistance);
        Run("up l");
        Assert.Equal(0.2f, Get<WheelCollider>("LowriderBL").suspensionDistance);
    }

    [Fact]
    public void EachClickOnTheTestButtonCountsOnce()
    {
        // Press runs one frame per click, so yo2 after two presses means each click counted once.
        Assert.True(Shows("yo0"));
        Press("GuiTestButton");
        Press("GuiTestButton");
        Assert.True(Shows("yo2"));
    }
}
