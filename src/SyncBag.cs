using System.Linq;
using System.IO;
using Elements.Core;
using System;

namespace FenrefenEngine;

/// <summary>
/// Bag is a type of the dictionary that allows synchronization of sync members, which can have their own lifecycle (i.e. user, sync bag etc.)
/// Members are created and added automatically when delta contains them
/// </summary>
public class SyncBag<T> : SyncRefIDBagBase<T> where T : class, ISyncMember, new()
{
    /// <summary>
    /// Can add new element?
    /// </summary>
    protected override bool CanAddNewElements => true;

    /// <summary>
    /// Adds new element
    /// </summary>
    /// <returns></returns>
    protected override IWorldElement AddNewElement() => Add();

    /// <summary>
    /// Adds element and initializes it
    /// </summary>
    /// <param name="key"></param>
    /// <param name="element"></param>
    /// <param name="isNew"></param>
    protected override void ElementAdded(RefID key, T element, bool isNew)
    {
        // Prepare RefID allocation for initialization
        this.World.ReferenceController.AllocationBlockBegin(in key);

        // Initialize the element now
        element.Initialize(this.World, this);
        // The element is initialized inside an allocation block keyed by its own RefID, so IDs it
        // allocates for its children follow from that key on every participant.
        element.EndInitPhase();
        this.World.ReferenceController.AllocationBlockEnd();

        // Listeners run only after the element is fully initialized.
        base.ElementAdded(key, element, isNew);
    }

    /// <summary>
    /// Removes element - the element would have to be disposed
    /// </summary>
    /// <param name="key"></param>
    /// <param name="element"></param>
    protected override void ElementRemoved(RefID key, T element)
    {
        // Removal listeners run before the element is disposed, so handlers still receive a
        // live element.
        base.ElementRemoved(key, element);
        element.Dispose();
    }

    /// <summary>
    /// Adds new element
    /// </summary>
    /// <returns></returns>
    public T Add()
    {
        // Prepare RefID allocation block if local
        if (this.IsLocalElement)
            this.World.ReferenceController.LocalAllocationBlockBegin();

        // Instantiate
        var element = new T();
        // get a potential new RefID from the ReferenceController without allocating it yet
        var key = this.World.ReferenceController.PeekID();

        // Add the new element
        this.InternalAdd(key, element, true, true, true);

        // End allocation block if it was opened
        if (this.IsLocalElement)
            this.World.ReferenceController.LocalAllocationBlockEnd();

        // The key is the peeked ID. Initialization in ElementAdded allocates IDs starting from it,
        // so the key is expected to become the element's own RefID.
        return element;
    }

    /// <summary>
    /// Removes the element matching the RefID
    /// </summary>
    /// <param name="element"></param>
    /// <returns></returns>
    public bool Remove(T element) => this.InternalRemove(element.ReferenceID, true, true);

    /// <summary>
    /// Creates a new element, since the RefID is encoded separately
    /// </summary>
    /// <param name="reader"></param>
    /// <returns></returns>
    protected override T DecodeElement(BinaryReader reader)
    {
        // Key and element are both needed, so a fresh instance is created here and initialized
        // later in ElementAdded.
        return new T();
    }

    /// <summary>
    /// Doesn't do anything since RefID is necessary and encoded separately
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="element"></param>
    protected override void EncodeElement(BinaryWriter writer, T element)
    {
    }

    /// <summary>
    /// Loads the collection of elements from the node into the bag
    /// </summary>
    /// <param name="node"></param>
    /// <param name="control"></param>
    protected override void InternalLoad(DataTreeNode node, LoadControl control)
    {
        // Throws InvalidCastException if the node is not a list.
        var list = (DataTreeList)node;
        foreach (var child in list.Children)
        {
            // Each loaded child gets a new RefID, so saved IDs are not reused.
            var m = this.Add();
            m.Load(child, control);
        }
    }

    /// <summary>
    /// Saves the collection of elements into a list node
    /// </summary>
    /// <param name="control"></param>
    /// <returns></returns>
    protected override DataTreeNode InternalSave(SaveControl control)
    {
        var list = new DataTreeList();
        foreach (var element in this.elements)
        {
            // The order follows dictionary enumeration. Keys are not saved.
            list.Add(element.Value.Save(control));
        }
        return list;
    }

    /// <summary>
    /// Copies all elements of the source bag into this bag
    /// </summary>
    /// <param name="source"></param>
    /// <param name="copy"></param>
    protected override void InternalCopy(ISyncMember source, Action<ISyncMember, ISyncMember> copy)
    {
        this.Clear();
        foreach (var element in (SyncBag<T>)source)
        {
            // Copy the element into a newly created member
            copy(element.Value, this.Add());
        }
    }

    /// <summary>
    /// Disposes all of the elements as well
    /// </summary>
    public override void Dispose()
    {
        foreach (var element in this.elements)
        {
            // Each element is unregistered and disposed here; base.Dispose then clears the
            // dictionary without raising removal events.
            this.UnregisterChildElement(element.Value);
            element.Value.Dispose();
        }
        base.Dispose();
    }
}
