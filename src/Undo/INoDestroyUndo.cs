namespace FenrefenEngine.Undo;

/// <summary>
/// Marks a slot whose destruction is never recorded for undo.
/// </summary>
public interface INoDestroyUndo
{
}
