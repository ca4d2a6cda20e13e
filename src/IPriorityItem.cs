/*
 * Item that exposes a Priority value, typed as Priority rather than as an integer.
 */
namespace FenrefenEngine;

public interface IPriorityItem
{
	Priority Priority { get; }
}
