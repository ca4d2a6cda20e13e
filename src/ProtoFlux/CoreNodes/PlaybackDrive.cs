/*
 * Drives a SyncPlayback through a DriveRef held on a per-context Proxy. StartDrive links the
 * playback read from Target at that moment, StopDrive clears the link, and ForceResync sets a
 * per-context flag. Changed is the change callback for the inputs marked ChangeListener, and it
 * pushes position, tolerance, speed, play state and looping onto the driven playback. IsDriving
 * reports whether a target is linked and the link is valid.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeCategory("Media")]
public class PlaybackDrive : ProxyVoidNode<FenrefenEngineContext, PlaybackDrive.Proxy>, IExecutionChangeListener<FenrefenEngineContext>
{
	public ObjectInput<SyncPlayback> Target;

	[ChangeListener]
	public ValueInput<float> NormalizedPosition;

	[ChangeListener]
	public ValueInput<float> MaximumPositionError;

	[ChangeListener]
	[DefaultValue(1f)]
	public ValueInput<float> Speed;

	[ChangeListener]
	public ValueInput<bool> Play;

	[ChangeListener]
	public ValueInput<bool> Loop;

	public readonly ValueOutput<bool> IsDriving;

	[PossibleContinuations(new string[] { "OnStartDrive" })]
	public readonly Operation StartDrive;

	[PossibleContinuations(new string[] { "OnStopDrive" })]
	public readonly Operation StopDrive;

	[PossibleContinuations(new string[] { "OnResync" })]
	public readonly Operation ForceResync;

	public Continuation OnStartDrive;

	public Continuation OnStopDrive;

	public Continuation OnResync;

	/// <summary>
	/// Per-context flag that ForceResync sets, which the next Changed pass reads and clears.
	/// </summary>
	private ValueStore<bool> _forceResync;

	public PlaybackDrive()
	{
		IsDriving = new ValueOutput<bool>(this);
		// The constructor numbers the operations StartDrive 0, StopDrive 1 and ForceResync 2.
		StartDrive = new Operation(this, 0);
		StopDrive = new Operation(this, 1);
		ForceResync = new Operation(this, 2);
	}

	public void Changed(FenrefenEngineContext context)
	{
		Proxy proxy = GetProxy(context);
		SyncPlayback syncPlayback = proxy?.Drive.Target;
		// Does nothing unless a target is linked, the link is valid and the proxy's slot is
		// active.
		if (syncPlayback == null || !proxy.Drive.IsLinkValid || !proxy.Slot.IsActive)
		{
			return;
		}
		bool nested = false;
		try
		{
			// Unconnected inputs fall back to position 0, tolerance 0, speed 1, and play and loop
			// both off.
			float value = NormalizedPosition.Evaluate(context, 0f);
			float value2 = MaximumPositionError.Evaluate(context, 0f);
			float num = Speed.Evaluate(context, 1f);
			bool flag = Play.Evaluate(context, defaultValue: false);
			bool value3 = Loop.Evaluate(context, defaultValue: false);
			ref bool valueRef = ref _forceResync.Access(context);
			// A pending resync forces a tolerance of 0 for this one pass, then clears the flag so
			// later passes use the input tolerance again.
			if (valueRef)
			{
				value2 = 0f;
				valueRef = false;
			}
			if (value3)
			{
				value = MathX.Repeat01(value);
			}
			// The flag records the push so the finally block pops only a nest that actually
			// happened, for example when an evaluation above throws.
			context.World.UpdateManager.NestCurrentlyUpdating(proxy);
			nested = true;
			syncPlayback.Loop = value3;
			// Resume or Pause is called only when the playing state actually differs.
			if (syncPlayback.IsPlaying != flag)
			{
				if (flag)
				{
					syncPlayback.Resume();
				}
				else
				{
					syncPlayback.Pause();
				}
			}
			syncPlayback.TrySetNormalizedPosition(value, value2);
			// The 1e-06 tolerance skips writes for float noise: a speed of 1.0000005 against a new
			// value of 1 leaves Speed untouched.
			if (!MathX.Approximately(syncPlayback.Speed, num, 1e-06f))
			{
				syncPlayback.Speed = num;
			}
			// Counted only when the whole pass completes without throwing.
			context.World.LastUpdatedDriveNodes++;
		}
		finally
		{
			if (nested)
			{
				context.World.UpdateManager.PopCurrentlyUpdating(proxy);
			}
		}
	}

	protected override void ComputeOutputs(FenrefenEngineContext context)
	{
		Proxy proxy = GetProxy(context);
		IsDriving.Write(proxy?.Drive.Target != null && proxy.Drive.IsLinkValid, context);
	}

	/// <summary>
	/// Returns null, meaning no continuation, when there is no proxy, Target is null or the same
	/// playback is already driven. Otherwise ForceLink replaces any existing link.
	/// </summary>
	private IOperation DoStartDrive(FenrefenEngineContext context)
	{
		Proxy proxy = GetProxy(context);
		if (proxy == null)
		{
			return null;
		}
		SyncPlayback syncPlayback = Target.Evaluate(context);
		if (syncPlayback == null)
		{
			return null;
		}
		if (syncPlayback == proxy.Drive.Target)
		{
			return null;
		}
		proxy.Drive.ForceLink(syncPlayback);
		return OnStartDrive.Target;
	}

	/// <summary>
	/// Returns null when nothing is driven, otherwise it unlinks and continues to OnStopDrive.
	/// </summary>
	private IOperation DoStopDrive(FenrefenEngineContext context)
	{
		Proxy proxy = GetProxy(context);
		if (proxy?.Drive.Target == null)
		{
			return null;
		}
		proxy.Drive.Target = null;
		return OnStopDrive.Target;
	}

	/// <summary>
	/// Always continues to OnResync, and the flag has effect only on the next Changed pass.
	/// </summary>
	private IOperation DoForceResync(FenrefenEngineContext context)
	{
		_forceResync.Write(value: true, context);
		return OnResync.Target;
	}

	[Category(new string[] { "Hidden" })]
	public class Proxy : ProtoFluxEngineProxy
	{
		public DriveRef<SyncPlayback> Drive;

		public Proxy()
		{
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			// Created after the base members are set up, and GetSyncMember exposes it at index 5.
			Drive = new DriveRef<SyncPlayback>();
		}

		public override ISyncMember GetSyncMember(int index)
		{
			// Indices 0 to 5 are valid, and any other index throws ArgumentOutOfRangeException.
			return index switch
			{
				0 => persistent, 
				1 => updateOrder, 
				2 => EnabledField, 
				3 => Node, 
				4 => Path, 
				5 => Drive, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}

		public static Proxy __New()
		{
			return new Proxy();
		}
	}
}
