/*
 * Tests drivers and value links in test worlds: copies, swizzles, gradients, multiplexers, timed
 * drivers and tweens, random initializers, dynamic and spatial variables, parent value links, user
 * overrides and undo. Most tests build a fresh world with TestEngine.NewWorld and wire a driver's
 * source and target to TestComponent or ValueField members. They then call world.Update one or
 * more times and assert on the target. Tests that depend on time sleep between updates so that
 * real time passes for the drivers. AddRegion places the boxes that the spatial test reads, and
 * WaitForChild polls for the slots that undo and redo bring back.
 */
using System.Collections.Generic;
using System.Threading;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.Undo;
using Xunit;

namespace FenrefenEngine.Tests;

/// <summary>
/// Drivers and relations: copies, swizzles, random initializers, time drivers, dynamic and spatial
/// variables, the parent value links and undo.
/// </summary>
public class DriverTests
{
	[Fact]
	public void WobbleJob_ScaleWobblesAroundItsOffsetOverUpdates_AnOutsideWriteMovesTheOffset()
	{
		World world = TestEngine.NewWorld();
		Slot slot = world.AddSlot("Wobbling");
		slot.LocalScale = new float3(2f, 2f, 2f);
		Wobbler3D wobbler = slot.AttachComponent<Wobbler3D>();
		((Sync<float3>)wobbler.GetSyncMember("Speed")).Value = new float3(20f, 20f, 20f);
		((Sync<float3>)wobbler.GetSyncMember("Magnitude")).Value = new float3(0.5f, 0.5f, 0.5f);
		// Speed and Magnitude are set by name through GetSyncMember. Assigning TargetSlot then
		// stores the slot's current scale of 2 as Offset, the centre the wobble moves around.
		wobbler.TargetSlot = slot;
		Assert.Equal(new float3(2f, 2f, 2f), wobbler.Offset.Value);

		HashSet<float3> scales = new HashSet<float3>();
		for (int i = 0; i < 10; i++)
		{
			// Each sleep lets real time pass, so updates land on different points of the wobble.
			// More than five distinct scales in ten updates shows it moving, and each update the
			// slot's scale equals the wobbler's Scale.
			Thread.Sleep(15);
			world.Update();
			scales.Add(slot.LocalScale);
			Assert.Equal(wobbler.Scale, slot.LocalScale);
		}
		Assert.True(scales.Count > 5);

		// A write from outside does not fight the wobbler: it becomes the new Offset of 5, so the
		// wobble centres on the written scale.
		slot.LocalScale = new float3(5f, 5f, 5f);
		Assert.Equal(new float3(5f, 5f, 5f), wobbler.Offset.Value);
	}

	[Fact]
	public void ReferenceJob_BooleanReferenceDriverPointsTheTargetAtTheChosenReference()
	{
		World world = TestEngine.NewWorld();
		Slot a = world.AddSlot("A");
		Slot b = world.AddSlot("B");
		TestComponent holder = world.AddSlot("Holder").AttachComponent<TestComponent>();
		BooleanReferenceDriver<Slot> driver = holder.Slot.AttachComponent<BooleanReferenceDriver<Slot>>();
		driver.FalseTarget.Target = a;
		driver.TrueTarget.Target = b;
		// While State is false, its default here, the driver points the holder's reference at
		// FalseTarget, so one update gives A.
		driver.TargetReference.Target = holder.Target;
		world.Update();
		Assert.Same(a, holder.Target.Target);

		// Flipping State switches the driven reference to TrueTarget on the next update.
		driver.State.Value = true;
		world.Update();
		Assert.Same(b, holder.Target.Target);
	}

