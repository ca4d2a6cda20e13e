using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Settings for framerate and VSync options on desktop. Also sets the field of view.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Graphics")]
[Category("Hidden")]
public class DesktopRenderSettings : SettingComponent<DesktopRenderSettings>
{
    public const float DEFAULT_FOV = 75;

    /// <summary>
    /// Sets field of view. Default is 75.
    /// </summary>
    [SettingProperty]
    [Range(10f, 120f, "0.00")]
    public readonly Sync<float> FieldOfView;

    /// <summary>
    /// If true, sprinting will zoom the field of view slightly.
    /// </summary>
    [SettingProperty]
    public readonly Sync<bool> SprintFieldOfViewZoom;

    /// <summary>
    /// Enables or disables v-sync. V-sync removes tearing but limits output framerate to the monitor refresh rate,
    /// and using frame-pacing options may be more optimal.
    /// </summary>
    [SettingProperty(nestIn: nameof(FramePacingOptionsEnabled))]
    public readonly Sync<bool> VSync;

    /// <summary>
    /// When enabled, Resonite will limit its own framerate when focused on a different window.
    /// This reduces CPU/GPU usage and power consumption when working in other applications.
    /// </summary>
    [SettingProperty(nestIn: nameof(FramePacingOptionsEnabled))]
    public readonly Sync<bool> LimitFramerateWhenUnfocused;

    /// <summary>
    /// The maximum framerate Resonite will run at when not focused. Requires "Limit Framerate When Unfocused" to be enabled.
    /// For example, if your monitor is 144Hz, but you set it to 30, Resonite will run at 30 frames per second when not focused.
    /// </summary>
    [SettingProperty(nestIn: nameof(BackgroundFramerateEnabled))]
    [Range(5f, 144f, "F0")]
    public readonly Sync<int> MaximumBackgroundFramerate;

    /// <summary>
    /// Helper value, <see langword="true"/> when not in VR.
    /// </summary>
    [NonPersistent]
    public readonly Sync<bool> FramePacingOptionsEnabled;

    /// <summary>
    /// Helper value, used to expose <see cref="MaximumBackgroundFramerate"/> as a nested setting.
    /// </summary>
    [NonPersistent]
    public readonly Sync<bool> BackgroundFramerateEnabled;

    protected override void OnAwake()
    {
        base.OnAwake();
        this.ResetToDefault();
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        // Recomputed on every change, so this helper follows the current head output device rather
        // than a stored value; it is marked NonPersistent and is not set by ResetToDefault.
        FramePacingOptionsEnabled.Value = !InputInterface.HeadOutputDevice.IsVR();
        // The background limit applies only when not in VR and limiting is on; for example, in VR
        // with limiting on this stays false.
        BackgroundFramerateEnabled.Value = FramePacingOptionsEnabled.Value && LimitFramerateWhenUnfocused.Value;
    }

    /// <summary>
    /// Helper flags are not set here; OnChanges derives them. The background limit defaults to 30
    /// but has no effect until LimitFramerateWhenUnfocused is turned on.
    /// </summary>
    public override void ResetToDefault()
    {
        FieldOfView.Value = DEFAULT_FOV;
        VSync.Value = true;
        LimitFramerateWhenUnfocused.Value = false;
        MaximumBackgroundFramerate.Value = 30;
        SprintFieldOfViewZoom.Value = true;
    }
}
