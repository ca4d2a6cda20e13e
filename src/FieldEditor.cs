/*
 * Builds an inline text editor for a field's value and keeps the field and the text in step. Setup
 * asks FieldExtractor for one string accessor per editable part of the value type and adds a label
 * and a text field for each. Editors, text drives and accessors are paired by index. Every update
 * writes each accessor's formatted value into its driven text. When editing starts, the drive is
 * released so typing is not overwritten. When editing finishes, the text is parsed back into the
 * field and the drive is restored. Boolean parts toggle on click instead of being typed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Hidden")]
public class FieldEditor : Component
{
    protected readonly SyncRef<IField> _targetField;
    protected readonly SyncRefList<TextEditor> _textEditors;
    protected readonly SyncList<FieldDrive<string>> _textDrives;

    /// <summary>
    /// Not synced, so only Setup fills it; OnCommonUpdate rebuilds it from the target's value type
    /// whenever it is null.
    /// </summary>
    private List<StringFieldAccessor> _accessors;

    public void Setup(IField target)
    {
        try
        {
            _accessors = FieldExtractor.ExtractFields(target.ValueType).Cast<StringFieldAccessor>().ToList();
            
            var ui = new UIBuilder(Slot);
            RadiantUI_Constants.SetupEditorStyle(ui);
            
            ui.HorizontalLayout();
            foreach (var accessor in _accessors)
            {
                ui.Text(accessor.FieldName, alignment: Alignment.MiddleLeft);
                // The wide flexible width applies only to the text field and is reset to -1 so the
                // next label is not stretched.
                ui.Style.FlexibleWidth = 100;
                var tf = ui.TextField();
                ui.Style.FlexibleWidth = -1;

                _textEditors.Add(tf.Editor.Target);
                // The drive slot at this index holds the text content, so OnCommonUpdate can push
                // the formatted value into it.
                _textDrives.Add().Target = tf.Text.Content;

                tf.Editor.Target.EditingStarted.Target = EditingStarted;
                tf.Editor.Target.EditingChanged.Target = EditingChanged;
                tf.Editor.Target.EditingFinished.Target = EditingFinished;
            }

            _targetField.Target = target;
        }
        catch (Exception e)
        {
            UniLog.Error("Exception Setting up field: " + target.ParentHierarchyToString() + "\n\n" + e);
            throw e;
        }
    }

    [SyncMethod(typeof(Delegate))]
    private void EditingStarted(TextEditor editor)
    {
        // A conflicting element marked for direct access only may be edited only while the local
        // user is directly interacting; every handler and ParseAndAssign repeat this guard.
        if (_targetField.Target is ConflictingSyncElement cse && cse.DirectAccessOnly && !LocalUser.IsDirectlyInteracting())
            return;
        
        var index = _textEditors.IndexOf(editor);
        // For a bool, a click flips the value. For example, the shown text "True" makes SetField
        // receive "False". The editor is then defocused on the next synchronous run so it does not
        // stay open for typing.
        if (_accessors[index].FieldType == typeof(bool))
        {
            var value = _accessors[index].GetField(_targetField.Target.BoxedValue) == "True";
            var newValue = _accessors[index].SetField(value ? "False" : "True", _targetField.Target.BoxedValue);
            _targetField.Target.BoxedValue = newValue;
            
            World.RunSynchronously(() => editor.Defocus());
        }
        else
        {
            // Releasing the drive keeps OnCommonUpdate from overwriting the text while the user
            // types.
            _textDrives.GetElement(index).Target = null;
        }
    }

    [SyncMethod(typeof(Delegate))]
    private void EditingChanged(TextEditor editor)
    {
        if (_targetField.Target is ConflictingSyncElement cse && cse.DirectAccessOnly && !LocalUser.IsDirectlyInteracting())
            return;

        var index = _textEditors.IndexOf(editor);

        // Continuous accessors commit on every change; non-continuous ones, such as Uri and Type,
        // wait for EditingFinished.
        if (_textEditors[index].IsEditing && _accessors[index].Continuous)
            ParseAndAssign(index);
    }

    [SyncMethod(typeof(Delegate))]
    private void EditingFinished(TextEditor editor)
    {
        if (_targetField.Target is ConflictingSyncElement cse && cse.DirectAccessOnly && !LocalUser.IsDirectlyInteracting())
            return;

        var index = _textEditors.IndexOf(editor);

        if (!_accessors[index].Continuous)
            ParseAndAssign(index);

        // Re-linking the drive lets OnCommonUpdate show the field's actual value again, including
        // when the typed text failed to parse.
        _textDrives.GetElement(index).Target = ((FenrefenEngine.UIX.Text)editor.Text.Target).Content;
    }

    /// <summary>
    /// Installed as the value-set hook of each text drive in OnChanges, so a write to a driven text
    /// is parsed into the field unless that editor is being edited.
    /// </summary>
    private void TextChanged(IField<string> field, string value)
    {
        if (_targetField.Target is ConflictingSyncElement cse && cse.DirectAccessOnly && !LocalUser.IsDirectlyInteracting())
            return;

        int index;
        for (index = 0; index < _textDrives.Count; index++)
            if (_textDrives.GetElement(index).Target == field)
                break;

        if (!_textEditors[index].IsEditing)
        {
            _textEditors[index].Text.Target.Text = value;
            ParseAndAssign(index);
        }
    }

    private void ParseAndAssign(int index)
    {
        if (_targetField.Target is ConflictingSyncElement cse && cse.DirectAccessOnly && !LocalUser.IsDirectlyInteracting())
            return;

        var newValue = _accessors[index].SetField(_textEditors[index].Text.Target.Text, _targetField.Target.BoxedValue);
        // A null result means the text did not parse, so the field keeps its current value.
        if (newValue != null)
            _targetField.Target.BoxedValue = newValue;
    }

    protected override void OnChanges()
    {
        foreach (var drive in _textDrives)
            if (!drive.HookSetup)
                drive.SetupValueSetHook(TextChanged);
    }

    protected override void OnCommonUpdate()
    {
        if (_targetField.Target == null)
            return;

        _accessors ??= FieldExtractor.ExtractFields(_targetField.Target.ValueType).Cast<StringFieldAccessor>().ToList();

        for (int i = 0; i < _accessors.Count; i++)
            if (_textDrives.GetElement(i).IsLinkValid)
                _textDrives.GetElement(i).Target.Value = _accessors[i].GetField(_targetField.Target.BoxedValue);
    }
}
