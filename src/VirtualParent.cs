/*
 * Makes a slot follow another slot as if parented to it, without reparenting. The child's local
 * position, rotation and scale fields are driven so that its world pose equals the stored local
 * offsets applied to the virtual parent. World-transform changes of this slot or of the registered
 * parent recompute the child, and OnChanges moves that subscription when the virtual parent
 * changes. SetVirtualChild links the drives and seeds the offsets from the child's current pose.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category(new string[] { "Transform/Drivers" })]
    public partial class VirtualParent : Component
    {
        public readonly SyncRef<Slot> OverrideParent;

        protected readonly FieldDrive<float3> _targetPos;

        protected readonly FieldDrive<floatQ> _targetRot;

        protected readonly FieldDrive<float3> _targetScl;

        public readonly Sync<float3> LocalPosition;

        public readonly Sync<floatQ> LocalRotation;

        public readonly Sync<float3> LocalScale;

        private Slot _registeredParent;

        // Without an override the component's own slot is the virtual parent.
        public Slot CurrentVirtualParent => OverrideParent.Target ?? base.Slot;

        public Slot VirtualChild
        {
            get
            {
                // The child is found as the nearest slot that owns the driven position field.
                return WorldElementExtensions.FindNearestParent<Slot>(_targetPos.Target);
            }
            set
            {
                SetVirtualChild(value, true);
            }
        }

        public void CopyLocalTransform()
        {
            Slot virtualChild = VirtualChild;
            // Reuses the child's local values as offsets, so the child jumps to that offset from
            // the virtual parent.
            LocalPosition.Value = virtualChild.LocalPosition;
            LocalRotation.Value = virtualChild.LocalRotation;
            LocalScale.Value = virtualChild.LocalScale;
        }

        public void CopyGlobalTransform()
        {
            Slot virtualChild = VirtualChild;
            // Expresses the child's current world pose in the virtual parent's frame, so the child
            // keeps its place when it starts following.
            LocalPosition.Value = CurrentVirtualParent.GlobalPointToLocal(virtualChild.GlobalPosition);
            LocalRotation.Value = CurrentVirtualParent.GlobalRotationToLocal(virtualChild.GlobalRotation);
            LocalScale.Value = CurrentVirtualParent.GlobalScaleToLocal(virtualChild.GlobalScale);
        }

        public void SetVirtualChild(Slot virtualChild, bool keepGlobalPosition)
        {
            _targetPos.ForceLink(virtualChild.Position_Field);
            _targetRot.ForceLink(virtualChild.Rotation_Field);
            _targetScl.ForceLink(virtualChild.Scale_Field);
            if (keepGlobalPosition)
            {
                CopyGlobalTransform();
            }
            else
            {
                CopyLocalTransform();
            }
        }

        /// <summary>
        /// Places the virtual child, through the drives, at the stored offsets from the virtual
        /// parent. Nothing moves while the child is unlinked or has no parent.
        /// </summary>
        public void ForceUpdateChild()
        {
            // Moves of the parents call this outside of the component's update; the drives take
            // its writes only as its code.
            RunInUpdateScope(UpdateChild);
        }

        private void UpdateChild()
        {
            Slot parent = VirtualChild?.Parent;
            if (parent == null)
            {
                return;
            }
            Slot virtualParent = CurrentVirtualParent;
            // The offset is taken to world through the virtual parent, then into the real parent's
            // frame, since the driven fields are local to it. A virtual parent at world x 2 with
            // offset x 1 and a real parent at world x 1 gives local x 2.
            _targetPos.Target.Value = parent.GlobalPointToLocal(virtualParent.LocalPointToGlobal(LocalPosition.Value));
            if (_targetRot.IsLinkValid)
            {
                _targetRot.Target.Value = parent.GlobalRotationToLocal(virtualParent.LocalRotationToGlobal(LocalRotation.Value));
            }
            if (_targetScl.IsLinkValid)
            {
                _targetScl.Target.Value = parent.GlobalScaleToLocal(virtualParent.LocalScaleToGlobal(LocalScale.Value));
            }
        }

        private void Unregister()
        {
            if (_registeredParent != null)
            {
                _registeredParent.WorldTransformChanged -= OnWorldTransformChanged;
                _registeredParent = null;
            }
        }

        protected override void OnChanges()
        {
            // Comparing with CurrentVirtualParent means setting or clearing OverrideParent moves
            // the subscription and places the child at once.
            if (_registeredParent != CurrentVirtualParent)
            {
                Unregister();
                _registeredParent = CurrentVirtualParent;
                _registeredParent.WorldTransformChanged += OnWorldTransformChanged;
                ForceUpdateChild();
            }
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            // This subscription lasts for the component's lifetime and is removed in OnDispose.
            base.Slot.WorldTransformChanged += OnWorldTransformChanged;
            LocalScale.Value = float3.One;
        }

        protected override void OnDispose()
        {
            Unregister();
            base.Slot.WorldTransformChanged -= OnWorldTransformChanged;
            base.OnDispose();
        }

        // Which slot changed is not used; any change recomputes the whole pose.
        private void OnWorldTransformChanged(Slot slot)
        {
            ForceUpdateChild();
        }
    }
}
