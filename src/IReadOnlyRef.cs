/*
 * Sync reference with a settable Writeable flag.
 */
namespace FenrefenEngine;

public interface IReadOnlyRef : ISyncRef, ISyncMember, IChangeable, IWorldElement, ILinkable, IInitializable
{
	bool Writeable { get; set; }
}
