using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;
using Renderite.Shared;
using SkyFrost.Base;
using FenrefenEngine.Store;

namespace FenrefenEngine;

/// <summary>
/// The authority's side of one joining connection: it answers the join request with a challenge,
/// checks the joiner's signatures, bans and the session's access level, and on success makes the
/// joiner's user in the world and grants the join.
/// </summary>
public class SessionConnection : IDisposable
{
	/// <summary>
	/// How far the handshake of this connection has come.
	/// </summary>
	public enum State
	{
		Requested,
		Challenged,
		Verifying,
		Granted,
		Rejected
	}

	/// <summary>
	/// The random token the joiner signs with its machine (and cloud) key.
	/// </summary>
	private byte[] identityToken;

	private RSAParametersData machineKey;

	public SessionConnectionManager Manager { get; private set; }

	public IConnection Connection { get; private set; }

	/// <summary>
	/// The joiner's user, once the join is granted.
	/// </summary>
	public User User { get; private set; }

	public State HandshakeState { get; private set; }

	public World World => Manager.World;

	public Engine Engine => World.Engine;

	public string Username { get; private set; }

	public string UserID { get; private set; }

	public string UserSessionID { get; private set; }

	public string MachineID { get; private set; }

	public Dictionary<string, string> ExtraIDs { get; } = new Dictionary<string, string>();

	public HeadOutputDevice HeadDevice { get; private set; }

	public Platform Platform { get; private set; }

	public bool KioskMode { get; private set; }

	public bool EyeTracking { get; private set; }

	public bool PupilTracking { get; private set; }

	public string EngineVersion { get; private set; }

	/// <summary>
	/// The name of a role that the joiner gets in place of its default one.
	/// </summary>
	public string RoleOverride { get; set; }

	public SessionConnection(SessionConnectionManager manager, IConnection connection)
	{
		Manager = manager;
		Connection = connection;
		connection.Closed += OnClosed;
	}

	/// <summary>
	/// A closed connection goes through the sync loop, which removes its user from the world.
	/// </summary>
	private void OnClosed(IConnection connection)
	{
		if (!Manager.Session.IsDisposed)
		{
			Manager.Session.Sync.EnqueueForSyncProcessing(new DisconnectMessage(connection));
		}
	}

	/// <summary>
	/// A kick or ban request that passed the permission checks is carried out: a banned user's
	/// fingerprint is banned from the world, and the connection closes, which removes the user.
	/// </summary>
	private void OnRemovalRequested(IChangeable changeable)
	{
		World.Permissions.RunAfterValidations(delegate
		{
			if (User == null || User.IsDestroyed || (User.kickRequest.Value == User.KickRequestState.None && !User.banRequest.Value))
			{
				return;
			}
			if (User.banRequest.Value)
			{
				BanManager.Ban(new UserFingerprint(User), WorldRecordId);
			}
			Manager.TriggerFatalFailure(Connection, User.banRequest.Value ? "Banned" : "Kicked");
		});
	}

	/// <summary>
	/// Reads the join request and answers it with the challenge; a malformed request or one for
	/// another session is rejected.
	/// </summary>
	internal void StartJoinHandshake(ControlMessage request)
	{
		Task.Run(async () =>
		{
			try
			{
				await ProcessJoinRequest(request).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				UniLog.Error($"Exception processing join request from {Connection}:\n{ex}");
				Reject("World.Error.Handshake");
			}
		});
	}

