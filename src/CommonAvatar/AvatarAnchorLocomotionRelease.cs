/*
 * Releases an anchored avatar on configured input. OnAnchored registers a fresh
 * AnchorReleaseInputs group, OnAnchorStay checks it, and OnReleased unregisters it, so OnAnchored
 * must run before any stay event. BeforeInputUpdate enables only the actions the settings use.
 */
using System.Numerics;
using Elements.Data;

namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System/Anchors")]
public class AvatarAnchorLocomotionRelease : Component, IAvatarAnchorEventReceiver, IInputUpdateReceiver
{
	[OldName("ReleaseOnJump")]
	public readonly Sync<bool> ReleaseOnBinaryAction;

	[OldName("ReleaseMovementMagnitude")]
	public readonly Sync<float?> ReleaseStrengthThreshold;

	private AnchorReleaseInputs _input;

	protected override void OnAwake()
	{
		base.OnAwake();
		// With these defaults the digital action releases and no threshold is set, so analog
		// release stays off.
		ReleaseOnBinaryAction.Value = true;
		ReleaseStrengthThreshold.Value = null;
	}

	public void OnAnchored(AvatarAnchor anchor, User user)
	{
		_input = new AnchorReleaseInputs();
		base.Input.RegisterInputGroup(_input, this, null, null);
	}

	public void OnAnchorStay(AvatarAnchor anchor, User user)
	{
		if (anchor.AnchoredAvatarManager != null)
		{
			// The digital action is checked first, and the strength test runs only if it did not
			// fire. With a threshold of 0.5, a strength of 0.7 releases but 0.5 does not, because
			// the comparison is strict.
			if (ReleaseOnBinaryAction.Value && _input.Release)
			{
				anchor.Release();
			}
			else if (ReleaseStrengthThreshold.Value.HasValue && (float)_input.ReleaseStrength > ReleaseStrengthThreshold.Value.Value)
			{
				anchor.Release();
			}
		}
	}

	public void OnReleased(AvatarAnchor anchor, User user)
	{
		base.Input.UnregisterInputGroup(ref _input);
	}

	public void BeforeInputUpdate()
	{
		// _input is null until OnAnchored first runs.
		if (_input != null)
		{
			_input.Release.Active = ReleaseOnBinaryAction.Value;
			_input.ReleaseStrength.Active = ReleaseStrengthThreshold.Value.HasValue;
		}
	}

	public void AfterInputUpdate()
	{
	}
}
