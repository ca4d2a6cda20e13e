using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Devices/Eye")]
public class Eye : TrackedObject
{
	/// <summary>
	/// The side that the eye is on.
	/// </summary>
	public readonly EyeSide Side;

	/// <summary>
	/// The eyes this eye belongs to.
	/// </summary>
	public Eyes Eyes { get; private set; }

	/// <summary>
	/// Eye direction in local space.
	/// </summary>
	public float3 Direction { get; set; }

	/// <summary>
	/// Null when the device cannot report pupil size; see Eyes.SupportsPupilTracking.
	/// </summary>
	public float? PupilDiameter { get; set; }

	public float Openness { get; set; }
	public float Widen { get; set; }
	public float Frown { get; set; }
	public float Squeeze { get; set; }
	public float InnerBrowVertical { get; set; }
	public float OuterBrowVertical { get; set; }

	/// <summary>
	/// Sets the direction and computes the rotation of this eye
	/// (This rotation will be overwritten later, when stabilized by <see cref="Eyes"/>)
	/// </summary>
	public void UpdateWithDirection(in float3 direction)
	{
		Direction = direction;
		// Only the raw rotation is set here; Eyes replaces the final rotation when it stabilizes
		// the pair.
		RawRotation = floatQ.LookRotation(in direction);
	}

	public Eye(Eyes eyes, EyeSide side, string name)
	{
		// Registration happens before the fields are set, so the device is already known to the
		// input interface under this name.
		eyes.Input.RegisterInputDevice(this, name);
		Side = side;
		Eyes = eyes;

		// The combined eye is a computed helper and maps to no body node, so it keeps the default
		// node.
		if (Side != EyeSide.Combined)
		{
			CorrespondingBodyNode = side == EyeSide.Left ? BodyNode.LeftEye : BodyNode.RightEye;
		}

		InputInterface.InitDeviceFields(this);
	}
}
