using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Input the engine sends to the host system (the desktop's cursor and keys), through the
/// registered driver that can inject it. Without such a driver (a headless host) nothing is sent.
/// </summary>
public partial class InputInterface
{
	private ISystemInputInjector SystemInputInjector
	{
		get
		{
			foreach (IInputDriver driver in _inputDrivers)
			{
				if (driver is ISystemInputInjector injector)
				{
					return injector;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Moves the system's cursor to the given point of the desktop.
	/// </summary>
	public void SetMousePosition(int2 position)
	{
		SystemInputInjector?.SetMousePosition(position);
	}

	/// <summary>
	/// Presses and releases the given keys together on the system's keyboard.
	/// </summary>
	public void InjectKeyPress(params Key[] keys)
	{
		SystemInputInjector?.InjectKeyPress(new List<Key>(keys));
	}
}
