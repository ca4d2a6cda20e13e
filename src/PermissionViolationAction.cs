/*
 * Data-model enum of four actions, from CleanupOnly at zero up to BanUser.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum PermissionViolationAction
	{
		CleanupOnly,
		KickUser,
		TempBanUser,
		BanUser
	}
}
