// Replacement for ProtoFlux.Nodes.Core: the settings the host gives the node library, how values
// are turned into text and which culture text nodes use.
using System.Globalization;

namespace ProtoFlux.Nodes.Core;

/// <summary>Wraps a value so that its ToString gives the host's text for it.</summary>
public interface IToStringWrapper
{
	object WrapToString<T>(T value);
}

public interface ICultureProvider
{
	CultureInfo GetActiveCulture { get; }
}

public static class Configuration
{
	public static IToStringWrapper ToStringWrapper { get; set; }

	public static ICultureProvider ActiveCultureProvider { get; set; }
}
