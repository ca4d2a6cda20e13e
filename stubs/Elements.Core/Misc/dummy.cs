// Replacement for Elements.Core: dummy, the empty value for generic slots that carry nothing
// (a TaskCompletionSource with no result, render managers with no per-update data).
namespace Elements.Core
{
	public struct dummy
	{
	}
}
