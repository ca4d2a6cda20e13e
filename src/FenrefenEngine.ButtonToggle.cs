/*
 * Each press inverts the boolean field referenced by TargetValue, so consecutive presses alternate
 * it between true and false. With no target set the press does nothing.
 */
using Elements.Core;

#nullable enable
#pragma warning disable CS1591

namespace FenrefenEngine;

[Category("Common UI/Button Interactions")]
public class ButtonToggle : Component, IButtonPressReceiver
{
  public SyncRef<IField<bool>> TargetValue;

  public void Pressed(IButton button, ButtonEventData eventData)
  {
    IField<bool> target = this.TargetValue.Target;
    if (target == null)
      return;
    // The new value is derived from the current one, so if another writer changes the field
    // between presses, the next press flips whatever value it then holds.
    target.Value = !target.Value;
  }

  public void Pressing(IButton button, ButtonEventData eventData)
  {
  }

  public void Released(IButton button, ButtonEventData eventData)
  {
  }

  protected override void InitializeSyncMembers()
  {
    base.InitializeSyncMembers();
    this.TargetValue = new SyncRef<IField<bool>>();
  }

  public override ISyncMember GetSyncMember(int index)
  {
    switch (index)
    {
      case 0:
        return this.persistent;
      case 1:
        return this.updateOrder;
      case 2:
        return this.EnabledField;
      case 3:
        return this.TargetValue;
      default:
        throw new System.ArgumentOutOfRangeException();
    }
  }

  public static ButtonToggle __New() => new ButtonToggle();
}
