/*
 * Applies incoming ResoniteLink data onto existing engine members and slots. WriteMemberData picks
 * a writer by the kind of engine member, and the sync object, list and dictionary writers call
 * back into it for every nested member, so whole trees are written recursively. The list and
 * dictionary writers reconcile the engine elements against the link IDs already known to
 * References, reusing, inserting or removing elements so that known IDs stay attached to the same
 * engine elements. WriteSlotData writes parent, transform and name-like fields through
 * WriteMemberData but rejects components and children.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using ResoniteLink;

namespace FenrefenEngine;

public partial class ResoniteLinkTranslator
{
    /// <summary>
    /// Updates the engine member from the specified RL member data
    /// </summary>
    /// <param name="linkMember">RL data to apply</param>
    /// <param name="member">Engine member to update</param>
    /// <param name="context">Update context</param>
    /// <exception cref="NotSupportedException"></exception>
    public void WriteMemberData(ResoniteLink.Member linkMember, ISyncMember member, ResoniteLinkUpdateContext context)
    {
        // A null or empty ID leaves the reference mapping alone; otherwise the ID is tied to this
        // member before any of its contents are written.
        if (!string.IsNullOrEmpty(linkMember.ID))
            References.EnsureReference(linkMember.ID, member);

        // Cases are tested top to bottom and the first matching engine kind wins; the link member
        // is then cast directly to the matching link type, so link data of a different kind throws
        // InvalidCastException.
        switch (member)
        {
            case SyncPlayback playback:
                WritePlayback((ResoniteLink.SyncPlayback)linkMember, playback);
                break;
            // Empty elements carry no data, so nothing is written for them.
            case EmptySyncElement emptyElement:
                return;
            case SyncObject syncObject:
                WriteSyncObject((ResoniteLink.SyncObject)linkMember, syncObject, context);
                break;
            case ISyncArray syncArray:
                WriteArray((ResoniteLink.SyncArray)linkMember, syncArray);
                break;
            case ISyncList syncList:
                WriteSyncList((ResoniteLink.SyncList)linkMember, syncList, context);
                break;
            case ISyncDictionary syncDict:
                WriteDictionary((ResoniteLink.SyncDictionary)linkMember, syncDict, context);
                break;
            case ISyncRef syncRef:
                context.WriteReference((ResoniteLink.Reference)linkMember, syncRef);
                break;
            case IField field:
                WriteField((ResoniteLink.Field)linkMember, field);
                break;
            default:
                throw new NotSupportedException("Unsupported member type: " + member.GetType());
        }
    }

    void WriteSyncObject(ResoniteLink.SyncObject linkObject, FenrefenEngine.SyncObject syncObject, ResoniteLinkUpdateContext context)
    {
        // A null member collection means the link data changes nothing, and every existing member
        // keeps its value.
        if (linkObject.Members == null)
            return;

        WriteMembers(linkObject.Members, syncObject, context);
    }

    void WritePlayback(ResoniteLink.SyncPlayback linkPlayback, FenrefenEngine.SyncPlayback playback)
    {
        // Each playback property is optional, and a null value leaves the engine value unchanged.
        if (linkPlayback.Loop != null)
            playback.Loop = linkPlayback.Loop.Value;
        if (linkPlayback.Speed != null)
            playback.Speed = linkPlayback.Speed.Value;
        if (linkPlayback.Position != null)
            playback.Position = (float)linkPlayback.Position.Value;

        // Play or Pause is only called when the requested state differs from the current one, so
        // repeating the same state makes no call.
        if (linkPlayback.Play != null && playback.IsPlaying != linkPlayback.Play.Value)
        {
            if (linkPlayback.Play.Value)
            {
                playback.Play();
            }
            else
            {
                playback.Pause();
            }
        }
    }

    void WriteSyncList(ResoniteLink.SyncList linkList, ISyncList syncList, ResoniteLinkUpdateContext context)
    {
        // First pass: collect link IDs that References already knows, since those must be matched
        // to existing elements rather than created anew.
        var usedIDs = Pool.BorrowHashSet<string>();
        foreach (var element in linkList.Elements)
        {
            if (!string.IsNullOrEmpty(element.ID) && References.HasID(element.ID))
                usedIDs.Add(element.ID); // This element uses an existing ID, we don't want to create a new element for it unless necessary
        }

        for (int i = 0; i < linkList.Elements.Count; i++)
        {
            var linkElement = linkList.Elements[i];
            ISyncMember engineMember;
            // Past the end of the engine list a new element is appended, which is not allowed for
            // a known ID because that element already sits somewhere else.
            if (i >= syncList.Count) // We have more elements than in the list
            {
                if (!string.IsNullOrWhiteSpace(linkElement.ID) && usedIDs.Contains(linkElement.ID))
                    throw new InvalidOperationException("Pre-existing ID in unexpected location in the list. Moving already allocated elements is not supported.");

                engineMember = syncList.AddElement();
            }
            else if (string.IsNullOrWhiteSpace(linkElement.ID))
            {
                // An element without an ID reuses whatever sits at this index, unless that
                // element's ID is claimed by another link element. Example: engine [A,B] and link
                // [noID, A] gives an insert at 0, then [new,A,B]; index 1 matches A, and the
                // trailing B is removed at the end.
                engineMember = syncList.GetElement(i);
                string id = References.GetID(engineMember);
                // This new element needs an ID (we will then assign it later), but the element we have is using
                // a wrong ID, so we need to put a new element in there
                // (keep in mind that a positional element without a pre-determined ID still needs its AllocationID)
                if (usedIDs.Contains(id))
                {
                    engineMember = syncList.InsertElement(i);
                }
            }
            else if (usedIDs.Contains(linkElement.ID))
            {
                // Elements ahead of the matching ID are removed. Example: engine [A,B,C] and link
                // [C] removes A and B, leaving C at index 0.
                while (syncList.Count > i && References.GetID(syncList.GetElement(i)) != linkElement.ID)
                {
                    syncList.RemoveElement(i);
                }
                // Running off the end means the ID belongs to an element earlier in the list or
                // outside it.
                if (syncList.Count == i)
                    throw new InvalidOperationException("Pre-existing ID not found in the list. Moving already allocated elements is not supported!");

                engineMember = syncList.GetElement(i);
            }
            else
            {
                // An ID that is not yet known gets a fresh element inserted here; the
                // WriteMemberData call below then binds the ID to it.
                engineMember = syncList.InsertElement(i);
            }

            WriteMemberData(linkElement, engineMember, context);
        }
        // Engine elements beyond the link element count are trimmed from the end.
        while (syncList.Count > linkList.Elements.Count)
            syncList.RemoveElement(syncList.Count - 1);
        Pool.Return(ref usedIDs);
    }

    void WriteDictionary<TKey, TLinkKey>(ResoniteLink.SyncDictionary<TLinkKey> linkDict, ISyncDictionary syncDict, Func<TLinkKey, TKey> keyConverter, ResoniteLinkUpdateContext context)
    {
        // Entries are matched by converted key. An existing entry bound to a different ID is
        // replaced, unless the requested ID already belongs to another element, which throws.
        var usedKeys = Pool.BorrowHashSet<TKey>();
        foreach (var item in linkDict.Elements)
        {
            TKey engineKey = keyConverter(item.Key);
            var existing = syncDict.TryGetMember(engineKey);
            if (existing != null && !string.IsNullOrWhiteSpace(item.Value.ID))
            {
                var id = References.TryGetID(existing);
                if (id != null && id != item.Value.ID)
                {
                    if (References.HasID(item.Value.ID))
                        throw new InvalidOperationException("ID " + item.Value.ID + " has already been assigned to a different element");

                    syncDict.RemoveByKey(engineKey);
                    existing = null;
                }
            }
            // A missing key, or one whose entry was just removed, gets a new entry.
            if (existing is null)
                existing = syncDict.Add(engineKey);

            usedKeys.Add(engineKey);
            WriteMemberData(item.Value, existing, context);
        }

        // Keys not present in the link data are removed, so the dictionary ends up with exactly
        // the link's keys.
        syncDict.RemoveAll(pair => !usedKeys.Contains((TKey)pair.Key));
        Pool.Return(ref usedKeys);
    }

    void WriteEnumDictionary(ResoniteLink.SyncDictionary_Enum linkDict, ISyncDictionary syncDict, ResoniteLinkUpdateContext context)
    {
        Type enumType = syncDict.KeyType;
        // The enum type comes from the engine dictionary, and link keys are parsed as names of
        // that enum.
        if (!enumType.IsEnum)
        {
            throw new ArgumentException($"Dictionary key type is not an enum: {syncDict}");
        }

        // An empty EnumType in the link data skips the type check.
        if (!string.IsNullOrEmpty(linkDict.EnumType) && enumType != this.World.Types.DecodeType(linkDict.EnumType))
        {
            throw new ArgumentException("Enum type mismatch");
        }

        WriteDictionary(linkDict, syncDict, (string str) => EnumsNET.Enums.Parse(enumType, str), context);
    }

    /// <summary>
    /// Updates the engine slot from the specified RL slot data
    /// </summary>
    /// <param name="linkSlot">RL data to apply</param>
    /// <param name="slot">Engine slot to update</param>
    /// <param name="context">Update context</param>
    /// <exception cref="NotSupportedException"></exception>
    public void WriteSlotData(ResoniteLink.Slot linkSlot, FenrefenEngine.Slot slot, ResoniteLinkUpdateContext context)
    {
        // The new parent must resolve and be accessible before reparenting, and the parent
        // member's link ID is bound to the slot's ParentReference.
        if (linkSlot.Parent != null)
        {
            FenrefenEngine.Slot parent = References.ResolveReference<FenrefenEngine.Slot>(linkSlot.Parent.TargetID);
            if (parent == null)
            {
                throw new InvalidOperationException("Parent slot can't be null");
            }
            if (!CanProcessSlot(parent))
            {
                throw new InvalidOperationException("Parent slot is not accessible");
            }
            if (!string.IsNullOrEmpty(((ResoniteLink.Member)linkSlot.Parent).ID))
            {
                References.EnsureReference(((ResoniteLink.Member)linkSlot.Parent).ID, slot.ParentReference);
            }
            slot.Parent = parent;
        }
        // Each slot property is optional; null leaves the current value in place.
        if (linkSlot.Position != null)
        {
            WriteMemberData(linkSlot.Position, slot.Position_Field, context);
        }
        if (linkSlot.Rotation != null)
        {
            WriteMemberData(linkSlot.Rotation, slot.Rotation_Field, context);
        }
        if (linkSlot.Scale != null)
        {
            WriteMemberData(linkSlot.Scale, slot.Scale_Field, context);
        }
        if (linkSlot.IsActive != null)
        {
            WriteMemberData(linkSlot.IsActive, slot.ActiveSelf_Field, context);
        }
        if (linkSlot.IsPersistent != null)
        {
            WriteMemberData(linkSlot.IsPersistent, slot.Persistent_Field, context);
        }
        if (linkSlot.Name != null)
        {
            WriteMemberData(linkSlot.Name, slot.Name_Field, context);
        }
        if (linkSlot.Tag != null)
        {
            WriteMemberData(linkSlot.Tag, slot.Tag_Field, context);
        }
        if (linkSlot.OrderOffset != null)
        {
            WriteMemberData(linkSlot.OrderOffset, slot.OrderOffset_Field, context);
        }
        // These checks come after the fields above, so any fields already written stay applied
        // when an exception is thrown here.
        if (linkSlot.Components != null)
        {
            throw new InvalidOperationException("Components cannot be specified when updating slot. Please use Add/Update Component instead");
        }
        if (linkSlot.Children != null)
        {
            throw new InvalidOperationException("Children slots cannot be specified when updating slot. Please use Add/Update Slot instead");
        }
    }

    bool TryWriteSphericalHarmonicsField(ResoniteLink.Field linkField, IField field)
    {
        // Non spherical harmonics fields return false with nothing written.
        if (!field.ValueType.IsSphericalHarmonicsType())
        {
            return false;
        }
        field.BoxedValue = ResoniteLinkTypeMapper.LinkToEngine(linkField.BoxedValue);
        return true;
    }

    void WriteTypeField(ResoniteLink.Field_Type linkField, SyncType field)
    {
        // A null or empty type name clears the field to null rather than decoding.
        if (string.IsNullOrEmpty(linkField.Type))
        {
            field.Value = null;
            return;
        }

        field.Value = this.World.Types.DecodeType(linkField.Type);
    }
}
