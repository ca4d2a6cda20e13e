using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// The input side of the input interface: the devices the renderer reports (mouse, keyboard,
/// window, VR controllers and trackers, gamepads, touches), the binding generators that bind input
/// groups to them, the blocks that hide inputs claimed in one world from the others, and the per
/// frame update that applies the renderer's states.
/// </summary>
public partial class InputInterface
{
	private static readonly Key[] _allKeys = (Key[])Enum.GetValues(typeof(Key));

	private readonly List<IInputDevice> _inputDevices = new List<IInputDevice>();

	private readonly List<IInputDriver> _inputDrivers = new List<IInputDriver>();

	private readonly List<IBindingGenerator> _bindingGenerators = new List<IBindingGenerator>();

	private readonly List<IStandardController> _controllers = new List<IStandardController>();

	private readonly HashSet<ControllerProperty> _blockedProperties = new HashSet<ControllerProperty>();

	private readonly Dictionary<Type, IList> _globalBlockers = new Dictionary<Type, IList>();

	private InputDevice _keyboard;

	private Digital[] _keys;

	private RepeatDigital[] _repeatKeys;

	private readonly Dictionary<Key, World> _virtualPresses = new Dictionary<Key, World>();

	private readonly Dictionary<Key, World> _pendingVirtualPresses = new Dictionary<Key, World>();

	private readonly StringBuilder _pendingTyping = new StringBuilder();

	private VR_Manager _vrManager;

	private GamepadManager _gamepadManager;

	private MultiTouchManager _multiTouch;

	private DualControllerBindingGenerator _dualControllerBindings;

	public event Action<IInputDevice> InputDeviceAdded;

	public event Action<IBindingGenerator> BindingGeneratorAdded;

	public event Action<IStandardController> ControllerRegistered;

	/// <summary>
	/// Null until the renderer reports an active mouse.
	/// </summary>
	public Mouse Mouse { get; private set; }

	public Chirality PrimaryHand { get; set; } = Chirality.Right;

	/// <summary>
	/// Seconds a held key waits before it starts repeating, then seconds between repeats.
	/// </summary>
	public float KeyRepeatWait { get; set; } = 0.5f;

	public float KeyRepeatInterval { get; set; } = 1f / 30f;

	/// <summary>
	/// Text typed this update, the keyboard's and the virtual keyboards' together.
	/// </summary>
	public string TypeDelta { get; private set; } = "";

	public bool IsWindowFocused { get; private set; } = true;

	public int2 WindowResolution { get; private set; } = new int2(1920, 1080);

	public float WindowAspectRatio => WindowResolution.y <= 0 ? 1f : (float)WindowResolution.x / WindowResolution.y;

	/// <summary>
	/// On a screen, the cursor is captured for looking around unless a world asks to free it (an
	/// open dash, a focused UI); a lock request wins over every unlock request.
	/// </summary>
	public bool IsCursorLocked { get; private set; }

	public bool IsUserPresentInVR { get; private set; }

	public bool IsPlatformDashboardOpen { get; private set; }

	public int InputDeviceCount => _inputDevices.Count;

	public IInputDevice GetDevice(int index)
	{
		if (index < 0 || index >= _inputDevices.Count)
		{
			return null;
		}
		return _inputDevices[index];
	}

	/// <summary>
	/// The first device of type T that passes the filter (any, without one).
	/// </summary>
	public T GetDevice<T>(Predicate<T> filter = null) where T : class, IInputDevice
	{
		foreach (IInputDevice device in _inputDevices)
		{
			if (device is T typed && (filter == null || filter(typed)))
			{
				return typed;
			}
		}
		return null;
	}

	public List<T> GetDevices<T>() where T : class, IInputDevice
	{
		List<T> devices = new List<T>();
		GetDevices(devices);
		return devices;
	}

	public void GetDevices<T>(List<T> list) where T : class, IInputDevice
	{
		foreach (IInputDevice device in _inputDevices)
		{
			if (device is T typed)
			{
				list.Add(typed);
			}
		}
	}

	/// <summary>
	/// Adds a device under the next index. A device that binds input groups itself (a controller, a
	/// gamepad) becomes a binding generator.
	/// </summary>
	public void RegisterInputDevice(IInputDevice device, string name)
	{
		if (_inputDevices.Contains(device))
		{
			return;
		}
		device.Initialize(this, _inputDevices.Count, name);
		_inputDevices.Add(device);
		InputDeviceAdded?.Invoke(device);
		if (device is IBindingGenerator generator && !(device is IStandardController))
		{
			RegisterBindingGenerator(generator);
		}
	}

