/*
 * Enum of three pointer kinds; Unknown is zero, so it is the default.
 */
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine
{
	public enum PointerType
	{
		Unknown,
		Mouse,
		Touch
	}
}
