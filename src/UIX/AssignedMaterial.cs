/*
 * Holds a list of integer indexes together with the MaterialMap they are assigned to.
 */
using Elements.Core;

namespace FenrefenEngine.UIX;

public readonly struct AssignedMaterial
{
	public readonly RawValueList<int> indexes;

	public readonly MaterialMap map;

	public AssignedMaterial(RawValueList<int> indexes, in MaterialMap map)
	{
		this.indexes = indexes;
		this.map = map;
	}
}
