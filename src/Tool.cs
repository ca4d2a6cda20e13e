using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// In the world, a tool is an item that you can hold in your hand that lets you interact with things in a specific way.
/// </summary>
public abstract partial class Tool : Component, ITool, ITouchable, IMaterialApplyPolicy
{
    /// <summary>
    /// The link to the item that this tool mounts on when held.
    /// </summary>
    protected readonly LinkTarget<ITool> _equipLink;

    /// <summary>
    /// Centre point of the tool.
    /// </summary>
    public readonly SyncRef<Slot> TipReference;

    /// <summary>
    /// Whether holding this tool should block the holding of other items.
    /// </summary>
    public readonly Sync<bool> BlockGripEquip;

    /// <summary>
    /// True when the tool can't be equipped by others.
    /// </summary>
    public readonly Sync<bool> BlockRemoteEquip;

    /// <summary>
    /// Descriptive name of this tool.
    /// </summary>
    public readonly Sync<string> EquipName;

    /// <summary>
    /// Use to override the interaction
    /// </summary>
    protected readonly SyncRef<InteractionHandler> _overrideActiveTool;

    /// <summary>
    /// Grip pose filling routines
    /// </summary>
    protected readonly Sync<bool> _gripPosesGenerated;

    /// <summary>
    /// Fallback name shown in the equip prompt when EquipName is empty or whitespace.
    /// </summary>
    private static LocaleString DEFAULT_EQUIP_NAME => "Interaction.NamedEquipTool.Default".AsLocaleKey();

    /// <summary>
    /// Explicit interface view of the synced flag, so callers through ITool read the current value
    /// rather than the Sync field.
    /// </summary>
    bool ITool.BlockGripEquip => BlockGripEquip.Value;

    /// <summary>
    /// Tools never accept material application, so dropping a material on a tool leaves it
    /// unchanged.
    /// </summary>
    bool IMaterialApplyPolicy.CanApplyMaterial => false;

    /// <summary>
    /// The item that this tool mounts on when held.
    /// </summary>
    public LinkTarget<ITool> EquipLink => _equipLink;

    /// <summary>
    /// True when the tool is being held.
    /// </summary>
    public bool IsEquipped => ActiveHandler != null;

    /// <summary>
    /// Reference to the grip handler actively using this tool.
    /// </summary>
    public InteractionHandler ActiveHandler => OverrideActiveHandler ?? EquipLink?.LinkedComponent as InteractionHandler;

    /// <summary>
    /// Proxied access to the active handler, for tools that are not equipped directly.
    /// </summary>
    public InteractionHandler OverrideActiveHandler
    {
        // Reading converts the SyncRef to its target; a null target falls through to the equip
        // link in ActiveHandler.
        get => _overrideActiveTool;
        set => _overrideActiveTool.Target = value;
    }

    /// <summary>
    /// Called when this tool equips.
    /// </summary>
    public event Action LocalEquipped;

    /// <summary>
    /// Called when this tool gets dropped or removed.
    /// </summary>
    public event Action LocalDequipped;

    /// <inheritdoc />
    protected override void OnAttach()
    {
        base.OnAttach();

        // Every tool is its own object root, so lookups via GetObjectRoot from its children stop
        // at the tool.
        Slot.AttachComponent<ObjectRoot>();

        // Reuses an existing Grabbable if the slot already has one, so attaching twice does not
        // stack grab behaviour.
        var grabbable = Slot.GetComponentOrAttach<Grabbable>();
        // Hooks the grab check so a tool that is held as a tool cannot also be picked up as an
        // object.
        grabbable.CustomCanGrabCheck.Target = new GrabCheck(CanGrabCheck);

        // Marks poses as generated before upgrading, so OnLoading does not schedule a second
        // upgrade for this instance.
        _gripPosesGenerated.Value = true;
        GripPoseReference.AutoUpgradeTool(this);
    }

