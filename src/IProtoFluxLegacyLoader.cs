/*
 * Loads legacy data from a data tree dictionary and reports remapped elements through a handler.
 */
using Elements.Core;

namespace FenrefenEngine;

public interface IProtoFluxLegacyLoader
{
	void Load(DataTreeDictionary node, LoadControl control, ElementMappingHandler onRemapped);
}
