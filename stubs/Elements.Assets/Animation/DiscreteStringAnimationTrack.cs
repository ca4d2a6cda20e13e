// Replacement for Elements.Assets' discrete string track: texts over time, each held until the next one.
using System.Collections.Generic;
using System.IO;

namespace Elements.Assets
{
	public class DiscreteStringAnimationTrack : AnimationTrack<string>
	{
		private readonly List<(float time, string value)> _keyframes = new List<(float time, string value)>();

		public int KeyframeCount => _keyframes.Count;

		public override float Duration => _keyframes.Count == 0 ? 0f : _keyframes[_keyframes.Count - 1].time;

		/// <summary>Adds a keyframe at its place in time (after those at the same time); returns its index.</summary>
		public int InsertKeyFrame(string value, float time)
		{
			int index = _keyframes.Count;
			while (index > 0 && _keyframes[index - 1].time > time)
			{
				index--;
			}
			_keyframes.Insert(index, (time, value));
			return index;
		}

		/// <summary>The text of the last keyframe at or before the time (the first one's before it; null with none).</summary>
		public override string Sample(float time)
		{
			if (_keyframes.Count == 0)
			{
				return null;
			}
			int index = 0;
			while (index + 1 < _keyframes.Count && _keyframes[index + 1].time <= time)
			{
				index++;
			}
			return _keyframes[index].value;
		}

		internal override void Encode(BinaryWriter writer)
		{
			writer.Write(_keyframes.Count);
			foreach ((float time, string value) in _keyframes)
			{
				writer.Write(time);
				writer.Write(value ?? "");
			}
		}

		internal override void Decode(BinaryReader reader)
		{
			_keyframes.Clear();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				float time = reader.ReadSingle();
				_keyframes.Add((time, reader.ReadString()));
			}
		}
	}
}