    /// <summary>
    /// Registered as a sync method so the delegate can be stored in the synced CustomCanGrabCheck
    /// reference.
    /// </summary>
    [SyncMethod(typeof(Delegate), null)]
    private bool CanGrabCheck(IGrabbable grabbable, Grabber grabber)
    {
        // Inactive slots are also excluded, so a hidden tool cannot be grabbed.
        return !IsEquipped && Slot.IsActive;
    }

    /// <summary>
    /// The point from which the user is attempting to interact with something.
    /// </summary>
    /// <value>
    /// The interaction global point.
    /// </value>
    public float3 Tip
    {
        get => Slot.LocalPointToGlobal(LocalTip);
    }

    /// <summary>
    /// The forward direction relative to the point from which the user is attempting to interact.
    /// </summary>
    public virtual float3 TipForward
    {
        get
        {
            // Without a tip reference the tool's own forward axis is used.
            if (TipReference.Target is not null)
                return TipReference.Target.Forward;
            return Slot.Forward;
        }
    }

    /// <summary>
    /// The point from which the user is attempting to interact with something, in the local space of this tool.
    /// </summary>
    public virtual float3 LocalTip
    {
        get
        {
            if (TipReference.Target is not null)
            {
                // Direct child: its local position is already in this slot's space, so the global
                // round trip is skipped.
                if (TipReference.Target.Parent == Slot)
                    return TipReference.Target.LocalPosition;
                // Deeper or unrelated tip slots are converted through world space into this slot's
                // space.
                return Slot.GlobalPointToLocal(TipReference.Target.GlobalPosition);
            }

            // Subclasses override DefaultLocalTip; the base value is the slot origin.
            return DefaultLocalTip;
        }
    }

    /// <summary>
    /// True when the tool is pressing the context menu directly.
    /// </summary>
    public bool IsInteractingWithUI
    {
        get
        {
            var touchable = ActiveHandler?.Laser?.CurrentTouchable;
            // Only a canvas counts, and only when it reports interaction from this handler's
            // laser; other touchables give false.
            if (touchable is UIX.Canvas canvas && canvas.IsInteracting(ActiveHandler.Laser.TouchSource))
                return true;

            return false;
        }
    }

    /// <summary>
    /// Attempts to get a component of the held component's hierarchy, if any matches.
    /// </summary>
    public T GetComponentInGrabbed<T>(Predicate<T> filter = null) where T: class
    {
        // Each link in the handler, grabber, holder chain may be missing; any gap yields null
        // instead of throwing.
        var handler = ActiveHandler;
        if (handler is null)
            return null;

        var grabber = handler.Grabber;
        if (grabber is null)
            return null;

        var slot = grabber.HolderSlot;
        if (slot is null)
            return null;

        // The false argument is passed through to the child search; the filter lets callers skip
        // proxies with empty targets.
        return slot.GetComponentInChildren(filter, false);
    }

    /// <summary>
    /// Gets the held target as a world element, if there is a single target held.
    /// </summary>
    /// <returns>World element reference or <c>null</c></returns>
    /// <remarks>
    /// Must be called from the OnGrabbing handler of the tool.
    /// </remarks>
    public IWorldElement GetGrabbedReference()
    {
        // Proxies whose reference is empty are skipped, so the first proxy with a target wins.
        return GetComponentInGrabbed<ReferenceProxy>(p => p.Reference.Target != null)?.Reference.Target;
    }

    /// <summary>
    /// Gets the held target as a delegate, if there is a single target held.
    /// </summary>
    /// <returns>Delegate reference or <c>null</c></returns>
    /// <remarks>
    /// Must be called from the OnGrabbing handler of the tool.
    /// </remarks>
    public Delegate GetGrabbedDelegate()
    {
        // Same as GetGrabbedReference but for delegate proxies with a non-null delegate.
        return GetComponentInGrabbed<IDelegateProxy>(p => p.UntypedDelegate != null)?.UntypedDelegate;
    }

