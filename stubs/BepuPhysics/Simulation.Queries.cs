// Stands in for the physics engine (BepuPhysics): ray casts and sweeps against every body and static
// in the simulation.
using System;
using System.Collections.Generic;
using System.Numerics;
using BepuPhysics.Collidables;
using BepuPhysics.CollisionDetection;
using BepuPhysics.Trees;
using BepuUtilities.Memory;

namespace BepuPhysics;

public partial class Simulation
{
	/// <summary>
	/// Distance within which a ray or a solved sweep counts as touching.
	/// </summary>
	private const float ContactTolerance = 1e-4f;

	private struct StaticRayTester<THandler> : IRayLeafTester where THandler : IRayHitHandler
	{
		public Simulation Simulation;

		public RayData Ray;

		public THandler Handler;

		public void TestLeaf(int leafIndex, ref float maximumT)
		{
			Simulation.RayTestCollidable(Simulation.BroadPhase.StaticLeaves[leafIndex], Ray, ref maximumT, ref Handler);
		}
	}

	/// <summary>
	/// Casts a ray against every collidable the handler allows and reports, per collidable, the
	/// nearest hit within maximumT, with the surface normal facing the ray. t is in units of the
	/// direction's length. A ray starting inside a shape hits it at t = 0.
	/// </summary>
	public void RayCast<THitHandler>(in Vector3 origin, in Vector3 direction, float maximumT, ref THitHandler hitHandler, int id = 0) where THitHandler : IRayHitHandler
	{
		if (direction.LengthSquared() == 0f || !(maximumT >= 0f))
		{
			return;
		}
		RayData ray = new RayData { Origin = origin, Direction = direction, Id = id };
		StaticRayTester<THitHandler> tester = new StaticRayTester<THitHandler> { Simulation = this, Ray = ray, Handler = hitHandler };
		BroadPhase.StaticTree.RayCast(origin, direction, ref maximumT, ref tester);
		hitHandler = tester.Handler;
		Vector3 inverse = new Vector3(1f / direction.X, 1f / direction.Y, 1f / direction.Z);
		// Body bounds are computed afresh, so bodies moved since the last step are hit where they are.
		for (int i = 0; i < Bodies.HandleCount; i++)
		{
			ref Bodies.BodyState state = ref Bodies.States[i];
			if (!state.Exists)
			{
				continue;
			}
			GetBoundingBox(state.Collidable.Shape, state.Pose, out Vector3 min, out Vector3 max);
			if (Tree.RayIntersects(origin, inverse, maximumT, min, max))
			{
				RayTestCollidable(new CollidableReference(Bodies.Mobility(state), i), ray, ref maximumT, ref hitHandler);
			}
		}
	}

	private void RayTestCollidable<THandler>(CollidableReference collidable, in RayData ray, ref float maximumT, ref THandler handler) where THandler : IRayHitHandler
	{
		if (!handler.AllowTest(collidable))
		{
			return;
		}
		GetPose(collidable, out RigidPose pose, out TypedIndex shape);
		if (RayTestShape(shape, pose, ray.Origin, ray.Direction, maximumT, ref handler, collidable, out float t, out Vector3 normal, out int child))
		{
			handler.OnRayHit(ray, ref maximumT, t, normal, collidable, child);
		}
	}

	private bool RayTestShape<THandler>(TypedIndex shape, in RigidPose pose, Vector3 origin, Vector3 direction, float maximumT, ref THandler handler, CollidableReference collidable, out float t, out Vector3 normal, out int child) where THandler : IRayHitHandler
	{
		t = float.MaxValue;
		normal = default;
		child = 0;
		if (Shapes.TryGetConvex(shape, out ConvexGeometry geometry))
		{
			PosedConvex target = new PosedConvex(geometry, pose.Position, pose.Orientation);
			PosedConvex point = new PosedConvex(ConvexGeometry.Point(0f), origin, Quaternion.Identity);
			switch (ConvexQueries.Cast(point, direction, target, maximumT, ContactTolerance, 64, out t, out normal, out _))
			{
				case CastResult.HitAtZero:
					t = 0f;
					normal = -Vector3.Normalize(direction);
					return true;
				case CastResult.Hit:
					return true;
				default:
					return false;
			}
		}
		if (shape.Type == Mesh.Id)
		{
			return RayTestMesh(ref Shapes.GetShape<Mesh>(shape.Index), pose, origin, direction, maximumT, ref handler, collidable, out t, out normal, out child);
		}
		ref Compound compound = ref Shapes.GetShape<Compound>(shape.Index);
		bool hit = false;
		for (int i = 0; i < compound.Children.Length; i++)
		{
			if (!handler.AllowTest(collidable, i))
			{
				continue;
			}
			ref CompoundChild compoundChild = ref compound.Children[i];
			RigidPose childPose = RigidPose.Multiply(compoundChild.LocalPose, pose);
			if (RayTestShape(compoundChild.ShapeIndex, childPose, origin, direction, hit ? t : maximumT, ref handler, collidable, out float childT, out Vector3 childNormal, out _) && childT < t)
			{
				hit = true;
				t = childT;
				normal = childNormal;
				child = i;
			}
		}
		return hit;
	}

