/*
 * Data-model enum of four sidedness values; Auto is zero, so it is the default.
 */
using System;
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum Sidedness
	{
		Auto,
		Front,
		Back,
		Double
	}
}
