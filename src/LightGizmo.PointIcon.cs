using Elements.Core;

namespace FenrefenEngine;

public partial class LightGizmo
{
	// Stacks spheres of the shared icosphere that grow layer by layer, like the other icons; the
	// outer one is 0.1 across.
	private void SetupPointIcon(Slot slot)
	{
		IcoSphereMesh mesh = GetIcosphereMesh(base.World);
		for (int i = 0; i < ICON_LAYERS; i++)
		{
			float layerFraction = (float)(i + 1) / (float)ICON_LAYERS;
			Slot layer = slot.AddSlot("Layer");
			layer.LocalScale = float3.One * (0.1f * layerFraction);
			layer.AttachMesh(mesh, _iconMaterial.Target);
		}
	}
}
