/*
 * Data-model enum of four sideways movement modes plus one obsolete alias.
 */
using System;
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum SidewaysMovementMode
	{
		TurnAndMove,
		TurnOnly,
		Strafe,
		Off,
		/// <summary>
		/// Turn has the same value, 0, as TurnAndMove, so the two compare equal.
		/// </summary>
		[Obsolete]
		Turn = 0
	}
}
