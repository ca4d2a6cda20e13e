/*
 * Draws debug finger joints for a tracked hand. Equipping on a left or right hand node puts a
 * small sphere on each found finger joint slot of that side, plus a segment to the next joint for
 * non-tip segments; all share one metallic material and are destroyed on dequip.
 */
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
		_material.Target = base.Slot.AttachComponent<PBS_Metallic>();
		_materialTarget.Target?.Destroy();
		_materialTarget.Target = null;
	}

	public void OnDequip(AvatarObjectSlot slot)
	{
		foreach (Slot jointObject in _objects)
		{
			jointObject.Destroy();
		}
		_objects.Clear();
	}

	public void OnEquip(AvatarObjectSlot slot)
	{
		if (slot.Node.Value == BodyNode.LeftHand || slot.Node.Value == BodyNode.RightHand)
		{
			_materialTarget.Target = slot.Slot.GetComponentInParents<TrackedHand>()?.Slot.AttachComponent<HierarchyMaterialTarget>();
			// Walks every BodyNode value below 80, keeping only finger nodes on the same side as
			// the equipped hand.
			for (BodyNode bodyNode = BodyNode.Root; (int)bodyNode < 80; bodyNode++)
			{
				if (bodyNode.IsFinger() && bodyNode.GetHandChirality() == slot.Node.Value.GetHandChirality())
				{
					Slot jointSlot = slot.FindSlotForNode(bodyNode)?.Slot;
					if (jointSlot == null)
					{
						continue;
					}
					Slot jointSphere = base.World.AddSlot("FingerJoint");
					SlotMeshes.AttachSphere(jointSphere, 0.0075f, _material.Target);
					// Passing keepGlobalTransform false places the sphere at the joint's origin
					// rather than where it was created in the world.
					jointSphere.SetParent(jointSlot, keepGlobalTransform: false);
					if (bodyNode.GetFingerSegmentType() != FingerSegmentType.Tip)
					{
						// Relies on the next enum value being the following segment of the same
						// finger; a missing slot just skips the segment.
						Slot nextJoint = slot.FindSlotForNode(bodyNode + 1)?.Slot;
						if (nextJoint != null)
						{
							SegmentMesh segmentMesh = SlotMeshes.AttachMesh<SegmentMesh>(jointSphere, _material.Target);
							segmentMesh.Radius.Value = 0.005f;
							segmentMesh.SlotB.Target = nextJoint;
						}
					}
					// Only spheres are tracked, because the segment mesh sits on the sphere's slot
					// and is destroyed with it.
					_objects.Add(jointSphere);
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
