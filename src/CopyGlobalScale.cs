/*
 * Holds a source slot and a non-uniform flag, and on attach links _scaleDrive to its own slot's
 * scale field.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class CopyGlobalScale : Component
{
	public readonly SyncRef<Slot> Source;

	public readonly Sync<bool> NonUniform;

	protected readonly FieldDrive<float3> _scaleDrive;

	protected override void OnAttach()
	{
		base.OnAttach();
		_scaleDrive.Target = base.Slot.Scale_Field;
	}
}