    /// <summary>
    /// Local tip of the tool, used when the <see cref="TipReference"/> is null.
    /// </summary>
    protected virtual float3 DefaultLocalTip => float3.Zero;

    /// <summary>
    /// The world position from which the user is interacting with something.
    /// </summary>
    /// <value>
    /// The interaction global position.
    /// </value>
    public float3 InteractionOrigin => ActiveHandler?.Laser?.LastOrigin ?? Tip;

    /// <summary>
    /// The world direction in which the user is interacting with something.
    /// </summary>
    /// <value>
    /// The interaction global direction.
    /// </value>
    public float3 InteractionDirection => ActiveHandler?.Laser?.LastDirection ?? TipForward;

    /// <summary>
    /// True when this tool uses a laser to target something.
    /// </summary>
    public virtual bool UsesLaser => false;

    /// <summary>
    /// True when this tool uses a laser, but can still block the laser grip.
    /// </summary>
    public virtual bool UsesLaserGrip => false;

    /// <summary>
    /// True when this tool needs the TipReference to be set.
    /// It'll be automatically created/deleted by the EquipLink.
    /// </summary>
    public virtual bool HasTipReference => UsesLaser;

    /// <summary>
    /// True when this tool keeps it's specified grip point local, and blocks primary interaction when holding something.
    /// </summary>
    public virtual bool BlocksPrimaryWhenTouching => true;

    /// <summary>
    /// True when this tool has any functionality bound to the Secondary button.
    /// </summary>
    public virtual bool UsesSecondary => true;

    /// <summary>
    /// True when the <see cref="UsesSecondary"/> action can be used when
    /// the tool is holding objects.
    /// </summary>
    public virtual bool CanUseWhenHolding => false;

    /// <summary>
    /// Called when the item is equipped to do first-person updates
    /// </summary>
    /// <param name="primaryStrength">Trigger scraping strength. 1 if does not support.</param>
    /// <param name="secondaryAxis">Value of the tool's thumbstick. 0 if does not support.</param>
    /// <param name="primary">Digital state of the primary action (normally left click).</param>
    /// <param name="secondary">Digital state of the secondary action (normally right click).</param>
    public virtual void Update(float primaryStrength, float2 secondaryAxis, Digital primary, Digital secondary)
    {
    }

    /// <summary>
    /// Whether this tool can interact with the target.
    /// </summary>
    /// <param name="target">The slot being targeted.</param>
    public virtual bool IsInteractionTarget(Slot target)
    {
        return true;
    }

    /// <summary>
    /// Whether this tool is still interacting with the initially active target.
    /// </summary>
    /// <param name="target">The slot being targeted.</param>
    /// <returns>True if the target is still used, else false.</returns>
    /// <remarks>Called by laser after some fixed distance delta</remarks>
    public virtual bool IsMovingTarget(Slot target)
    {
        return false;
    }

    /// <summary>
    /// Allows to classify a raycast hit to see how it should be treated.
    /// </summary>
    public virtual LaserHitClass ClassifyHit(RaycastHit hit)
    {
        return LaserHitClass.Prefer;
    }
    
    /// <summary>
    /// Allows tools to adjust how their world-space target point is calculated.
    /// </summary>
    /// <param name="origin">The origin of the laser ray, local to the tool.</param>
    /// <param name="direction">The direction of the laser ray, in world-space.</param>
    public virtual float3? OverrideTargetPoint(float3 origin, float3 direction)
    {
        return null;
    }

    /// <summary>
    /// Called when the tool's primary button is initially pressed.
    /// </summary>
    public virtual void OnPrimaryPress()
    {
    }

    /// <summary>
    /// Called when the tool's primary button is held.
    /// </summary>
    public virtual void OnPrimaryHold()
    {
    }

    /// <summary>
    /// Called when the tool's primary button is released.
    /// </summary>
    public virtual void OnPrimaryRelease()
    {
    }

    /// <summary>
    /// Called when the tool's secondary button is initially pressed.
    /// </summary>
    public virtual void OnSecondaryPress()
    {
    }

