/*
 * Declares the callbacks for when a facet is placed and when it is picked.
 */
using Elements.Quantity;
using Renderite.Shared;

namespace FenrefenEngine;

public interface IFacetEventReceiver
{
	void OnFacetPlaced(Facet facet);

	void OnFacetPicked(Facet facet);
}
