/*
 * Base for locomotion modules attached under a user root, which share a synced icon and color and
 * track the controller currently driving them. ActivateModule stores the controller in
 * _currentController and DeactivateModule clears it, so CurrentController is non-null only while a
 * module is active. Subclasses supply capabilities, per-frame Update, grip use and their default
 * icon and color. On awake the color takes the subclass default, on start UpdateIconAndColor runs,
 * and on load the remembered default icon URL is migrated.
 */
using System;
using Elements.Core;
using Elements.Data;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

public abstract partial class LocomotionModule : UserRootComponent, ILocomotionModule
{
    [OldName("_icon")]
    public readonly SyncRef<IAssetProvider<ITexture2D>> Icon;

    public readonly Sync<colorX> Color;

    protected readonly SyncRef<LocomotionController> _currentController;

    /// <summary>
    /// Last applied defaults; on loading, the stored icon URL is passed through MigrateLegacyURL
    /// for the current platform.
    /// </summary>
    protected readonly Sync<Uri> _lastDefaultIcon;
    protected readonly Sync<colorX?> _lastDefaultColor;

    public LocomotionController CurrentController => _currentController.Target;

    public abstract bool CanScale { get; }

    public abstract bool CanCrouch { get; }

    public abstract float3 MovementDelta { get; }

    public virtual LocaleString LocomotionName
    {
        get
        {
            // A locale driver on the slot's name field takes precedence, so a localized name wins
            // over the raw slot name text.
            var driver = LocaleHelper.GetLocalizedDriver(this.Slot.Name_Field);
            if (driver != null)
                return driver.LocaleString;
            return this.Slot.Name;
        }
    }

    /// <summary>
    /// A null string converted to LocaleString, meaning no description unless a subclass overrides
    /// it.
    /// </summary>
    public virtual LocaleString LocomotionDescription => (string)null;

    public abstract LocomotionArchetype? LocomotionArchetype { get; }

    public IAssetProvider<ITexture2D> LocomotionIcon => Icon.Target;

    public colorX LocomotionColor => Color.Value;

    public abstract void SetInputsActive(bool active);

    public abstract ICollider Update();

    public abstract bool UsingGrip(Chirality node);

    public virtual void ActivateModule(LocomotionController controller, ILocomotionModule previousModule)
    {
        _currentController.Target = controller;
    }

    public virtual void DeactivateModule()
    {
        _currentController.Target = null;
    }

    protected abstract Uri DefaultIcon { get; }
    protected abstract colorX DefaultColor { get; }

    /// <summary>
    /// Resolves through the active user root; if there is none the result is null despite the
    /// null-forgiving operator, so callers must check.
    /// </summary>
    protected ILocomotionReference LeftLocomotionReference =>
        Slot.ActiveUserRoot?.GetRegisteredComponent<ILocomotionReference>(r => r.Side == Chirality.Left)!;
    protected ILocomotionReference RightLocomotionReference =>
        Slot.ActiveUserRoot?.GetRegisteredComponent<ILocomotionReference>(r => r.Side == Chirality.Right)!;
    /// <summary>
    /// Follows the user's primary hand: with PrimaryHand Right, primary is the right reference and
    /// secondary the left.
    /// </summary>
    protected ILocomotionReference PrimaryLocomotionReference =>
        InputInterface.PrimaryHand == Chirality.Right ? RightLocomotionReference : LeftLocomotionReference;

    protected ILocomotionReference SecondaryLocomotionReference =>
        InputInterface.PrimaryHand == Chirality.Right ? LeftLocomotionReference : RightLocomotionReference;

    protected override void OnAwake()
    {
        base.OnAwake();
        // Applied on awake so a new module starts with the subclass's default color.
        Color.Value = DefaultColor;
    }

    protected override void OnStart()
    {
        base.OnStart();
        UpdateIconAndColor();
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        _lastDefaultIcon.Value = MigrationHelper.MigrateLegacyURL(_lastDefaultIcon.Value, Cloud.Platform);
    }
}
