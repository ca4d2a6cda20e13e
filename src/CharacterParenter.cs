/*
 * Parents a character to ParentSpace while its collider touches this component and releases it
 * when contact ends. Only characters simulated by the local user, not forced kinematic and not
 * destroyed, are handled, with the same user-root skip as the trigger when IgnoreParentUser is
 * set. On contact start, MustBeOnGround and the alignment filters can refuse. With NestIntoSpace
 * and a LocomotionController above the character, that controller nests into or pops out of the
 * space; otherwise the character root is reparented directly.
 */
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Locomotion/Interaction" })]
public class CharacterParenter : CollisionListenerComponent
{
	public class AlignmentFilter : SyncObject
	{
		public readonly RootSpace DirectionSpace;

		public readonly Sync<float3> Direction;

		public readonly Sync<float> MaximumAngle;

		protected override void OnAwake()
		{
			base.OnAwake();
			Direction.Value = float3.Down;
			MaximumAngle.Value = 45f;
		}

		/// <summary>
		/// Turns Direction from DirectionSpace into a global vector and accepts when its angle to
		/// down is below MaximumAngle; with the 45 default, an angle of 30 passes and 60 fails.
		/// </summary>
		public bool CanAccept(float3 down)
		{
			Slot space = DirectionSpace.Space;
			float3 point = Direction.Value;
			float3 vector = space.LocalDirectionToGlobal(in point);
			return MathX.Angle(ref vector, ref down) < (float)MaximumAngle;
		}
	}

	public readonly Sync<bool> NestIntoSpace;

	public readonly Sync<bool> MustBeOnGround;

	public readonly SyncList<AlignmentFilter> Filters;

	public readonly Sync<bool> IgnoreParentUser;

	public readonly RootSpace ParentSpace;

	protected override void OnAwake()
	{
		base.OnAwake();
		NestIntoSpace.Value = true;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		// ParentSpace defaults to this slot's own space.
		ParentSpace.UseLocalSpaceOf(base.Slot);
	}

	protected override void OnContactStart(ICollider collider, ICollider other)
	{
		Process(collider, other, parent: true);
	}

	protected override void OnContactEnd(ICollider collider, ICollider other)
	{
		Process(collider, other, parent: false);
	}

	private void Process(ICollider collider, ICollider other, bool parent)
	{
		if (!base.Enabled || !(other.ColliderOwner is CharacterController characterController))
		{
			return;
		}
		if (characterController.SimulatingUser.Target != base.LocalUser || characterController.ForceKinematic || characterController.IsDestroyed)
		{
			return;
		}
		if (IgnoreParentUser.Value && base.Slot.ActiveUserRoot != null && characterController.Slot.ActiveUserRoot == base.Slot.ActiveUserRoot)
		{
			return;
		}
		if (parent)
		{
			if ((bool)MustBeOnGround && characterController.CurrentGround == null)
			{
				return;
			}
			if (Filters.Count > 0)
			{
				float3 down = characterController.ActualCharacterRoot.Down;
				// One accepting filter is enough; an empty list skips the check.
				if (!Filters.Any((AlignmentFilter f) => f.CanAccept(down)))
				{
					return;
				}
			}
		}
		// Without NestIntoSpace, contact end does nothing, so a directly parented character stays
		// attached.
		if (!NestIntoSpace && !parent)
		{
			return;
		}
		LocomotionController locomotionController = characterController.Slot.GetComponentInParents<LocomotionController>();
		if (!NestIntoSpace)
		{
			locomotionController = null;
		}
		if (locomotionController != null)
		{
			if (parent)
			{
				locomotionController.NestIntoSpace(ParentSpace.Space);
			}
			else
			{
				locomotionController.PopOutOfSpace(ParentSpace.Space);
			}
		}
		else if (parent)
		{
			characterController.ActualCharacterRoot.Parent = ParentSpace.Space;
		}
		else
		{
			// Reached only with NestIntoSpace set but no LocomotionController found.
			characterController.ActualCharacterRoot.Parent = null;
		}
	}
}