	private struct MeshRayTester<THandler> : IRayLeafTester where THandler : IRayHitHandler
	{
		public Mesh Mesh;

		public Vector3 Origin;

		public Vector3 Direction;

		public THandler Handler;

		public CollidableReference Collidable;

		public float T;

		public Vector3 Normal;

		public int Triangle;

		public void TestLeaf(int leafIndex, ref float maximumT)
		{
			if (!Handler.AllowTest(Collidable, leafIndex))
			{
				return;
			}
			ref Triangle triangle = ref Mesh.Triangles[leafIndex];
			if (ConvexQueries.RayTriangle(Origin, Direction, triangle.A, triangle.B, triangle.C, maximumT, out float t, out Vector3 normal) && t < T)
			{
				T = t;
				Normal = normal;
				Triangle = leafIndex;
				maximumT = t;
			}
		}
	}

	/// <summary>
	/// Tests the ray in the mesh's unscaled local space, where t is the same as in world space.
	/// </summary>
	private static bool RayTestMesh<THandler>(ref Mesh mesh, in RigidPose pose, Vector3 origin, Vector3 direction, float maximumT, ref THandler handler, CollidableReference collidable, out float t, out Vector3 normal, out int child) where THandler : IRayHitHandler
	{
		t = 0f;
		normal = default;
		child = 0;
		if (mesh.Scale.X == 0f || mesh.Scale.Y == 0f || mesh.Scale.Z == 0f)
		{
			return false;
		}
		Quaternion inverse = Quaternion.Conjugate(pose.Orientation);
		MeshRayTester<THandler> tester = new MeshRayTester<THandler>
		{
			Mesh = mesh,
			Origin = Vector3.Transform(origin - pose.Position, inverse) / mesh.Scale,
			Direction = Vector3.Transform(direction, inverse) / mesh.Scale,
			Handler = handler,
			Collidable = collidable,
			T = float.MaxValue
		};
		float limit = maximumT;
		mesh.Tree.RayCast(tester.Origin, tester.Direction, ref limit, ref tester);
		if (tester.T == float.MaxValue)
		{
			return false;
		}
		t = tester.T;
		child = tester.Triangle;
		// Normals take the inverse scale, then face back toward the ray.
		normal = Vector3.Normalize(Vector3.Transform(tester.Normal / mesh.Scale, pose.Orientation));
		if (Vector3.Dot(normal, direction) > 0f)
		{
			normal = -normal;
		}
		return true;
	}

	/// <summary>
	/// Sweep thresholds scaled to the shape and its speed: each ratio times the shape's smallest
	/// half extent, expressed as a fraction of the sweep's t range.
	/// </summary>
	public static void ComputeSweepParameters<TShape>(in TShape shape, in BodyVelocity velocity, float maximumT, out float minimumProgressionT, out float convergenceThresholdT, float minimumProgressionRatio, float convergenceThresholdRatio) where TShape : unmanaged, IConvexShape
	{
		shape.ComputeBounds(Quaternion.Identity, out Vector3 min, out Vector3 max);
		Vector3 extent = (max - min) * 0.5f;
		float size = MathF.Min(extent.X, MathF.Min(extent.Y, extent.Z));
		float speed = velocity.Linear.Length();
		if (speed <= 0f || maximumT <= 0f)
		{
			minimumProgressionT = maximumT;
			convergenceThresholdT = maximumT;
			return;
		}
		minimumProgressionT = minimumProgressionRatio * size / speed;
		convergenceThresholdT = convergenceThresholdRatio * size / speed;
	}

	private struct SweepContext<THandler> where THandler : ISweepHitHandler
	{
		public PosedConvex Moving;

		public Vector3 Velocity;

		public float Tolerance;

		public int Iterations;

		public THandler Handler;

		public Vector3 SweptMin;

		public Vector3 SweptMax;
	}

