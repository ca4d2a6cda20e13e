/*
 * Loads a saved object by gathering its asset file, reading it as a data tree and wrapping that in
 * a SavedGraph; Unload drops the graph.
 */
using Elements.Core;
using FenrefenEngine.Store;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine;

public class SavedObject : Asset<SingleVariantDescriptor>
{
    public SavedGraph? Graph { get; private set; }

    protected override async Task LoadTargetVariant(SingleVariantDescriptor variant)
    {
        // A null path fails the load and leaves Graph unset.
        string file = await AssetManager.GatherAssetFile(AssetURL).ConfigureAwait(false); if (file == null)
        {
            FailLoad("Could not gather asset file");
            return;
        }

        Graph = new SavedGraph(DataTreeConverter.Load(file));
    }

    public override void Unload()
    {
        Graph = null;
    }
}
