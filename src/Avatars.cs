/*
 * Declares the callback that gets a locomotion module and the body node doing the gripping.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public delegate void GripEvent(ILocomotionModule module, BodyNode grippingBodyNode);