	[Fact]
	public void ParentJob_LinkFollowsTheParentsValueOfItsTag_ElseItsDefault_WritesBack()
	{
		World world = TestEngine.NewWorld();
		Slot parent = world.AddSlot("Parent");
		ParentValue<float> source = parent.AttachComponent<ParentValue<float>>();
		source.Tag.Value = "speed";
		source.Value.Value = 3f;
		Slot child = parent.AddSlot("Child");
		TestComponent target = child.AttachComponent<TestComponent>();
		ParentValueLink<float> link = child.AttachComponent<ParentValueLink<float>>();
		link.MatchTag.Value = "speed";
		link.DefaultValue.Value = -1f;
		link.Target.Target = target.Value;
		// Two updates run before the check. After them the link has found the parent's value
		// tagged speed and copied 3 into the target, and later source changes follow on each
		// update.
		world.Update();
		world.Update();
		Assert.Equal(3f, target.Value.Value);

		source.Value.Value = 4f;
		world.Update();
		Assert.Equal(4f, target.Value.Value);

		// With WriteBack on, a write to the driven target reaches the parent's value at once, with
		// no update in between.
		link.WriteBack.Value = true;
		target.Value.Value = 6f;
		Assert.Equal(6f, source.Value.Value);

		// No ParentValue tagged other exists above the child, so the link falls back to
		// DefaultValue, -1.
		link.MatchTag.Value = "other";
		world.Update();
		Assert.Equal(-1f, target.Value.Value);
	}

	[Fact]
	public void ExtractorJob_AccessorsReadAndSetEachComponentAsText_BadTextChangesNothing()
	{
		// float3 gives one accessor per component in the order x, y, z, so index 1 is y.
		List<FieldAccessor> accessors = FieldExtractor.ExtractFields(typeof(float3));
		Assert.Equal(3, accessors.Count);
		StringFieldAccessor y = (StringFieldAccessor)accessors[1];
		Assert.Equal("2.5", y.GetField(new float3(1f, 2.5f, 3f)));
		// SetField parses the text and returns the given value with only y replaced. Text that
		// does not parse yields null instead of a changed value.
		Assert.Equal(new float3(1f, 5f, 3f), y.SetField("5", new float3(1f, 2.5f, 3f)));
		Assert.Null(y.SetField("five", new float3(1f, 2.5f, 3f)));

		// A bool has a single accessor, and the text True parses to true.
		StringFieldAccessor flag = (StringFieldAccessor)Assert.Single(FieldExtractor.ExtractFields(typeof(bool)));
		Assert.Equal(true, flag.SetField("True", false));
	}

	[Fact]
	public void CopyJob_DriverFollowsItsSourceEachUpdate_StopsWhenDisabledOrRemoved()
	{
		World world = TestEngine.NewWorld();
		Slot slot = world.AddSlot("Drivers");
		TestComponent source = slot.AttachComponent<TestComponent>();
		TestComponent target = slot.AttachComponent<TestComponent>();
		ValueDriver<float> driver = slot.AttachComponent<ValueDriver<float>>();
		driver.ValueSource.Target = source.Value;
		driver.DriveTarget.Target = target.Value;
		source.Value.Value = 2f;
		world.Update();
		Assert.Equal(2f, target.Value.Value);

		// A disabled driver stops copying, so the target keeps the 2 it last got. Re-enabling it
		// copies the source's 3 on the next update.
		driver.Enabled = false;
		source.Value.Value = 3f;
		world.Update();
		Assert.Equal(2f, target.Value.Value);
		driver.Enabled = true;
		world.Update();
		Assert.Equal(3f, target.Value.Value);

		// Destroying the driver frees the target: it is no longer driven, a direct write of 7
		// sticks, and the source's 4 no longer reaches it.
		driver.Destroy();
		Assert.False(target.Value.IsDriven);
		source.Value.Value = 4f;
		target.Value.Value = 7f;
		world.Update();
		Assert.Equal(7f, target.Value.Value);
	}

	[Fact]
	public void SwizzleJob_DriverSetsTheChosenComponents()
	{
		World world = TestEngine.NewWorld();
		Slot slot = world.AddSlot("Swizzled");
		slot.LocalPosition = new float3(1f, 2f, 3f);
		ValueField<float2> field = slot.AttachComponent<ValueField<float2>>();
		// Indices 0 and 2 take x and z of the position, so (1, 2, 3) gives (1, 3).
		Float3ToFloat2SwizzleDriver driver = field.Value.DriveFromXYZ(slot.Position_Field, 0, 2);
		world.Update();
		Assert.Equal(new float2(1f, 3f), field.Value.Value);
		// Setting X to 1 makes the first component read y, so position (4, 5, 6) gives (5, 6).
		driver.X.Value = 1;
		slot.LocalPosition = new float3(4f, 5f, 6f);
		world.Update();
		Assert.Equal(new float2(5f, 6f), field.Value.Value);
	}

