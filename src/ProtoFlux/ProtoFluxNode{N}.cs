using System;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux;

/// <summary>
/// A node component binding runtime nodes of type N; its sync members are named after N's members.
/// </summary>
public abstract class ProtoFluxNode<N> : ProtoFluxNode where N : Node
{
	public override Type NodeType => typeof(N);
}
