using System;
using System.Collections.Generic;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux;

/// <summary>Execution context for use in the engine.</summary>
[DataModelType]
public class FenrefenEngineContext : ExtendedExecutionContext<FenrefenEngineContext>
{
  private ProtoFluxNodeGroup _group;

  /// <summary>The world in which this execution is running.</summary>
  public World World { get; private set; }
  /// <summary>The engine time.</summary>
  public TimeController Time => World.Time;
  /// <inheritdoc cref="World.Engine"/>
  public Engine Engine => World.Engine;
  /// <inheritdoc cref="Engine.Cloud"/>
  public EngineSkyFrostInterface Cloud => Engine.Cloud;
  /// <inheritdoc cref="World.LocalUser"/>
  public User LocalUser => World.LocalUser;
  /// <inheritdoc cref="World.ProtoFlux"/>
  public ProtoFluxController Controller => World.ProtoFlux;

  /// <summary>The node group that is being executed.</summary>
  public ProtoFluxNodeGroup Group
  {
    get => _group;
    set
    {
      _group = value;
      // World is kept in step with the group, and a null group clears it. Time, Engine, Cloud,
      // LocalUser and Controller all go through World, so they throw while no group is set.
      World = _group?.World;
    }
  }

  /// <summary>
  /// A context made this way has no group, so GetRootContainer and GetRootSlotContainer throw until
  /// Group is assigned.
  /// </summary>
  public FenrefenEngineContext()
  {
  }

  public FenrefenEngineContext(ProtoFluxNodeGroup group)
  {
    Group = group;
  }

  /// <summary>Gets the component that the given node is attached to (respecting nested nodes).</summary>
  public Component GetRootContainer(IMappableNode node)
  {
    // The context is passed on so that container resolution can respect nested nodes.
    return _group.GetRootContainer(node, this);
  }

  /// <summary>Gets the slot that the root component of the given node is attached to (respecting nested nodes).</summary>
  public Slot GetRootSlotContainer(IMappableNode node)
  {
    return _group.GetRootContainer(node, this).Slot;
  }

  /// <summary>Captures the path of nested nodes leading to the current execution.</summary>
  public void CaptureEnginePath(List<IProtoFluxNode> capturedPath)
  {
    NodeContextPath path = CaptureContextPath();
    ProtoFluxNodeGroup group = _group;
    // An empty path returns with nothing added. Any nested node throws on the first element, after
    // the proxy lookup, so capturedPath is never filled.
    for (int i = 0; i < path.PathLength; i++)
    {
      group.GetNestedNodeProxy((IExecutionNestedNode)path[i]);
      throw new NotImplementedException("Currently nested nodes aren't supported in FenrefenEngine, so the path can't be properly reconstructed");
    }
  }
}

/// <summary>Execution context for the top-level node group.</summary>
public class TopLevelFenrefenEngineContext : FenrefenEngineContext
{
  /// <inheritdoc cref="FenrefenEngineContext()"/>
  public TopLevelFenrefenEngineContext(ProtoFluxNodeGroup group) : base(group)
  {
  }
}
