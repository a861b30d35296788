/*
 * Sets the quick-play setting controls to fixed values, sliders to 1, 2, 0.5 and 1 and the time
 * field to "120"; each Slider clamps its value into its own range.
 */
using UnityEngine;
using UnityEngine.UI;

public class quickplay_ResetSettings : MonoBehaviour
{
    [Header("Objects")]
    public quickPlay_SettingsManager settingsManager;

    public Slider playersMovementSpeedSli;
    public Slider playersJumpHeightSli;
    public Slider ballMassSli;
    public Slider ballGravityScaleSli;
    public InputField timeInSecondsInp;

    public void ResetSettings()
    {
        playersMovementSpeedSli.value = 1;
        playersJumpHeightSli.value = 2;
        ballMassSli.value = 0.5f;
        ballGravityScaleSli.value = 1;
        timeInSecondsInp.text = "120";
    }
}
