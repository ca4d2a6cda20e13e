/*
 * Setup adds a child "StreamBounds" slot with a transparent box mesh. The box's albedo keeps the
 * given color's RGB at alpha 0.1. Setup then points the position and size drives at that slot's
 * position and scale fields and stores the stream reference.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class DebugValueStreamRange : Component
{
	protected readonly SyncRef<ValueStream<float3>> Stream;

	protected readonly FieldDrive<float3> positionDrive;

	protected readonly FieldDrive<float3> sizeDrive;

	public void Setup(Slot root, ValueStream<float3> stream, colorX color)
	{
		Slot boundsSlot = root.AddSlot("StreamBounds");
		AttachedModel<BoxMesh, PBS_Metallic> attachedModel = boundsSlot.AttachMesh<BoxMesh, PBS_Metallic>(false);
		attachedModel.material.BlendMode.Value = BlendMode.Transparent;
		attachedModel.material.AlbedoColor.Value = new colorX(color.rgb, 0.1f);
		positionDrive.Target = boundsSlot.Position_Field;
		sizeDrive.Target = boundsSlot.Scale_Field;
		Stream.Target = stream;
	}
}
