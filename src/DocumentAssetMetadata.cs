/*
 * Exposes the page count of a referenced document asset as an output, recomputed on every change
 * and set to -1 while no document data is available.
 */
using Elements.Assets;

namespace FenrefenEngine
{
    [Category("Assets/Utility")]
    public class DocumentAssetMetadata : Component
    {
        public readonly AssetRef<Document> Document;

        public readonly RawOutput<int> PageCount;

        protected override void OnAwake()
        {
            base.OnAwake();
            Document.ListenToAssetUpdates = true;
        }

        protected override void OnChanges()
        {
            base.OnChanges();
            PageCount.Value = Document.Asset?.Data?.PageCount ?? -1;
        }
    }
}
