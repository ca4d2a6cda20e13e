/*
 * Float drive that a cloning collector sets to its clone's current blend weight.
 */
namespace FenrefenEngine;

[Category("Data/Spatial/Samplers")]
public class SpatialVariableBlendDriver : Component {
	public readonly FieldDrive<float> BlendWeight;
	
	internal void SetBlend(float blend) {
		if (!BlendWeight.IsLinkValid) {
			return;
		}
		// Marks this component as the one updating while the value is written.
		World.UpdateManager.NestCurrentlyUpdating(this);
		BlendWeight.Target.Value = blend;
		World.UpdateManager.PopCurrentlyUpdating(this);
	}
}