	/// <summary>
	/// Moves the convex shape from the pose along the linear velocity for t from 0 to maximumT and
	/// reports each collidable it touches, at the earliest touch, with the touched surface's point
	/// and outward normal. Shapes already touching at the start are reported through OnHitAtZeroT.
	/// Angular velocity is not followed. The motion is advanced conservatively, so a hit is never
	/// stepped over and minimumProgression is not needed; the convergence threshold sets how close
	/// counts as touching. With solveContacts the search runs to actual contact whatever the
	/// thresholds and iteration count. Scratch lists come from the managed heap, so the pool is not
	/// drawn on.
	/// </summary>
	public void Sweep<TShape, TSweepHitHandler>(in TShape shape, in RigidPose pose, in BodyVelocity velocity, float maximumT, BufferPool pool, ref TSweepHitHandler hitHandler, float minimumProgression, float convergenceThreshold, int maximumIterationCount, bool solveContacts = false) where TShape : unmanaged, IConvexShape where TSweepHitHandler : ISweepHitHandler
	{
		if (!(shape is IConvexGeometrySource source))
		{
			throw new NotSupportedException($"{typeof(TShape).Name} cannot be swept.");
		}
		SweepContext<TSweepHitHandler> context = new SweepContext<TSweepHitHandler>
		{
			Moving = new PosedConvex(source.Geometry, pose.Position, pose.Orientation),
			Velocity = velocity.Linear,
			Handler = hitHandler
		};
		float speed = velocity.Linear.Length();
		context.Tolerance = solveContacts ? ContactTolerance : MathF.Max(ContactTolerance, MathF.Min(convergenceThreshold * speed, 0.01f));
		context.Iterations = solveContacts ? 64 : Math.Max(maximumIterationCount, 4);
		shape.ComputeBounds(pose.Orientation, out Vector3 min, out Vector3 max);
		min += pose.Position;
		max += pose.Position;
		Vector3 travel = velocity.Linear * maximumT;
		context.SweptMin = Vector3.Min(min, min + travel);
		context.SweptMax = Vector3.Max(max, max + travel);
		List<int> leaves = new List<int>();
		LeafCollector visitor = new LeafCollector { Leaves = leaves };
		BroadPhase.StaticTree.GetOverlaps(context.SweptMin, context.SweptMax, ref visitor);
		foreach (int leaf in leaves)
		{
			SweepTestCollidable(BroadPhase.StaticLeaves[leaf], ref maximumT, ref context);
		}
		for (int i = 0; i < Bodies.HandleCount; i++)
		{
			ref Bodies.BodyState state = ref Bodies.States[i];
			if (!state.Exists)
			{
				continue;
			}
			GetBoundingBox(state.Collidable.Shape, state.Pose, out Vector3 bodyMin, out Vector3 bodyMax);
			if (Tree.Intersects(context.SweptMin, context.SweptMax, bodyMin, bodyMax))
			{
				SweepTestCollidable(new CollidableReference(Bodies.Mobility(state), i), ref maximumT, ref context);
			}
		}
		hitHandler = context.Handler;
	}

	private void SweepTestCollidable<THandler>(CollidableReference collidable, ref float maximumT, ref SweepContext<THandler> context) where THandler : ISweepHitHandler
	{
		if (!context.Handler.AllowTest(collidable))
		{
			return;
		}
		GetPose(collidable, out RigidPose pose, out TypedIndex shape);
		CastResult result = SweepTestShape(shape, pose, maximumT, ref context, collidable, -1, out float t, out Vector3 normal, out Vector3 location);
		if (result == CastResult.HitAtZero)
		{
			context.Handler.OnHitAtZeroT(ref maximumT, collidable);
		}
		else if (result == CastResult.Hit)
		{
			context.Handler.OnHit(ref maximumT, t, location, normal, collidable);
		}
	}

	/// <summary>
	/// The earliest touch of the swept shape against one shape, its compound children or its mesh
	/// triangles.
	/// </summary>
	private CastResult SweepTestShape<THandler>(TypedIndex shape, in RigidPose pose, float maximumT, ref SweepContext<THandler> context, CollidableReference collidable, int topChild, out float t, out Vector3 normal, out Vector3 location) where THandler : ISweepHitHandler
	{
		t = 0f;
		normal = default;
		location = default;
		if (Shapes.TryGetConvex(shape, out ConvexGeometry geometry))
		{
			PosedConvex target = new PosedConvex(geometry, pose.Position, pose.Orientation);
			return ConvexQueries.Cast(context.Moving, context.Velocity, target, maximumT, context.Tolerance, context.Iterations, out t, out normal, out location);
		}
		CastResult best = CastResult.Miss;
		t = float.MaxValue;
		if (shape.Type == Mesh.Id)
		{
			ref Mesh mesh = ref Shapes.GetShape<Mesh>(shape.Index);
			List<int> triangles = MeshTrianglesInBox(ref mesh, pose, context.SweptMin, context.SweptMax);
			foreach (int triangleIndex in triangles)
			{
				if (!context.Handler.AllowTest(collidable, topChild >= 0 ? topChild : triangleIndex))
				{
					continue;
				}
				PosedConvex target = new PosedConvex(((IConvexGeometrySource)mesh.GetScaledTriangle(triangleIndex)).Geometry, pose.Position, pose.Orientation);
				Keep(ConvexQueries.Cast(context.Moving, context.Velocity, target, best == CastResult.Miss ? maximumT : t, context.Tolerance, context.Iterations, out float childT, out Vector3 childNormal, out Vector3 childLocation), childT, childNormal, childLocation, ref best, ref t, ref normal, ref location);
			}
			return best;
		}
		ref Compound compound = ref Shapes.GetShape<Compound>(shape.Index);
		for (int i = 0; i < compound.Children.Length; i++)
		{
			int childIndex = topChild >= 0 ? topChild : i;
			if (topChild < 0 && !context.Handler.AllowTest(collidable, childIndex))
			{
				continue;
			}
			RigidPose childPose = RigidPose.Multiply(compound.Children[i].LocalPose, pose);
			Keep(SweepTestShape(compound.Children[i].ShapeIndex, childPose, best == CastResult.Miss ? maximumT : t, ref context, collidable, childIndex, out float childT, out Vector3 childNormal, out Vector3 childLocation), childT, childNormal, childLocation, ref best, ref t, ref normal, ref location);
		}
		return best;
	}

