using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

public static class SlotPositioning
{
	public static Slot CreatePivotAtCenter(this Slot slot, bool includeInactive = false)
	{
		return slot.CreatePivotAtCenter(out var _, includeInactive);
	}

	/// <summary>
	/// Wraps the slot in a new pivot slot placed at its bounds center and returns the pivot. It
	/// returns the slot itself when the bounds are invalid or the center already lies within 1e-6
	/// of the slot.
	/// </summary>
	public static Slot CreatePivotAtCenter(this Slot slot, out BoundingBox box, bool includeInactive = false)
	{
		box = BoundsHelper.ComputeBoundingBox(slot, includeInactive);
		if (box.IsValid && !box.Center.Approximately(slot.GlobalPosition, 1E-06f))
		{
			Slot pivot = slot.Parent.AddSlot(slot.Name + " - Pivot");
			pivot.GlobalPosition = box.Center;
			pivot.GlobalRotation = slot.GlobalRotation;
			// Preserving the global transform keeps the slot where it was in the world while it
			// moves under the pivot.
			slot.SetParent(pivot, keepGlobalTransform: true);
			return pivot;
		}
		return slot;
	}

	public static void SetPivotAtCenter(this Slot slot)
	{
		BoundingBox boundingBox = BoundsHelper.ComputeBoundingBox(slot, false);
		if (boundingBox.IsValid && !boundingBox.Center.Approximately(slot.GlobalPosition, 1E-06f))
		{
			slot.SetPivot(boundingBox.Center);
		}
	}

	/// <summary>
	/// Moves the slot without carrying its children: they are taken off before the move and put
	/// back after.
	/// </summary>
	public static void SetPivot(this Slot slot, float3 pivotPosition)
	{
		// Copied first because reparenting changes Children while it is being enumerated.
		List<Slot> list = slot.Children.ToList();
		foreach (Slot child in list)
		{
			child.Parent = null;
		}
		slot.GlobalPosition = pivotPosition;
		foreach (Slot child in list)
		{
			child.Parent = slot;
		}
	}

	public static RelativePositioner CenterAt(this Slot slot, Slot reference, bool destroyAfterDone = true)
	{
		return slot.PositionTo(reference, float3.Zero, float3.Zero, null, destroyAfterDone);
	}

	public static RelativePositioner PositionAbove(this Slot slot, Slot reference, float offset, bool destroyAfterDone = true)
	{
		return slot.PositionTo(reference, float3.Up, new float3(0f, offset, 0f), null, destroyAfterDone);
	}

	public static RelativePositioner PositionBelow(this Slot slot, Slot reference, float offset, bool destroyAfterDone = true)
	{
		return slot.PositionTo(reference, float3.Down, new float3(0f, 0f - offset, 0f), null, destroyAfterDone);
	}

	public static RelativePositioner PositionTo(this Slot slot, Slot reference, float3 anchor, float3 offset, Slot space = null, bool destroyAfterDone = true)
	{
		RelativePositioner relativePositioner = slot.AttachComponent<RelativePositioner>();
		relativePositioner.Reference.Target = reference;
		relativePositioner.ReferenceAnchor.Value = anchor;
		relativePositioner.ReferenceOffset.Value = offset;
		if (space != null)
		{
			relativePositioner.ReferenceBoundsSpace.UseLocalSpaceOf(space);
		}
		relativePositioner.DestroyAfterDone.Value = destroyAfterDone;
		return relativePositioner;
	}

	/// <summary>
	/// The principal axis of the slot's space that points most nearly where a body faces, from the
	/// global positions of its hands, hips and head: forward is across from the right hand to the
	/// left and up from the hips to the head.
	/// </summary>
	public static float3 GuessForwardAxis(Slot space, in float3 rightHand, in float3 leftHand, in float3 hips, in float3 head)
	{
		float3 right = rightHand - leftHand;
		float3 up = head - hips;
		float3 forward = space.GlobalDirectionToLocal(MathX.Cross(right, up));
		float3 abs = MathX.Abs(forward);
		if (abs.x >= abs.y && abs.x >= abs.z)
		{
			return new float3(MathX.Sign(forward.x), 0f, 0f);
		}
		if (abs.y >= abs.z)
		{
			return new float3(0f, MathX.Sign(forward.y), 0f);
		}
		return new float3(0f, 0f, MathX.Sign(forward.z));
	}

