using System.Reflection;
using Xunit;

// One class, so that the tests, which share the patches and the stand-ins' statics, run one at a time.
public class LowResourceChallengeTests
{
    private static readonly LowResourceChallenge plugin = new LowResourceChallenge();
    /// <summary>
    /// Entry i is the multiplier expected at slider step i; 100 sits on step 18, the widened
    /// maximum.
    /// </summary>
    private static readonly float[] multipliers = { 0.001f, 0.0025f, 0.005f, 0.0075f, 0.01f, 0.025f, 0.05f, 0.075f, 0.1f, 0.25f, 0.5f, 0.8f, 1f, 1.5f, 2f, 3f, 5f, 8f, 100f };

    // Starts the plugin once for the whole run, as the engine does, so that its patches apply once.
    static LowResourceChallengeTests()
    {
        Call("Start");
    }

    private static void Call(string name)
    {
        // Start and LateUpdate are non-public instance methods, so they are reached by reflection
        // on the one shared plugin.
        typeof(LowResourceChallenge).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null);
    }

    private static UIGalaxySelect MoveSlider(float position)
    {
        UIGalaxySelect screen = new UIGalaxySelect();
        screen.resourceMultiplierSlider.value = position;
        screen.OnResourceMultiplierValueChange(position);
        return screen;
    }

    [Fact]
    public void WidensTheSliderOnceWhenTheScreenOpensWhileTheGameRuns()
    {
        UIGalaxySelect screen = new UIGalaxySelect();
        screen._Open();
        // Before the game runs, even an open screen keeps its stock maximum of 8.
        Call("LateUpdate");
        Assert.Equal(8, screen.resourceMultiplierSlider.maxValue);

        GameMain.isRunning = true;
        screen = new UIGalaxySelect();
        // While running, a screen that is not open still keeps 8.
        Call("LateUpdate");
        Assert.Equal(8, screen.resourceMultiplierSlider.maxValue);

        screen._Open();
        Call("LateUpdate");
        Assert.Equal(18, screen.resourceMultiplierSlider.maxValue);
        // A second frame must not widen again.
        Call("LateUpdate");
        Assert.Equal(18, screen.resourceMultiplierSlider.maxValue);
    }

    [Fact]
    public void EachStepStoresItsMultiplierAndIsShownOnThatStep()
    {
        for (int step = 0; step < multipliers.Length; step++)
        {
            UIGalaxySelect screen = MoveSlider(step);
            Assert.Equal(multipliers[step], screen.gameDesc.resourceMultiplier);
            Assert.Equal(step, screen.resourceMultiplierSlider.value);
            // Steps 0 to 17 show the multiplier plus "x"; step 18 shows a fixed label.
            Assert.Equal(step < 18 ? multipliers[step] + "x" : "无限", screen.resourceMultiplierText.text);
        }
    }

    /// <summary>
    /// 9.7 rounds to step 10 (0.5); -3 clamps to step 0 and 25 to step 18.
    /// </summary>
    [Theory]
    [InlineData(9.7f, 0.5f, 10)]
    [InlineData(-3f, 0.001f, 0)]
    [InlineData(25f, 100f, 18)]
    public void APositionBetweenOrBeyondTheStepsSnapsToTheNearestStep(float position, float multiplier, float step)
    {
        UIGalaxySelect screen = MoveSlider(position);
        Assert.Equal(multiplier, screen.gameDesc.resourceMultiplier);
        Assert.Equal(step, screen.resourceMultiplierSlider.value);
    }

    [Fact]
    public void AStoredMultiplierBetweenStepsIsShownOnTheStepWhoseThresholdsHoldIt()
    {
        UIGalaxySelect screen = new UIGalaxySelect();
        // 0.3 lies between step 9 (0.25) and step 10 (0.5); the slider lands on 10 while the label
        // keeps the stored 0.3.
        screen.gameDesc.resourceMultiplier = 0.3f;
        screen.UpdateParametersUIDisplay();
        Assert.Equal(10, screen.resourceMultiplierSlider.value);
        Assert.Equal("0.3x", screen.resourceMultiplierText.text);
    }
}
