/*
 * Data-model enum of four sensation classes, from Force at zero through Vibration.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum SensationClass
	{
		Force,
		Temperature,
		Pain,
		Vibration
	}
}
