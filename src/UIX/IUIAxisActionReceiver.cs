/*
 * Interface with one method that takes a source, an axis value and interaction data, and returns a
 * bool.
 */
using Elements.Core;

namespace FenrefenEngine.UIX
{
	public interface IUIAxisActionReceiver
	{
		bool ProcessAxis(Component source, float2 axis, Canvas.InteractionData eventData);
	}
}
