using System;
using System.Collections.Generic;
using Elements.Core;
using SkyFrost.Base;
using Record = FenrefenEngine.Store.Record;

namespace FenrefenEngine;

/// <summary>
/// A world or session shown as its thumbnail on a quad, with the name under it and a line of
/// session icons and user counts above it. The best opened world and the busiest session decide
/// what it shows when the record has no name or thumbnail.
/// </summary>
[Category(new string[] { "Radiant UI/World Browsing/Legacy" })]
public class LegacyWorldThumbnailItem : LegacyWorldItem
{
	[DefaultValue(0.3f)]
	public readonly Sync<float> Width;

	protected readonly SyncRef<StaticTexture2D> _thumbnail;

	protected readonly SyncRef<TextRenderer> _name;

	protected readonly SyncRef<TextRenderer> _info;

	private static readonly float ASPECT = 9f / 16f;

	protected override void OnAttach()
	{
		base.OnAttach();
		float width = Width.Value;
		float height = width * ASPECT;
		QuadMesh quad = Slot.AttachComponent<QuadMesh>();
		quad.Size.Value = new float2(width, height);
		UnlitMaterial material = Slot.AttachComponent<UnlitMaterial>();
		_thumbnail.Target = Slot.AttachTexture(OfficialAssets.Graphics.Thumbnails.CheckerGrid, getExisting: false);
		material.Texture.Target = _thumbnail.Target;
		Slot.AttachMesh(quad, material);
		// The collider lets the list's hover relay on this slot see the pointer.
		Slot.AttachComponent<BoxCollider>().Size.Value = new float3(width, height, 0.01f);
		_name.Target = AddText("Name", new float3(0f, height * -0.5f - 0.02f, 0f), width);
		_info.Target = AddText("Info", new float3(0f, height * 0.5f + 0.02f, 0f), width);
		_info.Target.Font.Target = GetWorldIconFontCollection(World);
	}

	private TextRenderer AddText(string name, float3 position, float width)
	{
		Slot slot = Slot.AddSlot(name);
		slot.LocalPosition = position;
		TextRenderer text = slot.AttachComponent<TextRenderer>();
		text.Bounded.Value = true;
		text.BoundsSize.Value = new float2(width, 0.03f);
		text.AutoSize = true;
		return text;
	}

	protected override void UpdateInfo(Record record, IReadOnlyList<SessionInfo> sessions, IReadOnlyList<World> openedWorlds)
	{
		World world = GetBestOpenedWorld(openedWorlds);
		SessionInfo session = GetBestSession(sessions);
		string name = record?.Name ?? session?.Name ?? world?.Name;
		if (record != null)
		{
			name += "\n<size=50%>" + GenerateName(World, record) + "</size>";
		}
		_name.Target.Text.Value = name;
		string info = "";
		if (session != null || world != null)
		{
			info = GenerateSessionIcons(session, world);
		}
		// Present users, and among them the local user's contacts, over all sessions.
		if (_totalActiveUsers.Value > 0)
		{
			info += $" <sprite name=people>{_totalActiveUsers.Value}";
			if (_totalContacts.Value > 0)
			{
				info += $" ({_totalContacts.Value})";
			}
		}
		_info.Target.Text.Value = info;
		_thumbnail.Target.URL.Value = GetThumbnail(record, session, world) ?? OfficialAssets.Graphics.Thumbnails.CheckerGrid;
	}

	/// <summary>
	/// An opened world's own capture first, then the record's thumbnail, then the session's.
	/// </summary>
	private static Uri GetThumbnail(Record record, SessionInfo session, World world)
	{
		Uri local = world == null ? null : Userspace.GetThumbnailData(world)?.LocalThumbnail;
		if (local != null)
		{
			return local;
		}
		if (Uri.TryCreate(record?.ThumbnailURI, UriKind.Absolute, out Uri recordThumbnail))
		{
			return recordThumbnail;
		}
		Uri.TryCreate(session?.ThumbnailUrl, UriKind.Absolute, out Uri sessionThumbnail);
		return sessionThumbnail;
	}
}
