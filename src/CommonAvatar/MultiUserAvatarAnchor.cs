/*
 * Spawns anchors on demand at points snapped on a surface, copying a template anchor. While a
 * touch hovers, a local preview copy follows the snapped point as long as the user count and
 * spacing limits allow it. When the touch begins, the local user is anchored to that copy and the
 * preview reference is dropped. A background task destroys an unused preview once hover updates
 * stop. Only one touch source is followed at a time, and the occupied anchors directly under the
 * anchors root count as the users present.
 */
using Elements.Core;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenrefenEngine.CommonAvatar;

[Category(new string[] { "Users/" + "Common Avatar System" + "/" + "Anchors" })]
public class MultiUserAvatarAnchor : Component, ITouchable
{
    public readonly SyncRef<IPointSnappable> AnchorPointSnap;

    public readonly Sync<int> MaxUsers;

    public readonly Sync<float> MinDistance;

    public readonly SyncRef<IAvatarAnchor> Template;

    public readonly SyncRef<Slot> AnchorsRoot;

    public readonly Sync<bool> AcceptOutOfSightTouch;

    public readonly Sync<bool> AcceptPhysicalTouch;

    public readonly Sync<bool> AcceptRemoteTouch;

    public bool AcceptsExistingTouch => false;

    public bool CanTouchOutOfSight => AcceptOutOfSightTouch;

    private IAvatarAnchor _localPreviewAnchor;

    private int _previewAnchorUpdateIndex;

    private Component _lastTouch;

    protected override void OnAwake()
    {
        base.OnAwake();
        // A negative MaxUsers means no limit, because the check in OnTouch applies only when
        // MaxUsers is 0 or more.
        MaxUsers.Value = -1;
        MinDistance.Value = 0.25f;
        AcceptPhysicalTouch.Value = false;
        AcceptRemoteTouch.Value = true;
    }

    public bool CanTouchInteract(TouchSource source)
    {
        // A local user whose root is already under the anchors root cannot touch this component to
        // start another anchor.
        if (LocalUserRoot.Slot.IsChildOf(AnchorsRoot.Target))
        {
            return false;
        }
        return true;
    }

    public void OnTouch(in TouchEventInfo eventInfo)
    {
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

        // Touches from any other source are ignored until the followed source ends its hover,
        // which frees the lock.
        if (_lastTouch != null && eventInfo.source != _lastTouch)
        {
            return;
        }
        _lastTouch = eventInfo.source;

        if (eventInfo.hover == EventState.End)
        {
            _lastTouch = null;
            return;
        }

        if (Template.Target == null || AnchorsRoot.Target == null || AnchorPointSnap.Target == null)
        {
            return;
        }

        // If snapping yields no position the touch is dropped; a null rotation falls back to the
        // anchors root rotation below.
        AnchorPointSnap.Target.Snap(eventInfo.point, out var pos, out floatQ? rot);
        if (!pos.HasValue)
        {
            return;
        }

        // Check if we have reached the maximum amount of users
        List<IAvatarAnchor> anchors = Pool.BorrowList<IAvatarAnchor>();
        GetActiveAnchors(anchors);
        // For example, with MaxUsers 4 and four occupied anchors the touch is rejected, and
        // MaxUsers 0 rejects every touch.
        if (MaxUsers.Value >= 0 && anchors.Count >= MaxUsers.Value)
        {
            Pool.Return(ref anchors);
            return;
        }

        // Check if the minimum distance from other users is too small
        float closestDistance = float.MaxValue;
        // With no occupied anchors, closestDistance stays at float.MaxValue and passes; an anchor
        // 0.2 away with MinDistance 0.25 blocks the point.
        foreach (IAvatarAnchor anchor in anchors)
        {
            closestDistance = MathX.Min(closestDistance, MathX.Distance(anchor.Slot.GlobalPosition, pos.Value));
        }
        if (closestDistance < MinDistance.Value)
        {
            Pool.Return(ref anchors);
            return;
        }
        Pool.Return(ref anchors);

        // Stamps this update so that DeletePreviewAnchor can tell whether hovering is still going
        // on.
        _previewAnchorUpdateIndex = Time.LocalUpdateIndex;
        if (_localPreviewAnchor == null)
        {
            // The copy is activated, marked non-persistent and tied to the local user's presence,
            // and it is set up to be destroyed when released.
            Slot slot = Template.Target.Slot.Duplicate(AnchorsRoot.Target);
            slot.ActiveSelf = true;
            slot.PersistentSelf = false;
            slot.AttachComponent<DestroyOnUserLeave>().TargetUser.Target = LocalUser;
            _localPreviewAnchor = slot.GetComponent<IAvatarAnchor>();
            slot.GetComponentOrAttach<AvatarAnchorDestroyOnRelease>();
            _localPreviewAnchor.Highlight = true;
            StartTask(DeletePreviewAnchor);
        }
        _localPreviewAnchor.Slot.GlobalPosition = pos.Value;
        _localPreviewAnchor.Slot.GlobalRotation = rot ?? AnchorsRoot.Target.GlobalRotation;

        // Clearing the field hands the anchor off, ends the deletion task's loop, and makes the
        // next hover create a fresh preview.
        if (eventInfo.touch == EventState.Begin)
        {
            _localPreviewAnchor.Highlight = false;
            _localPreviewAnchor.Anchor(LocalUser);
            _localPreviewAnchor = null;
        }
    }

    private async Task DeletePreviewAnchor()
    {
        while (_localPreviewAnchor != null)
        {
            // If updates didn't continue, delete the preview
            if (Time.LocalUpdateIndex - _previewAnchorUpdateIndex >= 2)
            {
                _localPreviewAnchor.Slot.Destroy();
                _localPreviewAnchor = null;
                break;
            }
            await default(NextUpdate);
        }
    }

    // Appends, without clearing the list, each occupied anchor found on a direct child of the
    // anchors root; it adds nothing when the root is unset.
    public void GetActiveAnchors(List<IAvatarAnchor> anchors)
    {
        if (!(AnchorsRoot.Target == null))
        {
            for (int i = 0; i < AnchorsRoot.Target.ChildrenCount; i++)
            {
                IAvatarAnchor component = AnchorsRoot.Target[i].GetComponent<IAvatarAnchor>();
                if (component != null && component.IsOccupied)
                {
                    anchors.Add(component);
                }
            }
        }
    }
}
