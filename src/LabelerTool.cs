/*
 * A tool that reports it uses a laser, gives itself a matte, non-metallic debug visual when
 * attached, and can test whether a collider lies outside its own slot hierarchy.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine
{
	[Category(new string[] { "Tools" })]
	[OldTypeName("FenrefenEngine.LabelerTip", null)]
	public class LabelerTool : Tool
	{
		public override bool UsesLaser
		{
			get
			{
				return true;
			}
		}
		protected override void OnAttach()
		{
			// Base attach logic runs before the visual is built.
			base.OnAttach();
			PBS_Metallic material = ConstructDebugVisual<PBS_Metallic>(0f, 0.015f, 0.05f).material;
			material.AlbedoColor.Value = new colorX(1f, 0.8f, 0.25f);
			material.Smoothness.Value = 0.2f;
			material.Metallic.Value = 0f;
		}
		private bool IsOutsideTool(ICollider collider)
		{
			// True when the collider's slot is not under this tool's slot.
			return !collider.Slot.IsChildOf(Slot, false);
		}
	}
}
