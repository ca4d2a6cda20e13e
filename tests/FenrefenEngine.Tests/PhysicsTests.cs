/*
 * Exercises the world's physics from the outside: raycasts, sweeps and overlaps against box
 * colliders, colliders that follow changes to their fields, character controllers walking onto
 * floors, through triggers and against walls, trigger event and user tracking components, and a
 * dynamic bone chain. Tests place boxes with AddBox, call world.Update before each query that has
 * to see a change, and use Run to advance time in real time for anything that moves over several
 * frames.
 */
using System.Collections.Generic;
using System.Threading;
using Elements.Core;
using FenrefenEngine;
using Xunit;

namespace FenrefenEngine.Tests;

public class PhysicsTests
{
	private static World NewWorld()
	{
		World world = TestEngine.NewWorld();
		world.Update();
		return world;
	}

	private static BoxCollider AddBox(World world, float3 position, float3 size)
	{
		Slot slot = world.AddSlot("Box");
		slot.GlobalPosition = position;
		BoxCollider box = slot.AttachComponent<BoxCollider>();
		box.Size.Value = size;
		return box;
	}

	/// <summary>
	/// Updates the world for about the given time, as the program's update loop does.
	/// </summary>
	private static void Run(World world, float seconds)
	{
		// The loop runs seconds × 50 times with a 20 ms sleep each, about 50 updates per real
		// second: 0.5 gives 25 updates, 0.1 gives 5 and 0.02 gives 1.
		for (int i = 0; i < seconds * 50f; i++)
		{
			Thread.Sleep(20);
			world.Update();
		}
	}

	[Fact]
	public void Raycast_HitsNearestOfTwoBoxes_AndMissesBesideThem()
	{
		World world = NewWorld();
		BoxCollider near = AddBox(world, new float3(0f, 0f, 5f), float3.One);
		BoxCollider far = AddBox(world, new float3(0f, 0f, 10f), float3.One);
		world.Update();
		float3 origin = float3.Zero;
		float3 forward = float3.Forward;
		// A unit box centred at z 5 spans z 4.5 to 5.5, so the forward ray meets its near face 4.5
		// out, with a normal pointing back towards the origin.
		RaycastHit? hit = world.Physics.RaycastOne(in origin, in forward);
		Assert.True(hit.HasValue);
		Assert.Same(near, hit.Value.Collider);
		Assert.Equal(4.5f, hit.Value.Distance, 3);
		Assert.True(MathX.Approximately(hit.Value.Point, new float3(0f, 0f, 4.5f), 0.001f));
		Assert.True(MathX.Approximately(hit.Value.Normal, float3.Backward, 0.001f));
		List<RaycastHit> all = new List<RaycastHit>();
		// Within 100 units both boxes are hit, and the far one comes second, in nearest-first
		// order.
		Assert.Equal(2, world.Physics.RaycastAll(in origin, in forward, 100f, all));
		Assert.Same(far, all[1].Collider);
		float3 right = float3.Right;
		Assert.False(world.Physics.RaycastOne(in origin, in right).HasValue);
		// Shorter than the way to the first box: no hit.
		Assert.False(world.Physics.RaycastOne(in origin, in forward, 4f).HasValue);
	}

	[Fact]
	public void Collider_SizeAndTypeFollowTheirFields()
	{
		World world = NewWorld();
		BoxCollider box = AddBox(world, new float3(0f, 0f, 5f), float3.One);
		world.Update();
		box.Size.Value = new float3(3f, 3f, 3f);
		world.Update();
		float3 origin = float3.Zero;
		float3 forward = float3.Forward;
		// Size 3 puts the near face at 5 − 1.5 = 3.5.
		Assert.Equal(3.5f, world.Physics.RaycastOne(in origin, in forward).Value.Distance, 3);
		box.Slot.LocalScale = new float3(2f, 2f, 2f);
		world.Update();
		// Scale 2 doubles the half-extent to 3, so the face is at 5 − 3 = 2.
		Assert.Equal(2f, world.Physics.RaycastOne(in origin, in forward).Value.Distance, 3);
		// The offset is in the slot's space, so it scales with it too.
		box.Offset.Value = new float3(0f, 0f, -0.5f);
		world.Update();
		// The −0.5 offset scaled by 2 moves the centre to 4, putting the face at 4 − 3 = 1.
		Assert.Equal(1f, world.Physics.RaycastOne(in origin, in forward).Value.Distance, 3);
		// Rays pass through triggers unless they ask for them.
		box.Type.Value = ColliderType.Trigger;
		world.Update();
		Assert.False(world.Physics.RaycastOne(in origin, in forward).HasValue);
		Assert.True(world.Physics.RaycastOne(in origin, in forward, hitTriggers: true).HasValue);
		// Overlaps (grabbing, snapping) find triggers.
		List<ICollider> overlaps = new List<ICollider>();
		float3 center = new float3(0f, 0f, 5f);
		// A sphere of radius 0.1 at the box centre lies wholly inside it, so the trigger is
		// listed.
		world.Physics.SphereOverlap(in center, 0.1f, overlaps);
		Assert.Contains(box, overlaps);
		box.Enabled = false;
		world.Update();
		Assert.False(world.Physics.RaycastOne(in origin, in forward, hitTriggers: true).HasValue);
	}

