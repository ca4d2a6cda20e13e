using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Sets one parameter of the characters that stand on the colliders of its slot, from where and
/// how they touch. Of the parameters, the character controller takes MaximumSupportSlope (in
/// degrees): the steepest slope of that ground that still holds a character up.
/// </summary>
[Category(new string[] { "Physics/Character Controller" })]
public abstract class CharacterControllerModifier : Component
{
	public readonly Sync<CharacterControllerParameter> Parameter;

	protected override void OnAwake()
	{
		base.OnAwake();
		Parameter.Value = CharacterControllerParameter.MaximumSupportSlope;
	}

	protected abstract float ComputeBaseParameter(in float3 contactPosition, in float3 contactNormal);

	/// <summary>
	/// The parameter's value at a contact point, with the normal pointing out of the surface.
	/// </summary>
	public float ComputeParameter(in float3 contactPosition, in float3 contactNormal)
	{
		return ComputeBaseParameter(in contactPosition, in contactNormal);
	}
}
