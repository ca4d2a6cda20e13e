/*
 * Attribute carrying a path prefix that Hyperlink.AttachForWikiPage inserts before a type's bare
 * name in its wiki URL.
 */
using System;

namespace FenrefenEngine;

public class WikiPrefixAttribute : Attribute
{
	public string Prefix { get; init; }

	public WikiPrefixAttribute(string prefix)
	{
		Prefix = prefix;
	}
}
