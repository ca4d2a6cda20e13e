/*
 * Subscribes to global tracking offset changes while under the local user, and detaches on dispose
 * only if it subscribed.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Hidden")]
public class TrackingOffsetCompensator : Component
{
	private bool _registered;

	protected override void OnStart()
	{
		base.OnStart();
		if (IsUnderLocalUser)
		{
			base.InputInterface.GlobalTrackingOffsetChanged += Input_GlobalTrackingOffsetChanged;
			_registered = true;
		}
	}

	protected override void OnAwake()
	{
	}

	protected override void OnDispose()
	{
		if (_registered)
		{
			base.InputInterface.GlobalTrackingOffsetChanged -= Input_GlobalTrackingOffsetChanged;
		}
		base.OnDispose();
	}

	/// <summary>
	/// Each offset change is deferred through RunSynchronously.
	/// </summary>
	private void Input_GlobalTrackingOffsetChanged(float3 previousOffset, float3 newOffset)
	{
		RunSynchronously(delegate
		{
		});
	}
}
