/*
 * Flags a user-root component dirty on every change, and ClearDirty resets the flag inside
 * RunSynchronously.
 */
using Elements.Assets;
using Renderite.Shared;
using FenrefenEngine.ProtoFlux;

namespace FenrefenEngine;

[Category("Users/Common Avatar System/Animation")]
public abstract class LocomotionAnimationParametersBase : UserRootComponent
{
  public bool ParametersDirty { get; private set; }

  protected override void OnChanges()
  {
    base.OnChanges();
    // Set after the base handler runs, so any change leaves the flag true until ClearDirty is
    // called.
    ParametersDirty = true;
  }

  internal void ClearDirty()
  {
    RunSynchronously(() => ParametersDirty = false);
  }
}