	/// <summary>
	/// Casts along the direction from the slot (starting checkOffset behind it, reaching maxDistance
	/// ahead) and, on a hit that passes the filter, lays the slot flat on the surface: its up along
	/// the surface normal, offset from it by offset, keeping its heading. The slot's own colliders
	/// are never hit. False, leaving the slot as it is, when nothing is hit.
	/// </summary>
	public static bool PlaceFlat(Slot slot, float3 direction, float maxDistance, float offset, float checkOffset, Predicate<ICollider> filter = null)
	{
		direction = direction.Normalized;
		float3 origin = slot.GlobalPosition - direction * checkOffset;
		RaycastHit? hit = slot.World.Physics.RaycastOne(in origin, in direction, maxDistance + checkOffset, (ICollider c) => !c.Slot.IsChildOf(slot, includeSelf: true) && (filter == null || filter(c)));
		if (!hit.HasValue)
		{
			return false;
		}
		float3 up = hit.Value.Normal;
		float3 forward = slot.Forward - up * MathX.Dot(slot.Forward, up);
		if (forward.SqrMagnitude < 1E-06f)
		{
			forward = slot.Up - up * MathX.Dot(slot.Up, up);
		}
		slot.GlobalRotation = floatQ.LookRotation(forward.Normalized, up);
		slot.GlobalPosition = hit.Value.Point + up * offset;
		return true;
	}

	public static void SetGlobalTransform(this Slot slot, Transform transform)
	{
		slot.GlobalPosition = transform.position;
		slot.GlobalRotation = transform.rotation;
		slot.GlobalScale = transform.scale;
	}

	public static void SetLocalTransform(this Slot slot, Transform localTransform)
	{
		slot.LocalPosition = localTransform.position;
		slot.LocalRotation = localTransform.rotation;
		slot.LocalScale = localTransform.scale;
	}

	/// <summary>
	/// Throws on an empty list. Bounds are measured in the local space of space when it is given,
	/// so the center fits the group's LocalPosition there.
	/// </summary>
	public static Slot GroupAtCenter(this IList<Slot> slots, string name = "Group", Slot space = null)
	{
		if (slots.Count == 0)
		{
			throw new Exception("No slots to group!");
		}
		BoundingBox bounds = BoundingBox.Empty();
		foreach (Slot slot in slots)
		{
			bounds.Encapsulate(BoundsHelper.ComputeBoundingBox(slot, false, space));
		}
		Slot group = ((space == null) ? slots[0].World.AddSlot(name) : space.AddSlot(name));
		group.LocalPosition = bounds.Center;
		foreach (Slot child in slots)
		{
			child.Parent = group;
		}
		return group;
	}

	public static float DistanceFromUserHead(this Slot slot, float3? localOffset = null, User user = null)
	{
		user = user ?? slot.World.LocalUser;
		float3 offset = localOffset ?? float3.Zero;
		float3 point = slot.LocalPointToGlobal(in offset);
		float3 head = user.Root.HeadPosition;
		return MathX.Distance(in point, in head);
	}

	public static void ScaleToUser(this Slot slot, User user = null)
	{
		user = user ?? slot.World.LocalUser;
		UserRoot root = user.Root;
		Slot space = root.Slot;
		float3 localScale = slot.LocalScale;
		// Converts the scale from the user root's local space into the parent's space, so the slot
		// scales with the user's size.
		slot.LocalScale = space.LocalScaleToSpace(in localScale, slot.Parent);
	}

	private static bool PlaceFlatFilter(IBounded bounded)
	{
		return (!(bounded is ICollider collider) || (collider.ColliderType != ColliderType.Trigger && collider.ColliderType != ColliderType.HapticTrigger)) ? true : false;
	}

