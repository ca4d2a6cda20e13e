/*
 * Extension methods that compute axis-aligned bounds for slots, meshes and Gaussian splat clouds,
 * or pass each bounding point to a callback. The exact variants read the slot's local-to-space
 * matrix first, then await ToBackground, so the vertex loop works only on that captured matrix and
 * the asset data. Points that fail MathX.IsValid after transforming are dropped.
 * ComputeBoundingBox instead recurses through the hierarchy using each component's reported box
 * and one pooled list. ComputeExactBounds and ForeachExactBoundedPoint collect IBounded components
 * first and then await each component's own exact routine in turn.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public static class BoundsHelper
{
    /// <summary>
    /// A null mesh gives an empty box. Otherwise each of the first VertexCount raw positions is
    /// transformed into space and encapsulated; e.g. a vertex at (1,0,0) under a matrix that
    /// doubles scale lands at (2,0,0) and widens the box to reach it.
    /// </summary>
    public static async Task<BoundingBox> ComputeExactBoundsForMesh(this Slot slot, Slot space, MeshX mesh)
    {
        if (mesh == null)
            return BoundingBox.Empty();

        BoundingBox boundingBox = BoundingBox.Empty();
        float4x4 transform = slot.GetLocalToSpaceMatrix(space);
        // The matrix was read before this await, so the loop below uses the local copy rather than
        // the live slot.
        await default(ToBackground);

        for (int i = 0; i < mesh.VertexCount; i++)
        {
            float3 point = mesh.RawPositions[i];
            point = transform.TransformPoint3x4(ref point);

            if (MathX.IsValid(point))
            {
                boundingBox.Encapsulate(ref point);
            }
        }

        return boundingBox;
    }

    /// <summary>
    /// A null cloud returns without calling action; otherwise the matrix is captured before the
    /// switch and the private overload does the enumeration.
    /// </summary>
    public static async Task ForeachSplatBoundsVertex(this Slot slot, Slot space, GaussianCloud cloud, Action<float3> action)
    {
        if (cloud == null)
            return;

        float4x4 transform = slot.GetLocalToSpaceMatrix(space);
        await default(ToBackground);

        ForeachSplatBoundsVertex(cloud, transform, action);
    }

    public static async Task<BoundingBox> ComputeExactBoundsForSplat(this Slot slot, Slot space, GaussianCloud cloud)
    {
        if (cloud == null)
            return BoundingBox.Empty();

        float4x4 transform = slot.GetLocalToSpaceMatrix(space);
        await default(ToBackground);

        return ComputeExactBoundsForSplat(cloud, transform);
    }

    /// <summary>
    /// Each splat is expanded into eight bounding points, so a cloud of 3 splats gives 24 candidate
    /// points, each transformed and encapsulated if valid.
    /// </summary>
    private static BoundingBox ComputeExactBoundsForSplat(GaussianCloud cloud, float4x4 transform)
    {
        BoundingBox boundingBox = BoundingBox.Empty();
        // One stack buffer of eight points is refilled by CalculateSplatBoundingPoints for every
        // splat, so no per-splat allocation is made.
        Span<float3> span = stackalloc float3[8];

        for (int i = 0; i < cloud.SplatCount; i++)
        {
            cloud.CalculateSplatBoundingPoints(i, span);

            for (int j = 0; j < 8; j++)
            {
                float3 point = transform.TransformPoint3x4(ref span[j]);

                if (MathX.IsValid(point))
                {
                    boundingBox.Encapsulate(ref point);
                }
            }
        }

        return boundingBox;
    }

    /// <summary>
    /// Same traversal as ComputeExactBoundsForSplat, but each valid transformed point goes to
    /// action; action runs wherever execution continued after ToBackground in the public wrapper.
    /// </summary>
    private static void ForeachSplatBoundsVertex(GaussianCloud cloud, float4x4 transform, Action<float3> action)
    {
        Span<float3> span = stackalloc float3[8];

        for (int i = 0; i < cloud.SplatCount; i++)
        {
            cloud.CalculateSplatBoundingPoints(i, span);

            for (int j = 0; j < 8; j++)
            {
                float3 point = transform.TransformPoint3x4(ref span[j]);
                if (MathX.IsValid(point))
                {
                    action(point);
                }
            }
        }
    }

    /// <summary>
    /// Mesh counterpart of the splat point enumerator: a null mesh returns without calling action,
    /// and invalid transformed points are skipped.
    /// </summary>
    public static async Task ForeachVertexInMesh(this Slot slot, Slot space, MeshX mesh, Action<float3> action)
    {
        if (mesh == null)
            return;

        float4x4 transform = slot.GetLocalToSpaceMatrix(space);
        await default(ToBackground);

        for (int i = 0; i < mesh.VertexCount; i++)
        {
            float3 point = mesh.RawPositions[i];
            point = transform.TransformPoint3x4(ref point);

            if (MathX.IsValid(point))
            {
                action(point);
            }
        }
    }

    /// <summary>
    /// The result is axis-aligned in space, so a rotated box grows: a unit cube turned 45° about Y
    /// spans about 1.414 along X and Z after its corners are re-encapsulated.
    /// </summary>
    public static BoundingBox GetBoundingBoxInSpace(this IBounded bounded, Slot space)
    {
        // if already is the bounds' space, we don't have to do anything
        if (bounded.Slot == space)
        {
            return bounded.LocalBoundingBox;
        }
        else
        {
            // create an empty bounding box
            BoundingBox boundingBox = BoundingBox.Empty();
            // get the bounds data
            BoundingBox local = bounded.LocalBoundingBox;
            // if not a valid bounds, skip
            if (!local.IsValid)
            {
                // An invalid local box gives the empty box rather than transformed garbage.
                return boundingBox;
            }

            // for each vertex (of 2^3, a cube)
            for (int i = 0; i < 8; i++)
            {
                // make a point at the 8 vertex of the box
                float3 point = bounded.Slot.LocalPointToGlobal(local.GetVertexPoint(i));
                // encapsulate this point
                float3 spacePoint = space.GlobalPointToLocal(point);
                boundingBox.Encapsulate(ref spacePoint);
            }

            return boundingBox;
        }
    }

    /// <summary>
    /// Uses each component's reported box (GlobalBoundingBox when space is null) rather than
    /// vertices, so no awaiting is needed. One list is borrowed from Pool for the whole recursion
    /// and returned afterward; searchBlock returning false prunes a slot together with its subtree.
    /// </summary>
    public static BoundingBox ComputeBoundingBox(this Slot slot, bool includeInactive = false, Slot space = null, Predicate<IBounded> filter = null, Predicate<Slot> searchBlock = null)
    {
        List<IBounded> buffer = Pool.BorrowList<IBounded>();
        BoundingBox bounds = BoundingBox.Empty();
        EncapsulateBoundingBox(slot, ref bounds, includeInactive, space, filter, searchBlock, buffer);
        Pool.Return(ref buffer);
        return bounds;
    }

    /// <summary>
    /// Components are kept when their box is available, their slot is active and they are enabled
    /// (the last two waived by includeInactive) and filter accepts them. Each one's exact bounds
    /// are then awaited one after another, and invalid results are skipped.
    /// </summary>
    public static async Task<BoundingBox> ComputeExactBounds(this Slot slot, bool includeInactive = false, Slot space = null, Predicate<IBounded> filter = null)
    {
        BoundingBox bounds = BoundingBox.Empty();

        var bounded = slot.GetComponentsInChildren<IBounded>(b =>
        {
            if (!b.IsBoundingBoxAvailable)
                return false;

            if (!includeInactive)
            {
                if (!b.Slot.IsActive || !b.Enabled)
                {
                    return false;
                }
            }

            if (filter != null && !filter(b))
                return false;

            return true;
        });

        // Components are gathered before this switch; only the per-component exact computations
        // run after it.
        await default(ToBackground);

        foreach (var entry in bounded)
        {
            BoundingBox exact = await entry.ComputeExactBounds(space).ConfigureAwait(false);
            if (exact.IsValid)
            {
                bounds.Encapsulate(exact);
            }
        }

        return bounds;
    }

    /// <summary>
    /// Unlike ComputeExactBounds, the inactive check here looks only at slot activity, not at the
    /// component's Enabled flag.
    /// </summary>
    public static async Task ForeachExactBoundedPoint(this Slot slot, Action<float3> point, bool includeInactive = false, Slot space = null, Predicate<IBounded> filter = null)
    {
        var bounded = slot.GetComponentsInChildren<IBounded>(b =>
        {
            if (!b.IsBoundingBoxAvailable)
                return false;

            if (!includeInactive)
            {
                if (!b.Slot.IsActive)
                {
                    return false;
                }
            }

            if (filter != null && !filter(b))
                return false;

            return true;
        });

        await default(ToBackground);

        foreach (var entry in bounded)
        {
            await entry.ForeachExactBoundedPoint(space, point);
        }
    }

    /// <summary>
    /// Returns before reading components when the slot is inactive (unless includeInactive) or
    /// blocked by searchBlock, so none of its descendants are visited either.
    /// </summary>
    private static void EncapsulateBoundingBox(Slot slot, ref BoundingBox bounds, bool includeInactive, Slot space, Predicate<IBounded> filter, Predicate<Slot> searchBlock, List<IBounded> buffer)
    {
        if (!includeInactive && !slot.IsActive)
            return;

        if (searchBlock != null && !searchBlock(slot))
            return;

        // add components to buffer list
        slot.GetComponents(buffer, filter, false);
        if (buffer.Count > 0)
        {
            foreach (IBounded entry in buffer)
            {
                if (entry.IsBoundingBoxAvailable)
                {
                    BoundingBox bb = space == null ? entry.GlobalBoundingBox : entry.GetBoundingBoxInSpace(space);
                    if (bb.IsValid)
                    {
                        bounds.Encapsulate(bb);
                    }
                }
            }
            // The same list is handed to every child call, so it is emptied before recursing;
            // otherwise this slot's components would be encapsulated again lower down.
            buffer.Clear();
        }
        foreach (Slot child in slot.Children)
        {
            EncapsulateBoundingBox(child, ref bounds, includeInactive, space, filter, searchBlock, buffer);
        }
    }

    /// <summary>
    /// The delegate returns false only for a component whose box is unavailable and whose slot is
    /// active or includeInactive is set; components on inactive slots return true when
    /// includeInactive is false.
    /// </summary>
    public static bool AreBoundingBoxesAvailable(this Slot slot, bool includeInactive = false)
    {
        return slot.ForeachComponentInChildren<IBounded>(delegate (IBounded bounded)
        {
            if (!includeInactive && !bounded.Slot.IsActive)
            {
                return true;
            }
            if (!bounded.IsBoundingBoxAvailable)
            {
                return false;
            }
            return true;
        });
    }
}
