namespace FenrefenEngine;

/// <summary>
/// Any node of an input binding tree, whatever value it yields. Controllers receive nodes in this
/// form when a binding generator asks them to fill in their part of a shared node.
/// </summary>
public interface IInputNode
{
	/// <summary>
	/// Clears the node's own state (latches, timers, toggles) and that of the nodes it reads.
	/// </summary>
	void ResetNode();
}
