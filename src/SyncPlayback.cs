/*
 * Keeps a clip's playback in sync by storing only a start position, a start time in world time and
 * a speed, from which every reader computes the current position, so nothing has to tick each
 * frame. Every change goes through Change, which re-bases the start to the given position at the
 * current time, raises OnPlaybackChange and marks the element changed. The network carries the raw
 * start values, so peers derive the same position from their own world time. Saves store the
 * wrapped or clamped Position instead.
 */
using System;
using System.IO;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Synchronized playback of a clip: playing or not, speed, looping and the position, which runs with
/// world time while playing. The owner sets ClipLength from its clip.
/// </summary>
public class SyncPlayback : ConflictingSyncElement
{
	private bool isPlaying;

	private bool loop;

	private float speed = 1f;

	/// <summary>
	/// The position at <see cref="startTime"/>; while paused, the position.
	/// </summary>
	private double startPosition;

	private double startTime;

	public event SyncPlaybackEvent OnPlaybackChange;

	public double ClipLength { get; set; }

	/// <summary>
	/// False once a non-looping clip has reached its end, even though isPlaying stays set; Resume
	/// then restarts from zero.
	/// </summary>
	public bool IsPlaying => isPlaying && !IsFinished;

	public bool IsFinished => !loop && ClipLength > 0.0 && RawPosition >= ClipLength;

	private double Now => World.Time.WorldTime;

	/// <summary>
	/// Example: startPosition 2, startTime 10, Now 13 and speed 0.5 give 3.5; a negative speed runs
	/// backwards.
	/// </summary>
	private double RawPosition => isPlaying ? startPosition + (Now - startTime) * speed : startPosition;

	public float Position
	{
		get
		{
			double position = RawPosition;
			// A zero length has no end: the position is only kept from going below zero.
			if (ClipLength <= 0.0)
			{
				return (float)Math.Max(position, 0.0);
			}
			if (loop)
			{
				// With ClipLength 3, a raw 3.5 wraps to 0.5, while a raw -0.5 stays -0.5 after %
				// and is moved to 2.5 below.
				position %= ClipLength;
				if (position < 0.0)
				{
					position += ClipLength;
				}
				return (float)position;
			}
			// Without looping, a raw 3.5 on a length of 3 holds at 3, which is also when
			// IsFinished turns true.
			return (float)Math.Clamp(position, 0.0, ClipLength);
		}
		set
		{
			Change(isPlaying, loop, speed, value);
		}
	}

	public float NormalizedPosition
	{
		get
		{
			return ClipLength > 0.0 ? (float)(Position / ClipLength) : 0f;
		}
		set
		{
			Position = (float)(value * ClipLength);
		}
	}

	/// <summary>
	/// Moves playback to the normalized position unless it is already within the tolerance of it
	/// (normalized too); true when it moved.
	/// </summary>
	public bool TrySetNormalizedPosition(float position, float tolerance)
	{
		// Example: at 0.5 with tolerance 0.01, a target of 0.505 returns false and nothing
		// changes.
		if (MathX.Abs(NormalizedPosition - position) <= tolerance)
		{
			return false;
		}
		NormalizedPosition = position;
		return true;
	}

	public float Speed
	{
		get
		{
			return speed;
		}
		set
		{
			// Passing the current Position re-bases the start, so the position continues from here
			// at the new speed instead of jumping.
			Change(isPlaying, loop, value, Position);
		}
	}

	public bool Loop
	{
		get
		{
			return loop;
		}
		set
		{
			Change(isPlaying, value, speed, Position);
		}
	}

	public void Play()
	{
		Change(playing: true, loop, speed, 0.0);
	}

	public void Pause()
	{
		Change(playing: false, loop, speed, Position);
	}

	public void Resume()
	{
		Change(playing: true, loop, speed, IsFinished ? 0.0 : Position);
	}

	public void Stop()
	{
		Change(playing: false, loop, speed, 0.0);
	}

	private void Change(bool playing, bool loop, float speed, double position)
	{
		// A driven element ignores changes unless its drive allows them, and no event is raised
		// then.
		if (IsDriven && !ActiveLink.IsModificationAllowed)
		{
			return;
		}
		BeginModification();
		try
		{
			isPlaying = playing;
			this.loop = loop;
			this.speed = speed;
			startPosition = position;
			// Restarting the clock at Now on every change keeps RawPosition continuous, because it
			// equals the given position at this moment.
			startTime = World != null ? Now : 0.0;
			InvalidateSyncElement();
		}
		finally
		{
			EndModification();
		}
		OnPlaybackChange?.Invoke(this);
		SyncElementChanged();
	}

	protected override DataTreeNode InternalSave(SaveControl control)
	{
		DataTreeDictionary dictionary = new DataTreeDictionary();
		dictionary.Add("IsPlaying", new DataTreeValue(isPlaying));
		dictionary.Add("Loop", new DataTreeValue(loop));
		dictionary.Add("Speed", new DataTreeValue(speed));
		dictionary.Add("Position", new DataTreeValue((double)Position));
		return dictionary;
	}

	protected override void InternalLoad(DataTreeNode node, LoadControl control)
	{
		DataTreeDictionary dictionary = (DataTreeDictionary)node;
		// Missing keys fall back to stopped, no loop, speed 1 and position 0.
		Change(dictionary.ExtractOrDefault<bool>("IsPlaying"), dictionary.ExtractOrDefault<bool>("Loop"), dictionary.ExtractOrDefault("Speed", 1f), dictionary.ExtractOrDefault<double>("Position"));
	}

	protected override void InternalCopy(ISyncMember source, Action<ISyncMember, ISyncMember> copy)
	{
		SyncPlayback other = (SyncPlayback)source;
		Change(other.isPlaying, other.loop, other.speed, other.Position);
	}

	protected override void InternalEncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		writer.Write(isPlaying);
		writer.Write(loop);
		writer.Write(speed);
		writer.Write(startPosition);
		writer.Write(startTime);
	}

	protected override void InternalDecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		isPlaying = reader.ReadBoolean();
		loop = reader.ReadBoolean();
		speed = reader.ReadSingle();
		startPosition = reader.ReadDouble();
		startTime = reader.ReadDouble();
		OnPlaybackChange?.Invoke(this);
		SyncElementChanged();
	}

	protected override void InternalEncodeDelta(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		// Deltas carry the full state, written in the same order that InternalDecodeFull reads it.
		InternalEncodeFull(writer, outboundMessage);
	}

	protected override void InternalDecodeDelta(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		InternalDecodeFull(reader, inboundMessage);
	}

	protected override void InternalClearDirty()
	{
	}
}
