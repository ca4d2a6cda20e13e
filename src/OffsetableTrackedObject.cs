/*
 * Tracked object with an identifier, a default body node and mapping targets, which uses the
 * current input mode to decide whether its mapping applies.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class OffsetableTrackedObject : TrackedObject
{
	public string UniqueIdentifier { get; private set; }

	public MappingTarget MappingTargets { get; set; }

	public virtual bool ShouldMappingBeActive
	{
		get
		{
			// VR takes precedence, so only the VR flag counts while VR is active. For example,
			// targets = Screen gives false even when a screen is also active.
			if (this.Input.VR_Active)
				return MappingTargets.HasFlag(MappingTarget.VR);

			return this.Input.ScreenActive && MappingTargets.HasFlag(MappingTarget.Screen);
		}
	}

	public virtual void Initialize(string uniqueIdentifier, BodyNode defaultBodyNode, MappingTarget mappingTargets, float3 defaultPositionOffset, floatQ defaultRotationOffset)
	{
		this.UniqueIdentifier = uniqueIdentifier;
		this.CorrespondingBodyNode = defaultBodyNode;
		this.MappingTargets = mappingTargets;
	}

	public virtual void UpdateOffset(float3 positionOffset, floatQ rotationOffset)
	{
		// Writes the offsets directly; MappableTrackedObject overrides this to write them to
		// tracker settings instead.
		this.BodyNodePositionOffset = positionOffset;
		this.BodyNodeRotationOffset = rotationOffset;
	}

	public string LegacyBasePath => "Input.MappableTrackedObject." + this.UniqueIdentifier;
	public string LegacyPosOffsetVar => this.LegacyBasePath + ".BodyNodePositionOffset";
	public string LegacyRotOffsetVar => this.LegacyBasePath + ".BodyNodeRotationOffset";
}