	[Fact]
	public void GradientJob_DriverWithNoStopsDrivesTheDefault_StopsAddedLaterBlendByProgress()
	{
		World world = TestEngine.NewWorld();
		Slot slot = world.AddSlot("Gradient");
		ValueField<float> field = slot.AttachComponent<ValueField<float>>();
		field.Value.Value = 5f;
		ValueGradientDriver<float> driver = slot.AttachComponent<ValueGradientDriver<float>>();
		driver.Target.Target = field.Value;
		// With no stops, the driver writes float's default of 0 over the field's 5.
		world.Update();
		Assert.Equal(0f, field.Value.Value);
		// Stops go in out of order, at progress 1 and then 0. Blending still follows position, so
		// progress 0.5 lies halfway between 10 and 20, giving 15.
		driver.AddPoint(1f, 20f);
		driver.AddPoint(0f, 10f);
		driver.Progress.Value = 0.5f;
		world.Update();
		Assert.Equal(15f, field.Value.Value);
	}

	[Fact]
	public void RandomJob_InitializerSetsTheCopysValueInItsRangeOnce()
	{
		World world = TestEngine.NewWorld();
		Slot slot = world.AddSlot("Random");
		TestComponent holder = slot.AttachComponent<TestComponent>();
		RandomValueInitializer_float random = slot.AttachComponent<RandomValueInitializer_float>();
		random.Target.Target = holder.Value;
		random.Min.Value = 2f;
		random.Max.Value = 3f;
		// The initializer leaves the slot it was set up on alone, so after an update the holder
		// still holds 0.
		world.Update();
		Assert.Equal(0f, holder.Value.Value);

		// Duplicating the slot sets the copy's value at once to a number in [2, 3]. Later updates
		// keep that value, and the original stays 0.
		TestComponent copy = slot.Duplicate().GetComponent<TestComponent>();
		float value = copy.Value.Value;
		Assert.InRange(value, 2f, 3f);
		world.Update();
		world.Update();
		Assert.Equal(value, copy.Value.Value);
		Assert.Equal(0f, holder.Value.Value);
	}

	[Fact]
	public void TimeJob_TimeCountTweenAndSmoothingMoveTheirTargetsOverUpdates()
	{
		World world = TestEngine.NewWorld();
		Slot slot = world.AddSlot("Timed");
		ValueField<int> count = slot.AttachComponent<ValueField<int>>();
		TimeIntDriver time = slot.AttachComponent<TimeIntDriver>();
		// A scale of 100 makes the count grow fast enough that 50 ms between updates raises it.
		time.Scale.Value = 100f;
		time.Target.Target = count.Value;
		TestComponent tweened = slot.AttachComponent<TestComponent>();
		tweened.Value.TweenTo(10f, 0.2f);
		TestComponent smoothed = slot.AttachComponent<TestComponent>();
		SmoothValue<float> smooth = slot.AttachComponent<SmoothValue<float>>();
		smooth.Value.Target = smoothed.Value;
		smooth.TargetValue.Value = 10f;

		world.Update();
		int firstCount = count.Value.Value;
		// About 50 ms into the 0.2 s tween, both the tween and the smoothing toward 10 are
		// strictly between 0 and 10.
		Thread.Sleep(50);
		world.Update();
		Assert.True(count.Value.Value > firstCount);
		Assert.InRange(tweened.Value.Value, 0.01f, 9.99f);
		Assert.InRange(smoothed.Value.Value, 0.01f, 9.99f);
		float halfway = smoothed.Value.Value;
		// Ten more updates about 30 ms apart pass 0.2 s, so the tween ends at exactly 10. The
		// smoothed value only has to keep rising.
		for (int i = 0; i < 10; i++)
		{
			Thread.Sleep(30);
			world.Update();
		}
		Assert.Equal(10f, tweened.Value.Value);
		Assert.True(smoothed.Value.Value > halfway);
	}

