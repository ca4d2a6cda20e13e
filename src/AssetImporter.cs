/*
 * Declares the internal class AssetImporter in the engine namespace, with no members or behavior.
 */
using Elements.Core;
using Elements.Assets;
using File = System.IO.File;
using Directory = System.IO.Directory;
using System.IO;
using SkyFrost.Base;
using FenrefenEngine.Store;
using ElementsMath = Elements.Core.MathX;

namespace FenrefenEngine;

internal class AssetImporter
{
}
