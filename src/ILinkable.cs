/*
 * Element that can be linked directly or can inherit a link, with ActiveLink, DirectLink and
 * InheritedLink exposing each of these.
 */
using System.Collections.Generic;

namespace FenrefenEngine;

public interface ILinkable : IWorldElement
{
	bool IsLinked { get; }

	bool IsDriven { get; }

	bool IsHooked { get; }

	ILinkRef ActiveLink { get; }

	ILinkRef DirectLink { get; }

	ILinkRef InheritedLink { get; }

	IEnumerable<ILinkable> LinkableChildren { get; }

	void Link(ILinkRef link);

	/// <summary>
	/// Inherited links have their own link and release methods, kept separate from those for direct
	/// links.
	/// </summary>
	void InheritLink(ILinkRef link);

	void ReleaseLink(ILinkRef link);

	void ReleaseInheritedLink(ILinkRef link);
}
