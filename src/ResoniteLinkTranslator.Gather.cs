using System;
using System.Collections.Generic;
using Elements.Core;
using ResoniteLink;

namespace FenrefenEngine;

/// <summary>
/// The translator's shared state and the engine-to-link half it lacked: slot and member snapshots,
/// dictionary, type and spherical harmonics conversions, and the check of which slots the link
/// may touch.
/// </summary>
public partial class ResoniteLinkTranslator
{
	public ResoniteLinkHost Host { get; private set; }

	public World World => Host.World;

	public ResoniteLinkReferenceManager References { get; private set; }

	public ResoniteLinkTranslator(ResoniteLinkHost host, ResoniteLinkReferenceManager references)
	{
		Host = host;
		References = references;
	}

	/// <summary>
	/// A slot is open to the link when it is alive, belongs to the link's world and is shared with
	/// the session: local slots are private to this machine. A null slot (an element with no slot
	/// above it, such as a user) passes: slots don't gate it, as the service's IsElementAccessible
	/// treats it too.
	/// </summary>
	public bool CanProcessSlot(FenrefenEngine.Slot slot)
	{
		return slot == null || (!slot.IsRemoved && slot.World == World && !slot.IsLocalElement);
	}

	/// <summary>
	/// Snapshot of a slot: its own fields and parent reference, its components (full data or only
	/// ID and type), and its accessible children down to the given depth. At depth 0 the children
	/// are left out.
	/// </summary>
	public ResoniteLink.Slot GatherSlotData(FenrefenEngine.Slot slot, int depth, bool includeComponentData)
	{
		ResoniteLink.Slot linkSlot = new ResoniteLink.Slot();
		linkSlot.ID = References.GetID(slot);
		linkSlot.Parent = (Reference)GatherMemberData(slot.ParentReference);
		linkSlot.Position = (Field_float3)GatherMemberData(slot.Position_Field);
		linkSlot.Rotation = (Field_floatQ)GatherMemberData(slot.Rotation_Field);
		linkSlot.Scale = (Field_float3)GatherMemberData(slot.Scale_Field);
		linkSlot.IsActive = (Field_bool)GatherMemberData(slot.ActiveSelf_Field);
		linkSlot.IsPersistent = (Field_bool)GatherMemberData(slot.Persistent_Field);
		linkSlot.Name = (Field_string)GatherMemberData(slot.Name_Field);
		linkSlot.Tag = (Field_string)GatherMemberData(slot.Tag_Field);
		linkSlot.OrderOffset = (Field_long)GatherMemberData(slot.OrderOffset_Field);

		linkSlot.Components = new List<ResoniteLink.Component>();
		foreach (FenrefenEngine.Component component in slot.Components)
		{
			linkSlot.Components.Add(includeComponentData ? GatherComponentData(component) : GatherComponentReference(component));
		}

		if (depth > 0)
		{
			linkSlot.Children = new List<ResoniteLink.Slot>();
			foreach (FenrefenEngine.Slot child in slot.Children)
			{
				if (CanProcessSlot(child))
				{
					linkSlot.Children.Add(GatherSlotData(child, depth - 1, includeComponentData));
				}
			}
		}
		return linkSlot;
	}

	/// <summary>
	/// Converts one sync member, mirroring WriteMemberData's dispatch order. Every converted member
	/// carries its own link ID. Returns null for members the link cannot carry (sync delegates,
	/// data-less elements, unsupported value types), which callers leave out.
	/// </summary>
	public ResoniteLink.Member GatherMemberData(ISyncMember member)
	{
		ResoniteLink.Member linkMember;
		switch (member)
		{
			case FenrefenEngine.SyncPlayback playback:
				linkMember = new ResoniteLink.SyncPlayback
				{
					Play = playback.IsPlaying,
					Loop = playback.Loop,
					Speed = playback.Speed,
					Position = playback.Position
				};
				break;
			case EmptySyncElement:
				return null;
			case FenrefenEngine.SyncObject syncObject:
				ResoniteLink.SyncObject linkObject = new ResoniteLink.SyncObject();
				linkObject.Members = new Dictionary<string, ResoniteLink.Member>();
				GatherMembers(syncObject, linkObject.Members);
				linkMember = linkObject;
				break;
			case ISyncArray array:
				linkMember = ConvertArray(array);
				break;
			case ISyncList list:
				linkMember = ConvertList(list);
				break;
			case ISyncDictionary dictionary:
				linkMember = ConvertDictionary(dictionary);
				break;
			case ISyncRef reference:
				linkMember = new Reference { TargetID = reference.Target == null ? null : References.GetID(reference.Target) };
				break;
			case IField field:
				linkMember = ConvertField(field);
				break;
			default:
				return null;
		}
		if (linkMember != null)
		{
			linkMember.ID = References.GetID(member);
		}
		return linkMember;
	}

