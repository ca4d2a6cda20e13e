/*
 * Checks that worlds and slot hierarchies survive being written to a data tree and read back. One
 * path saves a whole world with SaveWorld and loads it into a fresh local world; the other saves a
 * slot with SaveObject and loads it under a slot of another world. Each test builds a scene of
 * TestComponents, saves it, loads it into a second world started from the same Engine, and
 * compares the copies. Assert.Same is used wherever a reference must land on the new object. A
 * last test walks every worker type by reflection and checks its member names against the
 * initializer's recorded info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Elements.Core;
using FenrefenEngine;
using Xunit;

namespace FenrefenEngine.Tests;

public class SaveLoadTests
{
	/// <summary>
	/// Links the two TestComponents to each other and to both slots, so the load must rebuild
	/// references in both directions as well as plain values and slot state.
	/// </summary>
	[Fact]
	public void SaveLoadJob_WorldRoundTripsSlotsComponentsValuesAndReferences()
	{
		Engine engine = new Engine();
		World world = engine.WorldManager.StartLocal();
		Slot parent = world.AddSlot("Parent");
		parent.LocalPosition = new float3(1f, 2f, 3f);
		parent.Tag = "tagged";
		Slot child = parent.AddSlot("Child");
		child.ActiveSelf = false;
		TestComponent a = parent.AttachComponent<TestComponent>();
		TestComponent b = child.AttachComponent<TestComponent>();
		a.Value.Value = 1.5f;
		a.Label.Value = "A";
		a.Target.Target = child;
		a.Other.Target = b;
		a.Numbers.Add().Value = 42;
		a.Slots.Add(parent);
		b.Other.Target = a;
		// Added with false as its second argument, this slot is left out of the save, as the
		// NotSaved lookup after loading checks.
		Slot local = world.AddSlot("NotSaved", false);

		DataTreeDictionary saved = world.SaveWorld();

		World loaded = engine.WorldManager.StartLocal();
		// The loaded world starts empty, so finding Parent under its root can only come from the
		// saved tree.
		loaded.Load(saved, new LoadControl(loaded, new ReferenceTranslator(), default(VersionNumber)));
		Slot parent2 = loaded.RootSlot.FindChild("Parent");
		Assert.NotNull(parent2);
		Assert.Null(loaded.RootSlot.FindChild("NotSaved"));
		Slot child2 = parent2.FindChild("Child");
		Assert.Equal(new float3(1f, 2f, 3f), parent2.LocalPosition);
		Assert.Equal("tagged", parent2.Tag);
		Assert.False(child2.ActiveSelf);
		TestComponent a2 = parent2.GetComponent<TestComponent>();
		TestComponent b2 = child2.GetComponent<TestComponent>();
		Assert.Equal(1.5f, a2.Value.Value);
		Assert.Equal("A", a2.Label.Value);
		Assert.Same(child2, a2.Target.Target);
		Assert.Same(b2, a2.Other.Target);
		Assert.Same(a2, b2.Other.Target);
		Assert.Equal(42, a2.Numbers[0].Value);
		Assert.Same(parent2, a2.Slots[0]);
		// Loaded objects get new reference IDs, yet a2 and b2 still resolve to each other through
		// them.
		Assert.NotEqual(a.ReferenceID, a2.ReferenceID);
		// Loading wakes the component once but does not count as an attach, whereas
		// AttachComponent raises both.
		Assert.Equal(1, a2.Awakes);
		Assert.Equal(0, a2.Attaches);
	}

	/// <summary>
	/// Loads the same saved tree twice, once as saved and once with its FeatureFlags entry removed,
	/// and compares the tint's color profile.
	/// </summary>
	[Fact]
	public void LoadingDataWithoutColorManagement_TagsTheTintsOfAnAdditiveUIMaterialAsSRGB()
	{
		Engine engine = new Engine();
		World world = engine.WorldManager.StartLocal();
		UI_UnlitMaterial material = world.AddSlot("Material").AttachComponent<UI_UnlitMaterial>();
		material.BlendMode.Value = BlendMode.Additive;
		material.Tint.Value = new colorX(0.5f, 0.25f, 1f, 1f, Renderite.Shared.ColorProfile.Linear);
		DataTreeDictionary saved = world.SaveWorld();
		// A local function, so each call loads the shared tree into a brand new world and finds
		// the material by its slot name.
		UI_UnlitMaterial Load()
		{
			World loaded = engine.WorldManager.StartLocal();
			loaded.Load(saved, new LoadControl(loaded, new ReferenceTranslator(), default(VersionNumber)));
			return loaded.RootSlot.FindChild("Material").GetComponent<UI_UnlitMaterial>();
		}
		// A world this engine saved carries its feature flags, so its tint is left as it is.
		Assert.Equal(Renderite.Shared.ColorProfile.Linear, Load().Tint.Value.Profile);
		saved.Remove("FeatureFlags");

		UI_UnlitMaterial material2 = Load();
		Assert.Equal(BlendMode.Additive, material2.BlendMode.Value);
		Assert.Equal(Renderite.Shared.ColorProfile.sRGB, material2.Tint.Value.Profile);
		// Only the profile tag changes: g is still 0.25, so the stored numbers are not converted.
		Assert.Equal(0.25f, material2.Tint.Value.g);
	}

	/// <summary>
	/// The saved Types list must hold the encoded name of each component type used, and the type
	/// table must decode its own encoding and a written generic name.
	/// </summary>
	[Fact]
	public void SavedData_KeepsUnknownComponentTypesAndTypeTable()
	{
		Engine engine = new Engine();
		World world = engine.WorldManager.StartLocal();
		world.AddSlot("S").AttachComponent<TestComponent>();
		DataTreeDictionary saved = world.SaveWorld();
		DataTreeList types = saved.TryGetList("Types");
		Assert.Contains(types.Children, n => n.LoadString() == world.Types.EncodeType(typeof(TestComponent)));
		Assert.Equal(typeof(TestComponent), world.Types.DecodeType(world.Types.EncodeType(typeof(TestComponent))));
		Assert.Equal(typeof(Sync<float3>), world.Types.DecodeType("Sync<float3>"));
	}

	/// <summary>
	/// b points at a component outside the saved slot, so CollectAll must carry that dependency
	/// along: b2's target arrives with value 9 and lives in the other world.
	/// </summary>
	[Fact]
	public void SaveLoadJob_SlotRoundTripsIntoAnotherWorld_ReferencesRemappedAndDependenciesCollected()
	{
		Engine engine = new Engine();
		World world = engine.WorldManager.StartLocal();
		Slot item = world.AddSlot("Item");
		Slot child = item.AddSlot("Child");
		TestComponent a = item.AttachComponent<TestComponent>();
		TestComponent b = child.AttachComponent<TestComponent>();
		TestComponent outside = world.AddSlot("Outside").AttachComponent<TestComponent>();
		outside.Value.Value = 9f;
		a.Value.Value = 2f;
		a.Target.Target = child;
		a.Other.Target = b;
		b.Other.Target = outside;

		SavedGraph saved = item.SaveObject(DependencyHandling.CollectAll);
		World other = engine.WorldManager.StartLocal();
		Slot loaded = other.AddSlot("Loaded");
		// The receiving slot takes the saved root's name, which is why Loaded reads Item
		// afterwards.
		loaded.LoadObject(saved.Root);
		Assert.Equal("Item", loaded.Name);
		TestComponent a2 = loaded.GetComponent<TestComponent>();
		Slot child2 = loaded.FindChild("Child");
		TestComponent b2 = child2.GetComponent<TestComponent>();
		Assert.Equal(2f, a2.Value.Value);
		Assert.Same(child2, a2.Target.Target);
		Assert.Same(b2, a2.Other.Target);
		Assert.Equal(9f, b2.Other.Target.Value.Value);
		Assert.Same(other, b2.Other.Target.World);
	}

	[Fact]
	public void EveryWorkerType_NamesEachMemberByTheFieldThatHoldsIt()
	{
		World world = new Engine().WorldManager.StartLocal();
		// Each worker gets its members as the engine makes them, under a slot, without being woken
		MethodInfo initialize = typeof(Worker).GetMethod("InitializeWorker", BindingFlags.Instance | BindingFlags.NonPublic);
		List<string> wrong = new List<string>();
		// Generic definitions are swapped for the closed types GetCommonGenericTypes gives, and
		// IsValidGenericType(true) drops closed forms that are not valid.
		foreach (Type type in typeof(Worker).Assembly.GetTypes().SelectMany(t => t.IsGenericTypeDefinition ? WorkerInitializer.GetCommonGenericTypes(t) : new[] { t }).Where(t => typeof(Worker).IsAssignableFrom(t) && !t.IsAbstract && t.IsValidGenericType(true) && t.GetConstructor(Type.EmptyTypes) != null))
		{
			Worker worker = (Worker)TypeManager.Instantiate(type);
			initialize.Invoke(worker, new object[] { world.RootSlot });
			WorkerInitializer.InitInfo info = WorkerInitializer.GetInitInfo(type);
			for (int i = 0; i < worker.SyncMemberCount; i++)
			{
				// Compared by reference: the recorded field must hold the very object the worker
				// hands out at index i.
				if (info.syncMemberNames[i] != worker.GetSyncMemberName(i) || info.syncMemberFields[i].GetValue(worker) != worker.GetSyncMember(i))
				{
					wrong.Add(type.Name + "." + info.syncMemberNames[i]);
					// Only the first mismatch is recorded per type, so wrong holds at most one
					// entry per type.
					break;
				}
			}
		}
		Assert.Empty(wrong);
	}
}
