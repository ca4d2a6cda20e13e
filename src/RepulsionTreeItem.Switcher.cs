using Elements.Core;

namespace FenrefenEngine
{
    public partial class RepulsionTreeItem
    {
        /// <summary>
        /// How near the tree's center the item is pushed as if it were: the center's push is
        /// computed at this distance at least.
        /// </summary>
        public readonly Sync<float> CenterRadius;
    }
}
