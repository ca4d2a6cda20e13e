using System.Linq;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Whether trackers are used, and for each tracker (by its unique ID) the body part it is mapped
/// to, in which modes, and its offset from it.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Devices")]
[Category("Hidden")]
public class TrackerSettings : SettingComponent<TrackerSettings>
{
	public class Tracker : SyncObject
	{
		public readonly Sync<string> UniqueID;

		public readonly Sync<bool> UseTracker;

		public readonly Sync<BodyNode> MappedBodyNode;

		public readonly Sync<bool> MapInScreen;

		public readonly Sync<bool> MapInVR;

		public readonly Sync<float3> MappedPosition;

		public readonly Sync<floatQ> MappedRotation;

		/// <summary>Holds the tracker where it is: its driver stops passing on new poses.</summary>
		public readonly Sync<bool> FreezeTracking;

		public MappingTarget MappingTargets
		{
			get
			{
				return (MapInScreen.Value ? MappingTarget.Screen : MappingTarget.NONE) | (MapInVR.Value ? MappingTarget.VR : MappingTarget.NONE);
			}
			set
			{
				MapInScreen.Value = (value & MappingTarget.Screen) != 0;
				MapInVR.Value = (value & MappingTarget.VR) != 0;
			}
		}

		protected override void OnAwake()
		{
			base.OnAwake();
			UseTracker.Value = true;
			MappedRotation.Value = floatQ.Identity;
		}

		/// <summary>
		/// Maps the tracker to nothing, with no offset.
		/// </summary>
		public void Unmap()
		{
			MappedBodyNode.Value = BodyNode.NONE;
			MappingTargets = MappingTarget.NONE;
			MappedPosition.Value = float3.Zero;
			MappedRotation.Value = floatQ.Identity;
		}
	}

	[SettingProperty]
	public readonly Sync<bool> UseTrackers;

	public readonly SyncList<Tracker> Trackers;

	/// <summary>
	/// The tracker's entry, or null when the settings hold none for it.
	/// </summary>
	public Tracker GetTracker(string uniqueId)
	{
		return Trackers.FirstOrDefault((Tracker t) => t.UniqueID.Value == uniqueId);
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		UseTrackers.Value = true;
	}
}
