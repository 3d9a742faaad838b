// Stand-in for the game: only the members that the plugin, its tests and its example call.
using UnityEngine;
using UnityEngine.UI;

public static class GameMain
{
    // Set by the host once the game runs.
    public static bool isRunning;
}

public class GameDesc
{
    public float resourceMultiplier = 1f;
}

public static class StringTranslate
{
    // The game's text stays in its own language: there is no translation table.
    public static string Translate(string key)
    {
        return key;
    }
}

// The galaxy setup screen. The two methods that the plugin patches do nothing here.
public class UIGalaxySelect : MonoBehaviour
{
    public GameDesc gameDesc = new GameDesc();
    public Slider resourceMultiplierSlider = new Slider { maxValue = 8 };
    public Text resourceMultiplierText = new Text();
    public bool active;

    // Opens the screen, as the game does.
    public void _Open()
    {
        this.active = true;
        this.UpdateParametersUIDisplay();
    }

    public void UpdateParametersUIDisplay()
    {
    }

    public void OnResourceMultiplierValueChange(float val)
    {
    }
}
