/*
 * Gives every contact the same base parameter, the synced Value, regardless of contact position or
 * normal.
 */
using Elements.Core;

namespace FenrefenEngine;

public class ConstantCharacterControllerModifier : CharacterControllerModifier
{
	public readonly Sync<float> Value;

	protected override float ComputeBaseParameter(in float3 contactPosition, in float3 contactNormal)
	{
		return Value.Value;
	}
}
