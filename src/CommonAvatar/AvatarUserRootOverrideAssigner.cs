/*
 * Redirects the local user's root, view or ears to a chosen slot while an avatar is equipped.
 * Equip and dequip only record or drop the equipping slot; the work happens in each common update,
 * and only where the local user is the wearer. The _last* fields remember what was applied, so a
 * change of Override or Node first undoes the old override and then applies the new one. Clear
 * undoes it on dequip, on dispose, or when the wearer is not local.
 */
using System.ComponentModel;
using FenrefenEngine.UIX;

namespace FenrefenEngine.CommonAvatar;

[Category(new[] { "Users/Common Avatar System" })]
public class AvatarUserRootOverrideAssigner : Component, IAvatarObjectComponent
{
    public enum OverrideNode
    {
        Root,
        View,
        Ears
    }

    public readonly SyncRef<Slot> Override;
    public readonly Sync<OverrideNode> Node;

    // TargetUser is derived from this reference in every update, so equip only has to set it.
    protected readonly SyncRef<AvatarObjectSlot> _equippingSlot;
    private Slot _lastOverride;
    private UserRoot _lastUserRoot;
    private AudioListener _lastOverrideListener;
    // -1 matches no enum member and means nothing is applied. The first update therefore sees a
    // change, and the undo switch matches no case.
    private OverrideNode _lastNode = (OverrideNode)(-1);

    private User TargetUser => _equippingSlot.Target?.Slot?.ActiveUser;

    public void OnDequip(AvatarObjectSlot slot)
    {
        _equippingSlot.Target = null;
        Clear();
    }
    public void OnEquip(AvatarObjectSlot slot)
    {
        _equippingSlot.Target = slot;
    }

    public void OnPreEquip(AvatarObjectSlot slot)
    {
    }

    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();
        // When the wearer is not the local user or there is no local user root, control goes to
        // Clear below.
        if (TargetUser == LocalUser && LocalUserRoot != null)
        {
            _lastUserRoot = LocalUserRoot;
            var targetSlot = Override.Target;
            var node = Node.Value;
            // Overrides are reapplied only when the target or node changes. Otherwise Ears would
            // duplicate the listener again every frame.
            if ((targetSlot != _lastOverride) || (node != _lastNode))
            {
                // Undoes the previously applied node before the new one is set.
                switch (_lastNode)
                {
                    case OverrideNode.Root:
                        _lastUserRoot.OverrideRoot.Target = null;
                        break;
                    case OverrideNode.Ears:
                        ClearEars();
                        break;
                    case OverrideNode.View:
                        _lastUserRoot.OverrideView.Target = null;
                        break;
                }

                switch (node)
                {
                    case OverrideNode.Root:
                        _lastUserRoot.OverrideRoot.Target = targetSlot;
                        break;
                    case OverrideNode.Ears:
                        // The primary listener's slot is duplicated with targetSlot passed in, and
                        // the original listener is disabled rather than moved. The copy's
                        // AudioListener is kept so ClearEars can destroy its slot later.
                        var earsRoot = _lastUserRoot.PrimaryListener.Target.Slot.Duplicate(targetSlot);
                        _lastOverrideListener = earsRoot.GetComponent<AudioListener>();
                        _lastUserRoot.PrimaryListener.Target.Enabled = false;
                        break;
                    case OverrideNode.View:
                        _lastUserRoot.OverrideView.Target = targetSlot;
                        break;
                }
                _lastNode = node;
                _lastOverride = targetSlot;
            }
        }
        else
            Clear();
    }

    private void Clear()
    {
        // Restoring is skipped when the override slot is already disposed, except for Ears, whose
        // primary listener is re-enabled while the user root remains. The fields are reset either
        // way.
        if ((_lastOverride != null) && (_lastUserRoot != null) && (!_lastOverride.IsDisposed || (_lastNode == OverrideNode.Ears && !_lastUserRoot.IsDisposed)))
        {
            switch (_lastNode)
            {
                case OverrideNode.Root:
                    _lastUserRoot.OverrideRoot.Target = null;
                    break;
                case OverrideNode.Ears:
                    ClearEars();
                    break;
                case OverrideNode.View:
                    _lastUserRoot.OverrideView.Target = null;
                    break;
            }
        }
        _lastOverride = null;
        _lastUserRoot = null;
        _lastNode = (OverrideNode)(-1);
    }

    // The original listener is re-enabled before the copy is destroyed. The null-conditional
    // handles a duplicate that had no AudioListener.
    private void ClearEars()
    {
        _lastUserRoot.PrimaryListener.Target.Enabled = true;
        _lastOverrideListener?.Slot.Destroy();
        _lastOverrideListener = null;
    }

    protected override void OnDispose()
    {
        // Undoes any active override so it does not outlive the component.
        Clear();
        base.OnDispose();
    }
}
