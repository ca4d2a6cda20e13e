using System;
using System.Collections.Generic;
using System.IO;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public struct LinearKey<T> : IEquatable<LinearKey<T>> where T : IEquatable<T>
{
	/// <summary>
	/// The key's time
	/// </summary>
	public float time;

	/// <summary>
	/// The key's value
	/// </summary>
	public T value;

	/// <summary>
	/// Constructs a linear key
	/// </summary>
	/// <param name="time"></param>
	/// <param name="value"></param>
	public LinearKey(float time, T value)
	{
		this.time = time;
		this.value = value;
	}

	/// <summary>
	/// Compares with other key
	/// </summary>
	/// <param name="other"></param>
	/// <returns></returns>
	public bool Equals(LinearKey<T> other)
	{
		if (time == other.time)
		{
			return value.Equals(other.value);
		}
		return false;
	}
}

/// <summary>
/// Class for sync'ing linearly interpolated keyframe animatation of custom type in components.
/// Its an array of <see cref="T:FenrefenEngine.LinearKey`1" />.
/// </summary>
/// <typeparam name="T">Animated value Type</typeparam>
public class SyncLinear<T> : SyncKeys<T, LinearKey<T>> where T : IEquatable<T>
{
	protected override float KeyTime(int index)
	{
		return this[index].time;
	}

	protected override T Interpolate(int index, float time)
	{
		LinearKey<T> key = this[index];
		if (index == Count - 1 || time <= key.time)
		{
			// Past the last key, or before the first, the value holds flat at the nearest key.
			return key.value;
		}
		LinearKey<T> nkey = this[index + 1];
		float delta = MathX.InverseLerp(key.time, nkey.time, time);
		// With keys at 0 with value 10 and at 2 with value 20, a time of 0.5 gives a factor of
		// 0.25 and a value of 12.5.
		return Coder<T>.Lerp(key.value, nkey.value, delta);
	}

	/// <summary>
	/// Processes every key's value with a specified function
	/// </summary>
	/// <param name="processFunction"></param>
	public void ProcessKeyValues(Func<T, T> processFunction)
	{
		for (int i = 0; i < Count; i++)
		{
			// Each element is a struct copy, so it is written back with SetElement to take effect.
			LinearKey<T> element = GetElement(i);
			element.value = processFunction(element.value);
			SetElement(i, element);
		}
	}

	/// <summary>
	/// Inserts a key with specific time and value
	/// </summary>
	/// <param name="time"></param>
	/// <param name="value"></param>
	/// <returns></returns>
	public int InsertKey(float time, T value)
	{
		int point = InsertionPoint(time);
		InternalInsert(new LinearKey<T>(time, value), point);
		return point;
	}

	/// <summary>
	/// The field order here must match DecodeElement, which reads back time and then value.
	/// </summary>
	protected override void EncodeElement(LinearKey<T> keyframe, BinaryWriter writer)
	{
		writer.Write(keyframe.time);
		Coder<T>.Encode(keyframe.value, writer);
	}

	protected override LinearKey<T> DecodeElement(BinaryReader reader)
	{
		float time = reader.ReadSingle();
		T value = Coder<T>.Decode(reader);
		return new LinearKey<T>(time, value);
	}

	protected override DataTreeNode SaveElement(LinearKey<T> keyframe, SaveControl saveControl)
	{
		DataTreeDictionary node = new DataTreeDictionary();
		node.Add("Time", keyframe.time.Save());
		node.Add("Value", Coder<T>.Save(keyframe.value));
		return node;
	}

	protected override LinearKey<T> LoadElement(DataTreeNode node, LoadControl loadControl)
	{
		// The node must be a dictionary, or the cast throws. A missing Time key throws from
		// ExtractOrThrow.
		DataTreeDictionary nodeDict = (DataTreeDictionary)node;
		float time = nodeDict.ExtractOrThrow<float>("Time");
		T value = Coder<T>.Load(nodeDict["Value"]);
		return new LinearKey<T>(time, value);
	}

	/// <summary>
	/// Reverses keyframes
	/// </summary>
	public void Reverse()
	{
		// The duration is read before Clear, because it is the last key's time. A key at t is
		// mirrored to dur - t, so with dur 4 the key at 1 moves to 3.
		float dur = Duration;
		// The keys are copied out first, because Clear empties the array that is being iterated.
		List<LinearKey<T>> list = new List<LinearKey<T>>();
		foreach (LinearKey<T> key in this)
		{
			list.Add(key);
		}
		Clear();
		// The loop walks backwards so that the mirrored times go in ascending order, and every
		// insert then lands at the end.
		for (int i = list.Count - 1; i >= 0; i--)
		{
			InsertKey(dur - list[i].time, list[i].value);
		}
	}
}
