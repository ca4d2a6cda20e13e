/*
 * Component that continues a ray through a hit, giving an exit point and direction; it may change
 * the collider filter and the trigger flag by ref.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public interface IRaycastPortal : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool TransferRay(in RaycastHit hit, in float3 incomingDirection, out float3 exitPoint, out float3 exitDirection, ref Func<ICollider, int, bool> filter, ref bool hitTriggers);
}
