using SkyFrost.Base;
using Elements.Core;

namespace FenrefenEngine
{
    /// <summary>
    /// Communicates window status.
    /// </summary>
    public class Window : InputDevice
    {
        /// <summary>
        /// The width and height of the window.
        /// </summary>
        public int2 Size { get; set; }

        /// <summary>
        /// The X and Y coordinates of the window.
        /// </summary>
        public int2 Position { get; set; }

        /// <summary>
        /// This window is currently in fullscreen mode.
        /// </summary>
        public bool IsFullscreen { get; set; }

        /// <summary>
        /// This window is primary.
        /// </summary>
        public bool IsPrimary { get; set; }
    }
}
