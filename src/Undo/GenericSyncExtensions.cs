/*
 * Three undoable actions record a change to a reference held by an AssetRef, a SyncRef or a
 * SyncType field. Each keeps the value from before the change and, after an undo, the value to
 * redo. Each extension class calls World.Do with an action that binds the component to the field.
 * Unless forceNew is set, it also passes a predicate that accepts an existing action already bound
 * to that same field. Binding goes through Update, which captures the before value only on the
 * first binding, so repeated edits merged into one action keep the oldest value.
 */
using FenrefenEngine.Store;
using System;
using System.Reflection;
using Elements.Core;

namespace FenrefenEngine.Undo;

[Category("Undo/Actions")]
public class SetAssetReference<A> : Component, IUndoable
    where A : class, IAsset
{
    public readonly SyncRef<AssetRef<A>> Target;
    public readonly AssetRef<A> TargetBefore;
    public readonly AssetRef<A> TargetAfter;
    protected readonly Sync<bool> _performed;
    protected readonly Sync<string> _description;

    /// <summary>
    /// Valid only once bound and only if something changed: before A and after B is valid; before A
    /// and after A is still valid when the live value has since moved to C.
    /// </summary>
    public bool IsActionValid => Target.Target != null && (TargetBefore.Target != TargetAfter.Target || TargetBefore.Target != Target.Target.Target);
    public string Description
    {
        // A set _description overrides the localized text; the target shown is the live value
        // while performed and the before value after undo.
        get => _description.Value ?? LocaleHelper.GetLocalized(this, "Undo.SetReference", format: null, args: [
            ("ref_name", Target.Target?.Name),
            ("ref_target", IsPerformed ? Target.Target.Target : TargetBefore.Target)
        ]);
        set => _description.Value = value;
    }
    public bool IsPerformed => _performed;

    protected override void OnAwake()
    {
        base.OnAwake();
        // A new action starts as performed, since the change it records is applied as it is
        // created.
        _performed.Value = true;
    }

    public void Redo()
    {
        Target.Target.Target = TargetAfter.Target;
        _performed.Value = true;
    }

    public void Undo()
    {
        // Reads the live value into TargetAfter before restoring, so Redo reapplies whatever the
        // reference held at undo time; swapping these two lines would store the before value in
        // both.
        TargetAfter.Target = Target.Target.Target;
        Target.Target.Target = TargetBefore.Target;
        _performed.Value = false;
    }

    public bool CanUpdate(AssetRef<A> reference)
    {
        // True for an unbound action, or for one already bound to this same reference object,
        // which lets the predicate offer it for reuse.
        return Target.Target == null || Target.Target == reference;
    }

    public void Update(AssetRef<A> reference)
    {
        // Only the first binding records the before value, so merged edits undo back to the state
        // before the first one.
        if (Target.Target == null)
        {
            TargetBefore.Target = reference.Target;
        }

        Target.Target = reference;
    }

    public void Set(AssetRef<A> reference, IAssetProvider<A> target)
    {
        // Update must run first so TargetBefore captures the old value before it is overwritten.
        Update(reference);
        Target.Target.Target = target;
    }
}

public static class SetAssetReferenceExtensions
{
    /// <summary>
    /// With forceNew the predicate is null, so no existing action is matched for reuse.
    /// </summary>
    static private SetAssetReference<A> DoSetReference<A>(this AssetRef<A> reference, Action<SetAssetReference<A>> action, bool forceNew) where A : class, IAsset
    {
        Predicate<SetAssetReference<A>> predicate = forceNew
            ? null
            : (a) => a.CanUpdate(reference);

        return reference.World.Do(action, predicate);
    }
    static public SetAssetReference<A> UndoableSet<A>(this AssetRef<A> reference, IAssetProvider<A> target, bool forceNew = false) where A : class, IAsset
    {
        return reference.DoSetReference(a => a.Set(reference, target), forceNew);
    }
    static public SetAssetReference<A> CreateUndoPoint<A>(this AssetRef<A> reference, bool forceNew = false) where A : class, IAsset
    {
        return reference.DoSetReference(a => a.Update(reference), forceNew);
    }

    public static IUndoable CreateUndoPoint(this IAssetRef reference, bool forceNew = false)
    {
        // Finds A from the runtime type's AssetRef<A> base, so a caller holding only the
        // non-generic interface can reach the generic overload.
        var type = reference.GetType().GetGenericArgumentsFromClass(typeof(AssetRef<>));
        var extension = typeof(SetAssetReferenceExtensions).GetGenericMethod(nameof(CreateUndoPoint), BindingFlags.Public | BindingFlags.Static, type);

        // The method is static, so the instance is null and the reference is passed as the
        // extension's first argument.
        return (IUndoable)extension.Invoke(null, [reference, forceNew]);
    }
}

/// <summary>
/// Same flow as SetAssetReference, but the reference is a SyncRef to a world element.
/// </summary>
[Category("Undo/Actions")]
public class SetReference<T> : Component, IUndoable where T : class, IWorldElement
{
    public readonly SyncRef<SyncRef<T>> Target;
    public readonly SyncRef<T> TargetBefore;
    public readonly SyncRef<T> TargetAfter;
    protected readonly Sync<bool> _performed;
    protected readonly Sync<string> _description;

