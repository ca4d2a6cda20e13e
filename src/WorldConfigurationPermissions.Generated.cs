/*
 * Sets up the synchronized members: the base initializer runs first, then AllowChanges is created.
 */
using Elements.Core;
using System;

namespace FenrefenEngine
{
    partial class WorldConfigurationPermissions
    {
        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            AllowChanges = new Sync<bool>();
        }

        /// <summary>
        /// Index order matters: inherited persistent, updateOrder and EnabledField take 0–2,
        /// AllowChanges is 3, and any other index throws.
        /// </summary>
        public override ISyncMember GetSyncMember(int index) => index switch
        {
            0 => this.persistent,
            1 => this.updateOrder,
            2 => this.EnabledField,
            3 => this.AllowChanges,
            _ => throw new ArgumentOutOfRangeException()
        };

        public static WorldConfigurationPermissions __New() => new WorldConfigurationPermissions();
    }
}
