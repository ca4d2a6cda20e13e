/*
 * A touch source whose tip position, direction, touch type and touched object all come from synced
 * delegates set by another component. Any getter left unset falls back to a zero vector, Physical
 * touch, or no touchable.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class RelayTouchSource : TouchSource
{
	public readonly SyncDelegate<Func<RelayTouchSource, float3>> TipPositionGetter;

	public readonly SyncDelegate<Func<RelayTouchSource, float3>> TipDirectionGetter;

	public readonly SyncDelegate<Func<RelayTouchSource, TouchType>> TouchTypeGetter;

	public readonly SyncDelegate<TouchableGetter> TouchableGetter;

	public override float3 TipPosition => TipPositionGetter.Target?.Invoke(this) ?? float3.Zero;

	public override float3 TipDirection => TipDirectionGetter.Target?.Invoke(this) ?? float3.Zero;

	public override TouchType TouchType => TouchTypeGetter.Target?.Invoke(this) ?? TouchType.Physical;

	protected override ITouchable GetTouchable(out float3 point, out float3 direction, out float3 directPoint, out bool touch)
	{
		if (this.TouchableGetter.Target == null)
		{
			point = float3.Zero;
			touch = false;
			direction = float3.Zero;
			directPoint = float3.Zero;
			return null;
		}
		ITouchable touchable = this.TouchableGetter.Target(this, out point, out direction, out directPoint, out touch);
		if (touchable != null)
		{
			// Force touching can turn a touch on even when the getter reported none.
			touch |= IsForceTouching(touchable);
		}
		return touchable;
	}
}
