/*
 * Defines a serializable tube point and a tube mesh that grows incrementally from a synced point
 * array. PrepareAssetUpdateData copies only the points past lastPosition into a pooled list.
 * UpdateMeshData appends one segment per copied point and then returns the list, so the two calls
 * must run as a pair in that order. A change in side count, or a call to ClearMeshData, resets the
 * counter so that the tube is rebuilt from every point.
 */
using System;
using System.IO;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine;

[DataModelType]
public struct TubePoint : IEncodable, IEquatable<TubePoint>
{
	public float3 position { get; private set; }

	public float radius { get; private set; }

	public TubePoint(float3 position, float radius)
	{
		this.position = position;
		this.radius = radius;
	}

	/// <summary>
	/// Fields are read in the order Encode writes them, position first and then radius.
	/// </summary>
	public void Decode(BinaryReader reader)
	{
		position = reader.Read3D_Single();
		radius = reader.ReadSingle();
	}

	public void Encode(BinaryWriter writer)
	{
		writer.Write(position);
		writer.Write(radius);
	}

	public bool Equals(TubePoint other)
	{
		return position == other.position && radius == other.radius;
	}

	public void Load(DataTreeNode node)
	{
		DataTreeDictionary dataTreeDictionary = node as DataTreeDictionary;
		position = dataTreeDictionary.ExtractOrThrow<float3>("Position");
		radius = dataTreeDictionary.ExtractOrThrow<float>("Radius");
	}

	public DataTreeNode Save()
	{
		DataTreeDictionary dataTreeDictionary = new DataTreeDictionary();
		dataTreeDictionary.Add("Position", position);
		dataTreeDictionary.Add("Radius", radius);
		return dataTreeDictionary;
	}
}

[Category(new string[] { "Assets/Procedural Meshes" })]
public class TubeMesh : ProceduralMesh
{
	public readonly SyncArray<TubePoint> Points;

	[OldName("Sides")]
	public readonly Sync<int> SegmentPoints;

	private TubeBuilder builder;

	// Counts the Points entries already turned into segments; entries before it are not read again
	// until it resets to 0.
	private int lastPosition;

	private int sides;

	private RawValueList<TubePoint> newPoints;

	protected override void OnAwake()
	{
		base.OnAwake();
		SegmentPoints.Value = 3;
	}

	protected override void PrepareAssetUpdateData()
	{
		// The side count is clamped so that a cross-section has at least three sides.
		sides = Math.Max(3, (int)SegmentPoints);
		// UpdateMeshData will create a new builder in this case, so every point must be fed again.
		// For example, changing sides from 3 to 5 with 10 points re-adds all 10.
		if (builder == null || builder.Points != sides)
		{
			lastPosition = 0;
		}
		newPoints = Pool.BorrowRawValueList<TubePoint>();
		while (lastPosition < Points.Count)
		{
			RawValueList<TubePoint> rawValueList = newPoints;
			TubePoint item = Points[lastPosition++];
			rawValueList.Add(in item);
		}
	}

	protected override void ClearMeshData()
	{
		builder = null;
		lastPosition = 0;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool topologyChanged = false;
		if (builder == null || builder.Points != sides)
		{
			topologyChanged = true;
			builder?.Remove();
			builder = new TubeBuilder(meshx, sides);
			builder.AutoOrientSegments = true;
			builder.AutoGenerateUV = true;
		}
		// Each copied point adds a segment and so changes the index layout, which is why topology
		// is flagged.
		for (int i = 0; i < newPoints.Count; i++)
		{
			TubeSegment tubeSegment = builder.AddSegment();
			topologyChanged = true;
			tubeSegment.Position = newPoints[i].position;
			tubeSegment.Radius = newPoints[i].radius;
		}
		Pool.Return(ref newPoints);
		builder.Update();
		uploadHint[MeshUploadHint.Flag.Topology] = topologyChanged;
	}
}
