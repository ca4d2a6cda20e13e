using System;
using System.IO;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public struct CurveKey<T> : IEquatable<CurveKey<T>> where T : IEquatable<T>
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
	/// The key's left tangent
	/// </summary>
	public T leftTangent;

	/// <summary>
	/// The key's right tangent
	/// </summary>
	public T rightTangent;

	/// <summary>
	/// Constructs new key with linear tangents
	/// </summary>
	/// <param name="time"></param>
	/// <param name="value"></param>
	public CurveKey(float time, T value)
	{
		this.time = time;
		this.value = value;
		leftTangent = Coder<T>.Sub(value, value);
		rightTangent = Coder<T>.Sub(value, value);
	}

	/// <summary>
	/// Constructs new key with specified tangents
	/// </summary>
	/// <param name="time"></param>
	/// <param name="value"></param>
	/// <param name="left"></param>
	/// <param name="right"></param>
	public CurveKey(float time, T value, T left, T right)
	{
		this.time = time;
		this.value = value;
		leftTangent = left;
		rightTangent = right;
	}

	/// <summary>
	/// Compares this key with other
	/// </summary>
	/// <param name="other"></param>
	/// <returns></returns>
	public bool Equals(CurveKey<T> other)
	{
		// Keys are equal only when time, value and both tangents all match.
		return time == other.time && value.Equals(other.value) && leftTangent.Equals(other.leftTangent) && rightTangent.Equals(other.rightTangent);
	}
}

/// <summary>
/// Class for sync'ing hermite curves of custom value type in components,
/// its an array of <see cref="T:FenrefenEngine.CurveKey`1" />.
/// </summary>
/// <typeparam name="T">The animated value Type</typeparam>
public class SyncCurve<T> : SyncKeys<T, CurveKey<T>> where T : IEquatable<T>
{
	protected override float KeyTime(int index)
	{
		return this[index].time;
	}

	protected virtual T TangentPoint(int index, float time)
	{
		float deltaT = MathX.Abs(this[index].time - time);
		// Before the key the left tangent is used and at or after it the right one. The point is
		// the key value plus the tangent scaled by the distance in time, e.g. value 2, tangent 3,
		// one half second away gives 3.5.
		T tangent = ((!(time < this[index].time)) ? this[index].rightTangent : this[index].leftTangent);
		return Coder<T>.Add(this[index].value, Coder<T>.Scale(tangent, deltaT));
	}

	protected override T Interpolate(int index, float time)
	{
		float kt = this[index].time;
		// Past the last key, or at or before this key's time, only this key's tangent line is
		// used, so the curve keeps going straight beyond its ends.
		if (index == Count - 1 || time <= kt)
		{
			return TangentPoint(index, time);
		}
		float knt = this[index + 1].time;
		float delta = MathX.InverseLerp(kt, knt, time);
		// Both keys extend their own tangent line to the sample time, and the two points are
		// blended by how far the time lies between the keys. At time 1.5 between keys at 1 and 2
		// the blend factor is 0.5.
		return Coder<T>.Lerp(TangentPoint(index, time), TangentPoint(index + 1, time), delta);
	}

	/// <summary>
	/// Inserts a key with linearly interpolated tangents
	/// </summary>
	/// <param name="time"></param>
	/// <param name="value"></param>
	/// <returns>Index at which the key was inserted</returns>
	public int InsertKey(float time, T value)
	{
		int point = InsertionPoint(time);
		InternalInsert(new CurveKey<T>(time, value), point);
		// The tangents are set only after the insert, because they read the neighbouring keys at
		// point minus one and point plus one.
		SetLeftTangentLinear(point);
		SetRightTangentLinear(point);
		return point;
	}

	/// <summary>
	/// Inserts key with specified tangents
	/// </summary>
	/// <param name="time"></param>
	/// <param name="value"></param>
	/// <param name="leftTangent"></param>
	/// <param name="rightTangent"></param>
	/// <returns></returns>
	public int InsertKey(float time, T value, T leftTangent, T rightTangent)
	{
		int point = InsertionPoint(time);
		InternalInsert(new CurveKey<T>(time, value, leftTangent, rightTangent), point);
		return point;
	}

	/// <summary>
	/// Sets the key's left tangent to interpolate linearly
	/// </summary>
	/// <param name="index"></param>
	public void SetLeftTangentLinear(int index)
	{
		// The first key has no left neighbour, so its tangent stays unchanged.
		if (index == 0)
		{
			return;
		}
		CurveKey<T> key = this[index];
		CurveKey<T> lkey = this[index - 1];
		// The tangent is a slope per unit of time pointing toward the left neighbour. Keys at
		// times 1 and 2 with values 4 and 6 give (4 - 6) / 1 = -2 here. Two keys at the same time
		// divide by zero.
		key.leftTangent = Coder<T>.Scale(Coder<T>.Sub(lkey.value, key.value), 1f / (key.time - lkey.time));
		SetElement(index, key);
	}

	/// <summary>
	/// Sets the keys right tangent to interpolate linearly
	/// </summary>
	/// <param name="index"></param>
	public void SetRightTangentLinear(int index)
	{
		// The last key has no right neighbour, so its tangent stays unchanged.
		if (index == Count - 1)
		{
			return;
		}
		CurveKey<T> key = this[index];
		CurveKey<T> rkey = this[index + 1];
		key.rightTangent = Coder<T>.Scale(Coder<T>.Sub(rkey.value, key.value), 1f / (rkey.time - key.time));
		SetElement(index, key);
	}

	/// <summary>
	/// The field order here must match DecodeElement, which reads back time, value, left tangent
	/// and right tangent.
	/// </summary>
	protected override void EncodeElement(CurveKey<T> keyframe, BinaryWriter writer)
	{
		writer.Write(keyframe.time);
		Coder<T>.Encode(keyframe.value, writer);
		Coder<T>.Encode(keyframe.leftTangent, writer);
		Coder<T>.Encode(keyframe.rightTangent, writer);
	}

	protected override CurveKey<T> DecodeElement(BinaryReader reader)
	{
		float time = reader.ReadSingle();
		T value = Coder<T>.Decode(reader);
		T leftTangent = Coder<T>.Decode(reader);
		T rightTangent = Coder<T>.Decode(reader);
		return new CurveKey<T>(time, value, leftTangent, rightTangent);
	}

	protected override DataTreeNode SaveElement(CurveKey<T> keyframe, SaveControl saveControl)
	{
		DataTreeDictionary node = new DataTreeDictionary();
		node.Add("Time", keyframe.time.Save());
		node.Add("Value", Coder<T>.Save(keyframe.value));
		node.Add("LeftTangent", Coder<T>.Save(keyframe.leftTangent));
		node.Add("RightTangent", Coder<T>.Save(keyframe.rightTangent));
		return node;
	}

	protected override CurveKey<T> LoadElement(DataTreeNode node, LoadControl loadControl)
	{
		// The node must be a dictionary, or the cast throws. A missing Time key throws from
		// ExtractOrThrow.
		DataTreeDictionary nodeDict = (DataTreeDictionary)node;
		float time = nodeDict.ExtractOrThrow<float>("Time");
		T value = Coder<T>.Load(nodeDict["Value"]);
		T leftTangent = Coder<T>.Load(nodeDict["LeftTangent"]);
		T rightTangent = Coder<T>.Load(nodeDict["RightTangent"]);
		return new CurveKey<T>(time, value, leftTangent, rightTangent);
	}
}
