using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class TrackedDevicePositioner
{
	private BodyNode? _lastBodyNode;

	/// <summary>
	/// Before each input update, on the local user: follows the body node the device reports,
	/// updates the tracking flags and puts the slot at the device's pose while it tracks. Untracked
	/// nodes are left to the pose controller's simulation, except feet when the legacy setting
	/// suppresses their simulation.
	/// </summary>
	public void BeforeInputUpdate()
	{
		if (!_settingRegistered)
		{
			Settings.RegisterValueChanges<LegacyFeatureSettings>(OnLegacyFeatureChanged);
			_settingRegistered = true;
		}
		ITrackedDevice device = TrackedDevice;
		if (device == null)
		{
			IsTracking.Value = false;
			IsActive.Value = false;
			IsSimulated.Value = false;
			return;
		}
		BodyNode node = device.CorrespondingBodyNode;
		if (_lastBodyNode != node)
		{
			_lastBodyNode = node;
			UpdateBodyNode();
		}
		bool tracking = device.IsTracking;
		IsActive.Value = device.IsDeviceActive;
		IsTracking.Value = tracking;
		bool foot = node == BodyNode.LeftFoot || node == BodyNode.RightFoot;
		IsSimulated.Value = !tracking && PoseFilter.Target != null && !(foot && _supressFeetSimulation);
		if (tracking)
		{
			Slot.LocalPosition = device.Position;
			Slot.LocalRotation = device.Rotation;
		}
		if (ReferenceModel.Target != null)
		{
			ReferenceModel.Target.ActiveSelf = ShouldShowReferenceModel(device, tracking);
		}
	}
}
