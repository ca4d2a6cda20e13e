using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The look of a raw file object: a small box with the file's name above it. The name follows the
/// slot's FileMetadata when it has one, else the slot's name.
/// </summary>
[Category(new string[] { "Assets" })]
public class FileVisual : Component
{
	public const float BOX_SIZE = 0.1f;

	protected override void OnAttach()
	{
		base.OnAttach();
		Slot box = Slot.AddSlot("Visual");
		box.LocalScale = float3.One * BOX_SIZE;
		PBS_Metallic material = box.AttachComponent<PBS_Metallic>();
		box.AttachMesh<BoxMesh>(material, collider: true);
		Slot label = Slot.AddSlot("Label");
		label.LocalPosition = float3.Up * BOX_SIZE;
		TextRenderer text = label.AttachComponent<TextRenderer>();
		FileMetadata metadata = Slot.GetComponent<FileMetadata>();
		text.Text.DriveFrom(metadata != null ? metadata.Filename : Slot.Name_Field);
	}
}
