/*
 * Checks whether an input field can link to a sync field or a drive's target, and rebuilds a
 * synced list of input interfaces: elements that destroy their dynamic child are dropped, and the
 * rest are replaced by fresh elements.
 */
using System;
using Elements.Core;
using Elements.Quantity;
using FenrefenEngine.LogiX;

namespace FenrefenEngine.LogiX;

public static class SyncFieldsExtensions
{
	public static bool IsLinkCompatible(this InputField input, ISyncField output)
	{
		if (input == null || output == null)
		{
			return false;
		}
		if (input.TrySetup(output))
		{
			return true;
		}
		Type valueType = input.ValueType;
		// When TrySetup fails, a quantity-typed input is still accepted, but only when the
		// output's value type is Unit.
		if (typeof(IQuantity).IsAssignableFrom(valueType))
		{
			return output.ValueType == typeof(Unit);
		}
		return false;
	}

	public static bool IsLinkCompatible(this InputField input, DriveBase drive)
	{
		if (input == null || drive == null || drive.Target == null)
		{
			return false;
		}
		if (input.TrySetup(drive))
		{
			return true;
		}
		Type valueType = input.ValueType;
		if (typeof(IQuantity).IsAssignableFrom(valueType))
		{
			return drive.Target.ValueType == typeof(Unit);
		}
		return false;
	}

	public static void DestroyDynamicChildren<S, T>(this SyncFieldList<S> list) where S : InputInterface<T>, new()
	{
		if (!list.IsSynced)
		{
			return;
		}
		using (list.BeginListChange())
		{
			// The duplicate holds the old elements while the list is emptied. A driven survivor
			// hands its Target to its replacement later, through World.RunSynchronously, and
			// destroying its child is then retried.
			SyncFieldList<S> syncFieldList = (SyncFieldList<S>)list.Duplicate();
			list.DisposeList(disposeChildren: false);
			using (list.BeginDriverBypass())
			{
				foreach (S element in syncFieldList.Elements)
				{
					if (element.TryDestroyDynamicChild())
					{
						continue;
					}
					S val = list.Add();
					if (!element.IsDriven)
					{
						continue;
					}
					element.Target.World.RunSynchronously(delegate
					{
						val.Target = element.Target;
						element.TryDestroyDynamicChild();
					});
				}
			}
			syncFieldList.DisposeList(disposeChildren: false);
		}
	}
}