    /// <summary>
    /// Called when the tool's secondary button is held.
    /// </summary>
    public virtual void OnSecondaryHold()
    {
    }

    /// <summary>
    /// Called when the tool's secondary button is released.
    /// </summary>
    public virtual void OnSecondaryRelease()
    {
    }

    /// <summary>
    /// Called when the tool is trying to grab something
    /// </summary>
    /// <param name="isLaserGrab">True when grabbing remotely</param>
    /// <param name="colliders">Colliders it is trying to grab, only filled if it is laser grab</param>
    /// <returns>True if the grab was handled</returns>
    public virtual bool OnGrabbing(bool isLaserGrab, List<ICollider> colliders)
    {
        return false;
    }

    /// <summary>
    /// Called when this tool equips.
    /// </summary>
    public virtual void OnEquipped()
    {
        // Disabled receivers are notified too, so they stay in step with the equip state while
        // disabled.
        Slot.ForeachComponent<IToolEventReceiver>(r => r.OnToolEquipped(this));
        // The local event fires after the slot receivers have run.
        LocalEquipped?.Invoke();
    }

    /// <summary>
    /// Called when this tool gets dropped or removed.
    /// </summary>
    public virtual void OnDequipped()
    {
        // Mirrors OnEquipped: receivers first, then the local event.
        Slot.ForeachComponent<IToolEventReceiver>(r => r.OnToolDequipped(this));
        LocalDequipped?.Invoke();
    }

    /// <summary>
    /// Generates the context menu items
    /// </summary>
    public virtual void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
    {
    }

    /// <summary>
    /// True when the tool is doing something.
    /// </summary>
    public virtual bool IsInUse => ActiveHandler?.Inputs?.Interact?.Held ?? false;

    /// <summary>
    /// String key used in the interaction tutorial to identify the tool.
    /// </summary>
    public virtual string TutorialKey => GetType().Name;

    /// <summary>
    /// Description of what happens when primary is pressed.
    /// </summary>
    public virtual string PrimaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.GeneralPrimary");

    /// <summary>
    /// Description of what happens when secondary is pressed.
    /// </summary>
    public virtual string SecondaryDescription => UsesSecondary ? LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.GeneralSecondary") : null;

    /// <summary>
    /// True when the tool implements the GenerateMenuItems/OnPrimaryPress/OnSecondaryPress functions
    /// </summary>
    public virtual bool HasCustomMenuOptions => GetType().OverridesMethod(nameof(GenerateMenuItems), typeof(Tool));

    /// <inheritdoc />
    public bool AcceptsExistingTouch => false;

    /// <inheritdoc />
    public bool CanTouchOutOfSight => false;

    /// <inheritdoc />
    public string ItemName => Slot.Name;

    /// <inheritdoc />
    public IEnumerable<string> ItemTags
    {
        get
        {
            // Every tool is tagged as a common tool when saved or listed as an item.
            yield return SkyFrost.Base.RecordTags.CommonTool;
        }
    }

    /// <summary>
    /// Set by <see cref="UpdateInteractionDistance(float)"/> and <see cref="UpdateInteractionDistance(Predicate{ICollider})"/>
    /// </summary>
    protected float? InteractionDistance
    {
        get;
        private set;
    }


    /// <summary>
    /// Resets the <see cref="InteractionDistance"/>
    /// </summary>
    protected void ResetIntractionDistance()
    {
        // A null distance lets the screen pick its own default depth in InteractionPointPosition.
        InteractionDistance = null;
    }

    /// <summary>
    /// Updates the <see cref="InteractionDistance"/> with the specified distance
    /// </summary>
    /// <param name="distance"></param>
    protected void UpdateInteractionDistance(float distance)
    {
        InteractionDistance = distance;
    }

