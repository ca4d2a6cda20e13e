/*
 * Binds a cloud variable owned by the slot's active user to a referenced field.
 */
using Elements.Core;
using FenrefenEngine;
using SkyFrost.Base;

namespace FenrefenEngine;

public class ActiveUserCloudField<T> : ActiveUserCloudValueBase<T>
{
    public readonly RelayRef<IField<T>> Target;

    protected override IField<T> TargetField => Target.Target;
}
