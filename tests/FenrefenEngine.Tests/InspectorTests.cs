/*
 * Exercises editor-side behaviour in a local world: drops of reference proxies and their undo
 * steps, member and field editors built with a UI builder, dynamic variable resets on duplicate
 * and paste, virtual parents, per-user reference overrides, context menu actions and local
 * duplication. Each test gets its own engine from NewWorld, builds slots and components, calls
 * world.Update where components have to react before the next step, and asserts on values read
 * back. Editors are driven the way a user drives them, by focusing, typing into and defocusing
 * text editors or by pressing buttons.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.UIX;
using FenrefenEngine.Undo;
using Xunit;

namespace FenrefenEngine.Tests;

public class InspectorTests
{
	/// <summary>
	/// Builds a new engine for each test, initialized with default launch options in a temp folder
	/// named by a fresh GUID in "N" form (32 hex digits, no dashes), so no two tests share a data
	/// folder, and returns a local world started on it.
	/// </summary>
	private static async Task<World> NewWorld()
	{
		Engine engine = new Engine();
		await engine.Initialize(Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N")), new LaunchOptions());
		return engine.WorldManager.StartLocal();
	}

	[Fact]
	public async Task ReferenceJob_GrabbedProxyIsReceivedAsOneUndoStep_FailedDropLeavesNoStep()
	{
		World world = await NewWorld();
		Slot target = world.AddSlot("Target");
		TestComponent holder = world.AddSlot("Holder").AttachComponent<TestComponent>();
		IGrabbable proxy = ReferenceProxy.Construct(world, target, protect: false);
		// Dropping the slot proxy onto the reference, with the remaining arguments null and a zero
		// point, succeeds and sets holder.Target; this is the step the later Undo has to reach.
		Assert.True(ReferenceReceiver.TryReceive(holder.Target, new[] { proxy }, null, null, float3.Zero));
		Assert.Equal(target, holder.Target.Target);

		// A component is no slot: the drop fails, and its undo point must not take the place of
		// the step before it.
		IGrabbable wrong = ReferenceProxy.Construct(world, holder, protect: false);
		Assert.False(ReferenceReceiver.TryReceive(holder.Target, new[] { wrong }, null, null, float3.Zero));
		// Traced: the successful drop is the last real step, so one Undo clears Target back to
		// null; had the failed drop left an undo point of its own, this Undo would be spent on it
		// and Target would still hold target.
		world.Undo();
		Assert.Null(holder.Target.Target);
	}

	[Fact]
	public async Task ReferenceProxyTrigger_SpawnsTheReferencedSlotAtTheProxy_Undoable()
	{
		World world = await NewWorld();
		Slot target = world.AddSlot("Original");
		IGrabbable proxy = ReferenceProxy.Construct(world, target, protect: false);
		proxy.Slot.LocalPosition = new float3(3f, 0f, 0f);
		ReferenceProxy reference = proxy.Slot.GetComponent<ReferenceProxy>();
		// With SpawnInstanceOnTrigger still at its default, triggering adds no second slot named
		// Original under the root.
		reference.Trigger();
		Assert.Single(world.RootSlot.Children.Where((Slot s) => s.Name == "Original"));
		reference.SpawnInstanceOnTrigger.Value = true;
		reference.Trigger();
		// Last picks the newest root child named Original, the spawned copy, which is not the
		// target and sits at the (3, 0, 0) given to the proxy slot.
		Slot copy = world.RootSlot.Children.Last((Slot s) => s.Name == "Original");
		Assert.NotEqual(target, copy);
		Assert.Equal(new float3(3f, 0f, 0f), copy.GlobalPosition);
		world.Undo();
		Assert.True(copy.IsRemoved);
	}

	[Fact]
	public async Task MemberEditorJob_ReferenceMemberGetsAReferenceEditorShowingItsTarget()
	{
		World world = await NewWorld();
		Slot target = world.AddSlot("Target");
		TestComponent holder = world.AddSlot("Holder").AttachComponent<TestComponent>();
		holder.Target.Target = target;
		Slot root = world.AddSlot("Inspector");
		UIBuilder ui = new UIBuilder(root, 400f, 400f, 1f);
		ui.VerticalLayout(4f);
		// A null field info gives no range; the reference member gets a RefEditor and the float
		// member below a value field proxy source, so exactly one of each is found under root.
		SyncMemberEditorBuilder.Build(holder.Target, "Target", null, ui);
		SyncMemberEditorBuilder.Build(holder.Value, "Value", null, ui);
		world.Update();
		Assert.Single(root.GetComponentsInChildren<RefEditor>());
		// The reference editor's text is the member name followed by the target's ReferenceID in
		// parentheses, filled in by the Update above.
		Assert.Contains(root.GetComponentsInChildren<Text>(), (Text t) => t.Content.Value == $"Target ({target.ReferenceID})");
		Assert.Single(root.GetComponentsInChildren<ValueFieldProxySource<float>>());
	}

	[Fact]
	public async Task MemberEditorJob_PrimitiveEnumColourAndRangedMembersGetEditorsThatWriteThem()
	{
		World world = await NewWorld();
		Light light = world.AddSlot("Light").AttachComponent<Light>();
		Slot root = world.AddSlot("Inspector");
		UIBuilder ui = new UIBuilder(root, 400f, 400f, 1f);
		ui.VerticalLayout(4f);
		SyncMemberEditorBuilder.Build(light.Intensity, "Intensity", null, ui);
		SyncMemberEditorBuilder.Build(light.LightType, "LightType", null, ui);
		SyncMemberEditorBuilder.Build(light.Color, "Color", null, ui);
		Slot ranged = root.AddSlot("Ranged");
		// The ranged member gets its own slot and builder so the slider lookup below searches only
		// that subtree.
		UIBuilder rangedUI = new UIBuilder(ranged);
		// A member with a range gets a slider over it.
		SyncMemberEditorBuilder.Build(light.Range, "Range", typeof(FacetAnchorsSettings).GetField(nameof(FacetAnchorsSettings.AnimationSpeed)), rangedUI);
		world.Update();
		Assert.Single(root.GetComponentsInChildren<ColorXMemberEditor>());
		// Intensity is built first, so the first primitive editor found is the one the typing
		// below writes to.
		PrimitiveMemberEditor primitive = root.GetComponentsInChildren<PrimitiveMemberEditor>()[0];
		// The editor's handlers are sync methods, so the link can call them as the text editor does.
		Assert.True(primitive.IndexOfSyncMethod((SyncMethodInfo m) => m.method.Name == "EditingFinished") >= 0);
		TextEditor editor = primitive.Slot.GetComponentInChildren<TextEditor>();
		editor.Focus(world.LocalUser);
		editor.SelectAll();
		editor.Type("2.5");
		// Defocusing finishes the edit, which parses the typed "2.5" and writes it into Intensity.
		editor.Defocus(world.LocalUser);
		Assert.Equal(2.5f, light.Intensity.Value);
		var type = light.LightType.Value;
		// The light type is built before the colour, whose profile has an enum editor too.
		ButtonRelay next = root.GetComponentsInChildren<ButtonRelay>().First((ButtonRelay r) => r.ButtonPressed.Target?.Method.Name == "IncrementEnum");
		// Pressing the relay with default event data runs IncrementEnum, moving the light type to
		// another value.
		next.Pressed(next.Slot.GetComponent<Button>(), default);
		Assert.NotEqual(type, light.LightType.Value);
		world.Update();
		Assert.Contains(root.GetComponentsInChildren<Text>(), (Text t) => t.Content.Value == light.LightType.Value.ToString());
		Slider<float> slider = ranged.GetComponentInChildren<Slider<float>>();
		// The 0.5 to 20 bounds come from the field info of FacetAnchorsSettings.AnimationSpeed
		// handed to Build, not from the Light component.
		Assert.Equal(0.5f, slider.Min.Value);
		Assert.Equal(20f, slider.Max.Value);
		slider.Value.Value = 3f;
		Assert.Equal(3f, light.Range.Value);
	}

	[Fact]
	public async Task FieldEditorJob_TextThatDoesNotParseLeavesTheField_ATypedTypeNameSetsTheType()
	{
		World world = await NewWorld();
		ValueField<int> number = world.AddSlot("Number").AttachComponent<ValueField<int>>();
		number.Value.Value = 5;
		TypeSpatialVariableDriver typed = world.AddSlot("Typed").AttachComponent<TypeSpatialVariableDriver>();
		Slot inspector = world.AddSlot("Inspector");
		new UIBuilder(inspector, 400f, 400f, 1f);
		// Each call attaches a fresh FieldEditor under the inspector, binds it to the field and
		// types the text as a user would; the defocus at the end is what commits it.
		void Edit(IField field, string text)
		{
			FieldEditor fieldEditor = inspector.AddSlot("Editor").AttachComponent<FieldEditor>();
			fieldEditor.Setup(field);
			TextEditor editor = fieldEditor.Slot.GetComponentInChildren<TextEditor>();
			editor.Focus(world.LocalUser);
			editor.SelectAll();
			editor.Type(text);
			editor.Defocus(world.LocalUser);
		}
		// "x" does not parse as an int, so the field keeps 5 rather than taking any default.
		Edit(number.Value, "x");
		Assert.Equal(5, number.Value.Value);
		// Type.ToString gives the full type name, which the editor resolves back to typeof(Slot).
		Edit(typed.DefaultType, typeof(Slot).ToString());
		Assert.Equal(typeof(Slot), typed.DefaultType.Value);
	}

	[Fact]
	public async Task VariableResetJob_DuplicateAndPasteResetTheirOwnVariableAsFlagged()
	{
		World world = await NewWorld();
		Slot item = world.AddSlot("Item");
		// The space name "Item" is the prefix of "Item/Count", which binds the variable below into
		// this slot's space.
		item.AttachComponent<DynamicVariableSpace>().SpaceName.Value = "Item";
		DynamicValueVariable<int> count = item.AddSlot("Count").AttachComponent<DynamicValueVariable<int>>();
		count.VariableName.Value = "Item/Count";
		count.Value.Value = 5;
		// The reset is set up for the same variable name; its ResetValue 0 is what a duplicate or
		// paste receives.
		DynamicValueVariableReset<int> reset = count.Value.SetupDynamicVariableReset("Item/Count");
		reset.ResetValue.Value = 0;
		world.Update();
		Slot copy = item.Duplicate();
		world.Update();
		// After the first duplicate the copy holds 0 while the original keeps its 5.
		Assert.Equal(0, copy.GetComponentInChildren<DynamicValueVariable<int>>().Value.Value);
		Assert.Equal(5, count.Value.Value);

		// Each trigger has its own flag: a duplicate is no paste, a paste no duplicate.
		reset.ResetOnDuplicate.Value = false;
		copy = item.Duplicate();
		world.Update();
		Assert.Equal(5, copy.GetComponentInChildren<DynamicValueVariable<int>>().Value.Value);
		Slot pasted = world.AddSlot("Pasted");
		// Saving with BreakAll and loading into a new slot acts as a paste; ResetOnPaste is still
		// at its default, so the pasted variable is reset to 0 although duplicates now keep 5.
		pasted.LoadObject(item.SaveObject(DependencyHandling.BreakAll).Root);
		world.Update();
		Assert.Equal(0, pasted.GetComponentInChildren<DynamicValueVariable<int>>().Value.Value);
	}

	[Fact]
	public async Task VirtualParentJob_ChildFollowsTheVirtualParentsMoves()
	{
		World world = await NewWorld();
		Slot parent = world.AddSlot("Parent");
		Slot child = world.AddSlot("Child");
		child.LocalPosition = new float3(0f, 1f, 0f);
		VirtualParent virtualParent = parent.AttachComponent<VirtualParent>();
		virtualParent.VirtualChild = child;
		world.Update();
		parent.LocalPosition = new float3(2f, 0f, 0f);
		// Checked right after the write, with no Update between: the child's (0, 1, 0) is carried
		// by the parent's move to (2, 1, 0).
		Assert.Equal(2f, child.GlobalPosition.x, 4);
		Assert.Equal(1f, child.GlobalPosition.y, 4);
		parent.LocalScale = new float3(2f, 2f, 2f);
		// Scaling the parent by 2 doubles the child's offset from it, so y goes from 1 to 2 while
		// x stays at the parent's 2.
		Assert.Equal(2f, child.GlobalPosition.y, 4);
	}

	[Fact]
	public async Task VirtualParentJob_RemovedVirtualParentNoLongerMovesTheChild()
	{
		World world = await NewWorld();
		Slot parent = world.AddSlot("Parent");
		Slot child = world.AddSlot("Child");
		VirtualParent virtualParent = parent.AttachComponent<VirtualParent>();
		virtualParent.VirtualChild = child;
		world.Update();
		virtualParent.Destroy();
		parent.LocalPosition = new float3(2f, 0f, 0f);
		// With the virtual parent destroyed, the parent's move leaves the child at x 0.
		Assert.Equal(0f, child.GlobalPosition.x, 4);
	}

	[Fact]
	public async Task UserOverrideJob_LocalUserSeesItsOverride_WritesGoToIt()
	{
		World world = await NewWorld();
		Slot a = world.AddSlot("A");
		Slot b = world.AddSlot("B");
		Slot c = world.AddSlot("C");
		TestComponent holder = world.AddSlot("Holder").AttachComponent<TestComponent>();
		ReferenceUserOverride<Slot> userOverride = holder.Slot.AttachComponent<ReferenceUserOverride<Slot>>();
		userOverride.Target.Target = holder.Target;
		// The override drives holder.Target; with no per-user entry yet, the Default a comes
		// through.
		userOverride.Default.Target = a;
		world.Update();
		Assert.Equal(a, holder.Target.Target);
		userOverride.SetOverride(world.LocalUser, b);
		world.Update();
		Assert.Equal(b, holder.Target.Target);
		// A write to the driven reference goes into the local user's override, Default keeps its own.
		holder.Target.Target = c;
		world.Update();
		Assert.Equal(c, holder.Target.Target);
		Assert.Equal(a, userOverride.Default.Target);
		// The bag's removal handlers get the override before it is disposed.
		bool removedLive = false;
		((ISyncBag)userOverride.GetSyncMember("_overrides")).ElementRemoved += (ISyncBag bag, object key, IWorldElement element) => removedLive = !element.IsRemoved;
		userOverride.RemoveOverride(world.LocalUser);
		Assert.True(removedLive);
		world.Update();
		// With the local user's override gone, the driven reference falls back to Default, still
		// a.
		Assert.Equal(a, holder.Target.Target);
		// Removed, it leaves everyone the default.
		userOverride.Default.Target = b;
		userOverride.Destroy();
		// Default becomes b before the destroy, and holder.Target holds b straight after Destroy,
		// with no Update.
		Assert.Equal(b, holder.Target.Target);
	}

	[Fact]
	public async Task ContextMenuLocalActionItem_PressRunsTheActionThenClosesTheMenu()
	{
		World world = await NewWorld();
		ContextMenu menu = world.AddSlot("Menu").AttachComponent<ContextMenu>();
		await menu.OpenMenu(null, null);
		int runs = 0;
		ContextMenuItem item = menu.AddLocalActionItem("Run", null, colorX.White, delegate
		{
			runs++;
		}).WithAutoClose();
		// With lock-in not required, one event in which hover and touch both begin counts as a
		// press, which runs the action once and then closes the menu.
		item.Button.RequireLockInToPress.Value = false;
		item.Button.ProcessEvent(new Canvas.InteractionData { hover = EventState.Begin, touch = EventState.Begin });
		Assert.Equal(1, runs);
		Assert.Equal(ContextMenu.MenuStateEnum.Closed, menu.MenuState);
	}

	[Fact]
	public async Task LocalDuplicate_IsLocalThroughout_FilteredComponentsLeftOut()
	{
		World world = await NewWorld();
		Slot source = world.AddSlot("Source");
		source.AttachComponent<TestComponent>();
		source.AddSlot("Child").AttachComponent<TestComponent>();
		source.AttachComponent<DynamicVariableSpace>();
		// A null parent puts the copy under the root; the filter keeps every component that is not
		// a TestComponent, on the slot and its child alike, and duplicateAsLocal makes the whole
		// copied hierarchy local.
		Slot copy = source.Duplicate(null, false, new DuplicationSettings((Component c) => c is not TestComponent), duplicateAsLocal: true);
		Assert.Equal(world.RootSlot, copy.Parent);
		Assert.True(copy.IsLocalElement);
		Assert.True(copy[0].IsLocalElement);
		Assert.Null(copy.GetComponent<TestComponent>());
		Assert.Null(copy[0].GetComponent<TestComponent>());
		Assert.NotNull(copy.GetComponent<DynamicVariableSpace>());
		// The filter applies to the copy only: the source keeps its TestComponent.
		Assert.NotNull(source.GetComponent<TestComponent>());
		Assert.DoesNotContain(world.RootSlot.Children, (Slot s) => s.Name == "Duplicate");
	}
}
