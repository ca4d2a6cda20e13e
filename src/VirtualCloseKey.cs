/*
 * Hides the virtual keyboard on touch: on attach it binds to the nearest VirtualKeyboard among its
 * parents, and a safe touch press asks that keyboard to hide.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine
{
    [Category(new string[] { "Userspace/Virtual Keyboard" })]
    public class VirtualCloseKey : VirtualKeyBase, IButtonPressReceiver
    {
        public readonly SyncRef<VirtualKeyboard> Keyboard;

        protected override void OnAttach()
        {
            base.OnAttach();
            Keyboard.Target = Slot.GetComponentInParents<VirtualKeyboard>();
        }

        public void Pressed(IButton button, ButtonEventData eventData)
        {
            // Presses from a source that is not a TouchSource flagged SafeTouchSource are ignored,
            // and a missing keyboard makes the press do nothing.
            if (eventData.source is TouchSource touchSource && touchSource.SafeTouchSource)
            {
                Keyboard.Target?.HidePressed();
            }
        }

        public void Pressing(IButton button, ButtonEventData eventData)
        {
        }

        public void Released(IButton button, ButtonEventData eventData)
        {
        }
    }
}
