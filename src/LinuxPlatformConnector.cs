/*
 * Platform connector for Linux that accepts initialization only when the engine reports the Linux
 * platform, reuses the base class's file and screenshot export, and supplies no user identity or
 * per-frame work.
 */
using FenrefenEngine.Store;
using System.Threading.Tasks;
using Elements.Core;


namespace FenrefenEngine
{
    public class LinuxPlatformConnector : GenericOperatingSystemConnector, IPlatformConnector
    {
        public string PlatformName => "Linux";
        /// <summary>
        /// Linux provides no platform account, so Username and PlatformUserId are null.
        /// </summary>
        public string Username => null;
        public string PlatformUserId { get; } = null;
        public bool IsPlatformNameUnique => false;

        public int Priority => -10;

        public PlatformInterface Platform { get; private set; }
        public Engine Engine => Platform.Engine;

        public async Task<bool> Initialize(PlatformInterface platformInterface)
        {
            // Rejection returns false before Platform is assigned, so Platform, and therefore
            // Engine, stay unusable on such a connector.
            if (platformInterface.Engine.Platform != FenrefenEngine.Platform.Linux)
                return false;

            Platform = platformInterface;

            // The base call stores the engine and subscribes to settings; its result is not
            // awaited.
            base.Initialize(platformInterface);

            return true;
        }

        /// <summary>
        /// stub method, linux platform isn't adding anything to the loop
        /// </summary>
        public void Update()
        {
        }

        public void SetCurrentStatus(World world, bool isPrivate, int totalWorldCount)
        {
        }

        public void ClearCurrentStatus()
        {
        }

        public void NotifyOfLocalUser(User user)
        {
        }

        public void Dispose()
        {
        }
    }
}