	/// <summary>
	/// A new device with its input properties made and registered.
	/// </summary>
	public T CreateDevice<T>(string name) where T : class, IInputDevice, new()
	{
		T device = new T();
		RegisterInputDevice(device, name);
		InitDeviceFields(device);
		return device;
	}

	/// <summary>
	/// Makes each input property field of the device (Digital, Analog, ...), named after its field
	/// and with the quantization its attribute gives, and registers it on the device in field
	/// order. Fields set already are registered as they are; properties registered before are left.
	/// </summary>
	public static void InitDeviceFields(IInputDevice device)
	{
		List<FieldInfo> fields = new List<FieldInfo>();
		for (Type type = device.GetType(); type != null && type != typeof(object); type = type.BaseType)
		{
			int index = 0;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (typeof(ControllerProperty).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
				{
					fields.Insert(index++, field);
				}
			}
		}
		foreach (FieldInfo field in fields)
		{
			ControllerProperty property = (ControllerProperty)field.GetValue(device);
			if (property == null)
			{
				if (field.FieldType.GetConstructor(Type.EmptyTypes) == null)
				{
					continue;
				}
				property = (ControllerProperty)Activator.CreateInstance(field.FieldType);
				field.SetValue(device, property);
			}
			if (property.Name != null)
			{
				continue;
			}
			IQuantizationDefaults quantization = field.GetCustomAttribute<QuantizationDefaultsAttribute>();
			property.Initialize(device, device.PropertyCount, field.Name, quantization);
			device.RegisterProperty(property);
		}
	}

	public void RegisterInputDriver(IInputDriver driver)
	{
		if (_inputDrivers.Contains(driver))
		{
			return;
		}
		_inputDrivers.Add(driver);
		_inputDrivers.Sort((a, b) => a.UpdateOrder.CompareTo(b.UpdateOrder));
		driver.RegisterInputs(this);
	}

	public void CollectDeviceInfos(DataTreeList list)
	{
		foreach (IInputDriver driver in _inputDrivers)
		{
			driver.CollectDeviceInfos(list);
		}
	}

	/// <summary>
	/// Adds a generator and has every world rebind its input groups.
	/// </summary>
	public void RegisterBindingGenerator(IBindingGenerator generator)
	{
		if (_bindingGenerators.Contains(generator))
		{
			return;
		}
		_bindingGenerators.Add(generator);
		BindingGeneratorAdded?.Invoke(generator);
	}

	/// <summary>
	/// Lets every generator and controller add its bindings to the group's actions.
	/// </summary>
	public void Bind(InputGroup group)
	{
		foreach (IBindingGenerator generator in _bindingGenerators)
		{
			generator.Bind(group);
		}
		foreach (IStandardController controller in _controllers)
		{
			if (controller is IBindingGenerator generator)
			{
				generator.Bind(group);
			}
		}
	}

	/// <summary>
	/// A VR controller joins: it binds the sided groups of its hand, and the dual controller
	/// generator binds the groups both hands share.
	/// </summary>
	public void RegisterController(IStandardController controller)
	{
		if (_controllers.Contains(controller))
		{
			return;
		}
		_controllers.Add(controller);
		if (_dualControllerBindings == null)
		{
			_dualControllerBindings = new DualControllerBindingGenerator(this);
			_bindingGenerators.Add(_dualControllerBindings);
		}
		ControllerRegistered?.Invoke(controller);
	}

	/// <summary>
	/// The controller of that hand, tracked or not; the last registered one wins.
	/// </summary>
	public IStandardController GetControllerNode(Chirality side)
	{
		for (int i = _controllers.Count - 1; i >= 0; i--)
		{
			if (_controllers[i].Side == side)
			{
				return _controllers[i];
			}
		}
		return null;
	}

	/// <summary>
	/// The VR controller of that hand, preferring an active one.
	/// </summary>
	public IStandardController GetVRControllerNode(Chirality side)
	{
		IStandardController found = null;
		for (int i = _controllers.Count - 1; i >= 0; i--)
		{
			IStandardController controller = _controllers[i];
			if (controller.Side != side)
			{
				continue;
			}
			if (controller.IsDeviceActive)
			{
				return controller;
			}
			found ??= controller;
		}
		return found;
	}

