/*
 * Mirrors a Touch-style controller's buttons, touch sensors, grip, joystick and trigger as
 * references to value streams, plus its model as a plain synced value. Setup reads the controller
 * once and binds each reference to the stream that its input provides for this world. The model is
 * copied as a value at that moment rather than streamed. GetSyncMember exposes the base proxy's
 * members first, then these in declaration order.
 */
using System;
using Elements.Core;
using BepuUtilities.Memory;
using Renderite.Shared;
using System.Runtime.CompilerServices;
using Elements.Assets;
using SkyFrost.Base;

namespace FenrefenEngine
{
    public class TouchControllerProxy : ControllerProxy<TouchController>
    {
        /// <summary>
        /// Set only in Setup, so it holds the model reported when Setup last ran.
        /// </summary>
        public Sync<TouchControllerModel> Model;

        public SyncRef<ValueStream<bool>> Start;

        public SyncRef<ValueStream<bool>> ButtonYB;

        public SyncRef<ValueStream<bool>> ButtonXA;

        public SyncRef<ValueStream<bool>> ButtonYB_Touch;

        public SyncRef<ValueStream<bool>> ButtonXA_Touch;

        public SyncRef<ValueStream<bool>> ThumbRestTouch;

        /// <summary>
        /// Grip and Trigger are float streams kept apart from the GripClick and TriggerClick
        /// booleans, so the analog level and the click are read from different references.
        /// </summary>
        public SyncRef<ValueStream<float>> Grip;

        public SyncRef<ValueStream<bool>> GripClick;

        public SyncRef<ValueStream<float2>> Joystick;

        public SyncRef<ValueStream<bool>> JoystickTouch;

        public SyncRef<ValueStream<bool>> JoystickClick;

        public SyncRef<ValueStream<float>> Trigger;

        public SyncRef<ValueStream<bool>> TriggerTouch;

        public SyncRef<ValueStream<bool>> TriggerClick;

        /// <summary>
        /// A null controller sets Model to Unknown and clears every stream reference, since each ?.
        /// chain yields null.
        /// </summary>
        protected override void Setup(TouchController controller)
        {
            Model.Value= controller?.TouchModel ?? TouchControllerModel.Unknown;
            Start.Target = controller?.Start.GetStream(this.World);
            ButtonYB.Target = controller?.ButtonYB.GetStream(this.World);
            ButtonXA.Target = controller?.ButtonXA.GetStream(this.World);
            ButtonYB_Touch.Target = controller?.ButtonYB_Touch.GetStream(this.World);
            ButtonXA_Touch.Target = controller?.ButtonXA_Touch.GetStream(this.World);
            ThumbRestTouch.Target = controller?.ThumbRestTouch.GetStream(this.World);
            Grip.Target = controller?.Grip.GetStream(this.World);
            GripClick.Target = controller?.GripClick.GetStream(this.World);
            Joystick.Target = controller?.Joystick.GetStream(this.World);
            JoystickTouch.Target = controller?.JoystickTouch.GetStream(this.World);
            JoystickClick.Target = controller?.JoystickClick.GetStream(this.World);
            Trigger.Target = controller?.Trigger.GetStream(this.World);
            TriggerTouch.Target = controller?.TriggerTouch.GetStream(this.World);
            TriggerClick.Target = controller?.TriggerClick.GetStream(this.World);
        }

        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            Model = new Sync<TouchControllerModel>();
            Start = new SyncRef<ValueStream<bool>>();
            ButtonYB = new SyncRef<ValueStream<bool>>();
            ButtonXA = new SyncRef<ValueStream<bool>>();
            ButtonYB_Touch = new SyncRef<ValueStream<bool>>();
            ButtonXA_Touch = new SyncRef<ValueStream<bool>>();
            ThumbRestTouch = new SyncRef<ValueStream<bool>>();
            Grip = new SyncRef<ValueStream<float>>();
            GripClick = new SyncRef<ValueStream<bool>>();
            Joystick = new SyncRef<ValueStream<float2>>();
            JoystickTouch = new SyncRef<ValueStream<bool>>();
            JoystickClick = new SyncRef<ValueStream<bool>>();
            Trigger = new SyncRef<ValueStream<float>>();
            TriggerTouch = new SyncRef<ValueStream<bool>>();
            TriggerClick = new SyncRef<ValueStream<bool>>();
        }

        /// <summary>
        /// Indices 0 to 7 come from the base proxy, Model sits at 8 ahead of the streams, and any
        /// other index throws.
        /// </summary>
        public override ISyncMember GetSyncMember(int index) => index switch
        {
            0 => persistent,
            1 => updateOrder,
            2 => EnabledField,
            3 => ControllerType,
            4 => Side,
            5 => IsControllerActive,
            6 => BatteryLevel,
            7 => BatteryCharging,
            8 => Model,
            9 => Start,
            10 => ButtonYB,
            11 => ButtonXA,
            12 => ButtonYB_Touch,
            13 => ButtonXA_Touch,
            14 => ThumbRestTouch,
            15 => Grip,
            16 => GripClick,
            17 => Joystick,
            18 => JoystickTouch,
            19 => JoystickClick,
            20 => Trigger,
            21 => TriggerTouch,
            22 => TriggerClick,
            _ => throw new ArgumentOutOfRangeException()
        };

        /// <summary>
        /// Static factory returning a new proxy; its references are bound only once Setup runs.
        /// </summary>
        public static TouchControllerProxy __New()
        {
            return new TouchControllerProxy();
        }
    }
}
