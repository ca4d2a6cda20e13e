/*
 * Data-model enum of two projections; Perspective is zero, so it is the default.
 */
using Elements.Data;
using FenrefenEngine;

namespace FenrefenEngine
{
	[DataModelType]
	public enum PointProjection
	{
		Perspective,
		Spherical
	}
}
