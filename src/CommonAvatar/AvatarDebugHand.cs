using Renderite.Shared;

namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System")]
public class AvatarDebugHand : Component, IAvatarObjectComponent
{
	protected readonly SyncRefList<Slot> _objects;
	protected readonly SyncRef<HierarchyMaterialTarget> _materialTarget;
	protected readonly SyncRef<PBS_Metallic> _material;

	protected override void OnAttach()
	{
		// Every sphere and segment shares this single material.
		_material.Target = base.Slot.AttachComponent<PBS_Metallic>();
		_materialTarget.Target?.Destroy();
		_materialTarget.Target = null;
	}

	public void OnDequip(AvatarObjectSlot slot)
	{
		foreach (Slot @object in _objects)
		{
			@object.Destroy();
		}
		_objects.Clear();
	}

	public void OnEquip(AvatarObjectSlot slot)
	{
		if (slot.Node.Value == BodyNode.LeftHand || slot.Node.Value == BodyNode.RightHand)
		{
			_materialTarget.Target = slot.Slot.GetComponentInParents<TrackedHand>()?.Slot.AttachComponent<HierarchyMaterialTarget>();
			// Walks every body node below 80, keeping only finger joints on the same hand as the
			// equipped node.
			for (BodyNode bodyNode = BodyNode.Root; (int)bodyNode < 80; bodyNode++)
			{
				if (bodyNode.IsFinger() && bodyNode.GetHandChirality() == slot.Node.Value.GetHandChirality())
				{
					Slot slot2 = slot.FindSlotForNode(bodyNode)?.Slot;
					if (slot2 == null)
					{
						continue;
					}
					Slot slot3 = base.World.AddSlot("FingerJoint");
					SlotMeshes.AttachSphere(slot3, 0.0075f, _material.Target);
					// Without keeping the global transform, the sphere sits at the joint's origin.
					slot3.SetParent(slot2, keepGlobalTransform: false);
					// Tips have no following joint, so only non-tip joints get a segment to the
					// node after them.
					if (bodyNode.GetFingerSegmentType() != FingerSegmentType.Tip)
					{
						Slot slot4 = slot.FindSlotForNode(bodyNode + 1)?.Slot;
						if (slot4 != null)
						{
							SegmentMesh segmentMesh = SlotMeshes.AttachMesh<SegmentMesh>(slot3, _material.Target);
							segmentMesh.Radius.Value = 0.005f;
							segmentMesh.SlotB.Target = slot4;
						}
					}
					// Tracked so that dequipping destroys every added joint.
					_objects.Add(slot3);
				}
			}
		}
		else
		{
			Debug.Warning("Invalid AvatarObjectSlot node for hand: " + slot.Node.Value);
		}
	}

	public void OnPreEquip(AvatarObjectSlot slot)
	{
	}
}
