/*
 * Builds the visual for one impulse list entry. It casts the element at the index to ISyncRef and
 * passes it, with the stored impulse type, to the node visual.
 */
using System;
using FenrefenEngine.UIX;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.Visuals;

[Category(new string[] { "Hidden" })]
public class ProtoFluxImpulseListManager : ProtoFluxDynamicElementManager
{
	public readonly Sync<ImpulseType?> ImpulseType;

	protected override Slot GenerateElement(ProtoFluxNodeVisual visual, UIBuilder ui, int index)
	{
		// Generation throws without a stored impulse type, because the type is never derived from
		// the list itself.
		if (!ImpulseType.Value.HasValue)
		{
			throw new NotImplementedException("Dynamic impulse type fetching is not currently implemented");
		}
		ISyncRef impulse = (ISyncRef)List.Target.GetElement(index);
		return visual.GenerateImpulseElement(ui, impulse, null, ImpulseType.Value.Value, index);
	}
}
