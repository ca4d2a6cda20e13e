/*
 * Hidden component holding a typed ProtoFlux node output reference and a field drive.
 */
using FenrefenEngine.Undo;
using Elements.Core;
using ProtoFlux.Runtimes.Execution.Nodes.Actions;

namespace FenrefenEngine.ProtoFlux;

[Category("Hidden")]
public class Driver<T> : Component
{
    public readonly SyncRef<INodeOutput<T>> Source;
    public readonly FieldDrive<T> Target;
}