	public static float3 GetClosestAxis(this Slot slot, in float3 direction)
	{
		float3 result = float3.Zero;
		float best = float.NegativeInfinity;
		// Indices 0-2 try +X, +Y and +Z; indices 3-5 try -X, -Y and -Z. A tie keeps the earlier
		// axis because the comparison is strict. For example, (0.2, -0.9, 0.1) gives (0, -1, 0).
		for (int i = 0; i < 6; i++)
		{
			float3 axis = float3.Zero.SetComponent(((i < 3) ? 1f : -1f), i % 3);
			float dot = MathX.Dot(in direction, in axis);
			if (dot > best)
			{
				best = dot;
				result = axis;
			}
		}
		return result;
	}
	/// <summary>
	/// Places the slot in front of the user's head (the local user when none), at the distance
	/// times the user's scale and moved by the offset in the head's space; when a facing axis is
	/// given, the slot is turned so that axis points at the head, upright unless matchRotation
	/// takes the head's tilt too. A silent placement is the same here: nothing else is made for it.
	/// </summary>
	public static void PositionInFrontOfUser(this Slot slot, float3? faceDirection = null, float3? offset = null, float distance = 0.7f, User user = null, bool matchRotation = false, bool silent = false)
	{
		if (GetPointInFrontOfUser(user ?? slot.LocalUser, out float3 point, out floatQ rotation, faceDirection, offset, distance, matchRotation))
		{
			slot.GlobalPosition = point;
			if (faceDirection.HasValue)
			{
				slot.GlobalRotation = rotation;
			}
		}
	}

	/// <summary>
	/// The global point and rotation PositionInFrontOfUser gives a slot; with no facing axis the
	/// rotation is the head's. False (and both left default) when the user has no root.
	/// </summary>
	public static bool GetPointInFrontOfUser(User user, out float3 point, out floatQ rotation, float3? faceDirection = null, float3? offset = null, float distance = 0.7f, bool matchRotation = false)
	{
		UserRoot root = user?.Root;
		point = default(float3);
		rotation = floatQ.Identity;
		if (root == null)
		{
			return false;
		}
		float scale = root.GlobalScale;
		floatQ headRotation = matchRotation ? root.HeadRotation : root.HeadFacingRotation;
		float3 head = root.HeadPosition;
		point = head + headRotation * float3.Forward * (distance * scale);
		if (offset.HasValue)
		{
			point += headRotation * (offset.Value * scale);
		}
		rotation = headRotation;
		if (faceDirection.HasValue)
		{
			float3 toHead = head - point;
			if (toHead.SqrMagnitude < 1E-08f)
			{
				toHead = headRotation * float3.Backward;
			}
			rotation = floatQ.LookRotation(toHead.Normalized, headRotation * float3.Up) * floatQ.FromToRotation(faceDirection.Value, float3.Forward);
		}
		return true;
	}

	/// <summary>
	/// Drops the slot straight down (along the user root's up) onto the ground of the user's root
	/// (the local user when none), keeping its place across.
	/// </summary>
	public static void FloorAtUserRoot(Slot slot, User user = null)
	{
		Slot root = (user ?? slot.LocalUser)?.Root?.Slot;
		if (root != null)
		{
			float3 local = root.GlobalPointToLocal(slot.GlobalPosition);
			slot.GlobalPosition = root.LocalPointToGlobal(new float3(local.x, 0f, local.z));
		}
	}

	/// <summary>
	/// Turns the slot about the user root's up so its axis points at the user's head (the local
	/// user when none), staying upright.
	/// </summary>
	public static void PointAtUserHead(Slot slot, float3 axis, User user = null)
	{
		UserRoot root = (user ?? slot.LocalUser)?.Root;
		if (root == null)
		{
			return;
		}
		float3 up = root.Slot.Up;
		float3 toHead = root.HeadPosition - slot.GlobalPosition;
		toHead -= up * MathX.Dot(toHead, up);
		if (toHead.SqrMagnitude < 1E-08f)
		{
			toHead = root.HeadFacingRotation * float3.Backward;
		}
		slot.GlobalRotation = floatQ.LookRotation(toHead.Normalized, up) * floatQ.FromToRotation(axis, float3.Forward);
	}

	/// <summary>
	/// Lays the slots out in a square-ish grid of rows (filled left to right, top to bottom)
	/// centered on the global point, in the plane of the orientation's right and up, spacing apart.
	/// </summary>
	public static void ArrangeInGrid(IList<Slot> slots, float3 point, floatQ orientation, float spacing = 0.125f)
	{
		int columns = MathX.CeilToInt(MathX.Sqrt(slots.Count));
		int rows = columns == 0 ? 0 : (slots.Count + columns - 1) / columns;
		for (int i = 0; i < slots.Count; i++)
		{
			float x = (i % columns - (columns - 1) * 0.5f) * spacing;
			float y = ((rows - 1) * 0.5f - i / columns) * spacing;
			slots[i].GlobalPosition = point + orientation * new float3(x, y, 0f);
			slots[i].GlobalRotation = orientation;
		}
	}
}
