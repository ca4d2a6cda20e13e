/*
 * Root of a repulsion tree that spreads its items apart on the world authority. A coroutine runs
 * once per update while the slot is active. It snapshots every registered item's position into
 * simulator-local space, then sums for each item a push away from the local origin and from every
 * item outside its own subtree. Finally it moves each item by its force times the frame delta and
 * writes the global position back to the slot. Items join and leave through RegisterRepulsionChild
 * and UnregisterRepulsionChild, which RepulsionTreeItem calls.
 */
using System;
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
    public class RepulsionTreeSimulator : Component, IRepulsionTreeNode, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
    {
        // Exponent on distance in the falloff; 2 gives an inverse-square push.
        [DefaultValue(2f)]
        public readonly Sync<float> FalloffPower;
        [DefaultValue(0.3f)]
        public readonly Sync<float> Radius;
        [DefaultValue(1f)]
        public readonly Sync<float> Force;
        // Items registered directly under the simulator; deeper items hang off these.
        private List<RepulsionTreeItem> _repulsionChildren = new List<RepulsionTreeItem>();
        protected override void OnStart()
        {
            // Instances that are not the authority never start the simulation.
            if (!this.World.IsAuthority)
            {
                return;
            }
            this.StartCoroutine(this.Simulation());
        }
        private IEnumerator<Context> Simulation()
        {
            // Reused on every update and refilled in depth-first tree order by cachedSetup.
            List<RepulsionTreeItem> allItems = new List<RepulsionTreeItem>();
            // Shared with applyForce, so the delegates can be created once outside the loop.
            RepulsionTreeItem _currentItem = null;
            // Records the item, converts its global position into simulator space and clears its
            // force.
            Action<RepulsionTreeItem> cachedSetup = delegate(RepulsionTreeItem item)
            {
                allItems.Add(item);
                float3 globalPoint = item.Slot.GlobalPosition;
                item.NodePosition = this.Slot.GlobalPointToLocal(in globalPoint);
                item.NodeForce = float3.Zero;
            };
            // Pushes the current item away from the given point with strength otherForce /
            // distance^FalloffPower. The distance is floored at (item Radius + simulator Radius) *
            // item Radius, or minDistance when larger. For example, radii 0.2 and 0.3 give a floor of 0.1, so with power 2 and
            // force 1 the push is at most 100.
            Action<float3, float, float> applyForce = delegate(float3 otherPos, float otherForce, float minDistance)
            {
                float separation = MathX.Distance(in _currentItem.NodePosition, in otherPos);
                float floorDistance = MathX.Max((_currentItem.Radius + this.Radius) * _currentItem.Radius, minDistance);
                if (separation < floorDistance)
                {
                    separation = floorDistance;
                }
                _currentItem.NodeForce += MathX.Normalized(_currentItem.NodePosition - otherPos) / MathX.Pow(separation, this.FalloffPower) * otherForce;
            };
            // Other items push with their own Force and add no extra minimum distance.
            Action<RepulsionTreeItem> cachedSimulation = delegate(RepulsionTreeItem other)
            {
                applyForce(other.NodePosition, other.Force, 0f);
            };
            Action<RepulsionTreeItem> cachedUpdate = delegate(RepulsionTreeItem node)
            {
                Slot slot = node.Slot;
                // Force acts as a velocity. For example, force (1, 0, 0) with a delta of 0.02
                // moves the item 0.02 units along x.
                node.NodePosition += node.NodeForce * this.Time.Delta;
                float3 localPoint = node.NodePosition;
                slot.GlobalPosition = this.Slot.LocalPointToGlobal(in localPoint);
            };
            for (;;)
            {
                if (this.Slot.IsActive)
                {
                    // Rebuilt on every update, so items that joined or left since the last update
                    // are included.
                    allItems.Clear();
                    this.ForeachRepulsionItem(cachedSetup, null, null);
                    // All forces are summed from this snapshot before any position changes, so the
                    // result does not depend on the order of items.
                    for (int i = 0; i < allItems.Count; i++)
                    {
                        _currentItem = allItems[i];
                        // Repulsion from the root at the local origin, using the simulator's
                        // Force, at no nearer than the item's CenterRadius.
                        applyForce(float3.Zero, this.Force, _currentItem.CenterRadius);
                        // Blocking on the current item skips it and its whole subtree, so an item
                        // is not pushed by itself or by its descendants.
                        this.ForeachRepulsionItem(cachedSimulation, null, _currentItem);
                    }
                    // Moves each NodePosition by its force and writes it back to its slot, converted
                    // from simulator space to global.
                    this.ForeachRepulsionItem(cachedUpdate, null, null);
                }
                // Waits one update per pass; while the slot is inactive, nothing moves but the
                // loop keeps running.
                yield return Context.WaitForNextUpdate();
            }
        }
        private void SetupItem(RepulsionTreeItem item)
        {
        }
        // Depth-first pre-order walk. Without a root it walks each top-level child. On reaching
        // the block node it stops that branch before the action runs.
        private void ForeachRepulsionItem(Action<RepulsionTreeItem> action, RepulsionTreeItem root = null, RepulsionTreeItem block = null)
        {
            if (root == null)
            {
                for (int i = 0; i < this._repulsionChildren.Count; i++)
                {
                    this.ForeachRepulsionItem(action, this._repulsionChildren[i], block);
                }
                return;
            }
            if (root == block)
            {
                return;
            }
            action(root);
            for (int j = 0; j < ((root._repulsionChildren != null) ? root._repulsionChildren.Count : 0); j++)
            {
                this.ForeachRepulsionItem(action, root._repulsionChildren[j], block);
            }
        }
        IRepulsionTreeNode IRepulsionTreeNode.RepulsionParent
        {
            get
            {
                // The simulator is always the root of its tree.
                return null;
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
                return this._repulsionChildren[index];
            }
        }
        void IRepulsionTreeNode.RegisterRepulsionChild(RepulsionTreeItem item)
        {
            this._repulsionChildren.Add(item);
        }
        void IRepulsionTreeNode.UnregisterRepulsionChild(RepulsionTreeItem item)
        {
            this._repulsionChildren.Remove(item);
        }
    }
}
