/*
 * Drives three fields with the rate of change of the blended named variables at the slot's
 * position along three axes, sampled SamplingDistance away on each side.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Data/Spatial/Samplers")]
public class ValueSpatialVariablePartialDerivativeDriver<T> : Component {
	public readonly FieldDrive<T> DriveX;
	public readonly FieldDrive<T> DriveY;
	public readonly FieldDrive<T> DriveZ;
	public readonly Sync<string?> VariableName;
	public readonly Sync<ValueSpatialVariableMode> Mode;
	public readonly Sync<T> DefaultValue;
	public readonly Sync<float> SamplingDistance;
	public readonly Sync<bool> ComputeInLocalSpace;
	
	public static bool IsValidGenericType => Coder<T>.SupportsAddSub && Coder<T>.SupportsScale && Coder<T>.SupportsLerp;
	
	protected override void OnAwake() {
		base.OnAwake();
		
		// New components sample 0.001 away on each side, so each difference is scaled by 500.
		SamplingDistance.Value = 0.001f;
	}
	
	protected override void OnCommonUpdate() {
		base.OnCommonUpdate();
		float3 right, up, forward;
		// In local space the axes are the slot's right, up and forward turned into global vectors;
		// otherwise the world axes are used.
		if (ComputeInLocalSpace.Value) {
			right = Slot.LocalVectorToGlobal(float3.Right);
			up = Slot.LocalVectorToGlobal(float3.Up);
			forward = Slot.LocalVectorToGlobal(float3.Forward);
		} else {
			right = float3.Right;
			up = float3.Up;
			forward = float3.Forward;
		}
		
		// Six samples are taken every update whether or not any drive is linked; each linked drive
		// then gets its own axis result.
		var (diffX, diffY, diffZ) = World.SampleSpatialVariablePartialDerivative(
			VariableName, Slot.GlobalPosition, right, up, forward, SamplingDistance, Mode, DefaultValue.Value
		);

		if (DriveX.IsLinkValid) {
			DriveX.Target.Value = diffX;
		}
		if (DriveY.IsLinkValid) {
			DriveY.Target.Value = diffY;
		}
		if (DriveZ.IsLinkValid) {
			DriveZ.Target.Value = diffZ;
		}
	}
}
