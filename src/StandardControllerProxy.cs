/*
 * Exposes a generic controller's primary, secondary, grab and menu actions, plus its strength and
 * axis values, as references to value streams that can be read like other synced members. Setup
 * fills every reference from the controller's inputs for the current world. GetSyncMember lists
 * these references after the base proxy's members.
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
    public class StandardControllerProxy : ControllerProxy<IStandardController>
    {
        public SyncRef<ValueStream<bool>> Primary;

        public SyncRef<ValueStream<bool>> Secondary;

        public SyncRef<ValueStream<bool>> Grab;

        public SyncRef<ValueStream<bool>> Menu;

        public SyncRef<ValueStream<float>> Strength;

        public SyncRef<ValueStream<float2>> Axis;

        /// <summary>
        /// Each input's GetStream(World) supplies the stream; a null controller leaves every
        /// reference null through the null-conditional operator.
        /// </summary>
        protected override void Setup(IStandardController controller)
        {
            Primary.Target = controller?.ActionPrimary.GetStream(World);
            Secondary.Target = controller?.ActionSecondary.GetStream(World);
            Grab.Target = controller?.ActionGrab.GetStream(World);
            Menu.Target = controller?.ActionMenu.GetStream(World);
            Strength.Target = controller?.Strength.GetStream(World);
            Axis.Target = controller?.Axis.GetStream(World);
        }

        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            Primary = new SyncRef<ValueStream<bool>>();
            Secondary = new SyncRef<ValueStream<bool>>();
            Grab = new SyncRef<ValueStream<bool>>();
            Menu = new SyncRef<ValueStream<bool>>();
            Strength = new SyncRef<ValueStream<float>>();
            Axis = new SyncRef<ValueStream<float2>>();
        }

        /// <summary>
        /// Indices 0 to 7 belong to the base proxy, this class's references start at 8, and any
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
            8 => Primary,
            9 => Secondary,
            10 => Grab,
            11 => Menu,
            12 => Strength,
            13 => Axis,
            _ => throw new ArgumentOutOfRangeException()
        };

        public static StandardControllerProxy __New()
        {
            return new StandardControllerProxy();
        }
    }
}