	[Fact]
	public void TimeJob_TweenCallbacksRunWithTheirArgumentWhenTheTweenEnds()
	{
		World world = TestEngine.NewWorld();
		Slot slot = world.AddSlot("Timed");
		List<string> done = new List<string>();
		// Each callback gets its argument when its 0.05 s tween ends: the value 3, or the slot
		// named Timed. A plain local action is added as well.
		slot.AttachComponent<TestComponent>().Value.TweenToCallbackValue(1f, 0.05f, CurvePreset.Sine, (int n) => done.Add("value " + n), 3);
		slot.AttachComponent<TestComponent>().Value.TweenToCallbackRef(1f, 0.05f, CurvePreset.Sine, (Slot s) => done.Add("ref " + s.Name), slot);
		slot.AttachComponent<TestComponent>().Value.TweenTo(1f, 0.05f, onDoneLocal: () => done.Add("local"));
		for (int i = 0; i < 10; i++)
		{
			Thread.Sleep(30);
			world.Update();
		}
		Assert.Contains("value 3", done);
		Assert.Contains("ref Timed", done);
		// Each callback runs once, though the tween's destruction writes its value once more.
		Assert.Equal(3, done.Count);
	}

	[Fact]
	public void DynamicVariableJob_DriverAndFieldFindTheVariableInTheNearestSpace()
	{
		World world = TestEngine.NewWorld();
		Slot outer = world.AddSlot("Outer");
		// The outer and inner slots each declare a space named S. The inner one is nearer to the
		// user slot, so names resolve there.
		outer.AttachComponent<DynamicVariableSpace>().SpaceName.Value = "S";
		DynamicValueVariable<float> outerVariable = outer.AttachComponent<DynamicValueVariable<float>>();
		outerVariable.VariableName.Value = "Speed";
		outerVariable.Value.Value = 1f;
		Slot space = outer.AddSlot("Inner");
		space.AttachComponent<DynamicVariableSpace>().SpaceName.Value = "S";
		DynamicValueVariable<float> variable = space.AddSlot("Variable").AttachComponent<DynamicValueVariable<float>>();
		variable.VariableName.Value = "S/Speed";
		variable.Value.Value = 4f;
		Slot user = space.AddSlot("User");
		TestComponent driven = user.AttachComponent<TestComponent>();
		DynamicValueVariableDriver<float> driver = user.AttachComponent<DynamicValueVariableDriver<float>>();
		driver.VariableName.Value = "S/Speed";
		driver.Target.Target = driven.Value;
		TestComponent linked = user.AttachComponent<TestComponent>();
		DynamicField<float> field = user.AttachComponent<DynamicField<float>>();
		field.VariableName.Value = "Speed";
		field.TargetField.Target = linked.Value;
		// After one update, the driver named S/Speed and the field named Speed both read the inner
		// variable's 4, not the outer 1.
		world.Update();
		Assert.Equal(4f, driven.Value.Value);
		Assert.Equal(4f, linked.Value.Value);

		// A write to the field's target goes back into the inner variable, and the driver carries
		// it on the update. The outer variable keeps its 1.
		linked.Value.Value = 6f;
		world.Update();
		Assert.Equal(6f, variable.Value.Value);
		Assert.Equal(6f, driven.Value.Value);
		Assert.Equal(1f, outerVariable.Value.Value);
	}

	[Fact]
	public void SpatialJob_DriverBlendsTheRegionsAroundItsPoint()
	{
		World world = TestEngine.NewWorld();
		// Two boxes 2 units wide, centred at x 0 with value 10 and at x 1 with value 20, overlap
		// from x 0 to 1.
		AddRegion(world, float3.Zero, 10f);
		AddRegion(world, new float3(1f, 0f, 0f), 20f);
		Slot probe = world.AddSlot("Probe");
		// At x 0.5 the probe is inside both boxes, and the weighted average gives 15, halfway
		// between their values.
		probe.LocalPosition = new float3(0.5f, 0f, 0f);
		TestComponent target = probe.AttachComponent<TestComponent>();
		NumericValueSpatialVariableDriver<float> driver = probe.AttachComponent<NumericValueSpatialVariableDriver<float>>();
		driver.VariableName.Value = "Heat";
		driver.Mode.Value = ValueSpatialVariableMode.WeightedAverage;
		driver.DefaultValue.Value = -1f;
		driver.Drive.Target = target.Value;
		world.Update();
		world.Update();
		Assert.Equal(15f, target.Value.Value, 3);

		// At x -0.5 only the first box holds the probe, giving 10. At x 5 no box does, so the
		// driver writes DefaultValue, -1.
		probe.LocalPosition = new float3(-0.5f, 0f, 0f);
		world.Update();
		Assert.Equal(10f, target.Value.Value, 3);
		probe.LocalPosition = new float3(5f, 0f, 0f);
		world.Update();
		Assert.Equal(-1f, target.Value.Value);
	}

