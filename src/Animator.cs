using System;
using System.Collections.Generic;
using Elements.Assets;

namespace FenrefenEngine;

/// <summary>
/// Plays an animation clip onto fields: the field at each index takes the clip's track of the
/// same index, sampled at the playback position on every update. A track of another value type
/// than its field leaves the field alone.
/// </summary>
[Category(new string[] { "Rendering" })]
public class Animator : Component
{
	public readonly AssetRef<Animation> Clip;

	public readonly SyncPlayback Playback;

	public readonly SyncRefList<IField> Fields;

	private readonly List<FieldMapper> _mappers = new List<FieldMapper>();

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		AnimX data = Clip.Asset?.Data;
		if (data == null)
		{
			return;
		}
		Playback.ClipLength = data.GlobalDuration;
		float time = Playback.Position;
		for (int i = 0; i < Fields.Count && i < data.TrackCount; i++)
		{
			if (_mappers.Count <= i)
			{
				_mappers.Add(null);
			}
			FieldMapper mapper = _mappers[i];
			IField field = Fields[i];
			if (mapper == null || mapper.Field != field || mapper.Track != data.Tracks[i])
			{
				mapper = _mappers[i] = FieldMapper.Create(field, data.Tracks[i]);
			}
			mapper?.Set(time);
		}
	}

	/// <summary>
	/// Writes one track's samples into one field; made for the field's value type.
	/// </summary>
	public abstract class FieldMapper
	{
		public IField Field { get; private set; }

		public Elements.Assets.AnimationTrack Track { get; private set; }

		public abstract void Set(float time);

		public static FieldMapper Create(IField field, Elements.Assets.AnimationTrack track)
		{
			if (field == null || track.ValueType != field.ValueType)
			{
				return null;
			}
			FieldMapper mapper = (FieldMapper)Activator.CreateInstance(typeof(FieldMapper<>).MakeGenericType(field.ValueType));
			mapper.Field = field;
			mapper.Track = track;
			return mapper;
		}
	}

	public class FieldMapper<T> : FieldMapper
	{
		public override void Set(float time)
		{
			((IField<T>)Field).Value = ((Elements.Assets.AnimationTrack<T>)Track).Sample(time);
		}
	}
}
