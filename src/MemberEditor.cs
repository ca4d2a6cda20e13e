/*
 * Base for editors of a single member inside a field's value. The target field and a dotted path
 * feed a StructMemberAccessor, which reads the member out of the boxed value and writes a new
 * boxed value back. Setup stores the target and the path and then builds the UI. The accessor is
 * cached and rebuilt only when the path or the field's value type changes. Static helpers pick the
 * button colour from the field's driven or linked state.
 */
namespace FenrefenEngine;

using System;
using Elements.Core;
using UIX;
using Undo;

public abstract class MemberEditor : Component
{
    public static string NULL_STRING = "<i><alpha=#88>null</alpha></i>";

    public readonly Sync<bool> Continuous;

    protected readonly Sync<string> _path;

    protected readonly RelayRef<IField> _target;

    private Type? lastType;

    private string? lastPath;

    private StructMemberAccessor? accessor;

    public static colorX DRIVE_COLOR
    {
        get
        {
            colorX buttonColor = RadiantUI_Constants.BUTTON_COLOR;
            colorX magenta = colorX.Magenta;
            // The result is the normal button colour moved 30 percent toward magenta; LINKED_COLOR
            // does the same toward cyan.
            return MathX.Lerp(ref buttonColor, ref magenta, 0.3f);
        }
    }

    public static colorX LINKED_COLOR
    {
        get
        {
            colorX buttonColor = RadiantUI_Constants.BUTTON_COLOR;
            colorX cyan = colorX.Cyan;
            return MathX.Lerp(ref buttonColor, ref cyan, 0.3f);
        }
    }

    public static colorX NORMAL_COLOR => RadiantUI_Constants.BUTTON_COLOR;

    public static colorX BROKEN_COLOR => colorX.Gray;

    protected colorX FieldColor => GetFieldColor(NORMAL_COLOR);

    protected colorX GetFieldColor(colorX? normalColor = null)
    {
        return GetFieldColor(_target.Target as ISyncElement, normalColor);
    }

    /// <summary>
    /// Priority order is missing worker gray, then driven, then linked, then the given or normal
    /// colour.
    /// </summary>
    public static colorX GetFieldColor(ISyncElement? worker, colorX? normalColor = null)
    {
        if (worker == null)
        {
            return BROKEN_COLOR;
        }
        if (worker.IsDriven)
        {
            return DRIVE_COLOR;
        }
        if (worker.IsLinked)
        {
            return LINKED_COLOR;
        }
        return normalColor ?? NORMAL_COLOR;
    }

    protected abstract void BuildUI(UIBuilder ui);

    public void Setup(IField target, string path, UIBuilder ui)
    {
        _target.Target = target;
        _path.Value = path;
        BuildUI(ui);
    }

    public StructMemberAccessor? Accessor
    {
        get
        {
            EnsureAccessor();
            return accessor;
        }
    }

    public object? GetMemberValue()
    {
        IField? target = _target.Target;
        if (target == null)
        {
            return null;
        }
        EnsureAccessor();
        // Returns null when there is no accessor, for example when the path names a missing field.
        return accessor?.Get(target.BoxedValue);
    }

    public void SetMemberValue(object? value)
    {
        IField? target = _target.Target;
        // When the write is refused, MarkChangeDirty makes OnChanges run so subclasses redraw from
        // the unchanged value.
        if (target == null || (target is ConflictingSyncElement { DirectAccessOnly: true } && !LocalUser.IsDirectlyInteracting()))
        {
            MarkChangeDirty();
            return;
        }
        EnsureAccessor();
        if (accessor == null)
        {
            MarkChangeDirty();
            return;
        }
        target.CreateUndoPoint();
        // Set returns a new boxed value with the member replaced, and the whole value is assigned
        // back, after an undo point is recorded.
        target.BoxedValue = accessor.Set(target.BoxedValue, value);
    }

    private void EnsureAccessor()
    {
        IField? target = _target.Target;
        // The cache key is the path plus the value type, so retargeting to a field of another type
        // rebuilds the accessor.
        if (_path.Value != lastPath || target?.ValueType != lastType)
        {
            lastPath = _path.Value;
            lastType = target?.ValueType;
            if (lastType == null)
            {
                accessor = null;
                return;
            }
            try
            {
                accessor = new StructMemberAccessor(lastType, lastPath);
            }
            catch (StructFieldMissingException ex)
            {
                UniLog.Warning($"Field {ex.FieldName} is missing on type {ex.StructType}. Root Type: {ex.RootType}");
                accessor = null;
            }
        }
    }
}
