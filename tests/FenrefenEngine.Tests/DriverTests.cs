using System.Collections.Generic;
using System.Threading;
using Elements.Core;
using FenrefenEngine;
using Xunit;

namespace FenrefenEngine.Tests;

/// <summary>
/// Drivers and relations: the wobblers, the boolean reference driver and the parent value links.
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
		wobbler.TargetSlot = slot;
		Assert.Equal(new float3(2f, 2f, 2f), wobbler.Offset.Value);

		HashSet<float3> scales = new HashSet<float3>();
		for (int i = 0; i < 10; i++)
		{
			Thread.Sleep(15);
			world.Update();
			scales.Add(slot.LocalScale);
			Assert.Equal(wobbler.Scale, slot.LocalScale);
		}
		Assert.True(scales.Count > 5);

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
		driver.TargetReference.Target = holder.Target;
		world.Update();
		Assert.Same(a, holder.Target.Target);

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
		world.Update();
		world.Update();
		Assert.Equal(3f, target.Value.Value);

		source.Value.Value = 4f;
		world.Update();
		Assert.Equal(4f, target.Value.Value);

		link.WriteBack.Value = true;
		target.Value.Value = 6f;
		Assert.Equal(6f, source.Value.Value);

		link.MatchTag.Value = "other";
		world.Update();
		Assert.Equal(-1f, target.Value.Value);
	}

	[Fact]
	public void ExtractorJob_AccessorsReadAndSetEachComponentAsText_BadTextChangesNothing()
	{
		List<FieldAccessor> accessors = FieldExtractor.ExtractFields(typeof(float3));
		Assert.Equal(3, accessors.Count);
		StringFieldAccessor y = (StringFieldAccessor)accessors[1];
		Assert.Equal("2.5", y.GetField(new float3(1f, 2.5f, 3f)));
		Assert.Equal(new float3(1f, 5f, 3f), y.SetField("5", new float3(1f, 2.5f, 3f)));
		Assert.Null(y.SetField("five", new float3(1f, 2.5f, 3f)));

		StringFieldAccessor flag = (StringFieldAccessor)Assert.Single(FieldExtractor.ExtractFields(typeof(bool)));
		Assert.Equal(true, flag.SetField("True", false));
	}
}
