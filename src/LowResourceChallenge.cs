/*
 * Widens the resource multiplier slider on the galaxy selection screen and replaces the game's two
 * slider handlers with one fixed table of nineteen steps. Start sets phase 1 and applies the
 * Harmony prefixes. LateUpdate then polls each frame until the screen is open and active, adds ten
 * positions to the slider's maximum and moves to phase 2, after which it does nothing more. From
 * then on, moving the slider sets the multiplier through ValueChangePatch. That method calls
 * UpdateParametersUIDisplay, where UIDisplayPatch snaps the slider to the step matching that
 * multiplier and writes its label.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;
using UnityEngine.UI;

[BepInPlugin("LowResourceChallenge", "Low Resource Challenge", "1.0.0")]
[BepInProcess("DSPGAME.exe")]
public class LowResourceChallenge : BaseUnityPlugin
{
    /// <summary>
    /// Cached screen reference, cleared once the slider has been widened.
    /// </summary>
    private UIGalaxySelect mUIGS;
    /// <summary>
    /// Phase 1 means the slider is not yet widened. Phase 2 has no case in LateUpdate, so the
    /// widening happens once per plugin run.
    /// </summary>
    private int mPhase;

    private void Start()
    {
        this.mPhase = 1;
        // Registers both static prefixes on this class, so they are active even before the slider
        // is widened.
        Harmony.CreateAndPatchAll(typeof(LowResourceChallenge));
    }

    private void LateUpdate()
    {
        switch (this.mPhase)
        {
            case 1:
                this.Ready();
                break;
        }
    }

    private void Ready()
    {
        // Frames are skipped until the game is running, and the lookup repeats each frame while
        // the screen is missing or inactive.
        if (!GameMain.isRunning) return;
        if (this.mUIGS == null) this.mUIGS = GameObject.FindObjectOfType<UIGalaxySelect>();
        if (this.mUIGS != null && this.mUIGS.active)
        {
            // Reads the private slider field by reflection, because the screen type exposes no
            // public access to it here.
            Slider resourceMultiplierSlider = Traverse.Create(this.mUIGS).Field("resourceMultiplierSlider").GetValue<Slider>();
            // Adds ten positions. The patches below handle positions 0 through 18, and anything
            // above 17.5 counts as the top step.
            resourceMultiplierSlider.maxValue += 10;
            this.mUIGS = null;
            this.mPhase = 2;
        }
    }

    [HarmonyPrefix, HarmonyPatch(typeof(UIGalaxySelect), "UpdateParametersUIDisplay")]
    public static bool UIDisplayPatch(GameDesc ___gameDesc, Slider ___resourceMultiplierSlider, Text ___resourceMultiplierText)
    {
        // Each threshold lies between two values stored by ValueChangePatch, so a stored
        // multiplier maps back to its own step despite float rounding. For example, 0.8 is above
        // 0.6 and below 0.9, giving 11, and 1 gives 12.
        float resourceMultiplier = ___gameDesc.resourceMultiplier;

        if (resourceMultiplier < 0.0011f)
        {
            ___resourceMultiplierSlider.value = 0;
        }
        else if (resourceMultiplier < 0.0026f)
        {
            ___resourceMultiplierSlider.value = 1;
        }
        else if (resourceMultiplier < 0.006f)
        {
            ___resourceMultiplierSlider.value = 2;
        }
        else if (resourceMultiplier < 0.0076f)
        {
            ___resourceMultiplierSlider.value = 3;
        }
        else if (resourceMultiplier < 0.011f)
        {
            ___resourceMultiplierSlider.value = 4;
        }
        else if (resourceMultiplier < 0.026f)
        {
            ___resourceMultiplierSlider.value = 5;
        }
        else if (resourceMultiplier < 0.06f)
        {
            ___resourceMultiplierSlider.value = 6;
        }
        else if (resourceMultiplier < 0.076f)
        {
            ___resourceMultiplierSlider.value = 7;
        }
        else if (resourceMultiplier < 0.11f)
        {
            ___resourceMultiplierSlider.value = 8;
        }
        else if (resourceMultiplier < 0.26f)
        {
            ___resourceMultiplierSlider.value = 9;
        }
        else if (resourceMultiplier < 0.6f)
        {
            ___resourceMultiplierSlider.value = 10;
        }
        else if (resourceMultiplier < 0.9f)
        {
            ___resourceMultiplierSlider.value = 11;
        }
        else if (resourceMultiplier < 1.1f)
        {
            ___resourceMultiplierSlider.value = 12;
        }
        else if (resourceMultiplier < 1.6f)
        {
            ___resourceMultiplierSlider.value = 13;
        }
        else if (resourceMultiplier < 2.1f)
        {
            ___resourceMultiplierSlider.value = 14;
        }
        else if (resourceMultiplier < 3.1f)
        {
            ___resourceMultiplierSlider.value = 15;
        }
        else if (resourceMultiplier < 5.1f)
        {
            ___resourceMultiplierSlider.value = 16;
        }
        else if (resourceMultiplier < 8.1f)
        {
            ___resourceMultiplierSlider.value = 17;
        }
        else
        {
            // Covers 8.1 and above, including the 100 stored by the top step.
            ___resourceMultiplierSlider.value = 18;
        }

        // Values of 100 or more show a translated label instead of a number. Smaller ones print
        // the float with an x suffix, such as 0.0025x.
        ___resourceMultiplierText.text = resourceMultiplier < 100f ? $"{resourceMultiplier}x" : StringTranslate.Translate("无限");
        // Returning false skips the game's own display method.
        return false;
    }

    [HarmonyPrefix, HarmonyPatch(typeof(UIGalaxySelect), "OnResourceMultiplierValueChange")]
    public static bool ValueChangePatch(UIGalaxySelect __instance, GameDesc ___gameDesc, Slider ___resourceMultiplierSlider, float val)
    {
        // The val argument is ignored and the slider's current value is read instead. The
        // half-step thresholds round it to the nearest step, so 12.3 gives 1 and 0.4 gives 0.001.
        float sliderValue = ___resourceMultiplierSlider.value;
        if (sliderValue < 0.5f)
        {
            ___gameDesc.resourceMultiplier = 0.001f;
        }
        else if (sliderValue < 1.5f)
        {
            ___gameDesc.resourceMultiplier = 0.0025f;
        }
        else if (sliderValue < 2.5f)
        {
            ___gameDesc.resourceMultiplier = 0.005f;
        }
        else if (sliderValue < 3.5f)
        {
            ___gameDesc.resourceMultiplier = 0.0075f;
        }
        else if (sliderValue < 4.5f)
        {
            ___gameDesc.resourceMultiplier = 0.01f;
        }
        else if (sliderValue < 5.5f)
        {
            ___gameDesc.resourceMultiplier = 0.025f;
        }
        else if (sliderValue < 6.5f)
        {
            ___gameDesc.resourceMultiplier = 0.05f;
        }
        else if (sliderValue < 7.5f)
        {
            ___gameDesc.resourceMultiplier = 0.075f;
        }
        else if (sliderValue < 8.5f)
        {
            ___gameDesc.resourceMultiplier = 0.1f;
        }
        else if (sliderValue < 9.5f)
        {
            ___gameDesc.resourceMultiplier = 0.25f;
        }
        else if (sliderValue < 10.5f)
        {
            ___gameDesc.resourceMultiplier = 0.5f;
        }
        else if (sliderValue < 11.5f)
        {
            ___gameDesc.resourceMultiplier = 0.8f;
        }
        else if (sliderValue < 12.5f)
        {
            ___gameDesc.resourceMultiplier = 1f;
        }
        else if (sliderValue < 13.5f)
        {
            ___gameDesc.resourceMultiplier = 1.5f;
        }
        else if (sliderValue < 14.5f)
        {
            ___gameDesc.resourceMultiplier = 2f;
        }
        else if (sliderValue < 15.5f)
        {
            ___gameDesc.resourceMultiplier = 3f;
        }
        else if (sliderValue < 16.5f)
        {
            ___gameDesc.resourceMultiplier = 5f;
        }
        else if (sliderValue < 17.5f)
        {
            ___gameDesc.resourceMultiplier = 8f;
        }
        else
        {
            // The top step stores 100, which the display shows as its label rather than a number.
            ___gameDesc.resourceMultiplier = 100f;
        }
        // Refreshes the label and snaps the slider to the chosen step.
        __instance.UpdateParametersUIDisplay();
        // Skips the game's handler, leaving this table as the only source of the multiplier.
        return false;
    }
}
