/*
 * A feed item for a category that a user can enter, with an optional subpath to use in place of
 * the usual one.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public class DataFeedCategory : DataFeedItem
{
	public IReadOnlyList<string> OverrideSubpath { get; private set; }

	public DataFeedCategory()
	{
	}

	public DataFeedCategory(string key, IReadOnlyList<string> path, IReadOnlyList<string> groupingParameters, LocaleString label)
	{
		InitBase(key, path, groupingParameters, label);
	}

	/// <summary>
	/// Called with no arguments, this stores an empty array rather than null.
	/// </summary>
	public void SetOverrideSubpath(params string[] subpath)
	{
		OverrideSubpath = subpath;
	}
}
