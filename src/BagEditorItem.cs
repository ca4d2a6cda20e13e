/*
 * Holds one untyped reference, Item, linking a slot to a world element.
 */
namespace FenrefenEngine
{
    [Category(new string[] { "Hidden" })]
    public class BagEditorItem : Component
    {
        public readonly SyncRef Item;

    }
}
