/*
 * Base component for legacy UI elements: a relayed style reference plus two touch flags, both
 * switched on at awake, that subclasses consult through AcceptTouch.
 */
using Elements.Core;

namespace FenrefenEngine;

public abstract class LegacyUIElement : Component
{
	public readonly RelayRef<LegacyUIStyle> Style_Field;

	public readonly Sync<bool> AcceptPhysicalTouch;

	public readonly Sync<bool> AcceptRemoteTouch;

	public LegacyUIStyle Style
	{
		get
		{
			return Style_Field.Target;
		}
		set
		{
			Style_Field.Target = value;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		AcceptPhysicalTouch.Value = true;
		AcceptRemoteTouch.Value = true;
	}

	/// <summary>
	/// True only for a Physical touch or a Remote touch whose matching flag is set; any other touch
	/// type is refused.
	/// </summary>
	protected bool AcceptTouch(TouchEventInfo eventInfo)
	{
		if (eventInfo.type == TouchType.Physical && AcceptPhysicalTouch.Value)
		{
			return true;
		}
		if (eventInfo.type == TouchType.Remote && AcceptRemoteTouch.Value)
		{
			return true;
		}
		return false;
	}
}
