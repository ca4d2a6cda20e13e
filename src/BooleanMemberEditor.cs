/*
 * Edits a bool reached through the member path by binding a checkbox to it both ways. A value-set
 * hook on the checkbox state drive writes user toggles into the member, while OnChanges copies the
 * member back into the checkbox and recolours its button. BuildUI has to run first, because it
 * links the drive and the button reference that both directions depend on.
 */
namespace FenrefenEngine;

using UIX;

[Category(["Hidden"])]
public class BooleanMemberEditor : MemberEditor
{
    protected readonly SyncRef<Checkbox> _checkBox;

    protected readonly FieldDrive<bool> _stateDrive;

    protected readonly SyncRef<Button> _button;

    protected override void OnAwake()
    {
        base.OnAwake();
        // The hook catches writes to the driven checkbox state, so a user toggle goes to the
        // member instead of staying on the checkbox.
        _stateDrive.SetupValueSetHook(CheckboxToggled);
    }

    private void CheckboxToggled(IField<bool> field, bool value)
    {
        SetMemberValue(value);
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        if (!_stateDrive.IsValid || Accessor is null)
        {
            return;
        }
        var memberValue = GetMemberValue();
        if (memberValue is bool b)
        {
            _stateDrive.Target.Value = b;
        }
        else
        {
            // A null or non-bool member value, for example when the path cannot be resolved, shows
            // as unchecked.
            _stateDrive.Target.Value = false;
        }

        if (_button.Target != null)
        {
            _button.Target.SetColors(FieldColor);
        }
    }

    protected override void BuildUI(UIBuilder ui)
    {
        Checkbox checkbox = ui.Checkbox();
        _checkBox.Target = checkbox;
        _stateDrive.Target = checkbox.State;
        _button.Target = checkbox.Slot.GetComponentInChildren<Button>();
    }
}
