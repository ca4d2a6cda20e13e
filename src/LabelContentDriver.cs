using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Keeps a label pointer mesh's label end on the label's content: every update it drives the
/// mesh's label point and rotation to where the content is, seen from the pointer's slot.
/// </summary>
[Category(new string[] { "Transform/Drivers" })]
public class LabelContentDriver : Component
{
	public readonly SyncRef<Slot> Content;

	public readonly SyncRef<Slot> PointerSlot;

	public readonly FieldDrive<float3> LabelPoint;

	public readonly FieldDrive<floatQ> LabelRotation;

	public void SetDriveTarget(LabelPointerMesh mesh, Slot content, Slot pointerSlot)
	{
		Content.Target = content;
		PointerSlot.Target = pointerSlot;
		LabelPoint.Target = mesh.LabelPoint;
		LabelRotation.Target = mesh.LabelRotation;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		Slot content = Content.Target;
		Slot pointerSlot = PointerSlot.Target;
		if (content == null || pointerSlot == null)
		{
			return;
		}
		if (LabelPoint.IsLinkValid)
		{
			LabelPoint.Target.Value = pointerSlot.GlobalPointToLocal(content.GlobalPosition);
		}
		if (LabelRotation.IsLinkValid)
		{
			LabelRotation.Target.Value = pointerSlot.GlobalRotationToLocal(content.GlobalRotation);
		}
	}
}