	[Fact]
	public void CylinderCollider_FitWithNothingElseToBound_KeepsItsShape()
	{
		World world = NewWorld();
		CylinderCollider cylinder = world.AddSlot("Cylinder").AttachComponent<CylinderCollider>();
		cylinder.Radius.Value = 0.7f;
		cylinder.Height.Value = 2.5f;
		// Nothing else sits on the slot, and after a second of updates the radius and height set
		// above are unchanged.
		cylinder.SetFromPreciseBounds();
		Run(world, 1f);
		Assert.Equal(0.7f, cylinder.Radius.Value);
		Assert.Equal(2.5f, cylinder.Height.Value);
	}

	[Fact]
	public void SphereSweep_StopsAtFirstContact()
	{
		World world = NewWorld();
		BoxCollider wall = AddBox(world, new float3(0f, 0f, 5f), float3.One);
		AddBox(world, new float3(0f, 0f, 8f), float3.One);
		SphereCollider sphere = world.AddSlot("Sphere").AttachComponent<SphereCollider>();
		sphere.Radius.Value = 0.5f;
		world.Update();
		float3 origin = float3.Zero;
		float3 sweep = new float3(0f, 0f, 10f);
		// The filter leaves the sphere out, so the sweep starting at its own position does not
		// report it.
		RaycastHit? hit = sphere.SweepOne(in origin, floatQ.Identity, in sweep, (ICollider c) => c != sphere);
		Assert.True(hit.HasValue);
		Assert.Same(wall, hit.Value.Collider);
		// The sphere's front touches the wall's face at 4.5 when its centre is at 4.
		Assert.Equal(4f, hit.Value.Distance, 1);
		float3 aside = new float3(3f, 0f, 0f);
		// Shifted 3 in x, the swept sphere spans x 2.5 to 3.5 and passes beside both boxes, which
		// span −0.5 to 0.5.
		Assert.False(sphere.SweepOne(in aside, floatQ.Identity, in sweep, (ICollider c) => c != sphere).HasValue);
	}

	[Fact]
	public void CharacterController_FallsOntoFloor_WalksIntoTrigger_AndStopsAtWall()
	{
		World world = NewWorld();
		// The floor's top is at y 0; the wall spans x 1.5 to 2.5, and the trigger spans x 0.75 to
		// 1.25 and y 0 to 2.
		BoxCollider floor = AddBox(world, new float3(0f, -0.5f, 0f), new float3(20f, 1f, 20f));
		AddBox(world, new float3(2f, 2f, 0f), new float3(1f, 4f, 20f));
		BoxCollider trigger = AddBox(world, new float3(1f, 1f, 0f), new float3(0.5f, 2f, 2f));
		trigger.Type.Value = ColliderType.StaticTrigger;
		ICollider entered = null;
		trigger.ContactStart += (ICollider self, ICollider other) => entered = other;
		Slot body = world.AddSlot("Character");
		body.GlobalPosition = new float3(0f, 0.5f, 0f);
		CharacterController character = body.AttachComponent<CharacterController>();
		character.SimulatingUser.Target = world.LocalUser;
		Run(world, 0.5f);
		Assert.Same(floor, character.CurrentGround);
		Assert.InRange(body.GlobalPosition.y, 0f, 0.05f);
		// Standing at x 0 the capsule reaches only 0.25, short of the trigger at 0.75.
		Assert.Null(entered);
		character.LinearVelocity = new float3(2f, 0f, 0f);
		// At 2 units/s for 1.2 s it would travel 2.4, past the wall, so where it ends is set by
		// the wall; on the way it passes through the trigger.
		Run(world, 1.2f);
		// The capsule (radius 0.25) stops short of the wall's face at x = 1.5.
		Assert.InRange(body.GlobalPosition.x, 1.15f, 1.25f);
		Assert.InRange(body.GlobalPosition.y, 0f, 0.05f);
		Assert.Same(character, entered?.ColliderOwner);
	}