	/// <summary>
	/// The elements of one list share a type, so one element the link cannot carry means none can:
	/// the whole list is then left out rather than sent with gaps that would shift positions.
	/// </summary>
	private ResoniteLink.SyncList ConvertList(ISyncList list)
	{
		ResoniteLink.SyncList linkList = new ResoniteLink.SyncList();
		for (int i = 0; i < list.Count; i++)
		{
			ResoniteLink.Member element = GatherMemberData(list.GetElement(i));
			if (element == null)
			{
				return null;
			}
			linkList.Elements.Add(element);
		}
		return linkList;
	}

	/// <summary>
	/// Keys go through keyConverter; values through GatherMemberData. As with lists, a value type
	/// the link cannot carry leaves out the whole dictionary.
	/// </summary>
	private TLinkDictionary ConvertSyncDictionary<TKey, TLinkKey, TLinkDictionary>(ISyncDictionary dictionary, Func<TKey, TLinkKey> keyConverter) where TLinkDictionary : ResoniteLink.SyncDictionary<TLinkKey>, new()
	{
		TLinkDictionary linkDictionary = new TLinkDictionary();
		foreach (KeyValuePair<object, ISyncMember> entry in dictionary.BoxedEntries)
		{
			ResoniteLink.Member value = GatherMemberData(entry.Value);
			if (value == null)
			{
				return null;
			}
			linkDictionary.Elements.Add(new KeyValuePair<TLinkKey, ResoniteLink.Member>(keyConverter((TKey)entry.Key), value));
		}
		return linkDictionary;
	}

	/// <summary>
	/// Keys are sent as enum member names and EnumType as the world's encoding of the key type,
	/// which is what WriteEnumDictionary decodes and parses back.
	/// </summary>
	private ResoniteLink.SyncDictionary ConvertEnumSyncDictionary(ISyncDictionary dictionary)
	{
		SyncDictionary_Enum linkDictionary = ConvertSyncDictionary<object, string, SyncDictionary_Enum>(dictionary, (object key) => key.ToString());
		if (linkDictionary != null)
		{
			linkDictionary.EnumType = World.Types.EncodeType(dictionary.KeyType);
		}
		return linkDictionary;
	}

	/// <summary>
	/// A type is sent in the world's encoding, which WriteTypeField decodes; no type is null.
	/// </summary>
	private ResoniteLink.Field ConvertTypeField(SyncType field)
	{
		return new Field_Type { Type = field.Value == null ? null : World.Types.EncodeType(field.Value) };
	}

	/// <summary>
	/// Returns null for fields that do not hold spherical harmonics, so the caller can give up on
	/// the field. The order of the harmonics picks the link field type.
	/// </summary>
	private ResoniteLink.Field TryConvertSphericalHarmonicsField(IField field)
	{
		if (!field.ValueType.IsSphericalHarmonicsType() || field.BoxedValue is not ISphericalHarmonics harmonics)
		{
			return null;
		}
		switch (ResoniteLinkTypeMapper.ToLink(harmonics))
		{
			case ResoniteLink.SphericalHarmonicsL1 sh:
				return new Field_SphericalHarmonicsL1 { Value = sh };
			case ResoniteLink.SphericalHarmonicsL2 sh:
				return new Field_SphericalHarmonicsL2 { Value = sh };
			case ResoniteLink.SphericalHarmonicsL3 sh:
				return new Field_SphericalHarmonicsL3 { Value = sh };
			case ResoniteLink.SphericalHarmonicsL4 sh:
				return new Field_SphericalHarmonicsL4 { Value = sh };
			default:
				return null;
		}
	}
}
