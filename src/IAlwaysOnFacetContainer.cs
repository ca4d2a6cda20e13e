/*
 * Exposes the root slot that holds always-on facets.
 */
using Elements.Core;
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine;

public interface IAlwaysOnFacetContainer
{
	Slot AlwaysOnFacetRoot { get; }
}
