/*
 * Delegate receiving a list of file strings and a 2D drop point.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine.Input
{
	public delegate void FilesDropHandler(List<string> files, float2 dropPoint);
}
