/*
 * Ties a cloud value to the owner of the slot's active user root. That user's ID becomes the
 * owner, and updates run only when the slot is under the local user. When the slot has no active
 * user root, the target field falls back to FallbackValue.
 */
using Elements.Core;
using FenrefenEngine;
using SkyFrost.Base;

namespace FenrefenEngine;

public abstract class ActiveUserCloudValueBase<T> : CloudValueBase<T>
{
    public readonly Sync<bool> UpdateCloudVariable;
    public readonly Sync<T> FallbackValue;

    protected override void OnAwake()
    {
        base.OnAwake();
        UpdateCloudVariable.Value = true;
        FallbackValue.Value = Coder<T>.Default;
        // The owner follows the active user root, so a root change re-runs OnChanges to apply or
        // drop the fallback.
        Slot.ActiveUserRootChanged += Slot_ActiveUserRootChanged;
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        if (Slot.ActiveUserRoot == null && TargetField != null)
        {
            TargetField.Value = FallbackValue.Value;
        }
    }

    private void Slot_ActiveUserRootChanged(Slot slot)
    {
        MarkChangeDirty();
    }

    protected override void OnDispose()
    {
        Slot.ActiveUserRootChanged -= Slot_ActiveUserRootChanged;
        base.OnDispose();
    }

    protected override bool WriteBack(CloudVariableProxy proxy)
    {
        return UpdateCloudVariable.Value;
    }

    protected override string OwnerId => Slot.ActiveUserRoot?.ActiveUser?.UserID;

    protected override bool ShouldUpdate => Slot.IsUnderLocalUser;
}
