/*
 * Runs the client side of joining an existing session as a fixed handshake with the host.
 * JoinSession drives the steps in order: it sends a join request, verifies the host's challenge
 * and answers it, applies the grant, and decodes the initial full state. Incoming join messages
 * arrive through ProcessJoinMessage, which fills a single awaitable slot that ReceiveResponse
 * consumes and then replaces, so each step waits for exactly one message. The random token made
 * for the request is kept and later used to check the host's signatures. Any handshake failure
 * surfaces as a SessionJoinException that carries a fail reason and a status key.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Security.Cryptography;
using Elements.Core;
using Elements.Data;
using SkyFrost.Base;
using FenrefenEngine.Store;

namespace FenrefenEngine
{
	/// <summary>
	/// Handles joining to an already existing session
	/// </summary>
	public class SessionJoiner
	{
		/// <summary>
		/// State of the join process
		/// </summary>
		public enum State
		{
			/// <summary>
			/// Order matters: ProcessContactChallenge compares JoinState with &gt;= JoinGranted, so
			/// new states must keep the same forward order.
			/// </summary>
			NotStarted,
			JoinRequestSent,
			JoinAuthenticateSent,
			JoinGranted,
			InitialStateDecoded,
			FullyInitialized
		}

		/// <summary>
		/// Random 64-byte token created in SendJoinRequest and sent to the host;
		/// SendJoinAuthenticate requires the host to return a valid signature over it for both its
		/// machine key and, when present, its cloud key.
		/// </summary>
		private byte[] hostVerificationToken;

		/// <summary>
		/// Connection manager that owns this joiner
		/// </summary>
		public SessionConnectionManager Connections { get; private set; }

		/// <summary>
		/// Current join state
		/// </summary>
		public State JoinState { get; private set; }

		/// <summary>
		/// <see cref="Engine"/> instance that the session is running on
		/// </summary>
		public Engine Engine => Session.Engine;

		/// <summary>
		/// Session that this joiner belongs to
		/// </summary>
		public Session Session => Connections.Session;

		/// <summary>
		/// World instance of the session
		/// </summary>
		public World World => Connections.World;

		/// <summary>
		/// NetworkManager instance of the session
		/// </summary>
		public NetworkManager Network => Session.NetworkManager;

		/// <summary>
		/// SessionMessageManager instance of the session
		/// </summary>
		public SessionMessageManager Messages => Connections.Messages;

		/// <summary>
		/// Crypto engine of the session
		/// </summary>
		public SessionCryptoHelper Crypto => Session.Crypto;

		/// <summary>
		/// SessionSyncManager of the session
		/// </summary>
		public SessionSyncManager Sync => Session.Sync;

		/// <summary>
		/// ID of the session that we're expecting to join
		/// </summary>
		public string ExpectedSessionId { get; private set; }

		/// <summary>
		/// The host user ID that has been verified for bans
		/// </summary>
		public string VerifiedHostUserId { get; private set; }

		/// <summary>
		/// ID of the local user on the session
		/// </summary>
		public RefID LocalUserID { get; private set; }

		/// <summary>
		/// Single-message handoff between ProcessJoinMessage, which sets it, and ReceiveResponse,
		/// which awaits it and swaps in a new source after each typed message it accepts.
		/// </summary>
		private TaskCompletionSource<SyncMessage> _joinMessage;

		/// <summary>
		/// Creates a new instance of the joiner
		/// </summary>
		/// <param name="connections">Connection manager that owns this joiner</param>
		public SessionJoiner(SessionConnectionManager connections)
		{
			this.Connections = connections;
			// Created here rather than in JoinSession, so a message that arrives before the first
			// await is held until it is read.
			this._joinMessage = new TaskCompletionSource<SyncMessage>();
		}

		/// <summary>
		/// Starts a join process
		/// </summary>
		/// <param name="expectedSessionId">ID of the session we're joining</param>
		/// <returns>Task that resolves once we have joined or failed the join process</returns>
		/// <exception cref="InvalidOperationException">If the join has already been started</exception>
		internal async Task JoinSession(string expectedSessionId)
		{
			// Once a step has moved JoinState past NotStarted, a joiner cannot be reused for a
			// second join.
			if (this.JoinState != State.NotStarted)
				throw new InvalidOperationException("Join has already been started");

			this.ExpectedSessionId = expectedSessionId;

			this.World.WaitForJoinGrant();

			// The sync loop starts in non-host mode before any request goes out.
			this.Sync.StartSyncLoop(isHost: false);

			// Each await below blocks until the host answers. A JoinReject, an unexpected message
			// type, or a failed check throws SessionJoinException out of this method and stops the
			// sequence.
			await this.SendJoinRequest().ConfigureAwait(false);

			var joinChallenge = await this.ReceiveControlResponse(ControlMessage.Message.JoinChallenge).ConfigureAwait(false);

			await this.SendJoinAuthenticate(joinChallenge).ConfigureAwait(false);

			var joinGrant = await this.ReceiveControlResponse(ControlMessage.Message.JoinGrant).ConfigureAwait(false);

			this.ProcessJoinGrant(joinGrant);

			// The message right after the grant must be a FullBatch; any other type fails the join
			// as a handshake error.
			var fullBatch = await this.ReceiveResponse<FullBatch>().ConfigureAwait(false);
			await this.Sync.DecodeInitialState(fullBatch);

			this.JoinState = State.InitialStateDecoded;
			this.Connections.UpdateConnectionDescription(LocaleHelper.AsLocaleKey("World.Connection.Connected"));
			// Streams are requested only after the initial state has been decoded.
			SendStartStreamsRequest();

			this.JoinState = State.FullyInitialized;
		}

		/// <summary>
		/// Returns whether the message was taken. Contact challenges are routed to their own
		/// handler. Any other message goes into the slot, and TrySetResult returns false and drops
		/// it if an earlier message has not been consumed yet.
		/// </summary>
		internal bool ProcessJoinMessage(SyncMessage message)
		{
			if (message is ControlMessage control && control.ControlMessageType == ControlMessage.Message.JoinContactChallenge)
				return ProcessContactChallenge(control);

			return _joinMessage.TrySetResult(message);
		}

		/// <summary>
		/// Makes sure at most one contact challenge is handled per join.
		/// </summary>
		bool contactChallengeRequested = false;

		private bool ProcessContactChallenge(ControlMessage control)
		{
			// A challenge that arrives after the grant, or a repeat of one, is ignored and
			// reported as not handled.
			if (contactChallengeRequested || JoinState >= State.JoinGranted)
				return false;

			contactChallengeRequested = true;

			string keyBase = control.Data.ExtractOrThrow<string>("CheckContactKeyBase");

			// The key base must be exactly the string length of a 64-byte crypto token; otherwise
			// it is logged and refused.
			if (string.IsNullOrWhiteSpace(keyBase) || keyBase.Length != CryptoHelper.CryptoTokenStringLength(64))
			{
				UniLog.Warning("Invalid challenge key base: " + keyBase);
				return false;
			}

			// The key is created in the background so the message handler returns at once. The
			// reply goes to the host with the new key id, which is null if the result has no
			// entity. An exception here ends the connection with a fatal failure on the host
			// connection.
			Task.Run(async () =>
			{
				try
				{
					var keyResult = await World.Engine.Cloud.Security.CreateKey(keyBase, VerificationKeyUse.ChallengeResponse).ConfigureAwait(false);
					var outControl = new ControlMessage(ControlMessage.Message.JoinContactChallengeReady);
					outControl.Targets.Add(Connections.HostConnection);
					outControl.Data.Add("CheckContactKeyId", keyResult.Entity?.KeyId);
					Messages.Outgoing.EnqueueForTransmission(outControl, true, false);
				}
				catch (Exception ex)
				{
					UniLog.Error($"Exception generating check contact key:\n{ex}");
					Connections.TriggerFatalFailure(Connections.HostConnection, "Exception generating check contact key");
				}
			});

			return true;
		}

		/// <summary>
		/// Waits for the next control message. JoinReject is checked before the expected types, so
		/// a reject always shows the host's reason to the user, or "World.Error.Unknown" when no
		/// reason was sent.
		/// </summary>
		private async Task<ControlMessage> ReceiveControlResponse(params ControlMessage.Message[] expectedTypes)
		{
			if (expectedTypes.Length == 0)
				throw new ArgumentException("At least one expected type must be provided");

			var controlMessage = await this.ReceiveResponse<ControlMessage>();
			if(controlMessage.ControlMessageType == ControlMessage.Message.JoinReject)
			{
				string reason = controlMessage.Data.ExtractOrDefault<string>("Reason", "World.Error.Unknown");
				throw new SessionJoinException(World.FailReason.JoinRejected, reason, "Join was rejected by the remote end");
			}
			if (!expectedTypes.Contains(controlMessage.ControlMessageType))
				throw new SessionJoinException(World.FailReason.NetworkError, "World.Error.Handshake", $"Was expecting message of following types: {string.Join(", ", expectedTypes)}. Received {controlMessage.ControlMessageType} instead");

			return controlMessage;
		}

		private async Task<T> ReceiveResponse<T>() where T : SyncMessage
		{
			var message = await this._joinMessage.Task.ConfigureAwait(false);
			// The type is checked before the slot is replaced, so only a message of the right type
			// lets the next step wait for a fresh message.
			if (!(message is T typedMessage))
				throw new SessionJoinException(World.FailReason.NetworkError, "World.Error.Handshake", $"Was expecting message of type {typeof(T)}, but got {message.GetType()} instead");

			this._joinMessage = new TaskCompletionSource<SyncMessage>();
			return typedMessage;
		}

		/// <summary>
		/// Shared by the compatibility checks in SendJoinAuthenticate so they all report
		/// CompatibilityError with the same status key.
		/// </summary>
		internal static SessionJoinException CreateIncompatibilityException(string message)
		{
			return new SessionJoinException(World.FailReason.CompatibilityError, "World.Error.SessionIncompatible", message);
		}

		private async Task SendJoinRequest()
		{
			this.Connections.UpdateConnectionDescription(LocaleHelper.AsLocaleKey("World.Connection.RequestingJoin"));

			string userName = this.Engine.LocalUserName;
			// Longer names are cut to their first 32 characters, so a 40-character name sends
			// characters 0 to 31. A null name passes through unchanged.
			if (userName is { Length: > 32 })
				userName = userName[0..32];

			ControlMessage requestMessage = new ControlMessage(ControlMessage.Message.JoinRequest);
			requestMessage.Data.Add("MachineID", this.Engine.LocalDB.MachineID);
			requestMessage.Data.Add("MachinePublicKeyExponent", Convert.ToBase64String(this.Engine.LocalDB.PublicKeyExponent));
			requestMessage.Data.Add("MachinePublicKeyModulus", Convert.ToBase64String(this.Engine.LocalDB.PublicKeyModulus));
			requestMessage.Data.Add("UserName", userName);
			requestMessage.Data.Add("HeadDevice", this.Engine.InputInterface.HeadOutputDevice);
			requestMessage.Data.Add("Platform", this.Engine.Platform);
			DataTreeList devices = new DataTreeList();
			this.Engine.InputInterface.CollectDeviceInfos(devices);
			requestMessage.Data.Add("Devices", devices);
			requestMessage.Data.Add("UserID", this.Engine.Cloud.Session.CurrentUserID);
			requestMessage.Data.Add("UserSessionID", this.Engine.Cloud.Status?.UserSessionId);
			requestMessage.Data.Add("EngineVersionNumber", Engine.VersionNumber.ToString());
			requestMessage.Data.Add("RendererName", this.Engine.RenderSystem?.RendererName ?? "<null>");
			requestMessage.Data.Add("RuntimeVersion", Environment.Version.ToString());

			// The ban-server access key is only created for a logged-in user. If creating it
			// fails, the join is aborted before anything is sent.
			if (this.Engine.Cloud.Session.CurrentUserID != null)
			{
				// create the ban server access key here, it will be validated by the host
				var keyResult = await this.Engine.Cloud
					.Security
					.CreateKey(null, VerificationKeyUse.BanServerAccess).ConfigureAwait(false);
				if (!keyResult.IsOK)
					throw new SessionJoinException(World.FailReason.AuthenticationError, "World.Error.FailedToCreateBanAccessKey", $"Could not create ban access key. Result: {keyResult}");
				requestMessage.Data.Add("BanAccessKeyId", keyResult.Entity.KeyId);

			}
			this.Engine.InputInterface.GetEyeTracking(out var eyeTracking, out var pupilTracking);
			requestMessage.Data.Add("EyeTracking", eyeTracking);
			requestMessage.Data.Add("PupilTracking", pupilTracking);

			var mouthTrackingGroups = this.Engine.InputInterface.GetMouthTrackingParameters();
			DataTreeList mouthTrackingList = new DataTreeList();
			foreach (var mouthParameterGroup in mouthTrackingGroups)
			{
				mouthTrackingList.Add(DataTreeValue.FromEnum(mouthParameterGroup));
			}
			requestMessage.Data.Add("MouthTracking", mouthTrackingList);

			// A new token is made for each request and stored, because the host's signatures over
			// it are checked when the challenge comes back.
			hostVerificationToken = CryptoHelper.GenerateCryptoBlob(64);
			requestMessage.Data.Add("HostVerificationToken", Convert.ToBase64String(hostVerificationToken));

			if (ExpectedSessionId != null)
				requestMessage.Data.Add("ExpectedSessionId", ExpectedSessionId);

			if (Userspace.KioskMode)
				requestMessage.Data.Add("KioskMode", true);

			// Each platform extra ID is passed through World.ProcessExtraId by reference, which
			// may rewrite both key and value before they are added.
			DataTreeDictionary extraIds = new DataTreeDictionary();
			foreach (var kv in Engine.PlatformInterface.GetExtraUserIds())
			{
				string key = kv.Key;
				string userId = kv.Value;
				World.ProcessExtraId(ref key, ref userId);
				extraIds.Add(key, userId);
			}
			requestMessage.Data.Add("ExtraIds", extraIds);

			requestMessage.Targets.Add(Connections.HostConnection);
			Messages.Outgoing.EnqueueForTransmission(requestMessage, true, false);

			// The state is advanced only after the request has been queued.
			JoinState = State.JoinRequestSent;
		}

		private async Task SendJoinAuthenticate(ControlMessage joinChallenge)
		{
			this.Connections.UpdateConnectionDescription(LocaleHelper.AsLocaleKey("World.Connection.Authenticating"));

			var joinAuthenticate = new ControlMessage(ControlMessage.Message.JoinAuthenticate);
			joinAuthenticate.Targets.Add(joinChallenge.Sender);

			// If no session ID was expected, the host's ID is accepted and adopted. Otherwise it
			// must match exactly. The adopted ID is then used in every signature check that
			// follows.
			string sessionId = joinChallenge.Data.ExtractOrThrow<string>("SessionID");
			if (!string.IsNullOrEmpty(ExpectedSessionId) && sessionId != ExpectedSessionId)
				throw new SessionJoinException(World.FailReason.AuthenticationError, "World.Error.FailedAuthentication", "TargetSessionID " + sessionId + " doesn't match expectedSessionID " + ExpectedSessionId);
			ExpectedSessionId = sessionId;

			string hostMachineId = joinChallenge.Data.ExtractOrThrow<string>("HostMachineID");
			byte[] hostMachineVerificationSignature = Convert.FromBase64String(joinChallenge.Data.ExtractOrThrow<string>("MachineVerificationSignature"));

			string hostUserId = joinChallenge.Data.ExtractOrDefault<string>("HostUserID");
			string hostUserSessionId = joinChallenge.Data.ExtractOrDefault<string>("HostUserSessionID");

			RSAParameters rsaData = new RSAParameters
			{
				Exponent = Convert.FromBase64String(joinChallenge.Data.ExtractOrThrow<string>("MachinePublicKeyExponent")),
				Modulus = Convert.FromBase64String(joinChallenge.Data.ExtractOrThrow<string>("MachinePublicKeyModulus"))
			};

			// The host's machine ID must match its public key, and its signature over our token
			// and session ID must verify against that key. The || stops early, so the signature is
			// not checked when the ID already fails.
			bool machineIdMatches = LocalDB.MachineIdMatches(hostMachineId, rsaData);
			if (!machineIdMatches || !Crypto.VerifyToken(hostVerificationToken, ExpectedSessionId, isHost: true, hostMachineVerificationSignature, (RSAParametersData)rsaData))
				throw new SessionJoinException(World.FailReason.AuthenticationError, "World.Error.FailedAuthentication", $"Failed to verify host MachineID: {hostMachineId}. ID matches public key: {machineIdMatches}.");

			// Cloud identity and ban checks run only when the host sends a user ID. For a host
			// without one, VerifiedHostUserId stays unset.
			if (hostUserId != null)
			{
				string banAccessKey = joinChallenge.Data.ExtractOrThrow<string>("BanAccessKeyId");
				if (string.IsNullOrWhiteSpace(banAccessKey))
				{
					throw new SessionJoinException(World.FailReason.SecurityIssue, "World.Error.FailedAuthentication",
						"Host provided invalid ban access key");
				}

				string cloudVerificationSignature = joinChallenge.Data.ExtractOrThrow<string>("CloudVerificationSignature");
				var cloudVerificationSignatureHash = Convert.FromBase64String(cloudVerificationSignature);
				var publicKeyResult = await this.Engine.Cloud.Users.GetPublicKey(hostUserId, hostUserSessionId).ConfigureAwait(false);
				if (!publicKeyResult.IsOK)
					throw new SessionJoinException(World.FailReason.NetworkError, "World.Error.FailedAuthentication", $"Failed to get public key for host UserID: {hostUserId}, UserSessionId: {hostUserSessionId}. Result: " + publicKeyResult);

				if (!Crypto.VerifyToken(hostVerificationToken, ExpectedSessionId, isHost: true, cloudVerificationSignatureHash, publicKeyResult.Entity))
					throw new SessionJoinException(World.FailReason.AuthenticationError, "World.Error.FailedAuthentication", "Failed to verify host identity. HostID: " + hostUserId);

				var userResult = await this.Engine.Cloud.Users.GetUser(hostUserId, banAccessKey).ConfigureAwait(false);
				if (!userResult.IsOK)
					throw new SessionJoinException(World.FailReason.NetworkError, "World.Error.FailedAuthentication",
						$"Failed to get user info for host: {hostUserId}, UserSessionId: {hostUserSessionId}. Result: " + userResult);

				// Only a hard public ban rejects the host; other ban types let the join continue.
				if (userResult.Entity.IsPublicBanned && userResult.Entity.PublicBanType == PublicBanType.HardBan)
				{
					throw new SessionJoinException(World.FailReason.SecurityIssue, "World.Error.HostIsBanned",
						"Attempted to connect to hard public banned host: " + hostUserId);
				}

				VerifiedHostUserId = hostUserId;
			}

			// The global compatibility hash is checked first, then each listed assembly by name
			// and hash. Any missing or mismatched assembly aborts the join, and World.Types is
			// initialized only after every entry has passed.
			string hash = joinChallenge.Data.ExtractOrThrow<string>("SystemCompatibilityHash");
			if (hash != GlobalTypeRegistry.SystemCompatibilityHash)
				throw CreateIncompatibilityException("System compatibility hash mismatch.");
			var assembliesList = joinChallenge.Data.TryGetList("DataModelAssemblies");
			if (assembliesList is null)
				throw CreateIncompatibilityException("Missing data model assembly manifest.");
			List<AssemblyTypeRegistry> assemblies = new List<AssemblyTypeRegistry>();
			foreach (DataTreeDictionary assemblyEntry in assembliesList)
			{
				string name = assemblyEntry.ExtractOrThrow<string>("Name");
				string compatibilityHash = assemblyEntry.ExtractOrThrow<string>("CompatibilityHash");
				AssemblyTypeRegistry registry = GlobalTypeRegistry.TryGetTypeRegistry(name);
				if (registry is null)
					throw CreateIncompatibilityException("Session uses assembly " + name + " which is not available on this end.");
				if (registry.CompatibilityHash != compatibilityHash)
					throw CreateIncompatibilityException("Session assembly " + name + " isn't compatible with the same assembly on this end.");
				assemblies.Add(registry);
			}

			World.Types.InitializeAssemblies(assemblies);

			// The identity hash from the host is signed with the machine key, and also with the
			// cloud key when a user is logged in. The reply goes to the challenge's sender.
			byte[] identityHash = Convert.FromBase64String(joinChallenge.Data.ExtractOrThrow<string>("IdentityHash"));
			string machineIdentitySignature = Convert.ToBase64String(Crypto.SignMachineVerificationToken(identityHash, sessionId, false));
			joinAuthenticate.Data.Add("MachineIdentitySignature", machineIdentitySignature);

			if (this.Engine.Cloud.Session.CurrentUserID != null)
			{
				string cloudIdentitySignature = Convert.ToBase64String(Crypto.SignCloudVerificationToken(identityHash, sessionId, false));
				joinAuthenticate.Data.Add("CloudIdentitySignature", cloudIdentitySignature);
			}

			Messages.Outgoing.EnqueueForTransmission(joinAuthenticate, true, false);
			JoinState = State.JoinAuthenticateSent;
		}

		private void ProcessJoinGrant(ControlMessage joinGrant)
		{
			this.Connections.UpdateConnectionDescription(LocaleHelper.AsLocaleKey("World.Connection.SyncingInitialState"));

			// Every grant field is required, and ExtractOrThrow fails the join if one is missing.
			// The seed and the two decoded byte arrays are passed on to start data-model
			// initialization.
			LocalUserID = (RefID)joinGrant.Data.ExtractOrThrow<ulong>("ReferenceID");
			int seed = joinGrant.Data.ExtractOrThrow<int>("RandomizationSeed");
			byte[] fullMessageKey = Convert.FromBase64String(joinGrant.Data.ExtractOrThrow<string>("OBFK"));
			byte[] fullMessageInit = Convert.FromBase64String(joinGrant.Data.ExtractOrThrow<string>("OBFI"));
			this.World.StartDataModelInit(seed, fullMessageKey, fullMessageInit);

			JoinState = State.JoinGranted;
		}

		/// <summary>
		/// Sent to the host connection; JoinSession calls this after InitialStateDecoded is set and
		/// before FullyInitialized.
		/// </summary>
		private void SendStartStreamsRequest()
		{
			var request = new ControlMessage(ControlMessage.Message.JoinRequestStartStreams);
			request.Targets.Add(Connections.HostConnection);
			Messages.Outgoing.EnqueueForTransmission(request, true, false);
		}
	}
}
