/*
 * Mirrors a Windows Mixed Reality controller's grip, app button, joystick, trigger and touchpad as
 * references to value streams. Setup binds each reference to the stream that its controller input
 * supplies for this world. GetSyncMember exposes them after the base proxy's members. Unlike the
 * Vive proxy, it carries both a joystick and a touchpad.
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
    public class WindowsMRControllerProxy : ControllerProxy<WindowsMRController>
    {
        public SyncRef<ValueStream<bool>> Grip;

        public SyncRef<ValueStream<bool>> App;

        /// <summary>
        /// Joystick and Touchpad are separate float2 streams, and each has its own boolean click
        /// stream.
        /// </summary>
        public SyncRef<ValueStream<float2>> Joystick;

        public SyncRef<ValueStream<bool>> JoystickClick;

        public SyncRef<ValueStream<float>> Trigger;

        public SyncRef<ValueStream<bool>> TriggerHair;

        public SyncRef<ValueStream<bool>> TriggerClick;

        public SyncRef<ValueStream<float2>> Touchpad;

        public SyncRef<ValueStream<bool>> TouchpadTouch;

        public SyncRef<ValueStream<bool>> TouchpadClick;

        /// <summary>
        /// A null controller clears all ten references, since each ?. chain yields null.
        /// </summary>
        protected override void Setup(WindowsMRController controller)
        {
            Grip.Target = controller?.Grip.GetStream(this.World);
            App.Target = controller?.App.GetStream(this.World);
            Joystick.Target = controller?.Joystick.GetStream(this.World);
            JoystickClick.Target = controller?.JoystickClick.GetStream(this.World);
            Trigger.Target = controller?.Trigger.GetStream(this.World);
            TriggerHair.Target = controller?.TriggerHair.GetStream(this.World);
            TriggerClick.Target = controller?.TriggerClick.GetStream(this.World);
            Touchpad.Target = controller?.Touchpad.GetStream(this.World);
            TouchpadTouch.Target = controller?.TouchpadTouch.GetStream(this.World);
            TouchpadClick.Target = controller?.TouchpadClick.GetStream(this.World);
        }

        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            Grip = new SyncRef<ValueStream<bool>>();
            App = new SyncRef<ValueStream<bool>>();
            Joystick = new SyncRef<ValueStream<float2>>();
            JoystickClick = new SyncRef<ValueStream<bool>>();
            Trigger = new SyncRef<ValueStream<float>>();
            TriggerHair = new SyncRef<ValueStream<bool>>();
            TriggerClick = new SyncRef<ValueStream<bool>>();
            Touchpad = new SyncRef<ValueStream<float2>>();
            TouchpadTouch = new SyncRef<ValueStream<bool>>();
            TouchpadClick = new SyncRef<ValueStream<bool>>();
        }

        /// <summary>
        /// Base members occupy indices 0 to 7 and these references 8 to 17 in declaration order;
        /// any other index throws.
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
            8 => Grip,
            9 => App,
            10 => Joystick,
            11 => JoystickClick,
            12 => Trigger,
            13 => TriggerHair,
            14 => TriggerClick,
            15 => Touchpad,
            16 => TouchpadTouch,
            17 => TouchpadClick,
            _ => throw new ArgumentOutOfRangeException()
        };

        /// <summary>
        /// Static factory returning a new proxy; Setup binds its streams later.
        /// </summary>
        public static WindowsMRControllerProxy __New()
        {
            return new WindowsMRControllerProxy();
        }
    }
}