	private static void Keep(CastResult result, float t, Vector3 normal, Vector3 location, ref CastResult best, ref float bestT, ref Vector3 bestNormal, ref Vector3 bestLocation)
	{
		if (result == CastResult.Miss || best == CastResult.HitAtZero)
		{
			return;
		}
		if (result == CastResult.HitAtZero)
		{
			best = CastResult.HitAtZero;
			bestT = 0f;
			return;
		}
		if (best == CastResult.Miss || t < bestT)
		{
			best = CastResult.Hit;
			bestT = t;
			bestNormal = normal;
			bestLocation = location;
		}
	}

	private struct LeafCollector : ILeafVisitor
	{
		public List<int> Leaves;

		public void Visit(int leafIndex)
		{
			Leaves.Add(leafIndex);
		}
	}

	/// <summary>
	/// Triangles of the placed mesh whose boxes overlap the world box, found in the mesh's unscaled
	/// local space.
	/// </summary>
	private static List<int> MeshTrianglesInBox(ref Mesh mesh, in RigidPose pose, Vector3 min, Vector3 max)
	{
		List<int> triangles = new List<int>();
		if (mesh.Scale.X == 0f || mesh.Scale.Y == 0f || mesh.Scale.Z == 0f)
		{
			return triangles;
		}
		Quaternion inverse = Quaternion.Conjugate(pose.Orientation);
		Vector3 center = Vector3.Transform((min + max) * 0.5f - pose.Position, inverse) / mesh.Scale;
		Vector3 extent = ShapeMath.RotatedExtents(inverse, (max - min) * 0.5f) / Vector3.Abs(mesh.Scale);
		LeafCollector collector = new LeafCollector { Leaves = triangles };
		mesh.Tree.GetOverlaps(center - extent, center + extent, ref collector);
		return triangles;
	}

	/// <summary>
	/// Splits a placed shape into convex pieces near the box: the shape itself, its compound children,
	/// or the triangles of a mesh that overlap the box. Compound children report their index in the
	/// outermost compound; mesh triangles report their triangle index.
	/// </summary>
	internal void CollectPieces(TypedIndex shape, in RigidPose pose, Vector3 min, Vector3 max, int topChild, List<ConvexPiece> pieces)
	{
		if (Shapes.TryGetConvex(shape, out ConvexGeometry geometry))
		{
			pieces.Add(new ConvexPiece { Convex = new PosedConvex(geometry, pose.Position, pose.Orientation), ChildIndex = topChild });
			return;
		}
		if (shape.Type == Mesh.Id)
		{
			ref Mesh mesh = ref Shapes.GetShape<Mesh>(shape.Index);
			foreach (int triangleIndex in MeshTrianglesInBox(ref mesh, pose, min, max))
			{
				PosedConvex triangle = new PosedConvex(((IConvexGeometrySource)mesh.GetScaledTriangle(triangleIndex)).Geometry, pose.Position, pose.Orientation);
				pieces.Add(new ConvexPiece { Convex = triangle, ChildIndex = topChild >= 0 ? topChild : triangleIndex, IsTriangleOfMesh = true });
			}
			return;
		}
		ref Compound compound = ref Shapes.GetShape<Compound>(shape.Index);
		for (int i = 0; i < compound.Children.Length; i++)
		{
			CollectPieces(compound.Children[i].ShapeIndex, RigidPose.Multiply(compound.Children[i].LocalPose, pose), min, max, topChild >= 0 ? topChild : i, pieces);
		}
	}
}
