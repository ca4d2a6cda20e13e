/*
 * Per-side input group keyed LaserGrab, for handling something held on the laser. It has an align
 * button, analog slide, scale and rotate inputs, a 3D freeform rotation delta and a cursor-freeze
 * button. Its default priority of -10000 lies between the other two groups here.
 */
using Elements.Core;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Elements.Assets;
using Renderite.Shared;

namespace FenrefenEngine;

public class LaserHoldInputs : SidedInputGroup
{
	public override string Key => "LaserGrab";

	public override string Name => "Laser Grab Interactions";

	public override string Description => null;

	protected override int DefaultPriority => -10000;

	public readonly DigitalAction Align;

	public readonly AnalogAction Slide;

	public readonly AnalogAction ScaleDelta;

	public readonly AnalogAction Rotate;

	public readonly Analog3DAction FreeformRotateDelta;

	public readonly DigitalAction FreezeCursor;

	public LaserHoldInputs(Chirality side)
		: base(side)
	{
	}
}
