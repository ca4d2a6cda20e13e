using Elements.Data;

namespace FenrefenEngine;

/// <summary>
/// OldTypeName links FenrefenEngine.IBrushTipEventReceiver to this interface. Removing it drops
/// that link.
/// </summary>
[OldTypeName("FenrefenEngine.IBrushTipEventReceiver", null)]
public interface IBrushEventReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	/// <summary>
	/// The parameters are named tip but are typed BrushTool.
	/// </summary>
	void OnBeginStrokeGroup(BrushTool tip);

	void OnEndStrokeGroup(BrushTool tip);

	void OnBeginStroke(BrushTool tip);

	void OnEndStroke(BrushTool tip);

	void OnAddNewPoint(BrushTool tip);

	void OnUpdatePoint(BrushTool tip);
}
