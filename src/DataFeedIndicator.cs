/*
 * A read-only label that also shows a typed value, with an optional format string.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public class DataFeedIndicator<T> : DataFeedLabel
{
	public string Format { get; private set; }

	public Action<IField<T>> SetupValue { get; private set; }

	/// <summary>
	/// A format left out is stored as null.
	/// </summary>
	public void InitSetupValue(Action<IField<T>> setup, string format = null)
	{
		SetupValue = setup;
		Format = format;
	}
}
