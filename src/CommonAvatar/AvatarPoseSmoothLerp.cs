/*
 * Smooths the position and rotation of each avatar object slot passed through it, keeping one
 * PoseData per slot in a dictionary keyed by that slot. A slot that was not processed on the
 * previous update snaps to the incoming pose before smoothing resumes.
 */
using Elements.Core;
using System.Collections.Generic;

namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System/Pose Filters")]
public class AvatarPoseSmoothLerp : Component, IAvatarPoseFilter, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    private struct PoseData
    {
        public float3 pos;

        public floatQ rot;

        public float3 intermediatePos;

        public floatQ intermediateRot;

        public int lastUpdate;
    }

    public readonly Sync<float> PositionSmoothSpeed;

    public readonly Sync<float> RotationSmoothSpeed;

    public readonly Sync<bool> SmoothSimulatedPoses;

    private Dictionary<AvatarObjectSlot, PoseData> _data = new Dictionary<AvatarObjectSlot, PoseData>();

    protected override void OnAwake()
	{
		base.OnAwake();
		PositionSmoothSpeed.Value = 10f;
		RotationSmoothSpeed.Value = 8f;
		SmoothSimulatedPoses.Value = true;
	}

    /// <summary>
    /// For example, an entry last processed at update 10 is fresh at 11 but old at 13.
    /// </summary>
    private bool IsOld(ref PoseData data)
	{
		return Time.LocalUpdateIndex - data.lastUpdate > 1;
	}

    public void ProcessPose(AvatarObjectSlot avatarSlot, Slot space, ref float3 position, ref floatQ rotation, ref bool isTracking)
	{
		if (avatarSlot.IsSimulated.Value && !SmoothSimulatedPoses.Value)
		{
			return;
		}
		if (!_data.TryGetValue(avatarSlot, out PoseData poseData))
		{
			poseData = default(PoseData);
			// A value of -2 makes a new entry count as old on its first call at any update index
			// from 0, so it starts at the incoming pose.
			poseData.lastUpdate = -2;
			_data.Add(avatarSlot, poseData);
		}
		if (IsOld(ref poseData))
		{
			poseData.pos = poseData.intermediatePos = position;
			poseData.rot = poseData.intermediateRot = rotation;
		}
		poseData.lastUpdate = Time.LocalUpdateIndex;
		// A speed of zero or less turns off smoothing for that channel and passes the input
		// through unchanged.
		if (PositionSmoothSpeed.Value > 0f)
		{
			poseData.pos = MathX.SmoothLerp(poseData.pos, position, ref poseData.intermediatePos, Time.Delta * PositionSmoothSpeed.Value);
			position = poseData.pos;
		}
		if (RotationSmoothSpeed.Value > 0f)
		{
			poseData.rot = MathX.SmoothSlerp(ref poseData.rot, ref rotation, ref poseData.intermediateRot, Time.Delta * RotationSmoothSpeed.Value);
			rotation = poseData.rot;
		}
		// PoseData is a struct, so the changed copy must be stored back.
		_data[avatarSlot] = poseData;
	}
}
