/*
 * Each press removes Count characters from the string field referenced by TargetString, from its
 * end by default or from its start when EraseFromBeginning is true.
 */
using Elements.Core;

#nullable enable
#pragma warning disable CS1591

namespace FenrefenEngine;

[Category("Common UI/Button Interactions")]
public class ButtonStringErase : Component, IButtonPressReceiver
{
  public SyncRef<IField<string>> TargetString;
  public Sync<int> Count;
  public Sync<bool> EraseFromBeginning;

  protected override void OnAwake()
  {
    base.OnAwake();
    // New components erase one character per press unless Count is changed.
    this.Count.Value = 1;
  }

  public void Pressed(IButton button, ButtonEventData eventData)
  {
    IField<string> target = this.TargetString.Target;
    // A null or empty string has nothing to remove, so it is left untouched.
    if (target == null || string.IsNullOrEmpty(target.Value))
      return;
    // Negative counts clamp to 0, making the press rewrite the same text, and both branches also
    // clamp to the string length. Example with "hello" and Count 2: from the start gives "llo",
    // from the end "hel". Count 10 gives an empty string either way.
    int count = MathX.Max(0, this.Count.Value);
    if ((bool) this.EraseFromBeginning)
      target.Value = target.Value.Substring(MathX.Min(target.Value.Length, count));
    else
      target.Value = target.Value.Substring(0, MathX.Max(0, target.Value.Length - count));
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
    this.Count = new Sync<int>();
    this.EraseFromBeginning = new Sync<bool>();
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
        return this.Count;
      case 5:
        return this.EraseFromBeginning;
      default:
        throw new System.ArgumentOutOfRangeException();
    }
  }

  public static ButtonStringErase __New() => new ButtonStringErase();
}
