/*
 * Maps tagged haptic points onto slots picked from a list of tag/root pairs. Editing any entry's
 * tag or root marks the mapper dirty, so its next OnChanges rebuilds the mapping. MapPoints builds
 * a tag-to-slot lookup and creates a sampler under the matching root for each unmapped tagged
 * point the manager accepts.
 */
using Elements.Core;

namespace FenrefenEngine;

public class TagHapticPointMapper : HapticPointMapper
{
    public class TaggedHapticPoint : SyncObject
    {
        public readonly Sync<string> HapticTag;

        public readonly SyncRef<Slot> HapticPointRoot;

        protected override void OnAwake()
        {
            base.OnAwake();
            HapticTag.OnValueChange += TagValueChanged;
            HapticPointRoot.OnTargetChange += RootTargetChanged;
        }

        private void RootTargetChanged(SyncRef<Slot> reference)
        {
            MarkChanged();
        }

        private void TagValueChanged(SyncField<string> syncField)
        {
            MarkChanged();
        }

        private void MarkChanged()
        {
            // Each entry reaches its owning mapper through the nearest parent of that type.
            this.FindNearestParent<TagHapticPointMapper>().MarkMappingDirty();
        }
    }

    public readonly SyncList<TaggedHapticPoint> HapticPoints;

    private bool _mappingDirty;

    protected void MarkMappingDirty()
    {
        _mappingDirty = true;
        MarkChangeDirty();
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        if (_mappingDirty)
        {
            RebuildMapping();
        }
    }

    protected override void MapPoints(HapticManager manager)
    {
        var dictionary = Pool.BorrowDictionary<string, Slot>();
        foreach (var hapticPoint in HapticPoints)
        {
            // Entries with an empty tag or no root are skipped; with duplicate tags the first
            // entry wins, so two "hand" entries use the first root.
            if (!string.IsNullOrEmpty(hapticPoint.HapticTag.Value) && hapticPoint.HapticPointRoot.Target != null && !dictionary.ContainsKey(hapticPoint.HapticTag.Value))
            {
                dictionary.Add(hapticPoint.HapticTag.Value, hapticPoint.HapticPointRoot.Target);
            }
        }
        
        foreach (var point in InputInterface.GetHapticPoints<TagHapticPosition>())
        {
            // The checks short-circuit, so TryRegisterPoint is only called for unmapped points
            // whose tag has a root.
            if (!IsMapped(point) && dictionary.TryGetValue(((TagHapticPosition)point.Position).Tag, out var value) && manager.TryRegisterPoint(point, this))
            {
                var sampler = CreateSampler(point, value);
                sampler.Slot.LocalPosition = float3.Zero;
            }
        }

        Pool.Return(ref dictionary);
        // The dirty flag is cleared here, at the end of MapPoints, not in OnChanges.
        _mappingDirty = false;
    }
}
