/*
 * Holds a delegate of type T as a grab source; each grab creates a new DelegateProxy<T> through
 * Construct. The interface property lets untyped code read and write the delegate.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;
namespace FenrefenEngine;

[Category(new string[] { "Common UI/Inspector" })]
public partial class DelegateProxySource<T> : Component, IUIGrabbable, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IDelegateProxySource where T : Delegate
{
	public SyncDelegate<T> Delegate;

	Delegate IDelegateProxySource.Delegate
	{
		get
		{
			return (Delegate)Delegate.Target;
		}
		set
		{
			// Assigning a delegate of another type yields null through the "as" cast, which clears
			// the stored delegate.
			Delegate.Target = value as T;
		}
	}

	public Type DelegateType => typeof(T);

	// The explicit interface member forwards to the public TryGrab, so both routes behave the
	// same.
	IGrabbable IUIGrabbable.TryGrab(Component grabber, Canvas.InteractionData eventData, in float3 globalPoint)
	{
		return TryGrab(grabber, eventData, in globalPoint);
	}

	// Every grab carries the current delegate away on a new DelegateProxy; none is set, nothing.
	public IGrabbable TryGrab(Component grabber, Canvas.InteractionData eventData, in float3 point)
	{
		if (Delegate.Target == null)
		{
			return null;
		}
		return DelegateProxy<T>.Construct(World, Delegate.Target);
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Delegate = new SyncDelegate<T>();
	}

	// Indexes 0 to 2 are the base members and 3 is Delegate; any other index throws.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Delegate, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static DelegateProxySource<T> __New()
	{
		return new DelegateProxySource<T>();
	}
}
