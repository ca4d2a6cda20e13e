/*
 * A toggle for a nullable member: a checkbox shows whether the edited member holds a value, and
 * toggling it either fills the member with a fresh default instance or clears it to null. BuildUI
 * creates the checkbox and links the state drive and button to it. OnAwake hooks the drive, and
 * OnChanges pulls the member's current state back into the checkbox.
 */
using Elements.Core;
using FenrefenEngine.UIX;
using System;

#nullable disable
namespace FenrefenEngine
{
  [Category(new string[] {"Hidden"})]
  public class NullableMemberEditor : MemberEditor
  {
    public readonly SyncType NullableBaseType;
    protected readonly SyncRef<Checkbox> _checkBox;
    protected readonly FieldDrive<bool> _stateDrive;
    protected readonly SyncRef<Button> _button;

    protected override void OnAwake()
    {
      base.OnAwake();
      // User writes to the driven checkbox state are routed to CheckboxToggled, which updates the
      // member.
      this._stateDrive.SetupValueSetHook(new HookFieldSetter<bool>(this.CheckboxToggled));
    }

    // Checking creates an instance of the NullableBaseType type with its parameterless
    // constructor; unchecking stores null.
    private void CheckboxToggled(IField<bool> field, bool value) => this.SetMemberValue(value ? Activator.CreateInstance(this.NullableBaseType.Value) : (object) null);

    protected override void OnChanges()
    {
      base.OnChanges();
      if (this.Accessor == null)
        return;
      if (this._stateDrive.IsValid)
      {
        object memberValue = this.GetMemberValue();
        // The checkbox is ticked exactly when the member is non-null.
        this._stateDrive.Target.Value = memberValue != null;
      }
      if (this._button.Target == null)
        return;
      Button target = this._button.Target;
      colorX fieldColor = this.FieldColor;
      target.SetColors(in fieldColor);
    }

    protected override void BuildUI(UIBuilder ui)
    {
      Checkbox checkbox = ui.Checkbox(false);
      this._checkBox.Target = checkbox;
      this._stateDrive.Target = checkbox.State;
      // The button is looked up under the checkbox's slot so OnChanges can recolor it with the
      // field color.
      this._button.Target = checkbox.Slot.GetComponentInChildren<Button>();
    }
  }
}
