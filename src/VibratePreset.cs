/*
 * Data-model enum of four presets: None, which is zero, Short, Medium and Long.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum VibratePreset
	{
		None,
		Short,
		Medium,
		Long
	}
}
