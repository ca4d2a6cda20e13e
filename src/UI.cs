/*
 * Button press receivers that turn button events into actions. They invoke synced delegates,
 * optionally passing a synced value, destroy a target or its object root, or send a tagged dynamic
 * impulse for each event. The classes share no state, and none of them reads the button or event
 * data passed in.
 */
using System;
using Elements.Core;
using FenrefenEngine.ProtoFlux;

namespace FenrefenEngine
{
    [Category(new string[] { "Common UI/Button Interactions" })]
    public class ButtonActionTrigger : Component, IButtonPressReceiver
    {
        public readonly SyncDelegate<Action> OnPressed;
        public readonly SyncDelegate<Action> OnPressing;
        public readonly SyncDelegate<Action> OnReleased;

        public void Pressed(IButton button, ButtonEventData eventData)
        {
            OnPressed.Target?.Invoke();
        }

        public void Pressing(IButton button, ButtonEventData eventData)
        {
            OnPressing.Target?.Invoke();
        }

        public void Released(IButton button, ButtonEventData eventData)
        {
            OnReleased.Target?.Invoke();
        }
    }

    [Category(new string[] { "Common UI/Button Interactions" })]
    public class ButtonValueActionTrigger<T> : Component, IButtonPressReceiver
    {
        public readonly SyncDelegate<Action<T>> OnPressed;
        public readonly SyncDelegate<Action<T>> OnPressing;
        public readonly SyncDelegate<Action<T>> OnReleased;

        public readonly Sync<T> Value;

        // T is valid only when Coder<T>.IsEnginePrimitive is true for it.
        public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

        public void Pressed(IButton button, ButtonEventData eventData)
        {
            OnPressed.Target?.Invoke(Value.Value);
        }

        public void Pressing(IButton button, ButtonEventData eventData)
        {
            OnPressing.Target?.Invoke(Value.Value);
        }

        public void Released(IButton button, ButtonEventData eventData)
        {
            OnReleased.Target?.Invoke(Value.Value);
        }
    }

    [Category(new string[] { "Common UI/Button Interactions" })]
    public class ButtonDestroy : Component, IButtonPressReceiver
    {
        public readonly SyncRef<IDestroyable> Target;
        public readonly Sync<bool> FindObjectRoot;

        public void Pressed(IButton button, ButtonEventData eventData)
        {
            // With no target set, nothing is destroyed.
            if (Target.Target is null) return;

            // With FindObjectRoot set, the object root of the target's nearest parent slot is
            // destroyed instead of the target itself. If no slot or root is found, nothing
            // happens.
            if (FindObjectRoot.Value)
            {
                var targetSlot = Target.Target.FindNearestParent<Slot>();
                if (targetSlot is null) return;
                targetSlot.GetObjectRoot()?.Destroy();
            }
            else
            {
                Target.Target.Destroy();
            }
        }

        public void Pressing(IButton button, ButtonEventData eventData)
        {
        }

        public void Released(IButton button, ButtonEventData eventData)
        {
        }
    }

    [Category(new string[] { "Common UI/Button Interactions" })]
    public class ButtonDynamicImpulseTrigger : Component, IButtonPressReceiver, IButtonHoverReceiver
    {
        public readonly SyncRef<Slot> Target;

        public readonly Sync<bool> ExcludeDisabled;

        public readonly Sync<string> PressedTag;
        public readonly Sync<string> PressingTag;
        public readonly Sync<string> ReleasedTag;

        public readonly Sync<string> HoverEnterTag;
        public readonly Sync<string> HoverStayTag;
        public readonly Sync<string> HoverLeaveTag;

        protected override void OnAwake()
        {
            base.OnAwake();

            // Disabled receivers are excluded by default.
            ExcludeDisabled.Value = true;
        }

        private void Send(string tag)
        {
            // Null, empty or whitespace tags are skipped, so leaving a tag blank turns off that
            // event.
            if (string.IsNullOrWhiteSpace(tag)) return;
            // With no target set, the impulse starts from the world's root slot.
            var slot = Target.Target ?? World.RootSlot;
            ProtoFluxHelper.DynamicImpulseHandler.TriggerDynamicImpulse(slot, tag, ExcludeDisabled.Value, null);
        }

        public void HoverEnter(IButton button, ButtonEventData eventData)
        {
            Send(HoverEnterTag);
        }

        public void HoverLeave(IButton button, ButtonEventData eventData)
        {
            Send(HoverLeaveTag);
        }

        public void HoverStay(IButton button, ButtonEventData eventData)
        {
            Send(HoverStayTag);
        }

        public void Pressed(IButton button, ButtonEventData eventData)
        {
            Send(PressedTag);
        }

        public void Pressing(IButton button, ButtonEventData eventData)
        {
            Send(PressingTag);
        }

        public void Released(IButton button, ButtonEventData eventData)
        {
            Send(ReleasedTag);
        }
    }
}
