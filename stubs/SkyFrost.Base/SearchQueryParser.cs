// Stand-in for the cloud client library (SkyFrost.Base): splitting a search phrase into terms.
using System.Collections.Generic;
using System.Text;

namespace SkyFrost.Base;

/// <summary>
/// A search phrase is a list of terms separated by spaces; a term in double quotes may hold
/// spaces. A "+" before a term makes it required, a "-" excludes it, and any other term is
/// optional. Terms are lowercased.
/// </summary>
public static class SearchQueryParser
{
	public static void Parse(string query, List<string> optionalTerms, List<string> requiredTerms, List<string> excludedTerms)
	{
		if (string.IsNullOrWhiteSpace(query))
		{
			return;
		}
		var term = new StringBuilder();
		List<string> target = optionalTerms;
		bool quoted = false;
		bool termStarted = false;
		void Flush()
		{
			if (term.Length > 0)
			{
				target.Add(term.ToString().ToLowerInvariant());
			}
			term.Clear();
			target = optionalTerms;
			termStarted = false;
		}
		foreach (char c in query)
		{
			if (c == '"')
			{
				if (quoted)
				{
					quoted = false;
					Flush();
				}
				else
				{
					quoted = true;
					termStarted = true;
				}
				continue;
			}
			if (quoted)
			{
				term.Append(c);
				continue;
			}
			if (char.IsWhiteSpace(c))
			{
				Flush();
				continue;
			}
			if (!termStarted && (c == '+' || c == '-'))
			{
				target = c == '+' ? requiredTerms : excludedTerms;
				termStarted = true;
				continue;
			}
			termStarted = true;
			term.Append(c);
		}
		Flush();
	}
}
