#nullable enable
namespace FenrefenEngine;

using Elements.Core;

public partial class GaussianSplatTool
{
	/// <summary>
	/// Spans the box from the press point to the tip: centred between the two, its size their
	/// distance along each of the box's own axes.
	/// </summary>
	void UpdateBox()
	{
		var localDragPoint = LocalUserSpace.GlobalPointToLocal(Tip);
		var box = _activeBox.Target!.Slot;
		box.LocalPosition = (_selectionStartPoint + localDragPoint) * 0.5f;
		var extent = box.LocalRotation.Inverted * (localDragPoint - _selectionStartPoint);
		_activeBox.Target.Size.Target.Value = MathX.Abs(extent);
	}
}
