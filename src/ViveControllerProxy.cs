/*
 * Mirrors a Vive-style controller's grip, app button, trigger and touchpad inputs as references to
 * value streams. Setup binds each reference to the stream that its controller input provides for
 * the current world. GetSyncMember lists these references after the base proxy's members.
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
    public class ViveControllerProxy : ControllerProxy<ViveController>
    {
        public SyncRef<ValueStream<bool>> Grip;

        public SyncRef<ValueStream<bool>> App;

        /// <summary>
        /// The trigger comes through three separate streams: this analog float, and the TriggerHair
        /// and TriggerClick booleans.
        /// </summary>
        public SyncRef<ValueStream<float>> Trigger;

        public SyncRef<ValueStream<bool>> TriggerHair;

        public SyncRef<ValueStream<bool>> TriggerClick;

        public SyncRef<ValueStream<float2>> Touchpad;

        public SyncRef<ValueStream<bool>> TouchpadTouch;

        public SyncRef<ValueStream<bool>> TouchpadClick;

        /// <summary>
        /// A null controller clears all eight references through the null-conditional chains.
        /// </summary>
        protected override void Setup(ViveController controller)
        {
            Grip.Target = controller?.Grip.GetStream(this.World);
            App.Target = controller?.App.GetStream(this.World);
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
            Trigger = new SyncRef<ValueStream<float>>();
            TriggerHair = new SyncRef<ValueStream<bool>>();
            TriggerClick = new SyncRef<ValueStream<bool>>();
            Touchpad = new SyncRef<ValueStream<float2>>();
            TouchpadTouch = new SyncRef<ValueStream<bool>>();
            TouchpadClick = new SyncRef<ValueStream<bool>>();
        }

        /// <summary>
        /// Base members take indices 0 to 7 and these references take 8 to 15 in declaration order;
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
            10 => Trigger,
            11 => TriggerHair,
            12 => TriggerClick,
            13 => Touchpad,
            14 => TouchpadTouch,
            15 => TouchpadClick,
            _ => throw new ArgumentOutOfRangeException()
        };

        /// <summary>
        /// Static factory returning a new proxy; Setup binds its streams later.
        /// </summary>
        public static ViveControllerProxy __New()
        {
            return new ViveControllerProxy();
        }
    }
}
