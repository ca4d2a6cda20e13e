// Replacement for Elements.Assets' animation tracks: AnimationTrack, curve tracks of keyframes (float, float3, floatQ, color) with hold, linear and tangent interpolation, and KeyframeInterpolation.
using System;
using System.Collections.Generic;
using System.IO;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>How the value moves from a keyframe to the next one.</summary>
	public enum KeyframeInterpolation
	{
		/// <summary>The keyframe's value holds until the next keyframe.</summary>
		Hold,
		/// <summary>Straight from one value to the next.</summary>
		Linear,
		/// <summary>A cubic curve leaving along the keyframe's right tangent and arriving along the next one's left tangent (value change per second).</summary>
		Tangent
	}

	/// <summary>A keyframe of a curve track.</summary>
	public struct Keyframe<T>
	{
		public float time;
		public T value;
		public KeyframeInterpolation interpolation;
		public T leftTangent;
		public T rightTangent;
	}

	/// <summary>Values over time for one property of one node.</summary>
	public abstract class AnimationTrack
	{
		/// <summary>The name of the node the track animates.</summary>
		public string Node { get; set; }

		/// <summary>The name of the animated property.</summary>
		public string Property { get; set; }

		/// <summary>The time of the last keyframe.</summary>
		public abstract float Duration { get; }

		public abstract Type ValueType { get; }

		internal abstract void Encode(BinaryWriter writer);

		internal abstract void Decode(BinaryReader reader);
	}

	public abstract class AnimationTrack<T> : AnimationTrack
	{
		public override Type ValueType => typeof(T);

		/// <summary>The value at a time (before the first keyframe its value, after the last the last; default with none).</summary>
		public abstract T Sample(float time);
	}

	/// <summary>A track of keyframes kept in time order.</summary>
	public abstract class CurveAnimationTrack<T> : AnimationTrack<T>
	{
		private readonly List<Keyframe<T>> _keyframes = new List<Keyframe<T>>();

		public IReadOnlyList<Keyframe<T>> Keyframes => _keyframes;

		public int KeyframeCount => _keyframes.Count;

		public override float Duration => _keyframes.Count == 0 ? 0f : _keyframes[_keyframes.Count - 1].time;

		/// <summary>Adds a keyframe at its place in time; returns its index.</summary>
		public int InsertKeyFrame(T value, float time, KeyframeInterpolation interpolation = KeyframeInterpolation.Linear, T leftTangent = default, T rightTangent = default)
		{
			Keyframe<T> key = new Keyframe<T> { time = time, value = value, interpolation = interpolation, leftTangent = leftTangent, rightTangent = rightTangent };
			int index = _keyframes.Count;
			while (index > 0 && _keyframes[index - 1].time > time)
			{
				index--;
			}
			_keyframes.Insert(index, key);
			return index;
		}

		public override T Sample(float time)
		{
			if (_keyframes.Count == 0)
			{
				return default;
			}
			if (time <= _keyframes[0].time)
			{
				return _keyframes[0].value;
			}
			int last = _keyframes.Count - 1;
			if (time >= _keyframes[last].time)
			{
				return _keyframes[last].value;
			}
			int lo = 0, hi = last;
			while (hi - lo > 1)
			{
				int mid = (lo + hi) / 2;
				if (_keyframes[mid].time <= time)
				{
					lo = mid;
				}
				else
				{
					hi = mid;
				}
			}
			Keyframe<T> a = _keyframes[lo];
			Keyframe<T> b = _keyframes[hi];
			float span = b.time - a.time;
			float t = span > 0f ? (time - a.time) / span : 1f;
			return a.interpolation switch
			{
				KeyframeInterpolation.Hold => a.value,
				KeyframeInterpolation.Tangent => Hermite(a.value, a.rightTangent, b.value, b.leftTangent, t, span),
				_ => Lerp(a.value, b.value, t)
			};
		}

		protected abstract T Lerp(T a, T b, float t);

		/// <summary>The cubic Hermite curve between two values with tangents (per second over a span of seconds).</summary>
		protected virtual T Hermite(T a, T tangentA, T b, T tangentB, float t, float span)
		{
			float t2 = t * t, t3 = t2 * t;
			return Add(Add(Scale(a, 2f * t3 - 3f * t2 + 1f), Scale(tangentA, (t3 - 2f * t2 + t) * span)), Add(Scale(b, -2f * t3 + 3f * t2), Scale(tangentB, (t3 - t2) * span)));
		}

		protected abstract T Add(T a, T b);

		protected abstract T Scale(T a, float f);

		protected abstract void WriteValue(BinaryWriter writer, T value);

		protected abstract T ReadValue(BinaryReader reader);

		internal override void Encode(BinaryWriter writer)
		{
			writer.Write(_keyframes.Count);
			foreach (Keyframe<T> key in _keyframes)
			{
				writer.Write(key.time);
				writer.Write((byte)key.interpolation);
				WriteValue(writer, key.value);
				WriteValue(writer, key.leftTangent);
				WriteValue(writer, key.rightTangent);
			}
		}

		internal override void Decode(BinaryReader reader)
		{
			_keyframes.Clear();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				float time = reader.ReadSingle();
				KeyframeInterpolation interpolation = (KeyframeInterpolation)reader.ReadByte();
				T value = ReadValue(reader);
				T left = ReadValue(reader);
				T right = ReadValue(reader);
				InsertKeyFrame(value, time, interpolation, left, right);
			}
		}
	}

	public class CurveFloatAnimationTrack : CurveAnimationTrack<float>
	{
		protected override float Lerp(float a, float b, float t) => a + (b - a) * t;

		protected override float Add(float a, float b) => a + b;

		protected override float Scale(float a, float f) => a * f;

		protected override void WriteValue(BinaryWriter writer, float value) => writer.Write(value);

		protected override float ReadValue(BinaryReader reader) => reader.ReadSingle();
	}

	public class CurveFloat3AnimationTrack : CurveAnimationTrack<float3>
	{
		protected override float3 Lerp(float3 a, float3 b, float t) => a + (b - a) * t;

		protected override float3 Add(float3 a, float3 b) => a + b;

		protected override float3 Scale(float3 a, float f) => a * f;

		protected override void WriteValue(BinaryWriter writer, float3 value) => writer.Write(value);

		protected override float3 ReadValue(BinaryReader reader) => reader.Read3D_Single();
	}

	/// <summary>Rotations blend along the shortest arc; tangent keyframes blend the same way.</summary>
	public class CurveFloatQAnimationTrack : CurveAnimationTrack<floatQ>
	{
		protected override floatQ Lerp(floatQ a, floatQ b, float t) => MathX.Slerp(a, b, t);

		protected override floatQ Hermite(floatQ a, floatQ tangentA, floatQ b, floatQ tangentB, float t, float span) => MathX.Slerp(a, b, t * t * (3f - 2f * t));

		protected override floatQ Add(floatQ a, floatQ b) => a * b;

		protected override floatQ Scale(floatQ a, float f) => MathX.Slerp(floatQ.Identity, a, f);

		protected override void WriteValue(BinaryWriter writer, floatQ value)
		{
			writer.Write(value.x);
			writer.Write(value.y);
			writer.Write(value.z);
			writer.Write(value.w);
		}

		protected override floatQ ReadValue(BinaryReader reader) => new floatQ(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}

	public class CurveColorAnimationTrack : CurveAnimationTrack<color>
	{
		protected override color Lerp(color a, color b, float t) => a + (b - a) * t;

		protected override color Add(color a, color b) => a + b;

		protected override color Scale(color a, float f) => a * f;

		protected override void WriteValue(BinaryWriter writer, color value)
		{
			writer.Write(value.r);
			writer.Write(value.g);
			writer.Write(value.b);
			writer.Write(value.a);
		}

		protected override color ReadValue(BinaryReader reader) => new color(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}
}
