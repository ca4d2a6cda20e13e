/*
 * Bundles several tools behind one equippable tool and forwards input, queries and lifecycle calls
 * to whichever entry of Tools the ActiveToolIndex selects. Equipping, and any later change of
 * selection seen in Update, registers that entry as the sub-tool: its OverrideActiveHandler is
 * pointed at this tool's handler and its OnEquipped is called. Every override sets the shared
 * withinToolCall flag for the length of the forwarded call, so a call that loops back into this
 * same multiplexer returns a neutral value instead of recursing. With no sub-tool selected, most
 * queries fall back to the base Tool behaviour, while input callbacks do nothing.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// <para>A tool that contains multiple tools as sub-tools
/// with a selector to pick the active one.</para>
///
/// <para>NOTE: sub-tools that are of this type are not supported.</para>
/// </summary>
[OldTypeName("FenrefenEngine.TooltipMultiplexer")]
[Category(new string[] { "Tools" })]
public class ToolMultiplexer : Tool
{
    /// <summary>
    /// Which tool from <see cref="Tools"/> is currently active.
    /// </summary>
    [OldName("ActiveTooltipIndex")]
    public readonly Sync<int> ActiveToolIndex;

    /// <summary>
    /// The list of tools that this multiplexer contains.
    /// </summary>
    [OldName("Tooltips")]
    public readonly SyncRefList<ITool> Tools;

    /// <summary>
    /// The currently active tool, if any.
    /// </summary>
    public ITool ActiveTool
    {
        get
        {
            // An empty list yields no active tool, so every forwarding member takes its fallback
            // path.
            int count = Tools.Count;
            if (count == 0)
                return null;

            int active = ActiveToolIndex.Value;
            // Out-of-range indices are clamped rather than rejected: with three tools, index 5
            // selects Tools[2] and index -1 selects Tools[0].
            active = active.Clamp(0, Tools.Count - 1);

            var result = Tools[active];

            // An entry pointing back at this multiplexer would forward every call to itself, so it
            // is reported as no active tool.
            if (result == this)
            {
                return null;
            }
            return result;
        }
    }


    /// <summary>
    /// re-entrance guard against base <see cref="Tool"/> being re-entrant into us
    /// </summary>
    bool withinToolCall;

    // The sub-tool reports its tip in its own slot's space, so the point is converted into this
    // slot's space; Tip then turns it into a global point through this.Slot and gets the
    // sub-tool's actual position.
    public override float3 LocalTip
    {
        get
        {
            // A nested call, such as a cycle of multiplexers forwarding back here, ends with the
            // zero vector instead of recursing.
            if (withinToolCall)
            {
                return default;
            }
            withinToolCall = true;
            try
            {
                if (ActiveTool != null)
                {
                    // get the child local point and convert to this.Slot's local space
                    var localTip = ActiveTool.LocalTip;
                    localTip = this.Slot.SpacePointToLocal(localTip, ActiveTool.Slot);
                    return localTip;
                }
                // fallback
                return base.LocalTip;
            }
            finally
            {
                withinToolCall = false;
            }
        }
    }

    public override float3 TipForward
    {
        get
        {
            if (withinToolCall)
            {
                return default;
            }
            withinToolCall = true;
            try
            {
                // Without an active tool, the base uses TipReference's forward, or this slot's
                // forward if no reference is set.
                return ActiveTool?.TipForward ?? base.TipForward;
            }
            finally
            {
                withinToolCall = false;
            }
        }
    }

    public override bool UsesLaser
    {
        get
        {
            if (withinToolCall)
            {
                return false;
            }
            withinToolCall = true;
            try
            {
                // The fallback to base applies only when there is no active tool, because the
                // sub-tool's bool result is never null; the base then gives false.
                // HasTipReference, which the base derives from UsesLaser, follows the sub-tool the
                // same way.
                return ActiveTool?.UsesLaser ?? base.UsesLaser;
            }
            finally
            {
                withinToolCall = false;
            }
        }
    }

    public override bool BlocksPrimaryWhenTouching
    {
        get
        {
            if (withinToolCall)
            {
                return false;
            }
            withinToolCall = true;
            try
            {
                return ActiveTool?.BlocksPrimaryWhenTouching ?? base.BlocksPrimaryWhenTouching;
            }
            finally
            {
                withinToolCall = false;
            }
        }
    }

    public override bool UsesSecondary
    {
        get
        {
            if (withinToolCall)
            {
                return false;
            }
            withinToolCall = true;
            try
            {
                return ActiveTool?.UsesSecondary ?? base.UsesSecondary;
            }
            finally
            {
                withinToolCall = false;
            }
        }
    }

    public override bool CanUseWhenHolding
    {
        get
        {
            if (withinToolCall)
            {
                return false;
            }
            withinToolCall = true;
            try
            {
                return ActiveTool?.CanUseWhenHolding ?? base.CanUseWhenHolding;
            }
            finally
            {
                withinToolCall = false;
            }
        }
    }

    public override bool IsInUse
    {
        get
        {
            if (withinToolCall)
            {
                return false;
            }
            withinToolCall = true;
            try
            {
                return ActiveTool?.IsInUse ?? base.IsInUse;
            }
            finally
            {
                withinToolCall = false;
            }
        }
    }

    public override string TutorialKey
    {
        get
        {
            if (withinToolCall)
            {
                return null;
            }
            withinToolCall = true;
            try
            {
                // A sub-tool that returns a null key also falls back, and the base then gives this
                // type's own name, "ToolMultiplexer".
                return ActiveTool?.TutorialKey ?? base.TutorialKey;
            }
            finally
            {
                withinToolCall = false;
            }
        }
    }

    public override string PrimaryDescription
    {
        get
        {
            if (withinToolCall)
            {
                return null;
            }
            withinToolCall = true;
            try
            {
                return ActiveTool?.PrimaryDescription ?? base.PrimaryDescription;
            }
            finally
            {
                withinToolCall = false;
            }
        }
    }

    public override string SecondaryDescription
    {
        get
        {
            if (withinToolCall)
            {
                return null;
            }
            withinToolCall = true;
            try
            {
                // If the sub-tool returns null, the base version checks UsesSecondary, which
                // re-enters the override above while the flag is still set and gets false, so the
                // result stays null.
                return ActiveTool?.SecondaryDescription ?? base.SecondaryDescription;
            }
            finally
            {
                withinToolCall = false;
            }
        }
    }

    // The base notifies IToolEventReceiver components on this slot and LocalEquipped subscribers
    // first. The stale registration is then cleared, so a sub-tool left from an earlier equip gets
    // OnDequipped before the current one is equipped.
    public override void OnEquipped()
    {
        if (withinToolCall)
        {
            return;
        }
        withinToolCall = true;
        try
        {
            base.OnEquipped();

            // reset last active in case it's stale
            UnregisterLastActiveTool();
            RegisterActiveTool();
        }
        finally
        {
            withinToolCall = false;
        }
    }

    public override void OnDequipped()
    {
        if (withinToolCall)
        {
            return;
        }
        withinToolCall = true;
        try
        {
            // Reverse order of OnEquipped: this tool's own dequip events fire first, then the
            // sub-tool is dequipped and released.
            base.OnDequipped();
            UnregisterLastActiveTool();
        }
        finally
        {
            withinToolCall = false;
        }
    }

    /// <summary>
    /// Keeps track of the last known active tool, used for tracking 'cutover' state when the active tool changes.
    /// </summary>
    private ITool _lastActiveTool;


    /// <summary>
    /// Registers the current active tool with the multiplexer, such that it gets Update calls and is considered active.
    /// </summary>
    private void RegisterActiveTool()
    {
        // Stored even when null, so Update can compare it with ActiveTool and notice a later
        // selection.
        _lastActiveTool = ActiveTool;

        if (_lastActiveTool != null)
        {
            // Set before OnEquipped so the sub-tool already reports IsEquipped and can reach the
            // holder's laser, grabber and inputs through ActiveHandler while running its equip
            // logic.
            _lastActiveTool.OverrideActiveHandler = ActiveHandler;
            _lastActiveTool.OnEquipped();
        }
    }

    /// <summary>
    /// Unregisters the current last known active tool from the multiplexer, calling cleanup functions on it.
    /// </summary>
    private void UnregisterLastActiveTool()
    {
        // A destroyed sub-tool gets no callbacks, but the reference is dropped either way.
        if (_lastActiveTool != null && !_lastActiveTool.IsDestroyed)
        {
            // OnDequipped runs before the override is cleared so the sub-tool can still reach its
            // handler while cleaning up.
            _lastActiveTool.OnDequipped();
            _lastActiveTool.OverrideActiveHandler = null;
        }

        _lastActiveTool = null;
    }

    public override void Update(float primaryStrength, float2 secondaryAxis, Digital primary, Digital secondary)
    {
        if (withinToolCall)
        {
            return;
        }
        withinToolCall = true;
        try
        {
            // Picks up changes to ActiveToolIndex or the Tools list since the last call: if the
            // index moves from 0 to 1, Tools[0] is dequipped and Tools[1] is equipped before it
            // receives this frame's Update.
            if (ActiveTool != _lastActiveTool)
            {
                // if active tool changes, unregister and re-register
                UnregisterLastActiveTool();
                RegisterActiveTool();
            }

            if (_lastActiveTool != null)
            {
                try
                {
                    // Marks the sub-tool as the component being updated for the length of its
                    // Update; the finally pops it even if Update throws.
                    World.UpdateManager.NestCurrentlyUpdating(_lastActiveTool);
                    _lastActiveTool.Update(primaryStrength, secondaryAxis, primary, secondary);
                }
                finally
                {
                    World.UpdateManager.PopCurrentlyUpdating(_lastActiveTool);
                }
            }
        }
        finally
        {
            withinToolCall = false;
        }
    }

    public override void OnPrimaryPress()
    {
        if (withinToolCall)
        {
            return;
        }
        withinToolCall = true;
        try
        {
            // Input goes to the tool selected right now, read fresh from ActiveTool; with none
            // selected the press is dropped, and the base's empty handler is not called.
            var tool = ActiveTool;
            if (tool == null)
            {
                return;
            }
            tool.OnPrimaryPress();
        }
        finally
        {
            withinToolCall = false;
        }
    }

    public override void OnPrimaryHold()
    {
        if (withinToolCall)
        {
            return;
        }
        withinToolCall = true;
        try
        {
            var tool = ActiveTool;
            if (tool == null)
            {
                return;
            }
            tool.OnPrimaryHold();
        }
        finally
        {
            withinToolCall = false;
        }
    }

    public override void OnPrimaryRelease()
    {
        if (withinToolCall)
        {
            return;
        }
        withinToolCall = true;
        try
        {
            var tool = ActiveTool;
            if (tool == null)
            {
                return;
            }
            tool.OnPrimaryRelease();
        }
        finally
        {
            withinToolCall = false;
        }
    }

    public override void OnSecondaryPress()
    {
        if (withinToolCall)
        {
            return;
        }
        withinToolCall = true;
        try
        {
            var tool = ActiveTool;
            if (tool == null)
            {
                return;
            }
            tool.OnSecondaryPress();
        }
        finally
        {
            withinToolCall = false;
        }
    }

    public override void OnSecondaryHold()
    {
        if (withinToolCall)
        {
            return;
        }
        withinToolCall = true;
        try
        {
            var tool = ActiveTool;
            if (tool == null)
            {
                return;
            }
            tool.OnSecondaryHold();
        }
        finally
        {
            withinToolCall = false;
        }
    }

    public override void OnSecondaryRelease()
    {
        if (withinToolCall)
        {
            return;
        }
        withinToolCall = true;
        try
        {
            var tool = ActiveTool;
            if (tool == null)
            {
                return;
            }
            tool.OnSecondaryRelease();
        }
        finally
        {
            withinToolCall = false;
        }
    }

    public override bool OnGrabbing(bool isLaserGrab, List<ICollider> colliders)
    {
        if (withinToolCall)
        {
            return false;
        }
        withinToolCall = true;
        try
        {
            // No active tool means the grab is reported as not handled.
            return ActiveTool?.OnGrabbing(isLaserGrab, colliders) ?? false;
        }
        finally
        {
            withinToolCall = false;
        }
    }

    // Because this type overrides GenerateMenuItems, the base HasCustomMenuOptions reports true
    // for every multiplexer, even when no tool is selected and nothing is added to the menu.
    public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
    {
        if (withinToolCall)
        {
            return;
        }
        withinToolCall = true;
        try
        {
            var active = ActiveTool;
            if (active == null)
            {
                return;
            }
            // special case for generate menu items, do not call the base implementation
            active.GenerateMenuItems(tool, menu);
        }
        finally
        {
            withinToolCall = false;
        }
    }

    public override bool IsInteractionTarget(Slot target)
    {
        if (withinToolCall)
        {
            return false;
        }
        withinToolCall = true;
        try
        {
            return ActiveTool?.IsInteractionTarget(target) ?? base.IsInteractionTarget(target);
        }
        finally
        {
            withinToolCall = false;
        }
    }
    
    public override LaserHitClass ClassifyHit(RaycastHit hit)
    {
        if (withinToolCall)
        {
            // A nested call classifies the hit as Ignore, unlike the base default of Prefer.
            return LaserHitClass.Ignore;
        }
        withinToolCall = true;
        try
        {
            return ActiveTool?.ClassifyHit(hit) ?? base.ClassifyHit(hit);
        }
        finally
        {
            withinToolCall = false;
        }
    }

    public override float3? OverrideTargetPoint(float3 origin, float3 direction)
    {
        if (withinToolCall)
        {
            return null;
        }
        withinToolCall = true;
        try
        {
            // A null from the sub-tool falls through to the base, which also returns null, so the
            // result is null either way.
            return ActiveTool?.OverrideTargetPoint(origin, direction) 
                ?? base.OverrideTargetPoint(origin, direction);
        }
        finally
        {
            withinToolCall = false;
        }
    }
}
