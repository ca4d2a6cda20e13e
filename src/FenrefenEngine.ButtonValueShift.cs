/*
 * Each press moves the field referenced by TargetValue by Delta. Depending on WrapAround, the
 * result is then either wrapped into the Min to Max range or clamped to it. Quaternion types are
 * multiplied by Delta instead. Types whose Coder cannot add and subtract are turned away twice:
 * the component destroys itself on attach, and Pressed returns early.
 */
using Elements.Core;

#nullable enable
#pragma warning disable CS1591

namespace FenrefenEngine;

[Category("Common UI/Button Interactions")]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class ButtonValueShift<T> : Component, IButtonPressReceiver
{
  public SyncRef<IField<T>> TargetValue;
  public Sync<T> Delta;
  public Sync<T> Min;
  public Sync<T> Max;
  public Sync<bool> WrapAround;
  public Sync<bool> MaxIsExclusive;

  public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

  protected override void OnAwake()
  {
    base.OnAwake();
    // Min and Max start at the widest range Coder reports for T, so clamping changes nothing until
    // they are narrowed.
    this.Delta.Value = Coder<T>.Default;
    this.Min.Value = Coder<T>.MinValue;
    this.Max.Value = Coder<T>.MaxValue;
  }

  protected override void OnAttach()
  {
    base.OnAttach();
    if (Coder<T>.SupportsAddSub)
      return;
    // Logs the offending type and then removes this component, so it never stays attached for such
    // a type.
    UniLog.Warning($"Attaching ButtonValueShift with type {typeof (T)}. This type does not support add/sub operations.", true);
    this.Destroy();
  }

  public void Pressed(IButton button, ButtonEventData eventData)
  {
    if (!Coder<T>.SupportsAddSub)
      return;
    IField<T> target = this.TargetValue.Target;
    if (target == null)
      return;
    T current = target.Value;
    T result;
    // For quaternion types the delta is composed by multiplication, and Min, Max, WrapAround and
    // MaxIsExclusive are ignored.
    if (typeof (T).IsQuaternionType())
    {
      result = Coder<T>.Mul(current, this.Delta.Value);
    }
    else
    {
      T shifted = Coder<T>.Add(current, this.Delta.Value);
      if ((bool) this.WrapAround)
      {
        if (Coder<T>.SupportsRepeat)
        {
          // The wrap span is Max minus Min. With MaxIsExclusive it shrinks by the size of Delta,
          // so Min 0, Max 10 and Delta 3 or -3 give a span of 7. The offset from Min is repeated
          // over that span and then shifted back by Min.
          T y = Coder<T>.Sub(this.Max.Value, this.Min.Value);
          if ((bool) this.MaxIsExclusive)
            y = Coder<T>.Sub(y, Coder<T>.Abs(this.Delta.Value));
          T f = Coder<T>.Sub(shifted, this.Min.Value);
          T t = Coder<T>.Repeat(f, y);
          result = Coder<T>.Add(t, this.Min.Value);
        }
        else
          result = shifted;
      }
      else
      {
        if (Coder<T>.SupportsMinMax)
        {
          // Example with Min 0, Max 10, Delta 3 and MaxIsExclusive: the upper bound becomes 7, so
          // a current 6 shifts to 9 and is clamped to 7. Without min/max support the shifted value
          // is written unclamped.
          T b = this.Max.Value;
          if ((bool) this.MaxIsExclusive)
            b = Coder<T>.Sub(b, Coder<T>.Abs(this.Delta.Value));
          T a = Coder<T>.Max(shifted, this.Min.Value);
          shifted = Coder<T>.Min(a, b);
        }
        result = shifted;
      }
    }
    target.Value = result;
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
    this.Delta = new Sync<T>();
    this.Min = new Sync<T>();
    this.Max = new Sync<T>();
    this.WrapAround = new Sync<bool>();
    this.MaxIsExclusive = new Sync<bool>();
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
        return this.Delta;
      case 5:
        return this.Min;
      case 6:
        return this.Max;
      case 7:
        return this.WrapAround;
      case 8:
        return this.MaxIsExclusive;
      default:
        throw new System.ArgumentOutOfRangeException();
    }
  }

  public static ButtonValueShift<T> __New() => new ButtonValueShift<T>();
}
