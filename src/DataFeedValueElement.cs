/*
 * Base for items with one typed value. It stores the setup callbacks for the value and for its
 * formatting string.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public abstract class DataFeedValueElement<T> : DataFeedItem
{
	public Action<IField<T>> SetupValue { get; private set; }

	public Action<IField<string>> SetupFormatting { get; private set; }

	public void InitSetupValue(Action<IField<T>> setup)
	{
		SetupValue = setup;
	}

	/// <summary>
	/// Both InitFormatting overloads set the same property, so the last call wins.
	/// </summary>
	public void InitFormatting(string formatting)
	{
		SetupFormatting = delegate(IField<string> f)
		{
			f.Value = formatting;
		};
	}

	public void InitFormatting(Action<IField<string>> setupFormatting)
	{
		SetupFormatting = setupFormatting;
	}
}
