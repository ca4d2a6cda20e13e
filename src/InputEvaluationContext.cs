namespace FenrefenEngine;

/// <summary>
/// What a binding's node tree is evaluated for: the group and action being evaluated, the binding
/// that holds the tree, and whether the device properties read should be registered as blocks.
/// </summary>
public readonly struct InputEvaluationContext
{
	public readonly InputGroup group;

	public readonly InputBinding binding;

	public readonly InputAction action;

	/// <summary>
	/// Properties read are registered with the block manager, so groups evaluated later don't see
	/// them (when the group blocks).
	/// </summary>
	public readonly bool ShouldRegisterBlocks;

	/// <summary>
	/// Registered properties are also blocked for the lower binding priorities of the same group.
	/// </summary>
	public readonly bool ShouldRegisterGroupBlocks;

	public InputEvaluationContext(InputGroup group, InputBinding binding, InputAction action, bool registerBlocks, bool registerGroupBlocks)
	{
		this.group = group;
		this.binding = binding;
		this.action = action;
		ShouldRegisterBlocks = registerBlocks && (action?.RegisterBlocks ?? true);
		ShouldRegisterGroupBlocks = registerGroupBlocks;
	}

	/// <summary>
	/// The same context with registration off: the nodes read under it claim nothing.
	/// </summary>
	public InputEvaluationContext NoBlocks()
	{
		return new InputEvaluationContext(group, binding, action, registerBlocks: false, registerGroupBlocks: false);
	}
}
