/*
 * Declares a node with synced references A to a DateTime value output and B to a TimeSpan value
 * output, itself offering a DateTime value output.
 */
using System;
using RuntimeNodes = ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;

/// <summary>The node component of <see cref="RuntimeNodes.Sub_DateTime_TimeSpan"/>.</summary>
[Category("ProtoFlux/Runtimes/Execution/Nodes/TimeAndDate")]
public class Sub_DateTime_TimeSpan : ProtoFluxNode<RuntimeNodes.Sub_DateTime_TimeSpan>, INodeValueOutput<DateTime>
{
	public readonly SyncRef<INodeValueOutput<DateTime>> A;

	public readonly SyncRef<INodeValueOutput<TimeSpan>> B;
}
