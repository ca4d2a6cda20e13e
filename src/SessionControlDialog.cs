using System;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// The dash's session screen: who may join the focused world.
/// </summary>
[Category(new string[] { "Userspace" })]
public class SessionControlDialog : Component
{
	protected readonly Sync<SessionAccessLevel> _accessLevel;

	private World _shownWorld;

	private SessionAccessLevel _shownLevel;

	protected override void OnAttach()
	{
		base.OnAttach();
		UIBuilder ui = new UIBuilder(Slot);
		RadiantUI_Constants.SetupBaseStyle(ui);
		ui.VerticalLayout(4f);
		ui.Style.MinHeight = 32f;
		ui.Text("World.Config.AccessLevelHeader".AsLocaleKey("<b>{0}</b>"), bestFit: true);
		GenerateAccessLevelUI(ui, _accessLevel, null);
	}

	/// <summary>
	/// One radio for each access level, from the most open down, each setting the field.
	/// </summary>
	public static void GenerateAccessLevelUI(UIBuilder ui, IField<SessionAccessLevel> field, Action<ValueRadio<SessionAccessLevel>> radioCreated)
	{
		SessionAccessLevel[] levels = (SessionAccessLevel[])Enum.GetValues(typeof(SessionAccessLevel));
		for (int i = levels.Length - 1; i >= 0; i--)
		{
			ValueRadio<SessionAccessLevel> radio = ui.ValueRadio(("World.AccessLevel." + levels[i]).AsLocaleKey(), field, levels[i]);
			radioCreated?.Invoke(radio);
		}
	}

	/// <summary>
	/// Shows the focused world's level as it changes.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		World world = Engine.WorldManager.FocusedWorld;
		if (world != null && (world != _shownWorld || world.AccessLevel != _shownLevel))
		{
			_shownWorld = world;
			_shownLevel = world.AccessLevel;
			_accessLevel.Value = _shownLevel;
		}
	}

	/// <summary>
	/// Hands a level chosen here on to the focused world.
	/// </summary>
	protected override void OnChanges()
	{
		base.OnChanges();
		World world = _shownWorld;
		SessionAccessLevel level = _accessLevel.Value;
		if (world != null && !world.IsDestroyed && level != _shownLevel)
		{
			_shownLevel = level;
			world.RunSynchronously(() => world.AccessLevel = level);
		}
	}
}
