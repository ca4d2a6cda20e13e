using System;

namespace FenrefenEngine;

/// <summary>
/// Clamped slider. InitSlider with a reference value setup sets HasReferenceValue.
/// </summary>
public class DataFeedSlider<T> : DataFeedClampedValueField<T>
{
	public bool HasReferenceValue { get; private set; }

	public Action<IField<T>> SetupReferenceValue { get; private set; }

	public void InitSlider(Action<IField<T>> setupReferenceValue)
	{
		SetupReferenceValue = setupReferenceValue;
		HasReferenceValue = setupReferenceValue != null;
	}
}