	private async Task ProcessJoinRequest(ControlMessage request)
	{
		DataTreeDictionary data = request.Data;
		MachineID = data.ExtractOrThrow<string>("MachineID");
		machineKey = new RSAParametersData
		{
			Exponent = Convert.FromBase64String(data.ExtractOrThrow<string>("MachinePublicKeyExponent")),
			Modulus = Convert.FromBase64String(data.ExtractOrThrow<string>("MachinePublicKeyModulus"))
		};
		Username = data.ExtractOrDefault<string>("UserName");
		UserID = data.ExtractOrDefault<string>("UserID");
		UserSessionID = data.ExtractOrDefault<string>("UserSessionID");
		HeadDevice = data.ExtractOrDefault<HeadOutputDevice>("HeadDevice");
		Platform = data.ExtractOrDefault<Platform>("Platform");
		EngineVersion = data.ExtractOrDefault<string>("EngineVersionNumber");
		KioskMode = data.ExtractOrDefault<bool>("KioskMode");
		EyeTracking = data.ExtractOrDefault<bool>("EyeTracking");
		PupilTracking = data.ExtractOrDefault<bool>("PupilTracking");
		DataTreeDictionary extraIds = data.TryGetDictionary("ExtraIds");
		if (extraIds != null)
		{
			foreach (KeyValuePair<string, DataTreeNode> extraId in extraIds.Children)
			{
				ExtraIDs[extraId.Key] = (extraId.Value as DataTreeValue)?.Extract<string>();
			}
		}
		byte[] hostVerificationToken = Convert.FromBase64String(data.ExtractOrThrow<string>("HostVerificationToken"));
		string expectedSessionId = data.ExtractOrDefault<string>("ExpectedSessionId");
		if (expectedSessionId != null && expectedSessionId != World.SessionId)
		{
			Reject("World.Error.SessionMismatch");
			return;
		}
		if (!LocalDB.MachineIdMatches(MachineID, machineKey))
		{
			Reject("World.Error.FailedAuthentication");
			return;
		}
		string sessionId = World.SessionId;
		SessionCryptoHelper crypto = Manager.Session.Crypto;
		ControlMessage challenge = new ControlMessage(ControlMessage.Message.JoinChallenge);
		challenge.Data.Add("SessionID", sessionId);
		challenge.Data.Add("HostMachineID", Engine.LocalDB.MachineID);
		challenge.Data.Add("MachinePublicKeyExponent", Convert.ToBase64String(Engine.LocalDB.PublicKeyExponent));
		challenge.Data.Add("MachinePublicKeyModulus", Convert.ToBase64String(Engine.LocalDB.PublicKeyModulus));
		challenge.Data.Add("MachineVerificationSignature", Convert.ToBase64String(crypto.SignMachineVerificationToken(hostVerificationToken, sessionId, host: true)));
		string hostUserId = Engine.Cloud.Session.CurrentUserID;
		if (hostUserId != null)
		{
			CloudResult<OneTimeVerificationKey> banKey = await Engine.Cloud.Security.CreateKey(null, VerificationKeyUse.BanServerAccess).ConfigureAwait(false);
			challenge.Data.Add("HostUserID", hostUserId);
			challenge.Data.Add("HostUserSessionID", Engine.Cloud.Status?.UserSessionId);
			challenge.Data.Add("BanAccessKeyId", banKey.Entity?.KeyId);
			challenge.Data.Add("CloudVerificationSignature", Convert.ToBase64String(crypto.SignCloudVerificationToken(hostVerificationToken, sessionId, host: true)));
		}
		challenge.Data.Add("SystemCompatibilityHash", GlobalTypeRegistry.SystemCompatibilityHash);
		DataTreeList assemblies = new DataTreeList();
		foreach (AssemblyTypeRegistry registry in World.Types.Assemblies)
		{
			DataTreeDictionary assembly = new DataTreeDictionary();
			assembly.Add("Name", registry.AssemblyName);
			assembly.Add("CompatibilityHash", registry.CompatibilityHash);
			assemblies.Add(assembly);
		}
		challenge.Data.Add("DataModelAssemblies", assemblies);
		identityToken = CryptoHelper.GenerateCryptoBlob(64);
		challenge.Data.Add("IdentityHash", Convert.ToBase64String(identityToken));
		HandshakeState = State.Challenged;
		Send(challenge);
	}

	/// <summary>
	/// Takes the joiner's answers after the request: its authentication, and its wish to receive
	/// the streams once its world is set up.
	/// </summary>
	internal void ProcessJoinControlMessage(ControlMessage message)
	{
		switch (message.ControlMessageType)
		{
			case ControlMessage.Message.JoinAuthenticate when HandshakeState == State.Challenged:
				HandshakeState = State.Verifying;
				Task.Run(async () =>
				{
					try
					{
						await ProcessAuthenticate(message).ConfigureAwait(false);
					}
					catch (Exception ex)
					{
						UniLog.Error($"Exception authenticating {Connection}:\n{ex}");
						Reject("World.Error.FailedAuthentication");
					}
				});
				break;
			case ControlMessage.Message.JoinRequestStartStreams when HandshakeState == State.Granted:
				World.RunSynchronously(delegate
				{
					if (User != null && !User.IsDestroyed)
					{
						User.ReceiveStreams = true;
					}
				});
				break;
			default:
				Manager.TriggerFatalFailure(Connection, $"Unexpected join flow message {message.ControlMessageType} in state {HandshakeState}");
				break;
		}
	}

