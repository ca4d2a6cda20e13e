/*
 * Each press concatenates AppendString onto the string field referenced by TargetString, at its
 * end by default or at its front when AppendInFront is true.
 */
using Elements.Core;

#nullable enable
#pragma warning disable CS1591

namespace FenrefenEngine;

[Category("Common UI/Button Interactions")]
public class ButtonStringAppend : Component, IButtonPressReceiver
{
  public SyncRef<IField<string>> TargetString;
  public Sync<string> AppendString;
  public Sync<bool> AppendInFront;

  public void Pressed(IButton button, ButtonEventData eventData)
  {
    IField<string> target = this.TargetString.Target;
    if (target == null)
      return;
    // Example with AppendString "x" and a target of "ab": in front gives "xab", otherwise "abx".
    // C# string concatenation treats null as empty, so a null target becomes just "x". A null
    // AppendString leaves the text unchanged but still writes it back.
    if ((bool) this.AppendInFront)
      target.Value = this.AppendString.Value + target.Value;
    else
      target.Value += this.AppendString.Value;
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
    this.TargetString = new SyncRef<IField<string>>();
    this.AppendString = new Sync<string>();
    this.AppendInFront = new Sync<bool>();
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
        return this.TargetString;
      case 4:
        return this.AppendString;
      case 5:
        return this.AppendInFront;
      default:
        throw new System.ArgumentOutOfRangeException();
    }
  }

  public static ButtonStringAppend __New() => new ButtonStringAppend();
}
