/*
 * Abstract base for a component that stands for one connectable element of a ProtoFlux node. It
 * holds synced references to the owning node, the element's name, dynamic flag, index and
 * connect-point slot. Subclasses supply the wire appearance, the content type, and how to
 * disconnect or insert a relay.
 */
using System;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux;

public abstract class ProtoFluxElementProxy : Component, IProtoFluxElementProxy
{
	public readonly SyncRef<ProtoFluxNode> Node;

	public readonly Sync<string> ElementName;

	public readonly Sync<bool> IsDynamic;

	public readonly Sync<int> Index;

	public readonly SyncRef<Slot> ConnectPoint;

	public abstract bool IsOutput { get; }

	public abstract float WireWidth { get; }

	public abstract colorX WireColor { get; }

	public abstract int AtlasIndex { get; }

	public abstract Type? ElementContentType { get; }

	/// <summary>
	/// These explicit interface members read the synced fields at call time, so Node may be null
	/// when the reference has no target.
	/// </summary>
	ProtoFluxNode? IProtoFluxElementProxy.Node => Node.Target;

	string IProtoFluxElementProxy.ElementName => ElementName.Value;

	colorX IProtoFluxElementProxy.ElementColor => WireColor;

	public abstract ProtoFluxNode InsertRelay();

	public abstract void Disconnect(bool undoable);
}
