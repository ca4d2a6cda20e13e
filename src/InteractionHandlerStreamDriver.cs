using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Carries one hand's laser state from its user to everyone else through the user's streams:
/// whether the laser is active, whether it is shown to others, and the point it targets (in the
/// laser's space). The owning user writes; everyone reads the streamed values.
/// </summary>
[Category("Interaction/Handlers")]
public class InteractionHandlerStreamDriver : UserRootComponent
{
	public readonly SyncRef<User> User;

	public readonly Sync<Chirality> Side;

	public readonly SyncRef<ValueStream<bool>> LaserActiveStream;

	public readonly SyncRef<ValueStream<bool>> ShowLaserToOthersStream;

	public readonly SyncRef<ValueStream<float3>> LaserTargetStream;

	private bool IsOwner => User.Target != null && User.Target == LocalUser;

	public bool IsLaserActive
	{
		get
		{
			return LaserActiveStream.Target?.Value ?? false;
		}
		set
		{
			if (IsOwner && LaserActiveStream.Target != null)
			{
				LaserActiveStream.Target.Value = value;
			}
		}
	}

	public bool ShowLaserToOthers
	{
		get
		{
			return ShowLaserToOthersStream.Target?.Value ?? false;
		}
		set
		{
			if (IsOwner && ShowLaserToOthersStream.Target != null)
			{
				ShowLaserToOthersStream.Target.Value = value;
			}
		}
	}

	public float3 LaserTargetPoint
	{
		get
		{
			return LaserTargetStream.Target?.Value ?? float3.Zero;
		}
		set
		{
			if (IsOwner && LaserTargetStream.Target != null)
			{
				LaserTargetStream.Target.Value = value;
			}
		}
	}

	/// <summary>
	/// Makes (or finds) the hand's streams on the user, updated every period updates at the given
	/// phase.
	/// </summary>
	public void Setup(Chirality side, User user, uint period, uint phase)
	{
		Side.Value = side;
		User.Target = user;
		LaserActiveStream.Target = user.GetStreamOrAdd<ValueStream<bool>>($"Laser.{side}.Active", s =>
		{
			s.SetUpdatePeriod(period, phase);
		});
		ShowLaserToOthersStream.Target = user.GetStreamOrAdd<ValueStream<bool>>($"Laser.{side}.ShowToOthers", s =>
		{
			s.SetUpdatePeriod(period, phase);
		});
		LaserTargetStream.Target = user.GetStreamOrAdd<ValueStream<float3>>($"Laser.{side}.Target", s =>
		{
			s.SetUpdatePeriod(period, phase);
			s.SetInterpolation();
			s.Encoding = ValueEncoding.Quantized;
		});
	}
}