	private async Task ProcessAuthenticate(ControlMessage message)
	{
		string sessionId = World.SessionId;
		SessionCryptoHelper crypto = Manager.Session.Crypto;
		byte[] machineSignature = Convert.FromBase64String(message.Data.ExtractOrThrow<string>("MachineIdentitySignature"));
		if (!crypto.VerifyToken(identityToken, sessionId, isHost: false, machineSignature, machineKey))
		{
			Reject("World.Error.FailedAuthentication");
			return;
		}
		if (UserID != null)
		{
			string cloudSignature = message.Data.ExtractOrDefault<string>("CloudIdentitySignature");
			CloudResult<RSAParametersData> publicKey = await Engine.Cloud.Users.GetPublicKey(UserID, UserSessionID).ConfigureAwait(false);
			if (cloudSignature == null || !publicKey.IsOK || !crypto.VerifyToken(identityToken, sessionId, isHost: false, Convert.FromBase64String(cloudSignature), publicKey.Entity))
			{
				Reject("World.Error.FailedAuthentication");
				return;
			}
		}
		string refusal = CheckAdmission();
		if (refusal != null)
		{
			Reject(refusal);
			return;
		}
		await World.Permissions.ProcessJoinRequest(this).ConfigureAwait(false);
		World.RunSynchronously(Grant);
	}

	/// <summary>
	/// The reason the joiner may not come in, or null when it may: bans, the user limit and the
	/// session's access level.
	/// </summary>
	private string CheckAdmission()
	{
		if (BanManager.IsTempBanned(Connection) || (UserID != null && BanManager.IsTempBanned(UserID)))
		{
			return "World.Error.Banned";
		}
		if (BanManager.IsBanned(new UserFingerprint(this), WorldRecordId))
		{
			return "World.Error.Banned";
		}
		if (World.UserCount >= World.MaxUsers)
		{
			return "World.Error.Full";
		}
		if (World.IsUserAllowed(UserID))
		{
			return null;
		}
		bool allowed = World.AccessLevel switch
		{
			SessionAccessLevel.Anyone => true,
			SessionAccessLevel.LAN => true,
			SessionAccessLevel.RegisteredUsers => UserID != null,
			SessionAccessLevel.Contacts or SessionAccessLevel.ContactsPlus => UserID != null && Engine.Cloud.Contacts.IsContact(UserID, acceptedOnly: true),
			_ => false
		};
		return allowed ? null : "World.Error.AccessDenied";
	}

	/// <summary>
	/// Makes the joiner's user, links it to this connection and sends the grant; the world's full
	/// state follows in the next sync cycle.
	/// </summary>
	private void Grant()
	{
		if (World.IsDisposed || !Connection.IsOpen)
		{
			return;
		}
		User = World.CreateJoiningUser(this);
		PermissionSet role = RoleOverride != null ? World.Permissions.FindRoleByName(RoleOverride) : null;
		User.Role = World.Permissions.FilterRole(role ?? World.Permissions.GetDefaultRole(User));
		Manager.LinkConnectionToUser(this);
		User.kickRequest.Changed += OnRemovalRequested;
		User.banRequest.Changed += OnRemovalRequested;
		HandshakeState = State.Granted;
		ControlMessage grant = new ControlMessage(ControlMessage.Message.JoinGrant);
		grant.Data.Add("ReferenceID", (ulong)User.ReferenceID);
		grant.Data.Add("RandomizationSeed", RandomX.Int);
		grant.Data.Add("OBFK", Convert.ToBase64String(CryptoHelper.GenerateCryptoBlob(32)));
		grant.Data.Add("OBFI", Convert.ToBase64String(CryptoHelper.GenerateCryptoBlob(16)));
		Send(grant);
		Manager.Session.Sync.ScheduleUserToInitialize(User);
		UniLog.Log($"Join granted to {Username} ({UserID ?? MachineID}) on {Connection}");
	}

	private RecordId? WorldRecordId => World.CorrespondingWorldId != null && RecordId.TryParse(World.CorrespondingWorldId, out RecordId id) ? id : null;

	private void Reject(string reason)
	{
		HandshakeState = State.Rejected;
		ControlMessage reject = new ControlMessage(ControlMessage.Message.JoinReject);
		reject.Data.Add("Reason", reason);
		Send(reject);
		UniLog.Log($"Join of {Username} ({UserID ?? MachineID}) rejected: {reason}");
	}

	private void Send(ControlMessage message)
	{
		message.Targets.Add(Connection);
		Manager.Messages.Outgoing.EnqueueForTransmission(message, true, false);
	}

	public void Dispose()
	{
		Connection.Dispose();
	}

	public override string ToString()
	{
		return $"SessionConnection {Username} ({UserID ?? MachineID}) on {Connection}";
	}
}
