using System.Linq;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.UIX;
using FenrefenEngine.Undo;
using Xunit;

namespace FenrefenEngine.Tests;

public class InspectorTests
{
	private static World NewWorld()
	{
		return new Engine().WorldManager.StartLocal();
	}

	[Fact]
	public void ReferenceJob_GrabbedProxyIsReceivedAsOneUndoStep_FailedDropLeavesNoStep()
	{
		World world = NewWorld();
		Slot target = world.AddSlot("Target");
		TestComponent holder = world.AddSlot("Holder").AttachComponent<TestComponent>();
		IGrabbable proxy = ReferenceProxy.Construct(world, target, protect: false);
		Assert.True(ReferenceReceiver.TryReceive(holder.Target, new[] { proxy }, null, null, float3.Zero));
		Assert.Equal(target, holder.Target.Target);

		// A component is no slot: the drop fails, and its undo point must not take the place of
		// the step before it.
		IGrabbable wrong = ReferenceProxy.Construct(world, holder, protect: false);
		Assert.False(ReferenceReceiver.TryReceive(holder.Target, new[] { wrong }, null, null, float3.Zero));
		world.Undo();
		Assert.Null(holder.Target.Target);
	}

	[Fact]
	public void ReferenceProxyTrigger_SpawnsTheReferencedSlotAtTheProxy_Undoable()
	{
		World world = NewWorld();
		Slot target = world.AddSlot("Original");
		IGrabbable proxy = ReferenceProxy.Construct(world, target, protect: false);
		proxy.Slot.LocalPosition = new float3(3f, 0f, 0f);
		ReferenceProxy reference = proxy.Slot.GetComponent<ReferenceProxy>();
		reference.Trigger();
		Assert.Single(world.RootSlot.Children.Where((Slot s) => s.Name == "Original"));
		reference.SpawnInstanceOnTrigger.Value = true;
		reference.Trigger();
		Slot copy = world.RootSlot.Children.Last((Slot s) => s.Name == "Original");
		Assert.NotEqual(target, copy);
		Assert.Equal(new float3(3f, 0f, 0f), copy.GlobalPosition);
		world.Undo();
		Assert.True(copy.IsRemoved);
	}

	[Fact]
	public void MemberEditorJob_ReferenceMemberGetsAReferenceEditorShowingItsTarget()
	{
		World world = NewWorld();
		Slot target = world.AddSlot("Target");
		TestComponent holder = world.AddSlot("Holder").AttachComponent<TestComponent>();
		holder.Target.Target = target;
		Slot root = world.AddSlot("Inspector");
		UIBuilder ui = new UIBuilder(root, 400f, 400f, 1f);
		ui.VerticalLayout(4f);
		SyncMemberEditorBuilder.Build(holder.Target, "Target", null, ui);
		SyncMemberEditorBuilder.Build(holder.Value, "Value", null, ui);
		world.Update();
		Assert.Single(root.GetComponentsInChildren<RefEditor>());
		Assert.Contains(root.GetComponentsInChildren<Text>(), (Text t) => t.Content.Value == $"Target ({target.ReferenceID})");
		Assert.Single(root.GetComponentsInChildren<ValueFieldProxySource<float>>());
	}

	[Fact]
	public void VariableResetJob_DuplicateAndPasteResetTheirOwnVariableAsFlagged()
	{
		World world = NewWorld();
		Slot item = world.AddSlot("Item");
		item.AttachComponent<DynamicVariableSpace>().SpaceName.Value = "Item";
		DynamicValueVariable<int> count = item.AddSlot("Count").AttachComponent<DynamicValueVariable<int>>();
		count.VariableName.Value = "Item/Count";
		count.Value.Value = 5;
		DynamicValueVariableReset<int> reset = count.Value.SetupDynamicVariableReset("Item/Count");
		reset.ResetValue.Value = 0;
		world.Update();
		Slot copy = item.Duplicate();
		world.Update();
		Assert.Equal(0, copy.GetComponentInChildren<DynamicValueVariable<int>>().Value.Value);
		Assert.Equal(5, count.Value.Value);

		// Each trigger has its own flag: a duplicate is no paste, a paste no duplicate.
		reset.ResetOnDuplicate.Value = false;
		copy = item.Duplicate();
		world.Update();
		Assert.Equal(5, copy.GetComponentInChildren<DynamicValueVariable<int>>().Value.Value);
		Slot pasted = world.AddSlot("Pasted");
		pasted.LoadObject(item.SaveObject(DependencyHandling.BreakAll).Root);
		world.Update();
		Assert.Equal(0, pasted.GetComponentInChildren<DynamicValueVariable<int>>().Value.Value);
	}

	[Fact]
	public void VirtualParentJob_ChildFollowsTheVirtualParentsMoves()
	{
		World world = NewWorld();
		Slot parent = world.AddSlot("Parent");
		Slot child = world.AddSlot("Child");
		child.LocalPosition = new float3(0f, 1f, 0f);
		VirtualParent virtualParent = parent.AttachComponent<VirtualParent>();
		virtualParent.VirtualChild = child;
		world.Update();
		parent.LocalPosition = new float3(2f, 0f, 0f);
		Assert.Equal(2f, child.GlobalPosition.x, 4);
		Assert.Equal(1f, child.GlobalPosition.y, 4);
		parent.LocalScale = new float3(2f, 2f, 2f);
		Assert.Equal(2f, child.GlobalPosition.y, 4);
	}
}
