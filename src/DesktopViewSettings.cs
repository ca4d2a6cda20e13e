/*
 * Stores user-interface preferences for the desktop view: cursor following, brightness, opacity,
 * button corner and menu-button visibility in VR. Awake resets each new instance to defaults,
 * which later loaded values can replace.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[SettingCategory("UserInterface")]
[Category(["Hidden"])]
public class DesktopViewSettings : SettingComponent<DesktopViewSettings>
{
    [SettingProperty()] public readonly Sync<bool> FollowCursor;

    /// <summary>
    /// Limited to 0 through 1, displayed with two decimals.
    /// </summary>
    [SettingProperty()]
    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> Brightness;

    [SettingProperty()]
    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> Opacity;

    [SettingProperty(allowCircularDependencies: true)]
    public readonly Sync<Corner> ButtonCorner;

    [SettingProperty()]
    public readonly Sync<bool> HideMenuButtonInVR;

    protected override void OnAwake()
    {
        base.OnAwake();
        // Writes defaults on awake, so no field keeps its type default.
        ResetToDefault();
    }

    public override void ResetToDefault()
    {
        FollowCursor.Value = true;
        Brightness.Value = 0.95f;
        Opacity.Value = 1f;
        ButtonCorner.Value = Corner.BottomRight;
        HideMenuButtonInVR.Value = false;
    }
}
