using System;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
namespace FenrefenEngine;

/// <summary>
/// Carries one delegate of type T on its own slot, so it can be grabbed and dropped onto a
/// DelegateEditor, whose TryReceive reads it through UntypedDelegate. Construct adds a new
/// "DelegateProxy" slot to the world, attaches this component, stores the delegate and returns the
/// visual from SetupProxyVisual. That visual is labelled with the delegate's text and colored for
/// T.
/// </summary>
[Category(new string[] { "Common UI/Inspector" })]
public class DelegateProxy<T> : Component, IDelegateProxy, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable where T : Delegate
{
	public SyncDelegate<T> Delegate;

	public Delegate UntypedDelegate => (Delegate)this.Delegate.Target;

	public static IGrabbable Construct(World world, T target)
	{
		float3 offset = Elements.Core.float3.Zero;
		Slot slot = world.AddSlot("DelegateProxy");
		DelegateProxy<T> delegateProxy = slot.AttachComponent<DelegateProxy<T>>();
		delegateProxy.Delegate.Target = target;
		// The label uses target.ToString(), so target must not be null; the callers shown check
		// for null first.
		return InspectorHelper.SetupProxyVisual(slot, target.ToString(), DatatypeColorHelper.GetTypeColor(typeof(T)), offset);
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

	public static DelegateProxy<T> __New()
	{
		return new DelegateProxy<T>();
	}
}
