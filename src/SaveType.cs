/*
 * Enum of three save choices: Overwrite, which is zero, SaveAs and SaveCopy.
 */
using System.Runtime.CompilerServices;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine
{
	public enum SaveType
	{
		Overwrite,
		SaveAs,
		SaveCopy
	}
}
