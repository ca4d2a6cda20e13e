using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A button that also produces RepeatPressed pulses while held, like keyboard auto-repeat.
/// </summary>
public class RepeatDigital : ControllerProperty
{
	public InputInterface Input { get; private set; }

	/// <summary>
	/// True, when the button/trigger/network input/etc is held currently.
	/// </summary>
	public bool Held { get; private set; }

	/// <summary>
	/// True, when the button/trigger/network input/etc was pressed during this update.
	/// </summary>
	public bool Pressed { get; private set; }

	/// <summary>
	/// True, when the button/trigger/network input/etc was released during this update.
	/// </summary>
	public bool Released { get; private set; }

	public bool RepeatPressed { get; private set; }

	internal float repeatTimer;

	public RepeatDigital(InputInterface inputInterface)
	{
		Input = inputInterface;
	}

	public void UpdateState(bool held, float deltaTime)
	{
		Pressed = false;
		Released = false;
		RepeatPressed = false;

		// The timer counts down every update, including while the button is up, but a new press
		// always resets it.
		repeatTimer -= deltaTime;

		if (!Held && held)
		{
			Pressed = true;
			RepeatPressed = true;
			// The first repeat waits KeyRepeatWait, and later repeats wait KeyRepeatInterval.
			repeatTimer = Input.KeyRepeatWait;
		}

		if (Held && !held)
			Released = true;

		if (held && repeatTimer <= 0)
		{
			RepeatPressed = true;
			// Adding rather than assigning keeps the leftover time; with an interval of 0.05 and a
			// timer at -0.01 the next pulse comes 0.04 later. A long frame still yields only one
			// pulse per update.
			repeatTimer += Input.KeyRepeatInterval;
		}

		Held = held;
	}
}
