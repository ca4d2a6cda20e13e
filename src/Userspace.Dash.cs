using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.Undo;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

public partial class Userspace
{
	/// <summary>
	/// The poses the user's avatar gives the facet anchor points, relative to the user root of the
	/// world the avatar is in, with that world; the dash's anchors follow them. Lock it to use it.
	/// </summary>
	internal static readonly Dictionary<FacetAnchorPoint, (float3 position, floatQ rotation, float scale, bool? overrideState, World world)> FacetAnchorPoses = new Dictionary<FacetAnchorPoint, (float3, floatQ, float, bool?, World)>();

	public static void SetFacetAnchorPose(FacetAnchorPoint point, float3 position, floatQ rotation, float scale, bool? overrideState, World world)
	{
		lock (FacetAnchorPoses)
		{
			FacetAnchorPoses[point] = (position, rotation, scale, overrideState, world);
		}
	}

	/// <summary>
	/// Drops the point's pose, only when the world set it (another world's avatar may hold it now).
	/// </summary>
	public static void ClearFacetAnchorPose(FacetAnchorPoint point, World world)
	{
		lock (FacetAnchorPoses)
		{
			if (FacetAnchorPoses.TryGetValue(point, out var pose) && pose.world == world)
			{
				FacetAnchorPoses.Remove(point);
			}
		}
	}

	/// <summary>
	/// Loads the saved object into the target world (the focused one when none) at the pose, given
	/// in the userspace world's space: under the source's parent when the source is in that world
	/// and its parent stands, else in the local user's space. The job gives the new slot.
	/// </summary>
	public static Job<Slot> Paste(SavedGraph graph, Slot source, float3 position, floatQ rotation, float3 scale, World targetWorld = null)
	{
		World world = targetWorld ?? Current.Engine.WorldManager.FocusedWorld ?? UserspaceWorld;
		Job<Slot> job = new Job<Slot>();
		float3 globalPosition = WorldManager.TransferPoint(in position, UserspaceWorld, world);
		floatQ globalRotation = WorldManager.TransferRotation(in rotation, UserspaceWorld, world);
		float3 globalScale = WorldManager.TransferScale(in scale, UserspaceWorld, world);
		world.RunSynchronously(delegate
		{
			Slot parent = source?.World == world && source.Parent != null && !source.Parent.IsDestroyed ? source.Parent : world.LocalUserSpace;
			Slot slot = parent.AddSlot("Paste");
			try
			{
				slot.LoadObject(graph.Root);
			}
			catch (Exception ex)
			{
				slot.Destroy();
				job.SetException(ex);
				return;
			}
			slot.GlobalPosition = globalPosition;
			slot.GlobalRotation = globalRotation;
			slot.GlobalScale = globalScale;
			job.SetResult(slot);
		});
		return job;
	}

	/// <summary>
	/// Where a controller's pointer starts, in the controller's space, per hand (Left, Right); the
	/// world's interaction sets it, the userspace pointers follow it.
	/// </summary>
	public struct ControllerData
	{
		public float3 pointOffset;
	}

	private static readonly ControllerData[] _controllerData = new ControllerData[2];

	public static ref ControllerData GetControllerData(Chirality side) => ref _controllerData[(int)side];

	/// <summary>
	/// The userspace pointers, as they attach.
	/// </summary>
	public static readonly List<UserspacePointer> Pointers = new List<UserspacePointer>();

	/// <summary>
	/// The world of this machine alone the user comes back to; opened when the userspace starts,
	/// except on a headless engine.
	/// </summary>
	public static World LocalHome { get; private set; }

	/// <summary>
	/// Worlds started from the dash are hosted for the local network at most (the new world dialog
	/// offers no wider access).
	/// </summary>
	public static bool ForceLANOnly { get; set; }

	/// <summary>
	/// The home opens as a session the local network sees, rather than privately.
	/// </summary>
	public static bool AnnounceHomeOnLAN { get; set; }

	protected override void OnStart()
	{
		base.OnStart();
		if (InputInterface.HeadOutputDevice != HeadOutputDevice.Headless && (LocalHome == null || LocalHome.IsDestroyed))
		{
			LocalHome = StartLocal(WorldPresets.LocalHome());
			LocalHome.Name = "Local Home";
		}
	}

	/// <summary>
	/// Starts a world built by the action and hosts it as a session at once (on the ports, or the
	/// defaults), with the access level, the session id and the name when given, listed for others when joinInSessionBrowser; the world gets the focus.
	/// </summary>
	public static World StartSession(WorldAction init, Dictionary<string, ushort> ports = null, SessionAccessLevel? accessLevel = null, string forceSessionId = null, string name = null, bool joinInSessionBrowser = false, bool unsafeMode = false)
	{
		World world = StartLocal(init);
		world.UnsafeMode = unsafeMode;
		world.HideFromListing = !joinInSessionBrowser;
		if (accessLevel.HasValue)
		{
			world.AccessLevel = accessLevel.Value;
		}
		if (forceSessionId != null)
		{
			world.SessionId = forceSessionId;
		}
		if (name != null)
		{
			world.Name = name;
		}
		world.StartSession(ports);
		return world;
	}

	/// <summary>
	/// Joins the session at the address (of the host user when known).
	/// </summary>
	public static Task<World> JoinSession(Uri address, string hostUserId = null, bool autoFocus = true)
	{
		return OpenWorld(new WorldStartSettings(address, hostUserId)
		{
			AutoFocus = autoFocus
		});
	}

	/// <summary>
	/// Whether closing the world should offer to save it: it has unsaved changes, and it is saved
	/// over its record or can be saved as a new one (any world but the userspace and the local home).
	/// </summary>
	public static bool ShouldSave(World world)
	{
		return world != null && !world.IsDestroyed && world != UserspaceWorld && world != LocalHome && world.HasUnsavedChanges();
	}

	/// <summary>
	/// Saves the world in the background: Overwrite over its record when the user may (else as
	/// SaveAs), SaveAs to a new record of the signed-in user (this machine's when none) that the
	/// world then saves to, SaveCopy to a new record the world doesn't keep. The world's unsaved
	/// changes are cleared once it is saved (not by a copy); a failure is logged.
	/// </summary>
	public static Task SaveWorldAuto(World world, SaveType type = SaveType.Overwrite)
	{
		Store.Record original = world.CorrespondingRecord;
		Store.Record record = original;
		RecordOwnerTransferer transferer = null;
		if (type != SaveType.Overwrite || !CanSave(world))
		{
			record = world.CreateNewRecord(world.Engine.Cloud?.CurrentUserID ?? world.Engine.LocalDB.LocalOwnerID);
			transferer = new RecordOwnerTransferer(world.Engine, record.OwnerId, original?.OwnerId);
		}
		return TrackSave(SaveAuto());

		async Task SaveAuto()
		{
			try
			{
				await SaveWorld(world, record, transferer).ConfigureAwait(continueOnCapturedContext: false);
				if (type == SaveType.SaveCopy)
				{
					world.CorrespondingRecord = original;
					return;
				}
				world.RunSynchronously(delegate
				{
					world.SetUnsavedChanges(state: false);
				});
			}
			catch (Exception ex)
			{
				UniLog.Error($"Exception saving the world {world.Name}:\n{ex}");
			}
		}
	}
}
