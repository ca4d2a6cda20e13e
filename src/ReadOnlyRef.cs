using System;

namespace FenrefenEngine;

/// <summary>
/// A reference that code doesn't set by accident: writes to <see cref="Target"/> are refused, and
/// only <see cref="ForceWrite"/> changes it. It reads as its target.
/// </summary>
public class ReadOnlyRef<T> : SyncRef<T> where T : class, IWorldElement
{
	public override T Target
	{
		get
		{
			return base.Target;
		}
		set
		{
			throw new InvalidOperationException($"{this} is read only, it's set with ForceWrite");
		}
	}

	public void ForceWrite(T target)
	{
		base.Target = target;
	}

	public static implicit operator T(ReadOnlyRef<T> reference)
	{
		return reference.Target;
	}
}
