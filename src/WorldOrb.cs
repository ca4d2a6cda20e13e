using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using FenrefenEngine.Store;
using FenrefenEngine.UIX;
using SkyFrost.Base;
using Record = FenrefenEngine.Store.Record;

namespace FenrefenEngine;

/// <summary>
/// A small globe standing for a world: its name, creator and thumbnail, the users in it and the
/// links that open it. A touch runs TouchEvent (or, with none set, opens the world); holding the
/// touch for a second runs LongPressEvent instead.
/// </summary>
[Category(new string[] { "World/Interaction" })]
public class WorldOrb : Component, ITouchable
{
	public const float LONG_PRESS_SECONDS = 1f;

	protected readonly Sync<string> _worldName;

	protected readonly Sync<string> _creatorName;

	protected readonly Sync<colorX> _creatorTextColor;

	protected readonly Sync<Uri> _url;

	protected readonly Sync<Uri> _thumbnail;

	public readonly Sync<int> ActiveUsers;

	public readonly Sync<string> JoinText;

	/// <summary>
	/// Turns per second of the globe: a touch sets it spinning and it slows down by itself.
	/// </summary>
	public readonly Sync<float> SpinSpeed;

	public readonly SyncFieldList<Uri> SessionURLs;

	public readonly SyncDelegate<Action<WorldOrb, TouchEventInfo>> TouchEvent;

	public readonly SyncDelegate<Action<WorldOrb>> LongPressEvent;

	protected readonly SyncRef<Slot> _sphere;

	private TouchSource _pressingSource;

	private bool _longPressed;

	public string WorldName
	{
		get => _worldName.Value;
		set => _worldName.Value = value;
	}

	public string CreatorName
	{
		get => _creatorName.Value;
		set => _creatorName.Value = value;
	}

	public colorX CreatorTextColor
	{
		get => _creatorTextColor.Value;
		set => _creatorTextColor.Value = value;
	}

	public Uri URL
	{
		get => _url.Value;
		set => _url.Value = value;
	}

	public IEnumerable<Uri> ActiveSessionURLs
	{
		get => SessionURLs;
		set
		{
			SessionURLs.Clear();
			foreach (Uri url in value)
			{
				SessionURLs.Add(url);
			}
		}
	}

	/// <summary>
	/// Set on this machine only, for the orb of the world the user is in.
	/// </summary>
	public bool LocalFocused { get; set; }

	/// <summary>
	/// How far a held touch is to a long press, from 0 to 1.
	/// </summary>
	public float LongPressProgress { get; private set; }

	public bool AcceptsExistingTouch => false;

	public bool CanTouchOutOfSight => false;

	protected override void OnAttach()
	{
		base.OnAttach();
		_creatorTextColor.Value = colorX.White;
		Initialize(null);
	}

	/// <summary>
	/// Builds the globe (once) and names it.
	/// </summary>
	public void Initialize(string name)
	{
		if (name != null)
		{
			WorldName = name;
		}
		if (_sphere.Target != null)
		{
			return;
		}
		Slot sphere = Slot.AddSlot("Sphere");
		_sphere.Target = sphere;
		sphere.LocalScale = float3.One * 0.1f;
		SphereMesh mesh = sphere.AttachComponent<SphereMesh>();
		MeshRenderer renderer = sphere.AttachComponent<MeshRenderer>();
		renderer.Mesh.Target = mesh;
		UnlitMaterial material = sphere.AttachComponent<UnlitMaterial>();
		StaticTexture2D texture = sphere.AttachComponent<StaticTexture2D>();
		texture.URL.DriveFrom(_thumbnail);
		material.Texture.Target = texture;
		renderer.Material.Target = material;
		Slot label = Slot.AddSlot("Label");
		label.LocalPosition = float3.Up * 0.08f;
		UIBuilder ui = new UIBuilder(label, 400f, 120f, 0.0005f);
		ui.VerticalLayout(4f);
		ui.Text("").Content.DriveFrom(_worldName);
		Text creator = ui.Text("");
		creator.Content.DriveFrom(_creatorName);
		creator.Color.DriveFrom(_creatorTextColor);
	}

	public void SetThumbnail(Uri thumbnail)
	{
		_thumbnail.Value = thumbnail;
	}

