/*
 * Attaches a tracking rig to the local user for each tracker that input reports. OnStart
 * subscribes to device-added events only under the local user, and OnDispose unsubscribes only if
 * that happened. Each tracker gets a child slot under the local user's root, named by its public
 * ID. A positioner and a TransformStreamDriver on that slot feed position and rotation streams
 * into the slot's transform. Streams are keyed "<ID>.Pos" and "<ID>.Rot"; the configurator
 * delegates run only on streams created here.
 */
using System;
using FenrefenEngine.Undo;
using Elements.Core;
using Elements.Assets;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Users")]
public class TrackerController : Component
{
	public readonly SyncDelegate<Action<ValueStream<float3>, int>> PositionStreamConfigurator;

	public readonly SyncDelegate<Action<ValueStream<floatQ>, int>> RotationStreamConfigurator;

	/// <summary>
	/// Records whether OnStart subscribed, so OnDispose never detaches a handler it never attached.
	/// </summary>
	private bool _localUserSetup;

	protected override void OnStart()
	{
		base.OnStart();
		if (IsUnderLocalUser)
		{
			base.InputInterface.InputDeviceAdded += OnInputDeviceAdded;
			_localUserSetup = true;
		}
	}

	protected override void OnDispose()
	{
		if (_localUserSetup)
		{
			base.InputInterface.InputDeviceAdded -= OnInputDeviceAdded;
			_localUserSetup = false;
		}
		base.OnDispose();
	}

	private void OnInputDeviceAdded(IInputDevice obj)
	{
		if (obj is ITracker tracker)
		{
			// Every slot and stream change happens in the deferred delegate, not directly in the
			// device-added callback.
			RunSynchronously(delegate
			{
				User localUser = LocalUser;
				Slot handSlot = localUser.Root.Slot.AddSlot(tracker.PublicID);
				TrackedDevicePositioner trackedDevicePositioner = handSlot.AttachComponent<TrackedDevicePositioner>();
				TransformStreamDriver transformStreamDriver = handSlot.AttachComponent<TransformStreamDriver>();
				BodyNode correspondingBodyNode = tracker.CorrespondingBodyNode;
				// BodyNode.NONE keeps the positioner's default; only a named body node that
				// FullBodyCalibrator cannot map turns off the avatar object slot.
				if (correspondingBodyNode != BodyNode.NONE && !FullBodyCalibrator.IsMappableBodyNode(correspondingBodyNode))
				{
					trackedDevicePositioner.CreateAvatarObjectSlot.Value = false;
				}
				bool positionCreated;
				// A later tracker with the same public ID gets the existing streams back with the
				// created flag false, so the configurators are not run on them again.
				ValueStream<float3> positionStream = CommonAvatarBuilder.GetStreamOrAdd<ValueStream<float3>>(localUser, tracker.PublicID + ".Pos", out positionCreated);
				bool rotationCreated;
				ValueStream<floatQ> rotationStream = CommonAvatarBuilder.GetStreamOrAdd<ValueStream<floatQ>>(localUser, tracker.PublicID + ".Rot", out rotationCreated);
				if (positionCreated)
				{
					PositionStreamConfigurator.Target?.Invoke(positionStream, 2);
				}
				if (rotationCreated)
				{
					RotationStreamConfigurator.Target?.Invoke(rotationStream, 2);
				}
				trackedDevicePositioner.DeviceIndex.Value = tracker.DeviceIndex;
				transformStreamDriver.PositionStream.Target = positionStream;
				transformStreamDriver.RotationStream.Target = rotationStream;
				transformStreamDriver.Position.Target = handSlot.Position_Field;
				transformStreamDriver.Rotation.Target = handSlot.Rotation_Field;
				// Trackers without a display model get no "Model" child, and ReferenceModel stays
				// unset.
				if (tracker.DisplayModel != null)
				{
					Slot slot = handSlot.AddSlot("Model");
					slot.LoadObjectAsync(tracker.DisplayModel);
					trackedDevicePositioner.ReferenceModel.Target = slot;
				}
			});
		}
	}
}
