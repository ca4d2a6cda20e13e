using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class Mouse
{
	/// <summary>
	/// Takes the mouse state the renderer read this frame: buttons, positions, movement and scroll,
	/// then moves the mouse's pointer.
	/// </summary>
	public void UpdateState(MouseState state, float deltaTime)
	{
		LeftButton.UpdateState(state.leftButtonState);
		RightButton.UpdateState(state.rightButtonState);
		MiddleButton.UpdateState(state.middleButtonState);
		MouseButton4.UpdateState(state.button4State);
		MouseButton5.UpdateState(state.button5State);
		DesktopPosition.UpdateValue(in state.desktopPosition, deltaTime);
		WindowPosition.UpdateValue(in state.windowPosition, deltaTime);
		DirectDelta.UpdateValue(in state.directDelta, deltaTime);
		ScrollWheelDelta.UpdateValue(in state.scrollWheelDelta, deltaTime);
		NormalizedScrollWheelDelta.UpdateValue(state.scrollWheelDelta.Clamp(-1f, 1f), deltaTime);
		UpdatePointer(deltaTime);
	}
}
