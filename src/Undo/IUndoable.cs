namespace FenrefenEngine.Undo;

/// <summary>
/// One step of a user's undo history: it can be reverted and applied again.
/// </summary>
public interface IUndoable : IComponent
{
	/// <summary>
	/// False once the step can no longer act, for example when its target is gone.
	/// </summary>
	bool IsActionValid { get; }

	/// <summary>
	/// True while the change is applied (after Redo), false after Undo.
	/// </summary>
	bool IsPerformed { get; }

	string Description { get; set; }

	void Undo();

	void Redo();
}