    /// <summary>
    /// Updates the <see cref="InteractionDistance"/> to the point of the <see cref="ActiveHandler"/>'s <see cref="InteractionHandler.Laser"/> hit, or the <see cref="Tip"/> in a direction of the <see cref="TipForward"/>
    /// </summary>
    protected void UpdateInteractionDistance(Predicate<ICollider> filter = null)
    {
        // No hit leaves the previous distance in place instead of clearing it.
        var hit = GetHit();
        if (hit is null)
            return;
        // A filtered-out collider also keeps the previous distance.
        if (filter is not null && !filter.Invoke(hit.Value.Collider))
            return;
        var screen = World.GetScreen();
        var dist = screen?.GetPointViewDistance(hit.Value.Point);
        // Without a screen the view distance is null and the old distance is kept.
        InteractionDistance = dist ?? InteractionDistance;
    }

    /// <summary>
    /// Get's the <see cref="InteractionHandler.Laser"/> <see cref="RaycastHit"/>, or does a local <see cref="PhysicsManager.RaycastOne"/> from the <see cref="Tip"/> in a direction of the <see cref="TipForward"/>
    /// </summary>
    /// <returns></returns>
    protected RaycastHit? GetHit()
    {
        var laser = ActiveHandler?.Laser;
        if (laser is not null)
        {
            // With a laser present its hit is authoritative; no local raycast is done even when
            // the laser hit nothing.
            if (laser.CurrentHit is null)
                return null;
            return laser.LastHit;
        }
        var origin = Tip;
        var dir = TipForward;
        // Degenerate origin or direction is rejected before casting; the result is null then.
        if (PhysicsManager.IsValidRaycast(origin, dir))
        {
            return Physics.RaycastOne(Tip, TipForward);
        }
        return null;
    }

    /// <summary>
    /// Gets the world point at which the tool is interacting with the world.
    /// If the tool is in VR, it will return the <see cref="Tip"/>,
    /// If the tool is on the desktop, it will return the <see cref="InteractionHandler.Laser"/>.<see cref="InteractionLaser.LastOrigin"/>
    /// </summary>
    public virtual float3 InteractionPointPosition
    {
        get
        {
            // VR users, remote users and unequipped tools all use the physical tip; only a local
            // desktop user projects from the screen.
            if (InputInterface.VR_Active || !IsUnderLocalUser || ActiveHandler == null)
            {
                return Tip;
            }
            var laser = ActiveHandler.Laser;
            var screen = World.GetScreen();
            // InteractionDistance, when set, fixes the depth along the laser ray; a missing screen
            // falls back to Tip.
            return screen?.GetWorldPoint(laser.LastOrigin, laser.LastDirection, InteractionDistance) ?? Tip;
        }
    }

    /// <summary>
    /// Gets the world rotation at which the tool is interacting with the world.
    /// If the tool is in VR, it will return a rotation looking along <see cref="TipForward"/> with the up direction of <see cref="LocalUserSpace"/>,
    /// If the tool is on the desktop, it will return the local user's view rotation of the world, which always faces the player
    /// </summary>
    public virtual floatQ InteractionPointOrientation
    {
        get
        {
            // On desktop the point faces the viewer, so the tool's own direction is ignored.
            if (!InputInterface.VR_Active)
                return World.LocalUserViewRotation;

            return floatQ.LookRotation(TipForward, LocalUserSpace.Up);
        }
    }

    /// <summary>
    /// Gets the reference of the currently held object, if the held object IS a reference of type <typeparamref name="T"/>
    /// </summary>
    public T GetHeldReference<T>() where T : class
    {
        // Grabber is not null-checked once a handler exists; only the holder contents are checked.
        if (ActiveHandler?.Grabber.IsHoldingObjects ?? false)
            return ActiveHandler.Grabber.HolderSlot.GetComponentInChildren<ReferenceProxy>()?.Reference.Target as T;
        return null;
    }

