using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// An input device with a tracked pose (a headset, a controller, a tracker, an eye, a finger
/// segment). Drivers set the raw pose in the device's tracking space; the pose in the input space
/// adds that space's offset. The body node offset places the body node from the device.
/// </summary>
public class TrackedObject : InputDevice, ITrackedDevice
{
	public BodyNode CorrespondingBodyNode { get; set; }

	public bool IsTracking { get; set; }

	/// <summary>
	/// Among devices for the same body node, the one of the highest priority is used.
	/// </summary>
	public int Priority { get; set; }

	public TrackingSpace TrackingSpace { get; set; }

	public float3 RawPosition { get; set; }

	public floatQ RawRotation { get; set; } = floatQ.Identity;

	public float3 BodyNodePositionOffset { get; set; }

	public floatQ BodyNodeRotationOffset { get; set; } = floatQ.Identity;

	/// <summary>
	/// Whether the device stands for a body node.
	/// </summary>
	public virtual bool IsMapped => CorrespondingBodyNode != BodyNode.NONE;

	public float3 Position
	{
		get
		{
			if (TrackingSpace == null)
			{
				return RawPosition;
			}
			return TrackingSpace.RotationOffset * RawPosition + TrackingSpace.PositionOffset;
		}
	}

	public floatQ Rotation
	{
		get
		{
			if (TrackingSpace == null)
			{
				return RawRotation;
			}
			return TrackingSpace.RotationOffset * RawRotation;
		}
	}

	/// <summary>
	/// The pose as shared references, refreshed whenever they are read.
	/// </summary>
	public RefVal<float3> PositionRef
	{
		get
		{
			_positionRef.Value = Position;
			return _positionRef;
		}
	}

	public RefVal<floatQ> RotationRef
	{
		get
		{
			_rotationRef.Value = Rotation;
			return _rotationRef;
		}
	}

	private readonly RefVal<float3> _positionRef = new RefVal<float3>();

	private readonly RefVal<floatQ> _rotationRef = new RefVal<floatQ>();
}
