/*
 * Multiplies the legacy gravity value by 9.81, so 2 becomes 19.62.
 */
using System;

namespace FenrefenEngine.PhotonDust;

[Category(new string[]{ "Rendering/Particle System/Legacy Adapters" })]
public class LegacyGravityAdapter : FieldAdapter<float>
{
	protected override float Convert(float value)
	{
		return value * 9.81f;
	}
}
