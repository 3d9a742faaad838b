// Plays the host: the mod loader creates the plugin, the engine calls its Start and then its
// LateUpdate once a frame, and the game opens the galaxy setup screen and moves its slider.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine.UI;

LowResourceChallenge plugin = new LowResourceChallenge();
void Call(string name) => typeof(LowResourceChallenge).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null);

Call("Start");
Call("LateUpdate");
GameMain.isRunning = true;
UIGalaxySelect screen = new UIGalaxySelect();
screen._Open();
Slider slider = screen.resourceMultiplierSlider;
Console.WriteLine($"range 0-{slider.maxValue}, slider {slider.value}, label {screen.resourceMultiplierText.text}");
Call("LateUpdate");
Console.WriteLine($"range 0-{slider.maxValue}");

foreach (string position in args)
{
    slider.value = float.Parse(position, CultureInfo.InvariantCulture);
    screen.OnResourceMultiplierValueChange(slider.value);
    Console.WriteLine($"position {position}: multiplier {screen.gameDesc.resourceMultiplier}, slider {slider.value}, label {screen.resourceMultiplierText.text}");
}
