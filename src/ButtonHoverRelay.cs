/*
 * Forwards a button's hover enter, stay and leave calls to three assignable delegates, so another
 * component can react to hover without implementing the receiver interface itself.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
    [Category(new string[] { "Common UI/Events" })]
    public class ButtonHoverRelay : Component, IButtonHoverReceiver
    {
        public readonly SyncDelegate<ButtonEventHandler> OnHoverEnter;

        public readonly SyncDelegate<ButtonEventHandler> OnHoverStay;

        public readonly SyncDelegate<ButtonEventHandler> OnHoverLeave;

        public void HoverEnter(IButton button, ButtonEventData eventData)
        {
            // An unassigned delegate makes the call do nothing, as in the two methods below.
            OnHoverEnter.Target?.Invoke(button, eventData);
        }

        public void HoverLeave(IButton button, ButtonEventData eventData)
        {
            OnHoverLeave.Target?.Invoke(button, eventData);
        }

        public void HoverStay(IButton button, ButtonEventData eventData)
        {
            OnHoverStay.Target?.Invoke(button, eventData);
        }
    }
}
