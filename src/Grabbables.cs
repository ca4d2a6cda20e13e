/*
 * Declares the grab check and grab receive delegates over a grabbable and a grabber, plus the set
 * of options for opening a context menu.
 */
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public delegate bool GrabCheck(IGrabbable grabbable, Grabber grabber);

public delegate bool GrabReceiveHandler(IGrabbable grabbable, Grabber grabber);

public struct ContextMenuOptions
{
	public bool disableFlick;

	public bool counterClockwise;

	/// <summary>
	/// A null value means no speed override is given.
	/// </summary>
	public float? speedOverride;

	public bool keepPosition;

	public bool hidden;
}
