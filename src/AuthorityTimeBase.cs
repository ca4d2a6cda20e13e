/*
 * Produces a synced time value, offset plus world time times speed; the authority applies
 * BaseSpeed changes by shifting the offset, so the value never jumps.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility")]
public class AuthorityTimeBase : Component, IValue<double>, IChangeable
{
	public readonly Sync<float> BaseSpeed;

	protected readonly Sync<float> _actualSpeed;

	protected readonly Sync<double> _actualOffset;

	public double Value
	{
		get
		{
			return _actualOffset + (double)Time.WorldTime * (double)(float)_actualSpeed;
		}
		set
		{
			_actualOffset.Value += value - Value;
		}
	}

	public Type ValueType => typeof(double);

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		MarkChangeDirty();
	}

	protected override void OnChanges()
	{
		if (base.World.IsAuthority && (float)BaseSpeed != _actualSpeed.Value)
		{
			// Example: at time 10, speed 1 and offset 0 the value is 10; after switching to speed
			// 2 the offset becomes -10, keeping the value at 10.
			double value = Value;
			_actualSpeed.Value = BaseSpeed;
			_actualOffset.Value += value - Value;
		}
	}
}
