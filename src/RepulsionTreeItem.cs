/*
 * Makes a slot a node in a repulsion tree. Each item registers with the nearest IRepulsionTreeNode
 * above its slot, which is either another item or a RepulsionTreeSimulator at the root. Only the
 * world authority builds the tree: it subscribes to parent changes on awake and re-registers
 * during the next OnChanges. On destroy the item unregisters. NodePosition and NodeForce are
 * per-update scratch values that the simulator reads and writes.
 */
using System.Collections.Generic;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.UIX;
using FenrefenEngine.Undo;
using SkyFrost.Base;

#pragma warning disable CS8618, CS0169
namespace FenrefenEngine
{
    [Category(new string[] { "UI/Repultion Tree" })]
    public partial class RepulsionTreeItem : Component, IRepulsionTreeNode, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
    {
        [DefaultValue(1f)]
        public readonly Sync<float> Force;
        [DefaultValue(0.2f)]
        public readonly Sync<float> Radius;
        // The node this item is registered with; null when no ancestor node was found.
        internal IRepulsionTreeNode _parent;
        private bool _parentChanged;
        // Created on the first registration, so it stays null for leaf items; the count below
        // treats null as zero.
        internal List<RepulsionTreeItem> _repulsionChildren;
        internal bool ComputeFlag;
        // Position in the simulator's local space and accumulated push, both rewritten by the
        // simulator on every update.
        internal float3 NodePosition;
        internal float3 NodeForce;
        IRepulsionTreeNode IRepulsionTreeNode.RepulsionParent
        {
            get
            {
                return this._parent;
            }
        }
        int IRepulsionTreeNode.RepulsionChildCount
        {
            get
            {
                List<RepulsionTreeItem> repulsionChildren = this._repulsionChildren;
                return ((repulsionChildren != null) ? repulsionChildren.Count : 0);
            }
        }
        RepulsionTreeItem IRepulsionTreeNode.this[int index]
        {
            get
            {
                // Valid only for indices below RepulsionChildCount.
                return this._repulsionChildren[index];
            }
        }
        protected override void OnAwake()
        {
            // Peers other than the authority never subscribe, so their _parent stays null.
            if (!this.World.IsAuthority)
            {
                return;
            }
            this.Slot.ParentChanged += new SlotEvent(ParentChanged);
            // Makes the first OnChanges find the initial parent.
            this._parentChanged = true;
        }
        private void ParentChanged(Slot slot)
        {
            this._parentChanged = true;
            // Defers re-registration to OnChanges instead of doing it inside the event.
            this.MarkChangeDirty();
        }
        protected override void OnChanges()
        {
            if (this._parentChanged)
            {
                this._parentChanged = false;
                // Leaves the old parent first, so the item is never listed under two nodes.
                IRepulsionTreeNode parent = this._parent;
                if (parent != null)
                {
                    parent.UnregisterRepulsionChild(this);
                }
                this._parent = null;
                // The search starts at the parent slot, so this item's own node is skipped.
                IRepulsionTreeNode parentNode = this.Slot.Parent.GetComponentInParents<IRepulsionTreeNode>((IRepulsionTreeNode c) => true, true, false);
                if (parentNode != null)
                {
                    parentNode.RegisterRepulsionChild(this);
                }
                this._parent = parentNode;
            }
        }
        protected override void OnDestroy()
        {
            if (!this.World.IsAuthority)
            {
                return;
            }
            IRepulsionTreeNode parent = this._parent;
            if (parent != null)
            {
                parent.UnregisterRepulsionChild(this);
            }
            this._parent = null;
        }
        void IRepulsionTreeNode.RegisterRepulsionChild(RepulsionTreeItem item)
        {
            if (this._repulsionChildren == null)
            {
                this._repulsionChildren = new List<RepulsionTreeItem>();
            }
            this._repulsionChildren.Add(item);
        }
        void IRepulsionTreeNode.UnregisterRepulsionChild(RepulsionTreeItem item)
        {
            // List.Remove drops only the first matching entry.
            this._repulsionChildren.Remove(item);
        }
    }
}