	public bool MatchesAnyActiveSessionURL(IEnumerable<Uri> urls)
	{
		return urls != null && urls.Any((Uri url) => SessionURLs.Contains(url));
	}

	/// <summary>
	/// Reads the name and thumbnail again from the record the orb links to.
	/// </summary>
	public void RefreshInfo()
	{
		Uri url = URL;
		if (url == null || Cloud == null)
		{
			return;
		}
		StartTask(async delegate
		{
			CloudResult<Record> result = await Cloud.Records.GetRecord<Record>(url);
			if (result.IsOK && result.Entity != null)
			{
				WorldName = result.Entity.Name;
				SetThumbnail(Uri.TryCreate(result.Entity.ThumbnailURI, UriKind.Absolute, out Uri thumbnail) ? thumbnail : null);
			}
		});
	}

	public bool CanTouchInteract(TouchSource source)
	{
		return true;
	}

	public void OnTouch(in TouchEventInfo eventInfo)
	{
		if (eventInfo.touch == EventState.Begin)
		{
			_pressingSource = eventInfo.source;
			_longPressed = false;
			LongPressProgress = 0f;
			SpinSpeed.Value = 1f;
		}
		if (eventInfo.touch == EventState.End && eventInfo.source == _pressingSource)
		{
			_pressingSource = null;
			if (!_longPressed)
			{
				LongPressProgress = 0f;
				Pressed(in eventInfo);
			}
		}
		TouchEvent.Target?.Invoke(this, eventInfo);
		if (eventInfo.touch == EventState.End)
		{
			LongPressProgress = 0f;
		}
	}

	/// <summary>
	/// With no touch handler set, a press opens the orb's world.
	/// </summary>
	private void Pressed(in TouchEventInfo eventInfo)
	{
		if (TouchEvent.Target != null || (URL == null && SessionURLs.Count == 0))
		{
			return;
		}
		List<Uri> urls = new List<Uri>(SessionURLs);
		if (URL != null)
		{
			urls.Add(URL);
		}
		Userspace.OpenWorld(new WorldStartSettings
		{
			URIs = urls
		});
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		float delta = Time.Delta;
		if (_pressingSource != null && !_longPressed)
		{
			LongPressProgress = MathX.Min(1f, LongPressProgress + delta / LONG_PRESS_SECONDS);
			if (LongPressProgress >= 1f)
			{
				_longPressed = true;
				LongPressEvent.Target?.Invoke(this);
			}
		}
		if (SpinSpeed.Value > 0f && _sphere.Target != null)
		{
			_sphere.Target.LocalRotation *= floatQ.AxisAngle(float3.Up, SpinSpeed.Value * 360f * delta);
			SpinSpeed.Value = MathX.Max(0f, SpinSpeed.Value - delta * 0.5f);
		}
	}

	private static WorldOrb Spawn(World world, in Transform transform, string name)
	{
		Slot slot = world.AddSlot("World Orb");
		slot.GlobalPosition = transform.position;
		slot.GlobalRotation = transform.rotation;
		slot.GlobalScale = transform.scale;
		WorldOrb orb = slot.AttachComponent<WorldOrb>();
		orb.WorldName = name;
		return orb;
	}

	public static WorldOrb SpawnUrlOrb(World world, Uri url, Transform transform)
	{
		WorldOrb orb = Spawn(world, in transform, url.ToString());
		orb.URL = url;
		return orb;
	}

	public static WorldOrb SpawnWorldOrb(World world, Record record, Transform transform)
	{
		WorldOrb orb = Spawn(world, in transform, record.Name);
		orb.URL = record.GetUrl(world.Engine.Cloud.Platform);
		orb.SetThumbnail(Uri.TryCreate(record.ThumbnailURI, UriKind.Absolute, out Uri thumbnail) ? thumbnail : null);
		return orb;
	}

	public static WorldOrb SpawnSessionOrb(World world, SessionInfo session, Transform transform)
	{
		WorldOrb orb = Spawn(world, in transform, session.Name);
		orb.ActiveSessionURLs = session.GetSessionURLs();
		orb.ActiveUsers.Value = session.ActiveUsers;
		orb.CreatorName = session.SanitizedHostUsername;
		orb.SetThumbnail(Uri.TryCreate(session.ThumbnailUrl, UriKind.Absolute, out Uri thumbnail) ? thumbnail : null);
		return orb;
	}
}
