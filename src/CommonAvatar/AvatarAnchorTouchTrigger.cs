/*
 * Lets a user enter or leave an avatar anchor by touching this component. Each touch is first
 * filtered by its type (physical or remote). While the referenced anchor is free, its highlight
 * follows the hover. A touch that begins then either opens a confirmation context menu (remote) or
 * acts at once (physical). Entering anchors the local user, and exiting releases the anchor, but
 * only when the anchored avatar is under the local user. The enter and exit labels are driven from
 * localized strings on attach, and data saved by the earlier type version is patched after
 * loading.
 */
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;
using System;

namespace FenrefenEngine.CommonAvatar;

[Category(new string[] { "Users/" + "Common Avatar System" + "/" + "Anchors" })]
public class AvatarAnchorTouchTrigger : Component, ITouchable
{
    public readonly SyncRef<AvatarAnchor> Anchor;

    /// <summary>
    /// Text to show when trying to enter the anchor
    /// </summary>
    public readonly Sync<string> EnterText;

    /// <summary>
    /// Text to show when trying to exit the anchor
    /// </summary>
    public readonly Sync<string> ExitText;

    /// <summary>
    /// Whether to enable entering the anchor
    /// </summary>
    public readonly Sync<bool> Enter;

    /// <summary>
    /// Whether to enable exiting the anchor
    /// </summary>
    public readonly Sync<bool> Exit;

    /// <summary>
    /// Whether to accept touches even if their too far from this trigger (should only be used for anchors and other remote interactions)
    /// </summary>
    public readonly Sync<bool> AcceptOutOfSightTouch;

    public readonly Sync<bool> AcceptPhysicalTouch;

    public readonly Sync<bool> AcceptRemoteTouch;

    public readonly Sync<VibratePreset> Vibrate;

    public override int Version => 1;

    public bool AcceptsExistingTouch => false;

    public bool CanTouchOutOfSight => AcceptOutOfSightTouch;

    // Defaults allow remote touches only and allow entering; Exit is not set here, so exiting has
    // to be enabled explicitly.
    protected override void OnAwake()
    {
        base.OnAwake();
        AcceptPhysicalTouch.Value = false;
        AcceptRemoteTouch.Value = true;
        Enter.Value = true;
        Vibrate.Value = VibratePreset.Long;
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        // Driving the labels from locale keys makes them follow the local language; loaded
        // components get the same treatment in OnLoading.
        LocaleHelper.DriveLocalized(EnterText, "Interaction.EnterAnchor");
        LocaleHelper.DriveLocalized(ExitText, "Interaction.ExitAnchor");
    }

    public bool CanTouchInteract(TouchSource source)
    {
        // With no anchor target this yields false, so the trigger takes no touches; otherwise the
        // anchor decides whether the local user may anchor.
        return Anchor.Target?.CanAnchor(base.LocalUser) ?? false;
    }

    public void OnTouch(in TouchEventInfo eventInfo)
    {
        // A disabled touch type returns silently, while an unrecognised type is logged and
        // ignored.
        switch (eventInfo.type)
        {
            case TouchType.Physical:
                      if (!AcceptPhysicalTouch)
                      {
                          return;
                      }
                      break;
            case TouchType.Remote:
                      if (!AcceptRemoteTouch)
                      {
                          return;
                      }
                      break;
            default:
                      Debug.Warning("Unknown touch type: " + eventInfo.type);
                      return;
        }

        if (Anchor.Target == null)
        {
            return;
        }

        // The highlight is on only while the anchor is free and the hover begins or stays; an End
        // hover or an occupied anchor turns it off.
        if (!Anchor.Target.IsOccupied && (eventInfo.hover == EventState.Begin || eventInfo.hover == EventState.Stay))
        {
            Anchor.Target.Highlight.Value = true;
        }
        else
        {
            Anchor.Target.Highlight.Value = false;
        }

        if (eventInfo.touch == EventState.Begin)
        {
            // The source can be null, in which case vibration is skipped and the context menu
            // receives a null slot.
            Slot source = eventInfo.source?.Slot;
            if (Anchor.Target.IsOccupied)
            {
                if (!Exit.Value)
                {
                    return;
                }
                // This keeps a user from releasing an anchor that holds an avatar not under the
                // local user.
                if (!Anchor.Target.AnchoredAvatarManager.IsUnderLocalUser)
                {
                    return;
                }

                if (source != null)
                {
                    HapticHelper.TryVibrate(source, Vibrate);
                }
                switch (eventInfo.type)
                {
                    case TouchType.Remote:
                        // A remote touch only opens a red confirmation menu, and the release
                        // happens in OnExitConfirm when it is pressed; a physical touch calls it
                        // directly with no button.
                        base.LocalUser.ContextMenuConfirm(this, source, ExitText.Value, OfficialAssets.Graphics.Icons.General.ExitAvatarAnchor, colorX.Red, OnExitConfirm);
                        break;
                    case TouchType.Physical:
                        OnExitConfirm(null, default);
                        break;
                    default:
                        Debug.Warning("Unknown touch type: " + eventInfo.type);
                        break;
                }
            }
            else
            {
                if (!Enter.Value)
                {
                    return;
                }

                if (source != null)
                {
                    HapticHelper.TryVibrate(source, Vibrate);
                }
                switch (eventInfo.type)
                {
                    case TouchType.Remote:
                        base.LocalUser.ContextMenuConfirm(this, source, EnterText.Value, OfficialAssets.Graphics.Icons.General.EnterAvatarAnchor, colorX.Green, OnEnterConfirm);
                        break;
                    case TouchType.Physical:
                        OnEnterConfirm(null, default);
                        break;
                    default:
                        Debug.Warning("Unknown touch type: " + eventInfo.type);
                        break;
                }
            }
        }
    }

    // Runs either from the menu or directly. It closes the menu first, then re-checks occupancy,
    // because the anchor may have been taken while the menu was open.
    [SyncMethod(typeof(Delegate), null)]
    private void OnEnterConfirm(IButton button, ButtonEventData eventData)
    {
        base.LocalUser.CloseContextMenu(this);
        if (!IsDisposed)
        {
            if (Anchor.Target.IsOccupied)
            {
                return;
            }
            Anchor.Target.Anchor(base.LocalUser);
        }
    }

    // Mirrors OnEnterConfirm: it closes the menu, and it releases the anchor only if the anchor is
    // still occupied when confirmed.
    [SyncMethod(typeof(Delegate), null)]
    private void OnExitConfirm(IButton button, ButtonEventData eventData)
    {
        base.LocalUser.CloseContextMenu(this);
        if (!IsDisposed)
        {
            if (!Anchor.Target.IsOccupied)
            {
                return;
            }
            Anchor.Target.Release();
        }
    }

    // For data saved at type version 0, once loading finishes, each label that is empty or still
    // holds the old English default is re-driven from its locale key; custom text is left alone.
    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        if (control.GetTypeVersion(GetType()) == 0)
        {
            // Initial release (v1) did not have sync values properly initialized, so they were initialized with just native values, need to drive these strings, otherwise they are empty and display on anchors
            control.OnLoaded(this, () =>
            {
                if (EnterText.Value == "Enter Anchor" || String.IsNullOrEmpty(EnterText.Value))
                {
                    LocaleHelper.DriveLocalized(EnterText, "Interaction.EnterAnchor");
                }
                if (ExitText.Value == "Exit Anchor" || String.IsNullOrEmpty(ExitText.Value))
                {
                    LocaleHelper.DriveLocalized(ExitText, "Interaction.ExitAnchor");
                }
            });
        }
    }
}
