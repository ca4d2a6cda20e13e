/*
 * A value field with a lower and an upper bound, where each bound is supplied by a callback that
 * writes it into a given field.
 */
using System;

namespace FenrefenEngine;

public class DataFeedClampedValueField<T> : DataFeedValueField<T>
{
	public Action<IField<T>> SetupMin { get; private set; }

	public Action<IField<T>> SetupMax { get; private set; }

	public void InitSetup(Action<IField<T>> value, Action<IField<T>> min, Action<IField<T>> max)
	{
		InitSetupValue(value);
		SetupMin = min;
		SetupMax = max;
	}

	/// <summary>
	/// Captures min and max in closures, so each setup call writes the same fixed bound.
	/// </summary>
	public void InitSetup(Action<IField<T>> value, T min, T max)
	{
		InitSetupValue(value);
		SetupMin = delegate(IField<T> f)
		{
			f.Value = min;
		};
		SetupMax = delegate(IField<T> f)
		{
			f.Value = max;
		};
	}
}
