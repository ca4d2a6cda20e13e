using System;
using System.Linq;
using System.Threading.Tasks;
using FenrefenEngine;
using Xunit;

namespace FenrefenEngine.Tests;

/// <summary>
/// Batch processing in a fresh world, moving components between slots, and the userspace world orbs.
/// </summary>
public class SwitcherTests
{
	private static void Update(Engine engine, int count)
	{
		for (int i = 0; i < count; i++)
		{
			engine.RunUpdateLoop(1f / 60f);
		}
	}

	[Fact]
	public void BatchJob_RunsInAFreshWorldWhichGoesAfterItsUpdate_AFailedTaskLeavesIt()
	{
		Engine engine = TestEngine.Start();
		World seen = null;
		Task run = BatchProcessing.Process(async w =>
		{
			seen = w;
			w.AddSlot("Made");
			await Task.CompletedTask;
		});
		for (int i = 0; i < 10 && !run.IsCompleted; i++)
		{
			Update(engine, 1);
		}
		Assert.True(run.IsCompletedSuccessfully);
		Assert.NotSame(Userspace.UserspaceWorld, seen);
		// Destroyed from its own update, the world only goes in the engine's next one.
		Assert.False(seen.IsDestroyed);
		Assert.NotNull(seen.RootSlot.FindChild("Made"));
		Update(engine, 1);
		Assert.True(seen.IsDestroyed);
		Assert.DoesNotContain(seen, engine.WorldManager.Worlds);

		Task failed = BatchProcessing.Process(w =>
		{
			seen = w;
			throw new InvalidOperationException("fails");
		});
		Update(engine, 4);
		Assert.IsType<InvalidOperationException>(failed.Exception.InnerException);
		Assert.False(seen.IsDestroyed);
	}

	[Fact]
	public void MoveComponentJob_TheCopyOnTheTargetTakesTheValuesAndTheReferences()
	{
		World world = TestEngine.NewWorld();
		Slot from = world.AddSlot("From");
		Slot to = world.AddSlot("To");
		TestComponent moved = from.AttachComponent<TestComponent>();
		moved.Label.Value = "moved";
		TestComponent holder = world.AddSlot("Holder").AttachComponent<TestComponent>();
		holder.Other.Target = moved;
		holder.Drive.Target = moved.Value;
		holder.DriveValue = 4f;
		SlotComponentReceiver receiver = to.AttachComponent<SlotComponentReceiver>();
		// A drop of a component already on the target slot, or with no target, is refused.
		IGrabbable own = ReferenceProxy.Construct(world, receiver, protect: false);
		Assert.False(receiver.TryReceive(new[] { own }, null, null, Elements.Core.float3.Zero));

		TestComponent copy = (TestComponent)to.MoveComponent(moved);
		world.Update();
		Assert.True(moved.IsDestroyed);
		Assert.Null(from.GetComponent<TestComponent>());
		Assert.Equal("moved", copy.Label.Value);
		Assert.Same(copy, holder.Other.Target);
		Assert.Same(copy.Value, holder.Drive.Target);
		Assert.Equal(4f, copy.Value.Value);
	}

	[Fact]
	public void WorldSwitcherJob_ShowsAnOrbPerOpenWorld_AnOrbGoesWithItsWorld()
	{
		Engine engine = TestEngine.Start();
		World first = engine.WorldManager.StartLocal(name: "First");
		WorldSwitcher switcher = null;
		Userspace.UserspaceWorld.RunSynchronously(delegate
		{
			switcher = Userspace.UserspaceWorld.AddSlot("Switcher").AttachComponent<WorldSwitcher>();
		});
		Update(engine, 3);
		World second = engine.WorldManager.StartLocal(name: "Second");
		World child = engine.WorldManager.StartLocal(name: "Child");
		child.Parent = second;
		Update(engine, 3);
		World[] shown = engine.WorldManager.Worlds.Where(w => w.Focus != World.WorldFocus.Overlay && w.Focus != World.WorldFocus.PrivateOverlay).ToArray();
		Assert.Contains(first, shown);
		Assert.All(shown, w => Assert.NotNull(switcher.GetOrbForWorld(w)));
		Assert.Equal(shown.Length, shown.Select(switcher.GetOrbForWorld).Distinct().Count());
		Assert.Equal("Second", switcher.GetOrbForWorld(second).WorldName);
		// A world opened from another has its orb under that one's, joined by a line.
		Slot RootOf(World w) => switcher.World.RootSlot.GetComponentsInChildren<OrderIndependentTouchable>().Single(t => t.Target.Target == switcher.GetOrbForWorld(w)).Slot;
		Assert.Equal(RootOf(second), RootOf(child).Parent);
		Assert.Equal(switcher.Slot, RootOf(second).Parent);
		Assert.Single(RootOf(child).GetComponentInChildren<MultiSegmentMesh>().Segments);

		// Its world exited, the orb leaves the switcher and shrinks away.
		WorldOrb orb = switcher.GetOrbForWorld(first);
		Task exit = Userspace.ExitWorld(first);
		// The shrinking runs on the world's clock, which follows real time.
		for (int i = 0; i < 100 && orb.Slot.LocalScale != Elements.Core.float3.Zero; i++)
		{
			Update(engine, 1);
			System.Threading.Thread.Sleep(10);
		}
		Assert.True(exit.IsCompleted);
		Assert.Null(switcher.GetOrbForWorld(first));
		Assert.Equal(Elements.Core.float3.Zero, orb.Slot.LocalScale);
	}
}
