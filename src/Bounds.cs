/*
 * Reports a fixed local bounding box, set by the user, for its slot, with Available deciding
 * whether the box counts. For global or other-space queries the box is transformed by the slot's
 * matrices, and it starts empty on init.
 */
using Elements.Core;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine;

[Category("Rendering")]
public class Bounds : Component, IBounded, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    public readonly Sync<bool> Available;

    public readonly Sync<BoundingBox> LocalBounds;

    /// <summary>
    /// Always claims to have a box, while Available decides whether it can be used.
    /// </summary>
    public bool HasBoundingBox => true;

    public bool IsBoundingBoxAvailable => Available.Value;

    public BoundingBox GlobalBoundingBox
    {
        get
        {
            BoundingBox localBoundingBox = LocalBoundingBox;
            float4x4 localToGlobal = base.Slot.LocalToGlobal;
            return localBoundingBox.Transform(in localToGlobal);
        }
    }

    public BoundingBox LocalBoundingBox => LocalBounds;

    public Task<BoundingBox> ComputeExactBounds(Slot space)
    {
        BoundingBox localBoundingBox = LocalBoundingBox;
        float4x4 localToSpaceMatrix = base.Slot.GetLocalToSpaceMatrix(space);
        // The result is ready at once, so the task is already complete when returned.
        return Task.FromResult(localBoundingBox.Transform(in localToSpaceMatrix));
    }

    public Task ForeachExactBoundedPoint(Slot space, Action<float3> point)
    {
        BoundingBox localBoundingBox = LocalBoundingBox;
        // Reports the 8 corners of the local box, each converted into the given space.
        for (int i = 0; i < 8; i++)
        {
            float3 vertexPoint = localBoundingBox.GetVertexPoint(i);
            point(base.Slot.LocalPointToSpace(in vertexPoint, space));
        }

        return Task.CompletedTask;
    }

    protected override void OnInit()
    {
        LocalBounds.Value = BoundingBox.Empty();
    }
}
