/*
 * Base for virtual keys that stops the Button on the same slot from clearing focus when pressed.
 * The setting is applied on attach and, for data saved below type version 1, after loading.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
    public abstract class VirtualKeyBase : Component
    {
        public override int Version => 1;

        private void FixButton()
        {
            Button button = Slot.GetComponent<Button>();
            if (button != null)
            {
                button.ClearFocusOnPress.Value = false;
            }
        }

        protected override void OnAttach()
        {
            base.OnAttach();
            FixButton();
        }

        protected override void OnLoading(DataTreeNode? node, LoadControl control)
        {
            base.OnLoading(node, control);
            // Deferred through OnLoaded so the Button is changed once loading finishes; data
            // already at version 1 skips it.
            if (control.GetTypeVersion(GetType()) < 1)
            {
                control.OnLoaded(this, FixButton);
            }
        }
    }
}
