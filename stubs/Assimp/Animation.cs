// Stand-in for Assimp's node animations: an animation's channels and their position, rotation
// and scaling keys.
using System.Collections.Generic;

namespace Assimp;

public class Animation
{
	public string Name { get; set; }

	public double DurationInTicks { get; set; }

	/// <summary>
	/// 0 when the file does not say.
	/// </summary>
	public double TicksPerSecond { get; set; }

	public List<NodeAnimationChannel> NodeAnimationChannels { get; } = new List<NodeAnimationChannel>();

	public int NodeAnimationChannelCount => NodeAnimationChannels.Count;

	public bool HasNodeAnimations => NodeAnimationChannels.Count > 0;
}

/// <summary>
/// The keys of one node's local transform; key times are in ticks.
/// </summary>
public class NodeAnimationChannel
{
	public string NodeName { get; set; }

	public List<VectorKey> PositionKeys { get; } = new List<VectorKey>();

	public List<QuaternionKey> RotationKeys { get; } = new List<QuaternionKey>();

	public List<VectorKey> ScalingKeys { get; } = new List<VectorKey>();

	public int PositionKeyCount => PositionKeys.Count;

	public int RotationKeyCount => RotationKeys.Count;

	public int ScalingKeyCount => ScalingKeys.Count;

	public bool HasPositionKeys => PositionKeys.Count > 0;

	public bool HasRotationKeys => RotationKeys.Count > 0;
}

public struct VectorKey
{
	public double Time;

	public Vector3D Value;
}

public struct QuaternionKey
{
	public double Time;

	public Quaternion Value;
}