    public bool IsActionValid => Target.Target != null && (TargetBefore.Target != TargetAfter.Target || TargetBefore.Target != Target.Target.Target);
    public string Description
    {
        get => _description.Value ?? LocaleHelper.GetLocalized(this, "Undo.SetReference", format: null, args: [
            ("ref_name", Target.Target?.Name),
            ("ref_target", IsPerformed ? Target.Target.Target : TargetBefore.Target)
        ]);
        set => _description.Value = value;
    }
    public bool IsPerformed => _performed;

    protected override void OnAwake()
    {
        base.OnAwake();
        _performed.Value = true;
    }

    public void Redo()
    {
        Target.Target.Target = TargetAfter.Target;
        _performed.Value = true;
    }

    public void Undo()
    {
        TargetAfter.Target = Target.Target.Target;
        Target.Target.Target = TargetBefore.Target;
        _performed.Value = false;
    }

    public bool CanUpdate(SyncRef<T> reference)
    {
        return Target.Target == null || Target.Target == reference;
    }

    public void Update(SyncRef<T> reference)
    {
        if (Target.Target == null)
        {
            TargetBefore.Target = reference.Target;
        }

        Target.Target = reference;
    }

    public void Set(SyncRef<T> reference, T target)
    {
        Update(reference);
        Target.Target.Target = target;
    }
}

public static class SetReferenceExtensions
{
    static private SetReference<T> DoSetReference<T>(this SyncRef<T> reference, Action<SetReference<T>> action, bool forceNew) where T : class, IWorldElement
    {
        Predicate<SetReference<T>> predicate = forceNew
            ? null
            : (a) => a.CanUpdate(reference);
        return reference.World.Do(action, predicate);
    }
    static public SetReference<T> UndoableSet<T>(this SyncRef<T> reference, T target, bool forceNew = false) where T : class, IWorldElement
    {
        return reference.DoSetReference(a => a.Set(reference, target), forceNew);
    }
    static public SetReference<T> CreateUndoPoint<T>(this SyncRef<T> reference, bool forceNew = false) where T : class, IWorldElement
    {
        return reference.DoSetReference(a => a.Update(reference), forceNew);
    }

    public static IUndoable CreateUndoPoint(this ISyncRef reference, bool forceNew = false)
    {
        // Same reflection path as the asset variant, resolving T from the SyncRef<T> base.
        var type = reference.GetType().GetGenericArgumentsFromClass(typeof(SyncRef<>));
        var extension = typeof(SetReferenceExtensions).GetGenericMethod(nameof(CreateUndoPoint), BindingFlags.Public | BindingFlags.Static, type);

        return (IUndoable)extension.Invoke(null, [reference, forceNew]);
    }
}

/// <summary>
/// Records a change to a SyncType field, keeping the before and after values in SyncType fields of
/// its own.
/// </summary>
[Category("Undo/Actions")]
public class SetType : Component, IUndoable
{
    public readonly SyncRef<SyncType> Target;
    public readonly SyncType ValueBefore;
    public readonly SyncType ValueAfter;
    /// <summary>
    /// Starts as performed through this default value, since this class has no OnAwake.
    /// </summary>
    [DefaultValue(true)]
    protected readonly Sync<bool> _performed;
    protected readonly Sync<string> _description;

    public bool IsActionValid => Target.Target != null && (ValueBefore.Value != ValueAfter.Value || ValueBefore.Value != Target.Target.Value);
    public string Description
    {
        get => _description.Value ?? LocaleHelper.GetLocalized(this, "Undo.SetField", format: null, args: [
            ("field_name", Target.Target?.Name),
            ("value", IsPerformed ? Target.Target.Value : ValueBefore.Value)
        ]);
        set => _description.Value = value; 
    }
    public bool IsPerformed => _performed;

    public void Redo()
    {
        Target.Target.Value = ValueAfter;
        _performed.Value = true;
    }

    public void Undo()
    {
        // Same capture-then-restore order as the reference actions.
        ValueAfter.Value = Target.Target.Value;
        Target.Target.Value = ValueBefore;
        _performed.Value = false;
    }

    public bool CanUpdate(SyncType field)
    {
        // Tests the raw reference ID rather than the resolved target, so an action whose bound
        // field no longer resolves is not reused for another field.
        return Target.Value == RefID.Null || Target.Target == field;
    }

    public void Update(SyncType field)
    {
        if (Target.Target == null)
        {
            ValueBefore.Value = field.Value;
        }

        Target.Target = field;
    }

    public void Set(SyncType field, Type value)
    {
        Update(field);
        Target.Target.Value = value;
    }
}

public static class SetTypeExtensions
{
    static private SetType DoSetValue(this SyncType field, Action<SetType> action, bool forceNew)
    {
        Predicate<SetType> predicate = forceNew
            ? null
            : (a) => a.CanUpdate(field);
        return field.World.Do(action, predicate);
    }
    static public SetType UndoableSet(this SyncType field, Type value, bool forceNew = false)
    {
        return field.DoSetValue(a => a.Set(field, value), forceNew);
    }
    static public SetType CreateUndoPoint(this SyncType field, bool forceNew = false)
    {
        return field.DoSetValue(a => a.Update(field), forceNew);
    }
}
