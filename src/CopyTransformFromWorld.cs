/*
 * Each update copies the global position, rotation and scale of a Source slot, which may live in
 * another world, onto this component's slot, converting each value from the source world into this
 * one through the WorldManager transfer helpers. Each part can be switched off independently; all
 * three start on after awake. Nothing is copied while Source or its World is null.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Transform/Drivers")]
public class CopyTransformFromWorld : Component
{
    /// <summary>
    /// Plain field rather than a synced reference, set directly by code such as the world switcher.
    /// </summary>
    public Slot Source;
    
    public readonly Sync<bool> CopyPosition;
    
    public readonly Sync<bool> CopyRotation;
    
    public readonly Sync<bool> CopyScale;
    
    protected override void OnAwake()
    {
        base.OnAwake();
        CopyPosition.Value = true;
        CopyRotation.Value = true;
        CopyScale.Value = true;
    }
    
    protected override void OnCommonUpdate()
    {
        World sourceWorld = Source?.World;
        if (sourceWorld != null)
        {
            if (CopyPosition)
            {
                Slot.GlobalPosition = WorldManager.TransferPoint(Source.GlobalPosition, sourceWorld, World);
            }
            if (CopyRotation)
            {
                Slot.GlobalRotation = WorldManager.TransferRotation(Source.GlobalRotation, sourceWorld, World);
            }
            if (CopyScale)
            {
                Slot.GlobalScale = WorldManager.TransferScale(Source.GlobalScale, sourceWorld, World);
            }
        }
    }
}
