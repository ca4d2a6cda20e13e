/*
 * Each press steps the field referenced by TargetValue to the value following its current one in
 * Values, wrapping from the last entry back to the first. Setup can fill Values from a list of
 * option descriptions.
 */
using System.Collections.Generic;
using Elements.Core;

#nullable enable
#pragma warning disable CS1591

namespace FenrefenEngine;

[Category("Common UI/Button Interactions")]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class ButtonValueCycle<T> : Component, IButtonPressReceiver
{
  public SyncRef<IField<T>> TargetValue;
  public SyncFieldList<T> Values;

  public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

  /// <summary>
  /// Appends each option's reference value in list order without clearing Values first, so calling
  /// it twice duplicates entries.
  /// </summary>
  public void Setup(List<OptionDescription<T>> options)
  {
    foreach (OptionDescription<T> option in options)
      this.Values.Add(option.reference);
  }

  public void Pressed(IButton button, ButtonEventData eventData)
  {
    // An empty list returns early, which also keeps the modulo below from dividing by zero.
    if (this.Values.Count == 0)
      return;
    IField<T> target = this.TargetValue.Target;
    if (target == null)
      return;
    // Example with Values [1, 5, 9]: 5 becomes 9, 9 wraps via 3 % 3 = 0 to 1, and a value not in
    // the list, such as 7, jumps to 1.
    int index = this.Values.IndexOf(target.Value);
    if (index < 0)
      index = 0;
    else
      index = ++index % this.Values.Count;
    target.Value = this.Values[index];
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
    this.Values = new SyncFieldList<T>();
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
        return this.Values;
      default:
        throw new System.ArgumentOutOfRangeException();
    }
  }

  public static ButtonValueCycle<T> __New() => new ButtonValueCycle<T>();
}
