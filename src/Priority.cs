/*
 * Enum of five priority levels, numbered from Background at 0 through Urgent at 4.
 */
using FenrefenEngine;

namespace FenrefenEngine
{
	public enum Priority
	{
		Background,
		BelowNormal,
		Normal,
		AboveNormal,
		Urgent
	}
}
