/*
 * Data-model enum of three permission values; Allow is zero, so it is the default.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum PermissionState
	{
		Allow,
		EditModeOnly,
		Disallow
	}
}