	/// <summary>
	/// Adds a box 2 units wide in each axis at the position, holding the value under the name Heat
	/// that the driver reads.
	/// </summary>
	private static void AddRegion(World world, float3 position, float value)
	{
		Slot slot = world.AddSlot("Region");
		slot.LocalPosition = position;
		BoxConstantValueSpatialVariable<float> region = slot.AttachComponent<BoxConstantValueSpatialVariable<float>>();
		region.VariableName.Value = "Heat";
		region.Size.Value = new float3(2f, 2f, 2f);
		region.Value.Value = value;
	}

	[Fact]
	public void UndoJob_SpawnAndDestroyAreUndoneAndRedone()
	{
		World world = TestEngine.NewWorld();
		Slot spawned = world.AddSlot("Spawned");
		spawned.AttachComponent<TestComponent>().Value.Value = 3f;
		// The undo point records the spawn, so undo removes the slot and redo brings back a slot
		// named Spawned whose value is still 3.
		spawned.CreateSpawnUndoPoint();
		world.Undo();
		Assert.True(spawned.IsRemoved);
		world.Redo();
		Slot restored = WaitForChild(world, "Spawned");
		Assert.Equal(3f, restored.GetComponent<TestComponent>().Value.Value);

		// UndoableDestroy removes the slot at once and records the removal. Undo restores it with
		// its value, and redo removes it again.
		restored.UndoableDestroy();
		Assert.True(restored.IsRemoved);
		world.Undo();
		Assert.Equal(3f, WaitForChild(world, "Spawned").GetComponent<TestComponent>().Value.Value);
		world.Redo();
		Assert.Null(world.RootSlot.FindChild("Spawned"));
	}

	/// <summary>
	/// Looks for the named child up to 200 times, updating the world about 10 ms apart between
	/// tries. Gives null if the child never appears.
	/// </summary>
	private static Slot WaitForChild(World world, string name)
	{
		for (int i = 0; i < 200; i++)
		{
			Slot slot = world.RootSlot.FindChild(name);
			if (slot != null)
			{
				return slot;
			}
			Thread.Sleep(10);
			world.Update();
		}
		return null;
	}

	[Fact]
	public void UserOverrideJob_LocalUserSeesItsValue_WritesMakeAnOverride_ClearingRestoresDefault()
	{
		World world = TestEngine.NewWorld();
		TestComponent holder = world.AddSlot("Holder").AttachComponent<TestComponent>();
		holder.Value.Value = 2f;
		// The local user sees the override's 5, while Default keeps the field's earlier 2, and the
		// override is set to persist.
		ValueUserOverride<float> userOverride = holder.Value.OverrideForUser(world.LocalUser, 5f);
		world.Update();
		Assert.Equal(5f, holder.Value.Value);
		Assert.Equal(2f, userOverride.Default.Value);
		Assert.True(userOverride.PersistentOverrides.Value);

		// Once the explicit override is removed, CreateOverrideOnWrite turns the user's write of 7
		// into a new override. Default stays 2.
		userOverride.RemoveOverride(world.LocalUser);
		userOverride.CreateOverrideOnWrite.Value = true;
		holder.Value.Value = 7f;
		world.Update();
		Assert.Equal(7f, holder.Value.Value);
		Assert.Equal(2f, userOverride.Default.Value);

		// Clearing the overrides removes the driver, so the field returns to its default of 2 and
		// is no longer driven.
		holder.Value.ClearUserOverrides();
		Assert.Equal(2f, holder.Value.Value);
		Assert.False(holder.Value.IsDriven);
	}

