/*
 * Lists the face culling modes Off, Front and Back that ICullingMaterial exposes.
 */
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;

namespace FenrefenEngine;

[DataModelType]
public enum Culling
{
	Off,
	Front,
	Back
}