	[Fact]
	public void CharacterEventTrigger_FiresWhenACharacterWalksInAndOut()
	{
		World world = NewWorld();
		AddBox(world, new float3(0f, -0.5f, 0f), new float3(20f, 1f, 20f));
		BoxCollider zone = AddBox(world, new float3(1f, 1f, 0f), new float3(0.5f, 2f, 2f));
		zone.Type.Value = ColliderType.StaticTrigger;
		CharacterEventTrigger trigger = zone.Slot.AttachComponent<CharacterEventTrigger>();
		List<string> events = new List<string>();
		trigger.TriggerEntered.Add().Target = (float3 point) => events.Add("entered");
		trigger.TriggerLeft.Add().Target = (float3 point) => events.Add("left");
		Slot body = world.AddSlot("Character");
		body.GlobalPosition = new float3(0f, 0.5f, 0f);
		CharacterController character = body.AttachComponent<CharacterController>();
		character.SimulatingUser.Target = world.LocalUser;
		Run(world, 0.3f);
		Assert.Empty(events);
		character.LinearVelocity = new float3(2f, 0f, 0f);
		// At 2 units/s for 1.5 s, with no wall, x above 1.6 puts the capsule's back edge at 1.35
		// or more, past the zone's 1.25, so it has both entered and left.
		Run(world, 1.5f);
		Assert.True(body.GlobalPosition.x > 1.6f, $"at {body.GlobalPosition}");
		Assert.Equal(new[] { "entered", "left" }, events);
	}

	[Fact]
	public void ColliderUserTracker_KeepsTheLocalUserInsideWhileWalkingFromOneShapeIntoTheNext()
	{
		World world = NewWorld();
		AddBox(world, new float3(0f, -0.5f, 0f), new float3(20f, 1f, 20f));
		BoxCollider first = AddBox(world, new float3(1f, 1f, 0f), new float3(0.5f, 2f, 2f));
		first.Type.Value = ColliderType.StaticTrigger;
		BoxCollider second = first.Slot.AttachComponent<BoxCollider>();
		second.Size.Value = new float3(0.5f, 2f, 2f);
		// The second box on the same slot is offset 0.5 in x, spanning 1.25 to 1.75, so the two
		// shapes touch and together run from 0.75 to 1.75.
		second.Offset.Value = new float3(0.5f, 0f, 0f);
		second.Type.Value = ColliderType.StaticTrigger;
		ColliderUserTracker tracker = first.Slot.AttachComponent<ColliderUserTracker>();
		Slot user = world.AddSlot("User");
		user.AttachComponent<UserRoot>().ActiveUser = world.LocalUser;
		Slot body = user.AddSlot("Character");
		body.GlobalPosition = new float3(0f, 0.5f, 0f);
		CharacterController character = body.AttachComponent<CharacterController>();
		character.SimulatingUser.Target = world.LocalUser;
		Run(world, 0.3f);
		Assert.False(tracker.IsLocalUserInside.Value);
		character.LinearVelocity = new float3(1f, 0f, 0f);
		// Steps until the character reaches x 1.7 or 200 updates pass.
		for (int i = 0; i < 200 && body.GlobalPosition.x < 1.7f; i++)
		{
			Thread.Sleep(20);
			world.Update();
		}
		// The capsule (radius 0.25) has left the first shape (x up to 1.25) and is in the second.
		character.LinearVelocity = float3.Zero;
		Run(world, 0.2f);
		Assert.InRange(body.GlobalPosition.x, 1.55f, 1.95f);
		Assert.True(tracker.IsLocalUserInside.Value);
		character.LinearVelocity = new float3(1f, 0f, 0f);
		Run(world, 1f);
		Assert.True(body.GlobalPosition.x > 2.1f, $"at {body.GlobalPosition}");
		// At x above 2.1 the capsule's back edge is past 1.85, beyond the second shape's 1.75, so
		// the user is outside both.
		Assert.False(tracker.IsLocalUserInside.Value);
	}

	[Fact]
	public void DynamicBoneChain_TrailsItsMovedRoot_KeepingBoneLengths()
	{
		World world = NewWorld();
		Slot root = world.AddSlot("Root");
		Slot middle = root.AddSlot("Middle");
		middle.LocalPosition = new float3(0f, -1f, 0f);
		Slot tip = middle.AddSlot("Tip");
		tip.LocalPosition = new float3(0f, -1f, 0f);
		DynamicBoneChain chain = root.AttachComponent<DynamicBoneChain>();
		chain.Bones.Add(root);
		chain.Bones.Add(middle);
		chain.Bones.Add(tip);
		Run(world, 0.1f);
		Assert.True(MathX.Approximately(middle.GlobalPosition, new float3(0f, -1f, 0f), 0.01f));
		root.GlobalPosition = new float3(1f, 0f, 0f);
		// 0.02 × 50 is a single update after the root's jump of 1 in x.
		Run(world, 0.02f);
		// The bones swing behind the root instead of jumping with it.
		Assert.InRange(middle.GlobalPosition.x, 0f, 0.9f);
		Assert.Equal(1f, MathX.Distance(root.GlobalPosition, middle.GlobalPosition), 2);
		Assert.Equal(1f, MathX.Distance(middle.GlobalPosition, tip.GlobalPosition), 2);
		Run(world, 1.5f);
		// Stiffness brings them back to their pose under the root.
		Assert.True(MathX.Approximately(middle.GlobalPosition, new float3(1f, -1f, 0f), 0.05f));
	}
}
