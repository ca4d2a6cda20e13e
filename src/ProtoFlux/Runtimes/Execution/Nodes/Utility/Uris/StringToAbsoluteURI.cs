/*
 * Declares a node whose synced String references a string object output and which offers a Uri
 * object output of its own.
 */
using System;
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.Utility.Uris;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.Utility.Uris;

/// <summary>The node component of <see cref="RuntimeNodes.StringToAbsoluteURI"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/Utility/Uris")]
public class StringToAbsoluteURI : ProtoFluxNode<RuntimeNodes.StringToAbsoluteURI>, INodeObjectOutput<Uri>
{
	public readonly SyncRef<INodeObjectOutput<string>> String;
}
