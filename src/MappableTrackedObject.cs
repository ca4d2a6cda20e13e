/*
 * A tracked object whose body-node mapping is stored in TrackerSettings and looked up by UniqueID.
 * Initialize subscribes to settings changes, and each change copies the stored mapping onto this
 * object and signals the input system. Map, UpdateOffset and Unmap write only to the active
 * settings; this object's own offsets and body node are assigned in OnTrackerSettingsChanged.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class MappableTrackedObject : OffsetableTrackedObject
{
	private bool _trackerEnabled;
	private TrackerSettings _settings;
	private TrackerSettings.Tracker _tracker;

	public override bool IsMapped => CorrespondingBodyNode != BodyNode.NONE;

	public virtual string UniqueID { get; set; }

	/// <summary>
	/// False until the first settings callback sets _trackerEnabled, which combines the global
	/// UseTrackers flag with this tracker's own UseTracker flag.
	/// </summary>
	public override bool ShouldMappingBeActive => _trackerEnabled && base.ShouldMappingBeActive;

	public bool FreezeTracking => _tracker?.FreezeTracking.Value ?? false;

	public void Initialize(string uniqueIdentifier)
	{
		Initialize(uniqueIdentifier, BodyNode.NONE, MappingTarget.NONE, float3.Zero, floatQ.Identity);
	}

	public override void Initialize(string uniqueIdentifier, BodyNode defaultBodyNode, MappingTarget defaultTarget, float3 defaultPositionOffset, floatQ defaultRotationOffset)
	{
		Settings.RegisterValueChanges<TrackerSettings>(OnTrackerSettingsChanged);
		base.Initialize(uniqueIdentifier, defaultBodyNode, defaultTarget, defaultPositionOffset, defaultRotationOffset);
	}

	private void OnTrackerSettingsChanged(TrackerSettings settings)
	{
		_trackerEnabled = settings.UseTrackers.Value;

		// The tracker entry is looked up again only for a new settings instance or while none has
		// been found; otherwise the cached entry is reused.
		if (settings != _settings || _tracker == null)
		{
			_tracker = settings.GetTracker(this.UniqueID);
			_settings = settings;
		}

		// With no entry for this UniqueID, the object keeps its current mapping, its enabled state
		// is just the global UseTrackers flag, and no body node change is signalled.
		if (_tracker is null)
			return;

		_trackerEnabled &= _tracker.UseTracker.Value;

		this.BodyNodePositionOffset = _tracker.MappedPosition.Value;
		this.BodyNodeRotationOffset = _tracker.MappedRotation.Value;
		this.CorrespondingBodyNode = _tracker.MappedBodyNode.Value;
		this.MappingTargets = _tracker.MappingTargets;

		// Fired only after every mapping field has been copied from the tracker entry.
		this.Input.TriggerBodyNodeChanged(this);
	}

	public virtual void Map(BodyNode bodyNode, MappingTarget targets, float3 positionOffset, floatQ rotationOffset)
	{
		Settings.UpdateActiveSetting<TrackerSettings>(s =>
		{
			var tracker = s.GetTracker(this.UniqueID);

			if (tracker is null)
				return;

			tracker.MappedBodyNode.Value = bodyNode;
			tracker.MappingTargets = targets;
			tracker.MappedPosition.Value = positionOffset;
			tracker.MappedRotation.Value = rotationOffset;
		});
	}

	public override void UpdateOffset(float3 positionOffset, floatQ rotationOffset)
	{
		Settings.UpdateActiveSetting<TrackerSettings>(s =>
			   {
				   var tracker = s.GetTracker(this.UniqueID);

				   if (tracker is null)
					   return;

				   tracker.MappedPosition.Value = positionOffset;
				   tracker.MappedRotation.Value = rotationOffset;
			   });
	}

	public virtual void Unmap()
	{
		// A missing tracker entry makes this a no-op through the null-conditional call.
		Settings.UpdateActiveSetting<TrackerSettings>(s => s.GetTracker(this.UniqueID)?.Unmap());
	}

	/// <summary>
	/// For example, an identifier "X" gives "Input.MappableTrackedObject.X.BodyNode".
	/// </summary>
	public string LegacyBodyNodeVar => this.LegacyBasePath + ".BodyNode";
}
