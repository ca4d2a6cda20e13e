/*
 * Holds the settings for generating a maze: seed, cell grid size, wall size, two grid points and a
 * material. Its inspector adds buttons that reroll the seed and start generation, which runs as an
 * asynchronous task. Generation can also be started through the sync method without a button.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Generators" })]
public partial class MazeGenerator : Component, ICustomInspector, IWorker, IWorldElement
{
	public class Area : SyncObject
	{
		public readonly Sync<int2> AreaBegin;

		public readonly Sync<int2> AreaEnd;
	}

	public readonly Sync<int> Seed;

	public readonly Sync<int2> Cells;

	public readonly Sync<float2> WallSize;

	public readonly Sync<int2> Point0;

	public readonly Sync<int2> Point1;

	public readonly SyncRef<MaterialProvider> Material;

	public readonly Sync<bool> Bake;

	protected override void OnAwake()
	{
		// The defaults give a 32 by 32 grid with the points at opposite corners, (0,0) and
		// (31,31), which is the last valid index.
		Cells.Value = new int2(32, 32);
		WallSize.Value = new float2(2f, 2f);
		Point0.Value = new int2(0, 0);
		Point1.Value = new int2(31, 31);
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		// Each newly attached component gets a random seed.
		Seed.Value = RandomX.Int;
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void Generate()
	{
		StartTask(async delegate
		{
			// Without a button, generation runs with a null button and default event data.
			await Generate(null, default(ButtonEventData));
		});
	}

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		ui.Button("Randomize Seed", OnRandomizeSeed);
		ui.Button("Generate", OnGenerate);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnRandomizeSeed(IButton button, ButtonEventData eventData)
	{
		Seed.Value = RandomX.Int;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnGenerate(IButton button, ButtonEventData eventData)
	{
		StartTask(async delegate
		{
			await Generate(button, eventData);
		});
	}
}
