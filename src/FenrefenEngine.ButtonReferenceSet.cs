/*
 * Each press copies the target of SetReference into the reference field that TargetReference
 * points at, replacing whatever it referenced before.
 */
using Elements.Core;

#nullable enable
#pragma warning disable CS1591

namespace FenrefenEngine;

[Category("Common UI/Button Interactions")]
public class ButtonReferenceSet<T> : Component, IButtonPressReceiver where T : class, IWorldElement
{
  /// <summary>
  /// Points at another SyncRef rather than at an element, so the press rewrites that reference
  /// instead of this component's own fields. When it is empty the press does nothing.
  /// </summary>
  public SyncRef<SyncRef<T>> TargetReference;
  public SyncRef<T> SetReference;

  public void Pressed(IButton button, ButtonEventData eventData)
  {
    SyncRef<T> target = this.TargetReference.Target;
    if (target == null)
      return;
    // An empty SetReference is written as null, clearing the target reference.
    target.Target = this.SetReference.Target;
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
    this.SetReference = new SyncRef<T>();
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
        return this.SetReference;
      default:
        throw new System.ArgumentOutOfRangeException();
    }
  }

  public static ButtonReferenceSet<T> __New() => new ButtonReferenceSet<T>();
}
