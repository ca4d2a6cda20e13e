/*
 * A plain feed item with text only.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public class DataFeedLabel : DataFeedItem
{
	public DataFeedLabel()
	{
	}

	/// <summary>
	/// Sets only the key, path, grouping and label through InitBase.
	/// </summary>
	public DataFeedLabel(string key, IReadOnlyList<string> path, IReadOnlyList<string> groupingParameters, LocaleString label)
	{
		InitBase(key, path, groupingParameters, label);
	}
}
