/*
 * Asset type with no loaded payload: loading completes at once and unloading releases nothing.
 */
using System.Threading.Tasks;

namespace FenrefenEngine;

public class Binary : Asset<BinaryVariantDescriptor>
{
    public override void Unload()
    {
    }

    protected override Task LoadTargetVariant(BinaryVariantDescriptor variant)
    {
        return Task.CompletedTask;
    }
}
