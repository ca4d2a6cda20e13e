using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
    /// <summary>
    /// Looks up the dash through the world's globally registered components.
    /// </summary>
    public static class UserspaceRadiantDashExtensions
    {
        /// <summary>
        /// Extension method to get the global Radiant Dash instance.
        /// </summary>
        public static UserspaceRadiantDash GetRadiantDash(this World world) => world.GetGloballyRegisteredComponent<UserspaceRadiantDash>();
    }
}
