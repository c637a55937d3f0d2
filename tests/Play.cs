using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the scenes as example/ builds them and drives them as a player does: clicks on the
/// buttons that the screens draw, keys, UI messages and frames.
/// </summary>
public abstract class Play : IDisposable
{
    readonly string prefsFile = Path.GetTempFileName();

    protected const float EngineRow = 105, GearBoxRow = 226, BatteryRow = 346, FuelTankRow = 469,
        AirFilterRow = 588, SparkPlugRow = 710;

    /// <summary>A first run, with these key=value lines in the prefs file.</summary>
    protected void Launch(params string[] prefs)
    {
        File.WriteAllLines(prefsFile, prefs);
        Program.Start(prefsFile);
    }

    /// <summary>The prefs saved at the end of a run, and the next run started with them.</summary>
    protected void Restart()
    {
        PlayerPrefs.Save(prefsFile);
        Program.Start(prefsFile);
    }

    protected static string Run(string command)
    {
        var output = new StringWriter();
        Program.Execute(command, output);
        return output.ToString();
    }

    /// <summary>Clicks the button with this text (in the row at y, if given) that the last frame
    /// drew, then lets a frame show what the click did.</summary>
    protected static void Press(string text, float? y = null)
    {
        var rect = GUI.Drawn.First(c => IsButton(c, text, y)).rect;
        Run($"click {rect.x + rect.width / 2} {rect.y + rect.height / 2}");
        Engine.RunFrame();
    }

    /// <summary>Clicks the tuning slider at x, y, 218 wide, at this fraction of its width.</summary>
    protected static void Slide(float x, float y, float fraction) => Run($"click {x + 218 * fraction} {y + 15}");

    protected static bool Shows(string text) => GUI.Drawn.Any(c => c.text == text);

    protected static int Count(string text) => GUI.Drawn.Count(c => c.text == text);

    protected static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();

    protected static bool Active(string name) => Engine.Find(name).activeSelf;

    protected static int Money => PlayerPrefs.GetInt("Money");

    protected static void BuyCoupe()
    {
        Press("BUY Coupe $3000");
        Press("Yes");
    }

    /// <summary>From the Coupe's Build screen: level 1 of each part, the engine last.</summary>
    protected static void BuildCoupe()
    {
        foreach (var row in new[] { GearBoxRow, BatteryRow, FuelTankRow, AirFilterRow, SparkPlugRow, EngineRow })
        {
            Press("+", row);
            Press("Buy", row);
        }
    }

    /// <summary>The purchase behind the button is refused for want of money, with a warning
    /// that goes after 2 s.</summary>
    protected static void AssertRefused(string button, float? y = null)
    {
        int money = Money;
        Press(button, y);
        Assert.True(Shows("Not Enough $Cash"));
        Run("wait 2");
        Assert.False(Shows("Not Enough $Cash"));
        Assert.Equal(money, Money);
        Assert.Contains(GUI.Drawn, c => IsButton(c, button, y));
    }

    static bool IsButton((string kind, Rect rect, string text) control, string text, float? y) =>
        control.kind == "Button" && control.text == text && (y == null || control.rect.y == y);

    public void Dispose() => File.Delete(prefsFile);
}