	public bool GetKey(Key key)
	{
		return GetKeyProperty(key)?.Held ?? false;
	}

	public bool GetKeyDown(Key key)
	{
		return GetKeyProperty(key)?.Pressed ?? false;
	}

	/// <summary>
	/// The key's state, or null before the renderer reported a keyboard.
	/// </summary>
	public Digital GetKeyProperty(Key key)
	{
		int index = (int)key;
		if (_keys == null || index < 0 || index >= _keys.Length)
		{
			return null;
		}
		return _keys[index];
	}

	public RepeatDigital GetKeyRepeatProperty(Key key)
	{
		int index = (int)key;
		if (_repeatKeys == null || index < 0 || index >= _repeatKeys.Length)
		{
			return null;
		}
		return _repeatKeys[index];
	}

	/// <summary>
	/// A virtual keyboard key press: the key is held for the next input update, as if typed on
	/// the keyboard, and the world it came from is remembered.
	/// </summary>
	public void SimulatePress(Key key, World source)
	{
		_pendingVirtualPresses[key] = source;
	}

	/// <summary>
	/// Text from a virtual keyboard, typed at the next input update.
	/// </summary>
	public void TypeAppend(string text, World source)
	{
		if (!string.IsNullOrEmpty(text))
		{
			_pendingTyping.Append(text);
		}
	}

	public bool IsKeyVirtualPressed(Key key)
	{
		return _virtualPresses.ContainsKey(key);
	}

	public World VirtualPressSource(Key key)
	{
		_virtualPresses.TryGetValue(key, out World world);
		return world;
	}

	public void RegisterBlockedProperty(ControllerProperty property)
	{
		_blockedProperties.Add(property);
	}

	public void GetBlockedProperties(HashSet<ControllerProperty> properties)
	{
		properties.UnionWith(_blockedProperties);
	}

	/// <summary>
	/// Blocks of one type (KeyboardBlock, MouseBlock, ...) that every world sees for the rest of
	/// this frame.
	/// </summary>
	public void RegisterGlobalBlockers(Type type, IList blockers)
	{
		IList list = EnsureBlockerList(_globalBlockers, type);
		foreach (object blocker in blockers)
		{
			list.Add(blocker);
		}
	}

	public void RegisterGlobalBlock<T>(T blocker)
	{
		EnsureBlockerList(_globalBlockers, typeof(T)).Add(blocker);
	}

	/// <summary>
	/// Adds this frame's global blockers to the given lists (a List&lt;T&gt; per type, as the block
	/// managers keep them).
	/// </summary>
	public void GetGlobalBlockers(Dictionary<Type, IList> blockers)
	{
		foreach (KeyValuePair<Type, IList> pair in _globalBlockers)
		{
			IList list = EnsureBlockerList(blockers, pair.Key);
			foreach (object blocker in pair.Value)
			{
				list.Add(blocker);
			}
		}
	}

	private static IList EnsureBlockerList(Dictionary<Type, IList> dictionary, Type type)
	{
		if (!dictionary.TryGetValue(type, out IList list))
		{
			list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
			dictionary.Add(type, list);
		}
		return list;
	}

	public void UpdateUserPresent(bool present)
	{
		IsUserPresentInVR = present;
	}

	public void UpdatePlatformDashboard(bool open)
	{
		IsPlatformDashboardOpen = open;
	}

	/// <summary>
	/// Applies the input states of a frame the renderer started: last frame's blocks and virtual
	/// presses end, the desktop devices, VR devices, gamepads and touches take their new states,
	/// then the drivers update and the cursor lock is settled.
	/// </summary>
	public void UpdateInputs(FrameStartData data, float deltaTime)
	{
		_blockedProperties.Clear();
		foreach (IList list in _globalBlockers.Values)
		{
			list.Clear();
		}
		_virtualPresses.Clear();
		foreach (KeyValuePair<Key, World> press in _pendingVirtualPresses)
		{
			_virtualPresses[press.Key] = press.Value;
		}
		_pendingVirtualPresses.Clear();
		if (data?.window != null)
		{
			IsWindowFocused = data.window.isWindowFocused;
			if (data.window.windowResolution.x > 0 && data.window.windowResolution.y > 0)
			{
				WindowResolution = data.window.windowResolution;
			}
		}
		if (data?.mouse != null && data.mouse.isActive)
		{
			EnsureDesktopDevices();
			Mouse.UpdateState(data.mouse, deltaTime);
		}
		UpdateKeyboard(data?.keyboard, deltaTime);
		if (data?.vr != null)
		{
			_vrManager ??= new VR_Manager(this);
			_vrManager.Update(data.vr, deltaTime);
		}
		if (data?.gamepads != null)
		{
			_gamepadManager ??= new GamepadManager(this);
			_gamepadManager.UpdateGamepads(data.gamepads, deltaTime);
		}
		if (data?.touches != null)
		{
			_multiTouch ??= new MultiTouchManager(this);
			_multiTouch.UpdateTouches(data.touches, deltaTime);
		}
		foreach (IInputDriver driver in _inputDrivers)
		{
			driver.UpdateInputs(deltaTime);
		}
		UpdateCursorLock();
	}