	[Fact]
	public void MultiplexerJob_IndexPicksTheValueAndReferenceAtIt()
	{
		World world = TestEngine.NewWorld();
		TestComponent holder = world.AddSlot("Holder").AttachComponent<TestComponent>();
		ValueMultiplexer<float> values = holder.Slot.AttachComponent<ValueMultiplexer<float>>();
		values.Target.Target = holder.Value;
		values.Values.Add(1f);
		values.Values.Add(2f);
		values.Values.Add(3f);
		// Index 2 picks the third value, 3. The reference index 1 picks the second entry, the
		// holder's slot.
		values.Index.Value = 2;
		ReferenceMultiplexer<Slot> references = holder.Slot.AttachComponent<ReferenceMultiplexer<Slot>>();
		references.Target.Target = holder.Target;
		references.References.AddRange(new[] { world.RootSlot, holder.Slot });
		references.Index.Value = 1;
		world.Update();
		Assert.Equal(3f, holder.Value.Value);
		Assert.Same(holder.Slot, holder.Target.Target);
	}

	[Fact]
	public void TextureFaderJob_ANegativePositionCountsBackRoundTheTextures()
	{
		World world = TestEngine.NewWorld();
		Slot slot = world.AddSlot("Fader");
		MultiTextureFader<ITexture2D> fader = slot.AttachComponent<MultiTextureFader<ITexture2D>>();
		UnlitMaterial first = slot.AttachComponent<UnlitMaterial>();
		UnlitMaterial second = slot.AttachComponent<UnlitMaterial>();
		TestComponent lerp = slot.AttachComponent<TestComponent>();
		fader.FirstTexture.Target = first.Texture;
		fader.SecondTexture.Target = second.Texture;
		fader.Lerp.Target = lerp.Value;
		StaticTexture2D[] textures = { slot.AttachComponent<StaticTexture2D>(), slot.AttachComponent<StaticTexture2D>(), slot.AttachComponent<StaticTexture2D>() };
		fader.Textures.AddRange(textures);
		// -1.25 with three textures is the same place as 1.75.
		fader.Position.Value = -1.25f;
		// The position 1.75 puts textures[1], at its floor, in the first slot and the next texture
		// in the second. The fraction 0.75 goes to the lerp target.
		world.Update();
		Assert.Same(textures[1], first.Texture.Target);
		Assert.Same(textures[2], second.Texture.Target);
		Assert.Equal(0.75f, lerp.Value.Value);
	}

	[Fact]
	public void CopyWriteBack_AWriteToTheTargetGoesToTheSource()
	{
		World world = TestEngine.NewWorld();
		Slot slot = world.AddSlot("Copy");
		TestComponent source = slot.AttachComponent<TestComponent>();
		TestComponent target = slot.AttachComponent<TestComponent>();
		// writeBack makes the copy two-way: the update copies 2 across, and a direct write of 8 to
		// the target lands in the source at once.
		target.Value.DriveFrom(source.Value, writeBack: true);
		source.Value.Value = 2f;
		world.Update();
		Assert.Equal(2f, target.Value.Value);
		target.Value.Value = 8f;
		Assert.Equal(8f, source.Value.Value);
		world.Update();
		Assert.Equal(8f, target.Value.Value);

		// Through a cast, a write to the driven reference goes to the source as well.
		ReferenceField<IWorldElement> cast = slot.AttachComponent<ReferenceField<IWorldElement>>();
		source.Target.Target = world.AddSlot("A");
		// The reference typed IWorldElement follows the Slot reference through a cast, so after an
		// update it also points at A.
		cast.Reference.CastDriveFrom(source.Target, writeBack: true);
		world.Update();
		Assert.Same(source.Target.Target, cast.Reference.Target);
		Slot b = world.AddSlot("B");
		cast.Reference.Target = b;
		world.Update();
		Assert.Same(b, source.Target.Target);
		Assert.Same(b, cast.Reference.Target);
	}
}
