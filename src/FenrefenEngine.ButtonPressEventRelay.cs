/*
 * Forwards every press, pressing and release event it receives to each IButtonPressReceiver that
 * ForeachComponent visits on the Target slot, passing the original button and event data through
 * unchanged. Nothing happens while Target is empty.
 */
using Elements.Core;

#nullable enable
#pragma warning disable CS1591

namespace FenrefenEngine;

[Category("Common UI/Button Interactions")]
public class ButtonPressEventRelay : Component, IButtonPressReceiver
{
  public SyncRef<Slot> Target;
  /// <summary>
  /// Set only while a forward is running. A call that loops back into this relay, for instance when
  /// Target holds the relay itself, returns at once instead of recursing. The finally blocks clear
  /// it even when a receiver throws.
  /// </summary>
  private bool _handlingEvent;

  public void Pressed(IButton button, ButtonEventData eventData)
  {
    if (this.Target.Target == null || this._handlingEvent)
      return;
    try
    {
      this._handlingEvent = true;
      this.Target.Target.ForeachComponent<IButtonPressReceiver>(r => r.Pressed(button, eventData), true, true);
    }
    finally
    {
      this._handlingEvent = false;
    }
  }

  public void Pressing(IButton button, ButtonEventData eventData)
  {
    if (this.Target.Target == null || this._handlingEvent)
      return;
    try
    {
      this._handlingEvent = true;
      this.Target.Target.ForeachComponent<IButtonPressReceiver>(r => r.Pressing(button, eventData), true, true);
    }
    finally
    {
      this._handlingEvent = false;
    }
  }

  public void Released(IButton button, ButtonEventData eventData)
  {
    if (this.Target.Target == null || this._handlingEvent)
      return;
    try
    {
      this._handlingEvent = true;
      this.Target.Target.ForeachComponent<IButtonPressReceiver>(r => r.Released(button, eventData), true, true);
    }
    finally
    {
      this._handlingEvent = false;
    }
  }

  protected override void InitializeSyncMembers()
  {
    base.InitializeSyncMembers();
    this.Target = new SyncRef<Slot>();
  }

  /// <summary>
  /// Indices 0 to 2 are the inherited members and 3 is Target; any other index throws.
  /// </summary>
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
        return this.Target;
      default:
        throw new System.ArgumentOutOfRangeException();
    }
  }

  public static ButtonPressEventRelay __New() => new ButtonPressEventRelay();
}
