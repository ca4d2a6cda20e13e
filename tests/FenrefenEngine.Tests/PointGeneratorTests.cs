/*
 * Tests three placement components, each on a slot of a fresh test world: a box point generator
 * that fills an array with seeded points, a random object spawner that copies weighted templates,
 * and a grid aligner that positions its items on update. Each test calls the component directly,
 * then checks the results exactly or within a tolerance.
 */
using System.Linq;
using Elements.Core;
using FenrefenEngine;
using Xunit;

namespace FenrefenEngine.Tests;

/// <summary>
/// The point generators, the random object spawner and the object grid aligner.
/// </summary>
public class PointGeneratorTests
{
	[Fact]
	public void GeneratorJob_BoxPointsFallInsideTheBoxOrOnItsFacesAndASeedRepeatsThem()
	{
		World world = TestEngine.NewWorld();
		BoxPointGenerator box = world.AddSlot("Box").AttachComponent<BoxPointGenerator>();
		box.Size.Value = new float3(2f, 4f, 6f);
		float3[] points = new float3[200];
		// Size (2,4,6) gives half-extents 1, 2 and 3, which the next assert checks axis by axis.
		// The same arguments, including the last value 7, are passed again below, so the two
		// arrays must match element for element.
		box.GeneratePoints(points, 0, points.Length, null, 7);
		Assert.All(points, (float3 p) => Assert.True(MathX.Abs(p.x) <= 1f && MathX.Abs(p.y) <= 2f && MathX.Abs(p.z) <= 3f));
		float3[] again = new float3[200];
		box.GeneratePoints(again, 0, again.Length, null, 7);
		Assert.Equal(points, again);

		// With Shell set, every point must lie within 1e-4 of at least one face plane (|x| = 1,
		// |y| = 2 or |z| = 3), not just anywhere inside the box.
		box.Shell.Value = true;
		box.GeneratePoints(points, 0, points.Length, null, 7);
		Assert.All(points, (float3 p) => Assert.True(MathX.Abs(MathX.Abs(p.x) - 1f) < 1e-4f || MathX.Abs(MathX.Abs(p.y) - 2f) < 1e-4f || MathX.Abs(MathX.Abs(p.z) - 3f) < 1e-4f));
	}

	[Fact]
	public void SpawnerJob_SpawnsAnActiveCopyOfATemplateAtThePoint()
	{
		World world = TestEngine.NewWorld();
		Slot template = world.AddSlot("Template");
		template.ActiveSelf = false;
		Slot spawnerSlot = world.AddSlot("Spawner");
		RandomObjectSpawner spawner = spawnerSlot.AttachComponent<RandomObjectSpawner>();
		// The template list is still empty here, so the call must spawn nothing: no second slot
		// named Template may appear under the root.
		spawner.SpawnAtPoint(float3.One);
		Assert.Empty(world.RootSlot.Children.Where((Slot s) => s.Name == "Template" && s != template));

		// A single entry of weight 1 leaves the inactive template as the only choice. The copy
		// must still come out active and sit at the requested global point.
		RandomObjectSpawner.SpawnData entry = spawner.Templates.Add();
		entry.Template.Target = template;
		entry.Weight.Value = 1f;
		spawner.SpawnAtPoint(new float3(1f, 2f, 3f));
		Slot copy = world.RootSlot.Children.Single((Slot s) => s.Name == "Template" && s != template);
		Assert.True(copy.ActiveSelf);
		Assert.Equal(new float3(1f, 2f, 3f), copy.GlobalPosition);
	}

	[Fact]
	public void GridJob_ItemsFillRowsByTheAlignmentsAndAreDriven()
	{
		World world = TestEngine.NewWorld();
		ObjectGridAligner grid = world.AddSlot("Grid").AttachComponent<ObjectGridAligner>();
		// Two items per row in cells of 1 by 2. The asserts put column 0 at x -0.5 and column 1 at
		// x 0.5, and row r at z 1 + 2r. So item 3 (row 1, column 1) lands at (0.5, 0, 3) and item
		// 4 (row 2, column 0) at (-0.5, 0, 5).
		grid.ItemsPerRow.Value = 2;
		grid.CellSize.Value = new float2(1f, 2f);
		Slot[] items = Enumerable.Range(0, 5).Select((int i) => grid.Slot.AddSlot("Item" + i)).ToArray();
		foreach (Slot item in items)
		{
			grid.AddItem(item);
		}
		// Positions are read after an update, and the last assert requires that they are driven
		// rather than written once.
		world.Update();
		Assert.Equal(new float3(-0.5f, 0f, 1f), items[0].LocalPosition);
		Assert.Equal(new float3(0.5f, 0f, 3f), items[3].LocalPosition);
		Assert.Equal(new float3(-0.5f, 0f, 5f), items[4].LocalPosition);
		Assert.True(items[4].Position_Field.IsDriven);

		// Removing the first item moves the others up a cell, so item 1 now fills the first cell
		// at (-0.5, 0, 1).
		grid.RemoveItem(items[0]);
		world.Update();
		Assert.Equal(new float3(-0.5f, 0f, 1f), items[1].LocalPosition);
	}
}
