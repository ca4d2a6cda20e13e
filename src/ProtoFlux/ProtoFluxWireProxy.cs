/*
 * Keeps a wire from a proxy to the element it currently targets. On each change, a null target
 * destroys the wire. Otherwise a ProtoFluxWireManager is attached to the ConnectPoint slot if none
 * exists yet, and it is then configured. The two-parameter subclass finds the far proxy in one of
 * three ways: a node uses its "*" fixed proxy, a member of a node uses the fixed proxy with its
 * name, and an element of a node-owned sync list uses the dynamic proxy at its index.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine.ProtoFlux;

public abstract class ProtoFluxWireProxy<TTarget> : ProtoFluxElementProxy where TTarget : class, IWorldElement
{
	public readonly CleanupRef<ProtoFluxWireManager> Wire;

	protected abstract TTarget CurrentTarget { get; }

	protected override void OnAttach()
	{
		base.OnAttach();
		base.Slot.AttachComponent<GrabBlock>();
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		TTarget currentTarget = CurrentTarget;
		if (currentTarget == null)
		{
			Wire.Target?.Destroy();
			return;
		}
		ProtoFluxWireManager target = Wire.Target;
		// The wire is created once and reused on later changes, so SetupWire runs again on the
		// same manager each time.
		if (target == null)
		{
			target = ConnectPoint.Target.AttachComponent<ProtoFluxWireManager>();
			Wire.Target = target;
		}
		SetupWire(target, currentTarget);
	}

	protected abstract void SetupWire(ProtoFluxWireManager wire, TTarget target);

	protected void SetupWire(ProtoFluxWireManager wire, WireType wireType, Slot connectPoint, colorX wireColor)
	{
		wire.ConnectPoint.Target = connectPoint;
		wire.EndColor.Value = wireColor;
		// Width, color and atlas index come from this proxy, while EndColor is the far proxy's
		// color.
		wire.Setup(wireType, WireWidth, WireColor, AtlasIndex);
	}
}
public abstract class ProtoFluxWireProxy<TTarget, TProxy> : ProtoFluxWireProxy<TTarget> where TTarget : class, IWorldElement where TProxy : ProtoFluxElementProxy
{
	protected override void SetupWire(ProtoFluxWireManager wire, TTarget target)
	{
		if (target is ProtoFluxNode protoFluxNode)
		{
			ProtoFluxNodeVisual visual = ProtoFluxVisualHelper.EnsureVisual(protoFluxNode);
			TProxy fixedProxy = GetFixedProxy(visual, "*");
			if (fixedProxy == null)
			{
				throw new ArgumentNullException($"Proxy for implicit element node on {GetType()} is null. Node:\n{protoFluxNode}");
			}
			SetupWire(wire, protoFluxNode, fixedProxy);
		}
		else if (target.Parent is ProtoFluxNode parentNode)
		{
			ProtoFluxNodeVisual parentVisual = ProtoFluxVisualHelper.EnsureVisual(parentNode);
			TProxy elementProxy = GetFixedProxy(parentVisual, target.Name);
			if (elementProxy == null)
			{
				throw new ArgumentNullException($"Proxy for element {target.Name} node on {GetType()} is null. Node:\n{parentNode}");
			}
			SetupWire(wire, parentNode, elementProxy);
		}
		else if (target.Parent is ISyncList syncList)
		{
			// These casts throw if the target is not an ISyncMember or if the list's parent is not
			// a ProtoFluxNode.
			int elementIndex = syncList.IndexOfElement((ISyncMember)target);
			ProtoFluxNode listOwner = (ProtoFluxNode)syncList.Parent;
			ProtoFluxNodeVisual listOwnerVisual = ProtoFluxVisualHelper.EnsureVisual(listOwner);
			TProxy dynamicProxy = GetDynamicProxy(listOwnerVisual, syncList.Name, elementIndex);
			if (dynamicProxy == null)
			{
				throw new ArgumentNullException($"Proxy for dynamic element {syncList.Name}[{elementIndex}] node on {GetType()} is null. Node:\n{listOwner}");
			}
			SetupWire(wire, listOwner, dynamicProxy);
		}
	}

	protected void SetupWire(ProtoFluxWireManager wire, ProtoFluxNode node, TProxy proxy)
	{
		// An output proxy draws an Output wire; any other proxy draws an Input wire.
		SetupWire(wire, IsOutput ? WireType.Output : WireType.Input, proxy.ConnectPoint.Target, proxy.WireColor);
	}

	protected abstract TProxy GetFixedProxy(ProtoFluxNodeVisual visual, string name);

	protected abstract TProxy GetDynamicProxy(ProtoFluxNodeVisual visual, string name, int index);
}
