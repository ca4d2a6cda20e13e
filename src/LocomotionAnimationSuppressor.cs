/*
 * Declares a user-root component with one synced flag for suppressing feet simulation.
 */
using Elements.Assets;
using Renderite.Shared;
using FenrefenEngine.ProtoFlux;

namespace FenrefenEngine;

[Category("Users/Common Avatar System/Animation")]
public class LocomotionAnimationSuppressor : UserRootComponent
{
  public readonly Sync<bool> SuppressFeetSimulation;
}