	/// <summary>
	/// The mouse and keyboard of a screen, made when the renderer first reports a mouse; the
	/// keyboard and mouse bindings come with them.
	/// </summary>
	private void EnsureDesktopDevices()
	{
		if (Mouse != null)
		{
			return;
		}
		Mouse = CreateDevice<Mouse>("Mouse");
		RegisterPointer(Mouse.Pointer);
		EnsureKeyboard();
		RegisterBindingGenerator(new KeyboardAndMouseBindingGenerator());
	}

	private void EnsureKeyboard()
	{
		if (_keyboard != null)
		{
			return;
		}
		_keyboard = new InputDevice();
		RegisterInputDevice(_keyboard, "Keyboard");
		int count = 0;
		foreach (Key key in _allKeys)
		{
			count = Math.Max(count, (int)key + 1);
		}
		_keys = new Digital[count];
		_repeatKeys = new RepeatDigital[count];
		foreach (Key key in _allKeys)
		{
			Digital digital = new Digital();
			digital.Initialize(_keyboard, _keyboard.PropertyCount, key.ToString(), null);
			_keyboard.RegisterProperty(digital);
			_keys[(int)key] = digital;
			RepeatDigital repeat = new RepeatDigital(this);
			repeat.Initialize(_keyboard, _keyboard.PropertyCount, key + " Repeat", null);
			_keyboard.RegisterProperty(repeat);
			_repeatKeys[(int)key] = repeat;
		}
	}

	/// <summary>
	/// A key is held when the keyboard holds it or a virtual keyboard pressed it; Shift, Control
	/// and Alt are held with either of their keys.
	/// </summary>
	private void UpdateKeyboard(KeyboardState state, float deltaTime)
	{
		if (state != null || _virtualPresses.Count > 0 || _pendingTyping.Length > 0)
		{
			EnsureKeyboard();
		}
		StringBuilder typed = new StringBuilder();
		if (state?.typeDelta != null)
		{
			typed.Append(state.typeDelta);
		}
		typed.Append(_pendingTyping);
		_pendingTyping.Clear();
		TypeDelta = typed.ToString();
		if (_keys == null)
		{
			return;
		}
		foreach (Key key in _allKeys)
		{
			bool held = IsHeld(state, key) || _virtualPresses.ContainsKey(key);
			switch (key)
			{
				case Key.Shift:
					held |= IsHeld(state, Key.LeftShift) || IsHeld(state, Key.RightShift);
					break;
				case Key.Control:
					held |= IsHeld(state, Key.LeftControl) || IsHeld(state, Key.RightControl);
					break;
				case Key.Alt:
					held |= IsHeld(state, Key.LeftAlt) || IsHeld(state, Key.RightAlt);
					break;
			}
			_keys[(int)key].UpdateState(held);
			_repeatKeys[(int)key].UpdateState(held, deltaTime);
		}
	}

	private static bool IsHeld(KeyboardState state, Key key)
	{
		return state?.heldKeys != null && state.heldKeys.Contains(key);
	}

	private void UpdateCursorLock()
	{
		if (!ScreenActive || Mouse == null)
		{
			IsCursorLocked = false;
			return;
		}
		bool locked = true;
		bool forced = false;
		foreach (World world in Engine.WorldManager.Worlds)
		{
			if (world.Focus != World.WorldFocus.Focused && world != Userspace.UserspaceWorld)
			{
				continue;
			}
			InputBindingManager input = world.Input;
			if (input == null)
			{
				continue;
			}
			forced |= input.LockCursor != null;
			locked &= !input.UnlockCursor;
		}
		IsCursorLocked = forced || locked;
	}
}