    /// <inheritdoc />
    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        // Older saves lack generated grip poses; they are created once, deferred out of the load.
        if (!_gripPosesGenerated.Value)
        {
            // Tools are usually deserialized under the local user tree, which is a bad place to allocate new slots.
            RunSynchronously(() =>
            {
                _gripPosesGenerated.Value = true;
                GripPoseReference.AutoUpgradeTool(this);
            });
        }
        // Only the literal default name is replaced by a localized drive; custom names and
        // already-driven fields stay as they are.
        if (EquipName.Value == "Tool" && !EquipName.IsDriven)
        {
            RunSynchronously(() => LocaleHelper.DriveLocalized(EquipName, "Interaction.NamedEquipTool.Default"));
        }
    }

    /// <summary>
    /// Called when an interaction handler is trying to touch this tool, with the intent to equip it.
    /// </summary>
    /// <param name="source">The interaction source that is trying to equip it, not necessarily filled in.</param>
    /// <returns>True if the handler is trying to equip this tool.</returns>
    public bool CanTouchInteract(TouchSource source)
    {
        // Checks run cheapest first; any failure means no equip prompt.
        if (BlockRemoteEquip)
            return false;
        if (IsEquipped)
            return false;
        var handler = source.Slot.FindInteractionHandler();
        if (handler == null)
            return false;
        // A handler already holding a tool cannot take another one by touch.
        if (handler.ActiveTool != null)
            return false;
        var grabbable = Slot.GetComponent<IGrabbable>();
        // Without a grabbable component the grab check is skipped and touch equip is allowed.
        if (grabbable != null && !grabbable.CanGrab(handler.Grabber))
            return false;
        return true;
    }

    /// <inheritdoc />
    public void OnTouch(in TouchEventInfo eventInfo)
    {
        // Only the start of a touch opens the prompt, so holding contact does not reopen it each
        // frame.
        if (eventInfo.touch != EventState.Begin)
            return;

        if (!CanTouchInteract(eventInfo.source))
            return;

        // A tool that contains the local user root would be equipped by its own user; the prompt
        // is skipped.
        if (LocalUserRoot.Slot.IsChildOf(Slot))
            return;

        string name = EquipName.Value;
        // Whitespace names also fall back to the localized default.
        if (string.IsNullOrWhiteSpace(EquipName))
            name = LocaleHelper.GetLocalized(this, DEFAULT_EQUIP_NAME);
        
        LocalUser.ContextMenuConfirm(this, eventInfo.source.Slot,
            LocaleHelper.GetLocalized(this, "Interaction.NamedEquipTool", null, "name", name), OfficialAssets.Graphics.Icons.General.Fist,
            new colorX(0.8f, 0.8f, 1.0f), OnEquipConfirm);
    }

    /// <summary>
    /// Registered as a sync method so the confirm button can store it as a delegate.
    /// </summary>
    [SyncMethod(typeof(Delegate), null)]
    private void OnEquipConfirm(IButton button, ButtonEventData eventData)
    {
        // The menu is closed first, so it disappears even when the equip below is refused.
        LocalUser.CloseContextMenu(this);

        // State may have changed while the menu was open, so the touch checks are repeated at
        // confirm time.
        if (IsDisposed)
            return;
        if (BlockRemoteEquip)
            return;
        if (IsEquipped)
            return;
        // Uses the pressing source's handler, which may differ from the one that opened the menu.
        var handler = eventData.source.FindInteractionHandler();
        if (handler == null)
            return;
        if (handler.ActiveTool != null)
            return;

        handler.Equip(this);
    }

    /// <summary>
    /// Stores a debug visualisation for a single hand.
    /// </summary>
    public struct DebugVisual<MAT>
    {
        /// <summary>
        /// The material used to render the debug items, if any.
        /// </summary>
        public MAT material;

        /// <summary>
        /// Cone mesh used when visualising the laser.
        /// </summary>
        public ConeMesh cone;

        /// <summary>
        /// The visual for the tool, if any. Normally rounded after cone.
        /// </summary>
        public Slot visual;

        /// <summary>
        /// The visual for the tip, if any. Normally will be a small ball that is always visible even through walls.
        /// </summary>
        public Slot tip;
    }
}
