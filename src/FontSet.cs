/*
 * Dynamic asset holding a list of font asset sets; UpdateSets replaces the list whole, and Unload
 * drops it.
 */
using System.Collections.Generic;

namespace FenrefenEngine;

public class FontSet : DynamicAsset
{
    private List<FontAssetSet> _sets;

    public IReadOnlyList<FontAssetSet> Sets => _sets;
    
    internal void UpdateSets(List<FontAssetSet> sets) => _sets = sets;
    
    public override void Unload()
    {
        _sets = null;
    }
}
