/*
 * Component holding a synced free-text note in the Metadata category.
 */
namespace FenrefenEngine
{
    [Category(new string[] { "Metadata" })]
    public class Comment : Component
    {
        public readonly Sync<string> Text;
    }
}
