/*
 * Each press advances a reference field, reached through TargetReference, to the entry after its
 * current value in Targets, wrapping to the start after the last entry.
 */
using Elements.Core;

#nullable enable
#pragma warning disable CS1591

namespace FenrefenEngine;

[Category("Common UI/Button Interactions")]
public class ButtonReferenceCycle<T> : Component, IButtonPressReceiver where T : class, IWorldElement
{
  public SyncRef<SyncRef<T>> TargetReference;
  public SyncRefList<T> Targets;

  public void Pressed(IButton button, ButtonEventData eventData)
  {
    // An empty list stops here, which also keeps the modulo below from dividing by zero.
    if (this.Targets.Count == 0)
      return;
    SyncRef<T> target = this.TargetReference.Target;
    if (target == null)
      return;
    // Example with Targets [A, B, C]: B at index 1 becomes C, and C at index 2 gives 3 % 3 = 0, so
    // A. A current value not in the list, including null, gives -1 and also selects A. IndexOf
    // finds the first copy of a duplicate.
    int index = this.Targets.IndexOf(target.Target);
    if (index < 0)
      index = 0;
    else
      index = ++index % this.Targets.Count;
    target.Target = this.Targets[index];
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
    this.TargetReference = new SyncRef<SyncRef<T>>();
    this.Targets = new SyncRefList<T>();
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
        return this.TargetReference;
      case 4:
        return this.Targets;
      default:
        throw new System.ArgumentOutOfRangeException();
    }
  }

  public static ButtonReferenceCycle<T> __New() => new ButtonReferenceCycle<T>();
}
