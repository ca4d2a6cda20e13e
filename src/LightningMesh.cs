/*
 * Generates a branching lightning bolt between Point0 and Point1, with one StrikeProperties entry
 * per branch level. PrepareAssetUpdateData snapshots the settings into fields, caches each level's
 * parameters, and borrows a pooled list of the levels. UpdateMeshData seeds a RandomXGenerator
 * from Seed, generates the strike from the first level, and returns the list to the pool. Builders
 * are kept per level across updates and reused in order. A change in point count, topology,
 * shading, ends, sidedness, or any level's segment or child count clears them and the mesh.
 */
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public partial class LightningMesh : ProceduralMesh
{
	public readonly Sync<int> Seed;

	public readonly Sync<int> Points;

	public readonly Sync<SegmentedBuilder.Topology> Topology;

	public readonly Sync<SegmentedBuilder.Shading> Shading;

	public readonly Sync<SegmentedBuilder.Ends> Ends;

	public readonly Sync<bool> DualSided;

	public readonly Sync<Elements.Core.float3> Point0;

	public readonly Sync<Elements.Core.float3> Point1;

	public readonly SyncList<StrikeProperties> StrikeLevels;

	protected override void OnAwake()
	{
		base.OnAwake();
		Points.Value = 3;
		Topology.Value = SegmentedBuilder.Topology.Flat;
		Shading.Value = SegmentedBuilder.Shading.Flat;
		Ends.Value = SegmentedBuilder.Ends.Closed;
		DualSided.Value = false;
		Point0.Value = Elements.Core.float3.Zero;
		Point1.Value = Elements.Core.float3.One;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		// A fresh random seed makes each newly attached bolt differ.
		Seed.Value = RandomX.Int;
		StrikeLevels.Add();
		StrikeProperties p2 = StrikeLevels.Add();
		StrikeProperties p3 = StrikeLevels.Add();
		// With the default 20 segments, the second level gets 15.
		p2.Segments.Value = (int)((float)(int)p2.Segments * 0.75f);
		// Derived from the second level's new value: 15 * 0.5 = 7.5, truncated to 7.
		p3.Segments.Value = (int)((float)(int)p2.Segments * 0.5f);
		// With the default width 0.05, the levels get 0.05, 0.025 and 0.0125.
		p2.StartWidth.Value *= 0.5f;
		p3.StartWidth.Value *= 0.25f;
	}

	private List<StrikeProperties> _strikes;

	private int _seed;

	private int _points;

	private float3 _point0;

	private float3 _point1;

	private SegmentedBuilder.Topology _topology;

	private SegmentedBuilder.Shading _shading;

	private SegmentedBuilder.Ends _ends;

	private bool _dualSided;

	private bool _forceRebuild;

	protected override void PrepareAssetUpdateData()
	{
		_seed = Seed.Value;
		_forceRebuild = false;
		// Flat topology needs at least 3 points and other topologies at least 2; e.g. Points 1
		// with Flat becomes 3.
		int points = Elements.Core.MathX.Max(Points.Value, (Topology.Value == SegmentedBuilder.Topology.Flat) ? 3 : 2);
		SegmentedBuilder.Topology topology = Topology.Value;
		SegmentedBuilder.Shading shading = Shading.Value;
		SegmentedBuilder.Ends ends = Ends.Value;
		bool dualSided = DualSided.Value;
		// On the first pass the cached fields still hold defaults, so _points 0 differs from the
		// clamped count and forces a rebuild.
		_forceRebuild = points != _points || topology != _topology || shading != _shading || ends != _ends || !(dualSided == _dualSided);
		_points = points;
		_topology = topology;
		_shading = shading;
		_ends = ends;
		_dualSided = dualSided;
		_point0 = Point0.Value;
		_point1 = Point1.Value;
		_strikes = Pool.BorrowList<StrikeProperties>();
		foreach (StrikeProperties strikeLevel in StrikeLevels)
		{
			// CacheParameters is called before the ||, so every level refreshes its cache even
			// after an earlier level has already forced a rebuild.
			_forceRebuild = strikeLevel.CacheParameters() || _forceRebuild;
			_strikes.Add(strikeLevel);
		}
	}

	protected override void ClearMeshData()
	{
		foreach (StrikeProperties strikeLevel in StrikeLevels)
		{
			strikeLevel.ClearBuilders();
		}
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		// With no levels the mesh is emptied and nothing is generated.
		if (_strikes.Count == 0)
		{
			meshx.Clear();
			return;
		}
		RandomXGenerator generator = new RandomXGenerator(_seed);
		bool added = false;
		if (_forceRebuild)
		{
			added = true;
			foreach (StrikeProperties strike in _strikes)
			{
				strike.ClearBuilders();
			}
			meshx.Clear();
		}
		// Rewinds the first level's builder cursor so its builders are reused from index 0 this
		// pass.
		_strikes[0].Begin();
		GenerateStrike(generator, _strikes, 0, 1f, _point0, _point1, ref added);
		Pool.Return(ref _strikes);
		uploadHint[Renderite.Shared.MeshUploadHint.Flag.Topology] = added;
	}

	/// <summary>
	/// One branch level: synced settings, cached copies read during generation, and the builders
	/// made for this level in earlier passes.
	/// </summary>
	public class StrikeProperties : SyncObject
	{
		public readonly Sync<int> Segments;

		public readonly Sync<float> StartWidth;

		public readonly Sync<float> EndWidth;

		public readonly Sync<float> MinOffset;

		public readonly Sync<float> MaxOffset;

		public readonly Sync<int> ChildCount;

		public readonly Sync<float> MinChildTargetDistanceRatio;

		public readonly Sync<float> MaxChildTargetDistanceRatio;

		public readonly Sync<float> MinChildTargetOffset;

		public readonly Sync<float> MaxChildTargetOffset;

		private List<ProfileSegmentedBuilder> _builders = new List<ProfileSegmentedBuilder>();

		internal int _segments;

		internal float _startWidth;

		internal float _endWidth;

		internal float _minOffset;

		internal float _maxOffset;

		internal int _childCount;

		internal float _minChildTargetOffset;

		internal float _maxChildTargetOffset;

		internal float _minChildTargetDistanceRatio;

		internal float _maxChildTargetDistanceRatio;

		/// <summary>
		/// Cursor into _builders for the current update; Begin resets it and NextBuilder advances
		/// it.
		/// </summary>
		private int _currentBuilderIndex;

		protected override void OnAwake()
		{
			base.OnAwake();
			ChildCount.Value = 5;
			Segments.Value = 20;
			StartWidth.Value = 0.05f;
			EndWidth.Value = 0f;
			MinOffset.Value = 0f;
			MaxOffset.Value = 0.1f;
			MinChildTargetOffset.Value = 0f;
			MaxChildTargetOffset.Value = 0.2f;
			MinChildTargetDistanceRatio.Value = 0.25f;
			MaxChildTargetDistanceRatio.Value = 0.5f;
		}

		internal void Begin()
		{
			_currentBuilderIndex = 0;
		}

		internal void ClearBuilders()
		{
			_builders.Clear();
		}

		/// <summary>
		/// The next builder of this level in this update, made (and added set true) when the level
		/// has fewer builders than that.
		/// </summary>
		internal ProfileSegmentedBuilder NextBuilder(MeshX meshx, int points, SegmentedBuilder.Topology topology, SegmentedBuilder.Ends ends, SegmentedBuilder.Shading shading, bool dualSided, ref bool added)
		{
			if (_currentBuilderIndex == _builders.Count)
			{
				_builders.Add(new ProfileSegmentedBuilder(meshx, points, topology, ends, shading, dualSided));
				added = true;
			}
			return _builders[_currentBuilderIndex++];
		}

		internal bool CacheParameters()
		{
			// Compares before overwriting the cache, so the result reports a change since the
			// previous call; e.g. the first call with defaults 20 and 5 against cached 0 returns
			// true.
			bool reallocate = _segments != Segments || _childCount != ChildCount;
			// At least 2 segments, so a strike always has a start and an end.
			_segments = Elements.Core.MathX.Max(2, Segments);
			_startWidth = StartWidth;
			_endWidth = EndWidth;
			_minOffset = MinOffset;
			_maxOffset = MaxOffset;
			// A negative child count is treated as no children.
			_childCount = Elements.Core.MathX.Max((int)ChildCount, 0);
			_minChildTargetOffset = MinChildTargetOffset;
			_maxChildTargetOffset = MaxChildTargetOffset;
			_minChildTargetDistanceRatio = MinChildTargetDistanceRatio;
			_maxChildTargetDistanceRatio = MaxChildTargetDistanceRatio;
			return reallocate;
		}
	}
}
