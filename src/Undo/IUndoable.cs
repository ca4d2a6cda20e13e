namespace FenrefenEngine.Undo;

/// <summary>
/// One step the undo manager can take back and bring again.
/// </summary>
public interface IUndoable : IComponent
{
	bool IsPerformed { get; }

	/// <summary>
	/// False when the step changes nothing or its target is gone; such steps are skipped.
	/// </summary>
	bool IsActionValid { get; }

	string Description { get; set; }

	void Undo();

	void Redo();
}
