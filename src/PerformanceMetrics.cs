/*
 * Copies engine performance figures into synced fields each update: smoothed and immediate FPS,
 * render time and total engine update time. Only the instance whose User is the local user writes
 * them. User is set on attach, and set again on start in the userspace world.
 */
using System;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Utility" })]
public class PerformanceMetrics : Component
{
	public UserRef User;

	public Sync<float> FPS;

	public Sync<float> ImmediateFPS;

	public Sync<float> RenderTime;

	public Sync<float> TotalEngineUpdateTime;

	protected override void OnAttach()
	{
		User.Target = LocalUser;
	}

	protected override void OnStart()
	{
		base.OnStart();
		if (World == Userspace.UserspaceWorld)
		{
			User.Target = LocalUser;
		}
	}

	protected override void OnCommonUpdate()
	{
		// Copies whose User is another user return here, so their values are left untouched.
		if (User.Target != LocalUser)
		{
			return;
		}
		FPS.Value = base.Engine.PerfStats.FPS;
		ImmediateFPS.Value = base.Engine.PerfStats.ImmediateFPS;
		RenderTime.Value = base.Engine.PerfStats.RenderTime;
		TotalEngineUpdateTime.Value = base.Engine.TotalEngineUpdateTime;
		// With April Fools active and MoreFPS on, the shown values are skewed; for example, 60 FPS
		// shows as 120 and a 16 ms render time as 8 ms.
		if (base.Engine.IsAprilFools && Settings.GetActiveSetting<MysterySettings>()?.MoreFPS.Value == true)
		{
			FPS.Value *= 2f;
			ImmediateFPS.Value *= 2f;
			RenderTime.Value *= 0.5f;
			TotalEngineUpdateTime.Value *= 0.5f;
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		User = new UserRef();
		FPS = new Sync<float>();
		ImmediateFPS = new Sync<float>();
		RenderTime = new Sync<float>();
		TotalEngineUpdateTime = new Sync<float>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => User, 
			4 => FPS, 
			5 => ImmediateFPS, 
			6 => RenderTime, 
			7 => TotalEngineUpdateTime, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static PerformanceMetrics __New()
	{
		return new PerformanceMetrics();
	}
}
