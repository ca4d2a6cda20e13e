/*
 * Noclip locomotion that never uses grip, allows scaling and disallows crouching, with defaults of
 * 15 for MaxSpeed and 0.35 for MinimumFlySpeedRatio. While active it listens to movement settings
 * so that the NoClipSpeed setting overwrites MaxSpeed, and it activates its Turn submodule.
 * Deactivation and disposal both remove the settings listener, guarded by _settingsRegistered so
 * it is unregistered at most once.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(["Locomotion/Modules"])]
[OldTypeName("FenrefenEngine.FlyLocomotion")]
public partial class NoclipLocomotion : SmoothLocomotionBase
{
    public readonly TurnSubmodule Turn;

    public readonly Sync<float> MaxSpeed;

    public readonly Sync<float> MinimumFlySpeedRatio;

    float3 _movementDelta;

    /// <summary>
    /// True only between ActivateModule and the first UnregisterSettings call.
    /// </summary>
    bool _settingsRegistered;

    public override bool UsingGrip(Chirality node)
    {
        return false;
    }
    public override bool CanScale => true;

    public override bool CanCrouch => false;

    public override float3 MovementDelta => _movementDelta;

    public override LocaleString LocomotionName => "Locomotion.Noclip.Name".AsLocaleKey();

    public override LocaleString LocomotionDescription => "Locomotion.Noclip.Description".AsLocaleKey();

    protected override Uri DefaultIcon => OfficialAssets.Graphics.Icons.Locomotion.NoClip;
    protected override colorX DefaultColor => RadiantUI_Constants.Hero.RED;

    /// <summary>
    /// With three-axis rotation on, the user can orient freely (three-axis noclip); otherwise it
    /// is plain noclip.
    /// </summary>
    public override LocomotionArchetype? LocomotionArchetype => Turn.ThreeAxisRotation.Value ? FenrefenEngine.LocomotionArchetype.ThreeAxisNoClip : FenrefenEngine.LocomotionArchetype.NoClip;

    /// <summary>
    /// Three-axis movement follows the Turn submodule's setting, matching the archetype reported
    /// above.
    /// </summary>
    protected override bool ThreeAxisActive => Turn.ThreeAxisRotation.Value;

    protected override void OnAwake()
    {
        base.OnAwake();
        MinimumFlySpeedRatio.Value = 0.35f;
        MaxSpeed.Value = 15f;
    }

    public override void ActivateModule(LocomotionController controller, ILocomotionModule previousModule)
    {
        base.ActivateModule(controller, previousModule);
        // Subscribes after base activation has stored the controller, then marks the subscription
        // so later teardown knows to remove it.
        Settings.RegisterValueChanges<MovementSettings>(OnMovementSettingChanged);
        _settingsRegistered = true;
        Turn.Activate(controller);
    }

    protected override void OnDispose()
    {
        // Also unregisters here so a module disposed while still active leaves no settings
        // callback behind.
        UnregisterSettings();
        base.OnDispose();
    }

    void UnregisterSettings()
    {
        if (!_settingsRegistered)
            return;

        // Cleared before unregistering so a repeated call, from deactivate then dispose, returns
        // early.
        _settingsRegistered = false;
        Settings.UnregisterValueChanges<MovementSettings>(OnMovementSettingChanged);
    }

    void OnMovementSettingChanged(MovementSettings settings)
    {
        // The write goes through RunSynchronously instead of being made directly from the settings
        // callback.
        RunSynchronously(() => MaxSpeed.Value = settings.NoClipSpeed);
    }

    public override void DeactivateModule()
    {
        base.DeactivateModule();
        // Mirrors activation: clear controller, drop the settings listener, then deactivate
        // turning.
        UnregisterSettings();
        Turn.Deactivate();
    }
}
