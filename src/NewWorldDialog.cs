/*
 * Builds a two-column dialog for starting a new world session. The left column lists world
 * presets, or shows a supplied custom start action; the right column holds the session settings
 * and a start button. BuildUI marks the UI as built and runs BuildUI_Async as a task, which fills
 * the synced references to fields, checkboxes and access-level radios and sets _initialized last.
 * Once that flag is set, OnCommonUpdate keeps the port field and the access radios in step with
 * the auto-port and unsafe-mode checkboxes. OnStartSession checks the port, then runs the custom
 * action or starts a session from the chosen preset, and closes the enclosing container.
 */
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.UIX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenrefenEngine
{
	[ExceptionHandling(ExceptionAction.DestroySlot)]
	[GloballyRegistered]
	[Category("Hidden")]
	public class NewWorldDialog : Component
	{
		public string WorldName
		{
			get
			{
				// Unlike AutoPort and Port, this does not check for a missing target, so it can
				// only be used after BuildUI_Async has assigned the text field.
				return _worldName.Target.TargetString;
			}
			set
			{
				_worldName.Target.TargetString = value;
			}
		}

		public bool MobileFriendly
		{
			get
			{
				return _mobileFriendly.Target.IsChecked;
			}
			set
			{
				_mobileFriendly.Target.IsChecked = value;
			}
		}

		public bool AutoPort
		{
			get
			{
				// Reads false when the checkbox was never created, which happens whenever
				// PortSelectionEnabled is false.
				return _autoPort.Target?.IsChecked ?? false;
			}
			set
			{
				if (_autoPort.Target != null)
				{
					_autoPort.Target.IsChecked = value;
				}
			}
		}

		/// <summary>
		/// True only when the engine config supplies no LNL port list; only then does the dialog
		/// create its own port controls.
		/// </summary>
		public bool PortSelectionEnabled => Engine.Config.LNLConfig?.Ports == null;

		public ushort Port
		{
			get
			{
				// Gives 0 both when the field does not exist and when its text does not parse, so
				// "abc" and "70000" both read as 0.
				if (_port.Target == null)
				{
					return 0;
				}
				if (ushort.TryParse(_port.Target.TargetString, out var result))
				{
					return result;
				}
				return 0;
			}
			set
			{
				if (_port.Target != null)
				{
					_port.Target.TargetString = value.ToString();
				}
			}
		}

		public SkyFrost.Base.SessionAccessLevel AccessLevel
		{
			get
			{
				return _accessLevel.Value;
			}
			set
			{
				_accessLevel.Value = value;
			}
		}

		public bool UnsafeMode
		{
			get
			{
				// Outside a userspace world this is always false, matching BuildUI_Async, which
				// creates the checkbox only in userspace.
				if (!World.IsUserspace())
				{
					return false;
				}
				return _unsafeMode.Target?.IsChecked ?? false;
			}
			set
			{
				if (_unsafeMode.Target != null)
				{
					_unsafeMode.Target.IsChecked = value;
				}
			}
		}

		protected readonly SyncRef<TextField> _worldName;

		protected readonly SyncRef<Checkbox> _mobileFriendly;

		protected readonly SyncRef<Checkbox> _unsafeMode;

		protected readonly SyncRef<Checkbox> _autoPort;

		protected readonly SyncRef<TextField> _port;

		protected readonly Sync<SkyFrost.Base.SessionAccessLevel> _accessLevel;

		/// <summary>
		/// When set, this replaces the preset-based session start in OnStartSession.
		/// </summary>
		public readonly SyncDelegate<Action<NewWorldDialog>> CustomStart;

		/// <summary>
		/// Each preset radio is given the value group++, so selecting the third preset stores 2,
		/// which is its index in _presets.
		/// </summary>
		protected readonly Sync<int> _presetIndex;

		protected readonly Sync<bool> _uiBuilt;

		protected readonly SyncRefList<ValueRadio<SkyFrost.Base.SessionAccessLevel>> _accessLevelRadios;

		/// <summary>
		/// Not synced, and filled only when no custom start action is given, so it stays null in
		/// the custom case.
		/// </summary>
		private List<WorldPreset> _presets;

		protected readonly Sync<bool> _initialized;

		public void BuildUI(Action<NewWorldDialog> customStart = null, Action<UIBuilder> customPresetUI = null)
		{
			// The flag is set before the async task starts, so the OnStart fallback cannot trigger
			// a second build.
			if (_uiBuilt.Value)
			{
				throw new InvalidOperationException("UI is already built");
			}
			_uiBuilt.Value = true;
			StartTask(async delegate
			{
				await BuildUI_Async(customStart, customPresetUI);
			});
			base.Slot.SetContainerTitle("NewWorld.Title".AsLocaleKey());
		}

		private async Task BuildUI_Async(Action<NewWorldDialog> customStart = null, Action<UIBuilder> customPresetUI = null)
		{
			CustomStart.Target = customStart;
			if (customStart == null)
			{
				_presets = WorldPresets.Presets.ToList();
			}
			// The task may run after the component has been destroyed; building into a dead slot
			// is skipped.
			if (IsDestroyed)
			{
				return;
			}
			UIBuilder ui = new UIBuilder(base.Slot);
			RadiantUI_Constants.SetupDefaultStyle(ui);
			// The middle 0.05 share is only a gap between the two columns, so index 1 is left
			// empty.
			List<RectTransform> columns = ui.SplitHorizontally(0.4f, 0.05f, 0.6f);
			RectTransform sidebar = columns[0];
			RectTransform main = columns[2];
			ui = new UIBuilder(sidebar);
			RadiantUI_Constants.SetupDefaultStyle(ui);
			ui.HorizontalHeader(48f, out var content, out var itemsContainer);
			ui = new UIBuilder(content);
			RadiantUI_Constants.SetupDefaultStyle(ui);
			UIBuilder uIBuilder = ui;
			LocaleString text = "NewWorld.Template".AsLocaleKey("<b>{0}</b>");
			uIBuilder.Text(in text, bestFit: true);
			ui = new UIBuilder(itemsContainer);
			RadiantUI_Constants.SetupDefaultStyle(ui);
			ui.ScrollArea();
			ui.VerticalLayout(4f);
			ui.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
			ui.Style.MinHeight = 32f;
			ui.Style.PreferredHeight = 32f;
			if (customStart == null)
			{
				int group = 0;
				foreach (WorldPreset preset in _presets)
				{
					UIBuilder uIBuilder2 = ui;
					LocaleString presetName = preset.Name;
					uIBuilder2.ValueRadio(in presetName, _presetIndex, group++);
				}
			}
			else if (customPresetUI == null)
			{
				UIBuilder uIBuilder3 = ui;
				// With no custom preset UI, the left column shows the custom start delegate's
				// method in place of the preset list.
				text = "NewWorld.CustomPreset".AsLocaleKey("<i>{0}</i>\n" + customStart.Method);
				uIBuilder3.Text(in text, bestFit: true);
			}
			else
			{
				customPresetUI(ui);
			}
			ui = new UIBuilder(main);
			RadiantUI_Constants.SetupDefaultStyle(ui);
			ui.HorizontalHeader(48f, out var sessionHeader, out var sessionItems);
			ui = new UIBuilder(sessionHeader);
			RadiantUI_Constants.SetupDefaultStyle(ui);
			UIBuilder uIBuilder4 = ui;
			text = "NewWorld.SessionSettings".AsLocaleKey("<b>{0}</b>");
			uIBuilder4.Text(in text, bestFit: true);
			ui = new UIBuilder(sessionItems);
			RadiantUI_Constants.SetupDefaultStyle(ui);
			ui.VerticalLayout(4f);
			ui.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
			ui.Style.MinHeight = 32f;
			ui.Style.PreferredHeight = 32f;
			SyncRef<TextField> worldName = _worldName;
			UIBuilder uIBuilder5 = ui;
			text = "World.Config.Name".AsLocaleKey();
			worldName.Target = uIBuilder5.HorizontalElementWithLabel(in text, 0.4f, () => ui.TextField("", false, null, true, default(LocaleString)));
			// The default world name is a localized string with the local user's name filled into
			// its "name" argument.
			_worldName.Target.TargetString = LocaleHelper.GetLocalized(this, "NewWorld.DefaultName", null, "name", base.Engine.LocalUserName);
			SyncRef<Checkbox> mobileFriendly = _mobileFriendly;
			UIBuilder uIBuilder6 = ui;
			text = "World.Config.MobileFriendly".AsLocaleKey();
			mobileFriendly.Target = uIBuilder6.Checkbox(in text, false, true, 4f);
			if (World.IsUserspace())
			{
				SyncRef<Checkbox> unsafeMode = _unsafeMode;
				UIBuilder uIBuilder7 = ui;
				text = "NewWorld.UnsafeMode".AsLocaleKey();
				unsafeMode.Target = uIBuilder7.Checkbox(in text, false, true, 4f);
			}
			UIBuilder uIBuilder8 = ui;
			text = "World.Config.AccessLevelHeader".AsLocaleKey("<b>{0}</b>");
			uIBuilder8.Text(in text, bestFit: true);
			SessionControlDialog.GenerateAccessLevelUI(ui, _accessLevel, delegate(ValueRadio<SkyFrost.Base.SessionAccessLevel> radio)
			{
				_accessLevelRadios.Add(radio);
			});
			// The default is chosen in priority order: forced LAN-only first, then Private if the
			// online status defaults to private, and Anyone otherwise.
			if (Userspace.ForceLANOnly)
			{
				_accessLevel.Value = SkyFrost.Base.SessionAccessLevel.LAN;
			}
			else if (base.Cloud.Status.OnlineStatus.DefaultPrivate())
			{
				_accessLevel.Value = SkyFrost.Base.SessionAccessLevel.Private;
			}
			else
			{
				_accessLevel.Value = SkyFrost.Base.SessionAccessLevel.Anyone;
			}
			if (PortSelectionEnabled)
			{
				ui.HorizontalLayout(4f);
				UIBuilder uIBuilder9 = ui;
				text = "NewWorld.Port".AsLocaleKey();
				uIBuilder9.Text(in text, bestFit: true);
				SyncRef<Checkbox> autoPort = _autoPort;
				UIBuilder uIBuilder10 = ui;
				text = "NewWorld.AutoPort".AsLocaleKey();
				// Auto-port starts checked, so the 12100 written below stays unused until the user
				// unchecks it.
				autoPort.Target = uIBuilder10.Checkbox(in text, true, true, 4f);
				SyncRef<TextField> port = _port;
				UIBuilder uIBuilder11 = ui;
				string textToRound = "";
				text = default(LocaleString);
				port.Target = uIBuilder11.TextField(textToRound, false, null, true, text);
				_port.Target.TargetString = "12100";
				ui.NestOut();
			}
			UIBuilder uIBuilder12 = ui;
			text = "World.Actions.StartSession".AsLocaleKey("<b>{0}</b>");
			uIBuilder12.Button(in text, OnStartSession);
			// Set last, because OnCommonUpdate reads the references assigned above only after this
			// flag is true.
			_initialized.Value = true;
		}

		protected override void OnStart()
		{
			base.OnStart();
			if (!_uiBuilt.Value)
			{
				BuildUI();
			}
		}

		protected override void OnCommonUpdate()
		{
			base.OnCommonUpdate();
			if (!_initialized.Value)
			{
				return;
			}
			if (_port.Target != null)
			{
				// The text field's button is disabled while auto-port is on, so the port cannot be
				// edited then.
				_port.Target.Slot.GetComponent<Button>().Enabled = !AutoPort;
			}
			// In unsafe mode, any access level ordered above LAN is pulled back to LAN on every
			// update.
			if (UnsafeMode && _accessLevel.Value > SkyFrost.Base.SessionAccessLevel.LAN)
			{
				_accessLevel.Value = SkyFrost.Base.SessionAccessLevel.LAN;
			}
			foreach (ValueRadio<SkyFrost.Base.SessionAccessLevel> accessLevelRadio in _accessLevelRadios)
			{
				Button button = accessLevelRadio.Slot.GetComponent<Button>();
				if (UnsafeMode)
				{
					// In unsafe mode, only radios whose option is LAN or below stay clickable; all
					// others are re-enabled when it is off.
					button.Enabled = accessLevelRadio.OptionValue.Value <= SkyFrost.Base.SessionAccessLevel.LAN;
				}
				else
				{
					button.Enabled = true;
				}
			}
		}

		[SyncMethod(typeof(Delegate), null)]
		private void OnStartSession(IButton button, ButtonEventData eventData)
		{
			ushort port = 0;
			// The port is parsed only for a manual port with selection enabled; otherwise it stays
			// 0. A bad value flashes the field red from red to white and leaves the dialog open.
			if (!AutoPort && PortSelectionEnabled && !ushort.TryParse(_port.Target.TargetString, out port))
			{
				_port.Target.Slot.GetComponentInChildren<Button>().ColorDrivers[0].NormalColor.TweenFromTo(colorX.Red, colorX.White, 1f, CurvePreset.Sine);
			}
			else
			{
				if (CustomStart.Target != null)
				{
					CustomStart.Target(this);
				}
				else if (_presets != null && _presetIndex.Value < _presets.Count)
				{
					// The port goes under the "lnl" key, and is 0 when auto-port is on or port
					// selection is disabled.
					Dictionary<string, ushort> lnl = new Dictionary<string, ushort> { { "lnl", port } };
					World world = Userspace.StartSession(_presets[_presetIndex.Value].Method, lnl, null, null, null, joinInSessionBrowser: true, UnsafeMode);
					world.AccessLevel = _accessLevel.Value;
					world.MobileFriendly = MobileFriendly;
					world.Name = WorldName;
					// The new world records the world that was focused when Start was pressed as
					// its parent.
					world.Parent = base.Engine.WorldManager.FocusedWorld;
				}
				Close();
			}
		}

		private void Close()
		{
			// Closes the nearest container above this slot, and does nothing if there is none.
			base.Slot.GetComponentInParents<IUIContainer>()?.CloseContainer();
		}
	}
}
