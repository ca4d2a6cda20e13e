/*
 * Each press writes the fixed SetValue into the field referenced by TargetValue, so repeated
 * presses keep assigning the same value. With no target the press does nothing.
 */
using Elements.Core;

#nullable enable
#pragma warning disable CS1591

namespace FenrefenEngine;

[Category("Common UI/Button Interactions")]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class ButtonValueSet<T> : Component, IButtonPressReceiver
{
  public SyncRef<IField<T>> TargetValue;
  public Sync<T> SetValue;

  /// <summary>
  /// Accepts T only when Coder reports it as an engine primitive.
  /// </summary>
  public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

  protected override void OnAwake()
  {
    base.OnAwake();
    // A new component starts with Coder's default for T as the value to write.
    this.SetValue.Value = Coder<T>.Default;
  }

  public void Pressed(IButton button, ButtonEventData eventData)
  {
    IField<T> target = this.TargetValue.Target;
    if (target == null)
      return;
    // The value is read from this component's field on each press, so later edits to SetValue
    // apply to the next press.
    target.Value = this.SetValue.Value;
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
    this.TargetValue = new SyncRef<IField<T>>();
    this.SetValue = new Sync<T>();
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
      case 4:
        return this.SetValue;
      default:
        throw new System.ArgumentOutOfRangeException();
    }
  }

  public static ButtonValueSet<T> __New() => new ButtonValueSet<T>();
}
