/*
 * Binds a cloud variable with an explicit owner to a referenced field, plus a helper that attaches
 * one for a given field.
 */
using Elements.Core;
using FenrefenEngine;
using SkyFrost.Base;

namespace FenrefenEngine;

public class CloudValueField<T> : CloudValueOwnerBase<T>
{
    public readonly RelayRef<IField<T>> Target;

    protected override IField<T> TargetField => Target.Target;
}


public static class CloudValueFieldExtensions
{
    public static CloudValueField<T> SyncWithCloudVariableNonDriving<T>(this IField<T> field, string path)
    {
        // The component is attached to the nearest parent slot of the field, not to the field's
        // own owner.
        CloudValueField<T> cloudValueField = field.FindNearestParent<Slot>()
            .AttachComponent<CloudValueField<T>>();
        cloudValueField.Path.Value = path;
        cloudValueField.Target.Target = field;
        return cloudValueField;
    }
}
