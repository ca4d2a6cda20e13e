/*
 * Publishes the local user's finger rotations and per-hand tracking flags into synced value
 * streams, and serves them back to readers as a finger pose source. Setup must run first: it binds
 * the component to a user and gets or creates two boolean streams and one quaternion stream. Each
 * common update, only on the owning user's machine, fills the left half of the quaternion stream
 * from an active tracked hand device or else from the pose controller, then fills the right half
 * the same way, and writes the tracking flags. The reading methods index that same stream and
 * report a zero position, since only rotations are streamed.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[DefaultUpdateOrder(-10_000)] // always wants to run before anything that could read any of its streams, unless we have stream order block
[Category("Users")]
public class FingerPoseStreamManager : UserRootComponent, IFingerPoseSourceComponent
{
	/// <summary>
	/// Finger nodes per hand; the rotation stream holds twice this many, with the left hand in
	/// slots 0 to 23 and the right hand in slots 24 to 47.
	/// </summary>
	public const int FINGER_NODE_COUNT = 24;

    public readonly SyncRef<User> User;
    public readonly SyncRef<ValueStream<bool>> LeftIsTracking;
	public readonly SyncRef<ValueStream<bool>> RightIsTracking;
    public readonly SyncRef<MultiValueStream<floatQ>> Stream;
	public readonly Sync<bool> TracksMetacarpals;

	public readonly SyncRef<UserPoseController> PoseController;

    /// <summary>
    /// The same period and phase go to all three streams, so they update on one schedule.
    /// </summary>
    public void Setup(User user, uint period, uint phase)
    {
        User.Target = user;
        LeftIsTracking.Target = user.GetStreamOrAdd<ValueStream<bool>>("Hand.Left.IsTracking", s =>
        {
            s.SetUpdatePeriod(period, phase);
            s.Encoding = ValueEncoding.Quantized;
        });
        RightIsTracking.Target = user.GetStreamOrAdd<ValueStream<bool>>("Hand.Right.IsTracking", s =>
        {
            s.SetUpdatePeriod(period, phase);
            s.Encoding = ValueEncoding.Quantized;
        });
        var stream = user.GetStreamOrAdd<MultiValueStream<floatQ>>($"Finger.Rotations", s =>
        {
			// 24 * 2 = 48 slots, one rotation per finger node for each hand.
			s.Count = FINGER_NODE_COUNT * 2;
			s.SetUpdatePeriod(period, phase);
			s.SetInterpolation();
			s.Encoding = ValueEncoding.Quantized;
			s.FullFrameBits = 12;
        });
        Stream.Target = stream;
    }

    protected override void OnCommonUpdate()
    {
        // Only the user the streams belong to writes them; elsewhere the component is only read
        // through the getters below.
        if (User.Target != LocalUser)
        {
            return;
        }

        // A hand counts only if it is active and tracking; otherwise the lookup gives null and the
        // pose controller fallback is tried.
        var handLeft = InputInterface.GetDevice<Hand>(h => h.Chirality == Chirality.Left && h.IsDeviceActive && h.IsTracking);
        var handRight = InputInterface.GetDevice<Hand>(h => h.Chirality == Chirality.Right && h.IsDeviceActive && h.IsTracking);

        var stream = Stream.Target;

        var poseController = PoseController.Target;

        bool leftIsTracking = handLeft is not null;
        bool rightIsTracking = handRight is not null;
        // Starts true and is ANDed with every source that supplies poses, so one source without
        // metacarpals makes it false.
        bool tracksMetacarpals = true;

        // Borrowed only when the pose controller is used, shared by both hands, and returned once
        // after both are filled.
        List<floatQ>? tempBuffer = null;

        if (leftIsTracking)
        {
            tracksMetacarpals &= handLeft!.TracksMetacarpals;

            for (int i = 0; i < FINGER_NODE_COUNT; i++)
            {
                // Left finger nodes are contiguous from _FINGER_START, so node i maps to stream
                // slot i.
                ITrackedDevice device = InputInterface.GetBodyNode(BodyNode._FINGER_START + i);

                stream[i] = device.Rotation;
            }
        }
        else if (poseController?.LeftFingersTracking == true)
        {
            // Poses coming from the pose controller still count as tracking for the published
            // flag.
            leftIsTracking = true;
            tracksMetacarpals &= poseController.TracksMetacarpals;

            tempBuffer = Pool.BorrowList<floatQ>();
            // Only the first 24 entries the controller writes are copied.
            poseController.GetFingerPoses(Chirality.Left, null, tempBuffer);
            for (int i = 0; i < FINGER_NODE_COUNT; i++)
            {
                stream[i] = tempBuffer[i];
            }
        }

        if (rightIsTracking)
        {
            tracksMetacarpals &= handRight!.TracksMetacarpals;

            for (int i = 0; i < FINGER_NODE_COUNT; i++)
            {
                ITrackedDevice device = InputInterface.GetBodyNode(BodyNode._FINGER_START.GetSide(Chirality.Right) + i);

                stream[i + FINGER_NODE_COUNT] = device.Rotation;
            }
        }
        else if (poseController?.RightFingersTracking == true)
        {
            rightIsTracking = true;
            tracksMetacarpals &= poseController.TracksMetacarpals;

            if (tempBuffer == null)
            {
                tempBuffer = Pool.BorrowList<floatQ>();
            }
            else
            {
                // The left branch already filled this list; without clearing, the right poses
                // would be appended after the left ones and slots 24 to 47 would get left-hand
                // rotations.
                tempBuffer.Clear();
            }
            poseController.GetFingerPoses(Chirality.Right, null, tempBuffer);
            for (int i = 0; i < FINGER_NODE_COUNT; i++)
            {
                stream[i + FINGER_NODE_COUNT] = tempBuffer[i];
            }
        }

        if (tempBuffer is not null)
        {
            Pool.Return(ref tempBuffer);
        }

        LeftIsTracking.Target.Value = leftIsTracking;
        RightIsTracking.Target.Value = rightIsTracking;

        // If nobody is tracking, it doesn't matter what the bool is
        if (leftIsTracking || rightIsTracking)
        {
            TracksMetacarpals.Value = tracksMetacarpals;
        }
    }

	bool IFingerPoseSource.TracksMetacarpals => TracksMetacarpals.Value;

	/// <summary>
	/// Falls back to false when a flag stream isn't bound yet, for example before Setup.
	/// </summary>
	public bool AreFingersTracking(Chirality chirality)
	{
		return chirality switch
		{
			Chirality.Left => LeftIsTracking.Target?.Value ?? false,
			Chirality.Right => RightIsTracking.Target?.Value ?? false,
			_ => false,
		};
	}

	/// <summary>
	/// Throws for a non-finger node or a stream too short for the index; for example, a right-hand
	/// node with finger index 3 reads slot 27.
	/// </summary>
	public void GetFingerData(BodyNode node, out float3 position, out floatQ rotation)
	{
		int offset = node.GetFingerNodeIndex(out var chirality);
		if (offset < 0)
		{
			throw new Exception($"Body node isn't a finger: {node}");
		}

		var stream = Stream.Target;
		if (chirality == Chirality.Right) offset += FINGER_NODE_COUNT;
		if (offset >= stream.Count)
		{
			throw new Exception($"Insufficient number of streams. Finger index: {offset}, Stream.Count: {stream.Count}");
		}

		position = float3.Zero;
		rotation = stream[offset];
	}

	/// <summary>
	/// Non-throwing form: also tolerates an unbound stream, reporting false with a zero position
	/// and identity rotation.
	/// </summary>
	public bool TryGetFingerData(BodyNode node, out float3 position, out floatQ rotation)
	{
		int offset = node.GetFingerNodeIndex(out var chirality);
		if (offset < 0)
		{
			position = float3.Zero;
			rotation = floatQ.Identity;
			return false;
		}

		var stream = Stream.Target;
		if (chirality == Chirality.Right) offset += FINGER_NODE_COUNT;
		if (stream == null || offset >= stream.Count)
		{
			position = float3.Zero;
			rotation = floatQ.Identity;
			return false;
		}

		position = float3.Zero;
		rotation = stream[offset];
		return true;
	}

	/// <summary>
	/// Appends one rotation per node, in order; positions are left untouched, and a bad node throws
	/// partway through the list.
	/// </summary>
	public void GetFingerData(List<BodyNode> nodes, List<float3> positions, List<floatQ> rotations)
	{
		foreach (var node in nodes)
		{
			GetFingerData(node, out var _, out var rotation);
			rotations.Add(rotation);
		}
	}

	/// <summary>
	/// Right hand starts at slot 24 and needs Count of at least 48; appends 24 rotations and leaves
	/// positions untouched.
	/// </summary>
	public void GetFingerData(Chirality chirality, List<float3> positions, List<floatQ> rotations)
	{
		int offset = chirality == Chirality.Left ? 0 : FINGER_NODE_COUNT;

		var stream = Stream.Target;
		if (FINGER_NODE_COUNT + offset > stream.Count)
		{
			throw new Exception($"Insufficient number of streams. Chirality: {chirality}, Stream.Count: {stream.Count}");
		}

		for (int i = 0; i < FINGER_NODE_COUNT; i++)
		{
			rotations.Add(stream[i + offset]);
		}
	}
}
