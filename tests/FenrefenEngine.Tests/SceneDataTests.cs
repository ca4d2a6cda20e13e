/*
 * Exercises the scene graph of a world from TestEngine.NewWorld. It covers slot hierarchy and
 * transforms, attaching and removing components, the update loop, drives and value-set hooks, sync
 * lists and curves, references to destroyed targets, and coroutines and tasks tied to
 * world.Update. Most tests change the scene, call world.Update so queued work runs, then check the
 * counters and logs TestComponent exposes. Order matters throughout: values written before an
 * Update reach drivers and change handlers only during it.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using Xunit;

namespace FenrefenEngine.Tests;

public class SceneDataTests
{
	/// <summary>
	/// Each test gets its own world, so counters and slots never carry over between tests.
	/// </summary>
	private static World NewWorld()
	{
		return TestEngine.NewWorld();
	}

	[Fact]
	public void SceneJob_HierarchyComponentsDriveUpdatesDuplicateDestroy()
	{
		World world = NewWorld();
		Slot parent = world.AddSlot("Parent");
		parent.LocalPosition = new float3(1f, 0f, 0f);
		parent.LocalScale = new float3(2f, 2f, 2f);
		Slot child = parent.AddSlot("Child");
		child.LocalPosition = new float3(0f, 1f, 0f);
		// The child's (0,1,0) is scaled by the parent's 2 to (0,2,0) and offset by the parent's
		// (1,0,0), giving (1,2,0).
		Assert.Equal(new float3(1f, 2f, 0f), child.GlobalPosition);

		TestComponent source = parent.AttachComponent<TestComponent>();
		TestComponent driven = child.AttachComponent<TestComponent>();
		// ValueCopy drives driven.Value from source.Value; the copy happens during world.Update,
		// not on the write.
		ValueCopy<float> copy = child.AttachComponent<ValueCopy<float>>();
		copy.Source.Target = source.Value;
		copy.Target.Target = driven.Value;
		driven.Target.Target = parent;
		driven.Numbers.Add().Value = 7;
		List<IChangeable> changes = new List<IChangeable>();
		driven.Value.Changed += changes.Add;

		source.Value.Value = 4f;
		world.Update();
		Assert.Equal(1, source.Starts);
		Assert.Equal(1, source.Updates);
		Assert.Equal(4f, driven.Value.Value);
		// Exactly one change event on driven.Value: the driver writing 4.
		Assert.Single(changes);

		// An outside write to a driven field is dropped, so it still reads 4.
		driven.Value.Value = 9f;
		Assert.Equal(4f, driven.Value.Value);
		Assert.True(driven.Value.IsDriven);

		// References inside the duplicated subtree point at the copies, so drivenCopy targets the
		// duplicate and the copied ValueCopy reads sourceCopy.Value.
		Slot duplicate = parent.Duplicate();
		TestComponent sourceCopy = duplicate.GetComponent<TestComponent>();
		TestComponent drivenCopy = duplicate[0].GetComponent<TestComponent>();
		Assert.Equal("Child", duplicate[0].Name);
		Assert.Equal(duplicate, drivenCopy.Target.Target);
		Assert.Equal(7, drivenCopy.Numbers[0].Value);
		Assert.Equal(sourceCopy.Value, duplicate[0].GetComponent<ValueCopy<float>>().Source.Target);
		Assert.Equal(1, drivenCopy.Duplicates);
		Slot other = world.AddSlot("Other");
		Slot moved = parent.Duplicate(other);
		Assert.Equal(other, moved.Parent);
		Assert.Equal(moved, moved[0].GetComponent<TestComponent>().Target.Target);

		source.Value.Value = 5f;
		world.Update();
		Assert.Equal(5f, driven.Value.Value);
		// drivenCopy keeps 4 because its ValueCopy now reads sourceCopy.Value, which still holds
		// the 4 it was duplicated with, not source's new 5.
		Assert.Equal(4f, drivenCopy.Value.Value);

		// Destroying the parent takes its components and child subtree with it, while the
		// duplicate under root remains.
		parent.Destroy();
		Assert.True(parent.IsDestroyed);
		Assert.True(source.IsDestroyed);
		Assert.True(driven.IsRemoved);
		Assert.DoesNotContain(parent, world.RootSlot.Children);
		Assert.Contains(duplicate, world.RootSlot.Children);
	}

	[Fact]
	public void GlobalTransform_FollowsParentRotationAndScale()
	{
		World world = NewWorld();
		Slot parent = world.AddSlot();
		// A 90° turn about up with scale 2 sends a forward offset of length 1 to a point 2 away in
		// the horizontal plane: magnitude 2, y 0.
		parent.LocalRotation = floatQ.AxisAngle(float3.Up, 90f);
		parent.LocalScale = new float3(2f, 2f, 2f);
		Slot child = parent.AddSlot();
		child.LocalPosition = float3.Forward;
		float3 global = child.GlobalPosition;
		Assert.Equal(2f, global.Magnitude, 3);
		Assert.Equal(0f, global.y, 3);
		// GlobalPointToLocal inverts the transform: through the parent it gives back the child's
		// local position, and through the child itself it gives the origin.
		Assert.True((parent.GlobalPointToLocal(global) - child.LocalPosition).Magnitude < 1e-4f);
		Assert.True(child.GlobalPointToLocal(global).Magnitude < 1e-4f);

		// Setting global (0,4,0) under a parent of scale 2 gives local (0,2,0), since a turn about
		// up leaves the y axis alone.
		child.GlobalPosition = new float3(0f, 4f, 0f);
		Assert.True((child.LocalPosition - new float3(0f, 2f, 0f)).Magnitude < 1e-4f);
	}

	[Fact]
	public void SetParent_KeepsGlobalTransformAndRefusesLoops()
	{
		World world = NewWorld();
		Slot a = world.AddSlot("A");
		a.LocalPosition = new float3(3f, 0f, 0f);
		Slot b = world.AddSlot("B");
		b.LocalPosition = new float3(1f, 1f, 1f);
		// Global (1,1,1) is kept, so the local position becomes (1,1,1) minus a's (3,0,0), which
		// is (-2,1,1).
		b.SetParent(a);
		Assert.Equal(a, b.Parent);
		Assert.Equal(new float3(1f, 1f, 1f), b.GlobalPosition);
		Assert.Equal(new float3(-2f, 1f, 1f), b.LocalPosition);
		Assert.True(b.IsChildOf(a));
		// a is b's parent, so parenting a under b would form a loop and throws ArgumentException.
		Assert.Throws<System.ArgumentException>(() => a.SetParent(b));
		// With keepGlobalTransform false the local (-2,1,1) is kept, and under root it becomes the
		// global position.
		b.SetParent(world.RootSlot, keepGlobalTransform: false);
		Assert.Equal(new float3(-2f, 1f, 1f), b.GlobalPosition);
		Assert.Equal(0, a.ChildrenCount);
	}

	/// <summary>
	/// Attaching runs one awake and one attach and sets the defaults new and 2.5. Removal destroys
	/// the component and drops it from the ReferenceController.
	/// </summary>
	[Fact]
	public void Components_FindRemoveAndDefaults()
	{
		World world = NewWorld();
		Slot root = world.AddSlot();
		// leaf sits two levels below root, so the InChildren and InParents lookups must search
		// past one level.
		Slot leaf = root.AddSlot().AddSlot();
		TestComponent component = leaf.AttachComponent<TestComponent>();
		Assert.Equal(1, component.Awakes);
		Assert.Equal(1, component.Attaches);
		Assert.Equal("new", component.Label.Value);
		Assert.Equal(2.5f, component.WithDefault.Value);
		Assert.Same(component, root.GetComponentInChildren<TestComponent>());
		Assert.Same(component, leaf.GetComponentInParents<TestComponent>());
		Assert.Single(root.GetComponentsInChildren<TestComponent>());
		Assert.Same(component.Value, component.GetSyncMember("Value"));
		Assert.Same(component, world.ReferenceController.GetObjectOrNull(component.ReferenceID));

		Assert.True(leaf.RemoveComponent(component));
		Assert.True(component.IsDestroyed);
		Assert.Null(leaf.GetComponent<TestComponent>());
		Assert.Null(world.ReferenceController.GetObjectOrNull(component.ReferenceID));
	}

	[Fact]
	public void UpdateLoop_RunsStagesInOrderAndSkipsDisabled()
	{
		World world = NewWorld();
		TestComponent component = world.AddSlot().AttachComponent<TestComponent>();
		world.Update();
		// The first update runs the start, update and changes stages in that order.
		Assert.Equal(new[] { "start", "update", "changes" }, component.Log);
		world.Update();
		Assert.Equal(2, component.Updates);
		// No field changed during the second update, so the changes stage did not run again.
		Assert.Equal(1, component.Changes);
		component.Label.Value = "changed";
		world.Update();
		Assert.Equal(2, component.Changes);
		component.Enabled = false;
		world.Update();
		// A disabled component is skipped, so the fourth update leaves Updates at 3.
		Assert.Equal(3, component.Updates);
	}

	[Fact]
	public void Drive_TakesOnlyTheDriversWritesAndHooksOthers()
	{
		World world = NewWorld();
		Slot slot = world.AddSlot();
		TestComponent driver = slot.AttachComponent<TestComponent>();
		TestComponent target = slot.AttachComponent<TestComponent>();
		driver.Drive.Target = target.Value;
		Assert.True(driver.Drive.IsLinkValid);
		Assert.True(target.Value.IsDriven);
		driver.DriveValue = 3f;
		world.Update();
		// The value set on the driver reaches target.Value only through Update.
		Assert.Equal(3f, target.Value.Value);

		target.Value.Value = 1f;
		Assert.Equal(3f, target.Value.Value);

		float hooked = 0f;
		// With a hook set, outside writes go to the delegate instead: here it records 5 and writes
		// twice that, 10, through the field it is given.
		driver.Drive.SetupValueSetHook(delegate(IField<float> field, float value)
		{
			hooked = value;
			field.Value = value * 2f;
		});
		target.Value.Value = 5f;
		Assert.Equal(5f, hooked);
		Assert.Equal(10f, target.Value.Value);

		// Clearing the drive's target frees the field, so plain writes take effect again.
		driver.Drive.Target = null;
		Assert.False(target.Value.IsDriven);
		target.Value.Value = 1f;
		Assert.Equal(1f, target.Value.Value);
	}

	[Fact]
	public void Lists_AddRemoveAndRaiseEvents()
	{
		World world = NewWorld();
		TestComponent component = world.AddSlot().AttachComponent<TestComponent>();
		int added = 0;
		int removed = 0;
		// The handlers add up the counts, so after two adds and one removal they read 2 and 1.
		component.Numbers.ElementsAdded += (SyncElementList<Sync<int>> list, int index, int count) => added += count;
		component.Numbers.ElementsRemoved += (SyncElementList<Sync<int>> list, int index, int count) => removed += count;
		Sync<int> first = component.Numbers.Add();
		first.Value = 1;
		component.Numbers.Add().Value = 2;
		// Removing index 0 shifts the second element down to index 0 and marks the removed one as
		// removed.
		component.Numbers.RemoveAt(0);
		Assert.Equal(2, added);
		Assert.Equal(1, removed);
		Assert.Equal(2, component.Numbers[0].Value);
		Assert.True(first.IsRemoved);

		Slot a = world.AddSlot("a");
		component.Slots.Add(a);
		component.Slots.Add(world.RootSlot);
		Assert.Equal(new[] { a, world.RootSlot }, component.Slots);
		// The destroyed slot's entry becomes null in place; the list does not shrink.
		a.Destroy();
		Assert.Null(component.Slots[0]);
	}

	[Fact]
	public void Curves_KeyWithoutTangentsStaysFlatPastItsEnds_RemoveOnEmptyFindsNothing()
	{
		World world = NewWorld();
		// The Points curve of a BezierTubeMesh serves as the curve under test.
		SyncCurve<float3> curve = world.AddSlot().AttachComponent<BezierTubeMesh>().Points;
		Assert.False(curve.RemoveKey(0f));
		curve.InsertKey(0f, new float3(1f, 2f, 3f));
		// A single key without tangents gives its own value when sampled before and after it.
		Assert.Equal(new float3(1f, 2f, 3f), curve.Sample(-1f));
		Assert.Equal(new float3(1f, 2f, 3f), curve.Sample(2f));
		Assert.True(curve.RemoveKey(0f));
	}

	[Fact]
	public void References_ClearWhenTargetIsRemoved()
	{
		World world = NewWorld();
		TestComponent component = world.AddSlot().AttachComponent<TestComponent>();
		Slot target = world.AddSlot();
		component.Target.Target = target;
		Assert.Equal(ReferenceState.Available, component.Target.State);
		target.Destroy();
		Assert.Null(component.Target.Target);
		// The reference reads null once its target is destroyed, but it keeps its stored RefID
		// rather than resetting to RefID.Null.
		Assert.NotEqual(RefID.Null, component.Target.Value);
	}

	[Fact]
	public void Coroutines_RunInUpdatesSecondsAndTasks()
	{
		World world = NewWorld();
		TestComponent component = world.AddSlot().AttachComponent<TestComponent>();
		List<string> log = new List<string>();
		component.RunInUpdates(2, () => log.Add("updates"));
		component.StartCoroutine(Steps(log));
		component.RunSynchronously(() => log.Add("sync:" + (world.UpdateManager.CurrentlyUpdating == component)));
		component.StartTask(async delegate
		{
			log.Add("task");
			await default(NextUpdate);
			log.Add("task:" + (world.UpdateManager.CurrentlyUpdating == component));
		});
		// Before any update, only the coroutine's first step and the task's code up to its first
		// await have run.
		Assert.Equal(new[] { "step0", "task" }, log);
		world.Update();
		// The first Update runs the synchronous action, the next coroutine step and the task
		// continuation, each with the component as CurrentlyUpdating.
		Assert.Equal(new[] { "step0", "task", "sync:True", "step1", "task:True" }, log);
		world.Update();
		Assert.Contains("updates", log);
		// RunInUpdates(2) fires during the second update, and the last check accepts it either
		// before or after step2.
		Assert.Equal("step2", log[^1] == "updates" ? log[^2] : log[^1]);
	}

	[Fact]
	public void Coroutines_NestedInABackgroundStep_StartOnTheWorldThread()
	{
		World world = NewWorld();
		TestComponent component = world.AddSlot().AttachComponent<TestComponent>();
		world.Update();
		List<bool> onWorld = new List<bool>();
		IEnumerator<Context> Nested()
		{
			onWorld.Add(world.Coroutines.IsOnWorldThread);
			yield break;
		}
		IEnumerator<Context> Outer()
		{
			// The outer coroutine moves to a background context and then waits on a nested one,
			// which must still start on the world thread.
			yield return Context.ToBackground();
			yield return Context.WaitFor(Nested());
		}
		component.StartCoroutine(Outer());
		// Updates up to 200 times with 5 ms sleeps until the nested coroutine has run, so the
		// background switch has time to come back.
		for (int i = 0; i < 200 && onWorld.Count == 0; i++)
		{
			Thread.Sleep(5);
			world.Update();
		}
		Assert.Equal(new[] { true }, onWorld);
	}

	/// <summary>
	/// Logs step0 as soon as it starts, then one step per following update.
	/// </summary>
	private static IEnumerator<Context> Steps(List<string> log)
	{
		log.Add("step0");
		yield return Context.WaitForNextUpdate();
		log.Add("step1");
		yield return Context.WaitForNextUpdate();
		log.Add("step2");
	}
}
