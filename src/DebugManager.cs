using System;
using System.Collections.Generic;
using System.Reflection;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A world's debug drawing and logging. The shapes asked for are kept, in global coordinates,
/// for their duration (one update when none is given), for whatever shows them; the log
/// messages go to the engine log with the world's name.
/// </summary>
public partial class DebugManager
{
	public enum ShapeType
	{
		Sphere,
		Line,
		Axes,
		Vector,
		Box,
		Cone,
		Cylinder,
		Capsule,
		Triangle,
		Text
	}

	/// <summary>
	/// A shape to draw: where (position and rotation), its points or size, its color, and until
	/// when (world time).
	/// </summary>
	public readonly struct DebugShape
	{
		public readonly ShapeType type;

		public readonly float3 position;

		public readonly floatQ rotation;

		public readonly float3 a;

		public readonly float3 b;

		public readonly float3 size;

		public readonly colorX color;

		public readonly string text;

		public readonly double expiry;

		public DebugShape(ShapeType type, in float3 position, in floatQ rotation, in float3 a, in float3 b, in float3 size, in colorX color, string text, double expiry)
		{
			this.type = type;
			this.position = position;
			this.rotation = rotation;
			this.a = a;
			this.b = b;
			this.size = size;
			this.color = color;
			this.text = text;
			this.expiry = expiry;
		}
	}

	private readonly List<DebugShape> shapes = new List<DebugShape>();

	public World World { get; private set; }

	/// <summary>
	/// The shapes to show now.
	/// </summary>
	public IReadOnlyList<DebugShape> Shapes => shapes;

	public DebugManager(World world)
	{
		World = world;
	}

	private void Add(ShapeType type, in float3 position, in floatQ rotation, in float3 a, in float3 b, in float3 size, in colorX color, float duration, string text = null)
	{
		lock (shapes)
		{
			shapes.Add(new DebugShape(type, position, rotation, a, b, size, color, text, World.Time.WorldTime + duration));
		}
	}

	/// <summary>
	/// Drops the shapes whose time is over; those without a duration last one update.
	/// </summary>
	internal void Update()
	{
		double now = World.Time.WorldTime;
		lock (shapes)
		{
			shapes.RemoveAll((DebugShape s) => s.expiry <= now);
		}
	}

	public void Sphere(in float3 position, float radius, in colorX color, int subdivisions = 2, float duration = 0f, bool xray = false)
	{
		Add(ShapeType.Sphere, position, floatQ.Identity, float3.Zero, float3.Zero, float3.One * radius, color, duration);
	}

	public void Line(in float3 from, in float3 to, in colorX color, float width = 0.01f, float duration = 0f)
	{
		Add(ShapeType.Line, from, floatQ.Identity, from, to, float3.One * width, color, duration);
	}

	/// <summary>
	/// The three axes of the rotation (red X, green Y, blue Z) from the point.
	/// </summary>
	public void Axes(in float3 position, in floatQ rotation, float size, float duration = 0f)
	{
		Add(ShapeType.Axes, position, rotation, float3.Zero, float3.Zero, float3.One * size, colorX.White, duration);
	}

	public void Vector(in float3 position, in float3 vector, in colorX color, float scale = 1f, float duration = 0f)
	{
		Add(ShapeType.Vector, position, floatQ.Identity, position, position + vector * scale, float3.One * 0.01f, color, duration);
	}

	public void Box(in float3 position, in float3 size, in colorX color, in floatQ rotation, float duration = 0f)
	{
		Add(ShapeType.Box, position, rotation, float3.Zero, float3.Zero, size, color, duration);
	}

	public void Cone(in float3 position, float height, float radius, in colorX color, in floatQ rotation, float duration = 0f)
	{
		Add(ShapeType.Cone, position, rotation, float3.Zero, float3.Zero, new float3(radius, height, radius), color, duration);
	}

	public void Cylinder(in float3 position, float height, float radius, in colorX color, in floatQ rotation, float duration = 0f)
	{
		Add(ShapeType.Cylinder, position, rotation, float3.Zero, float3.Zero, new float3(radius, height, radius), color, duration);
	}

	public void Capsule(in float3 center, float height, float radius, in colorX color, in floatQ rotation, float duration = 0f)
	{
		Add(ShapeType.Capsule, center, rotation, float3.Zero, float3.Zero, new float3(radius, height, radius), color, duration);
	}

	public void Triangle(in float3 a, in float3 b, in float3 c, in colorX color, float duration = 0f)
	{
		Add(ShapeType.Triangle, c, floatQ.Identity, a, b, float3.Zero, color, duration);
	}

	/// <summary>
	/// Text shown in front of the local user's view.
	/// </summary>
	public void Text(string text, float duration = 0f)
	{
		Add(ShapeType.Text, World.LocalUserViewPosition + World.LocalUserViewRotation * float3.Forward, World.LocalUserViewRotation, float3.Zero, float3.Zero, float3.One, colorX.White, duration, text);
	}

	public void Log(string message)
	{
		UniLog.Log($"[{World.RawName}] {message}");
	}

	public void Warning(string message, bool stackTrace = false)
	{
		UniLog.Warning($"[{World.RawName}] {message}", stackTrace);
	}

	public void Error(string message, bool stackTrace = false)
	{
		UniLog.Error($"[{World.RawName}] {message}", stackTrace);
	}

	/// <summary>
	/// The exception as text, with the exceptions that wrap another (reflection calls, single
	/// aggregates) taken off so the real one shows.
	/// </summary>
	public static string PreprocessException(Exception exception)
	{
		while (exception != null && exception.InnerException != null && (exception is TargetInvocationException || (exception is AggregateException aggregate && aggregate.InnerExceptions.Count == 1)))
		{
			exception = exception.InnerException;
		}
		return exception?.ToString() ?? "null";
	}
}
