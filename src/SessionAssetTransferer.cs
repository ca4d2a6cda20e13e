/*
 * RequestAsset records a pending Transfer keyed by URL and sends an AssetRequest; the holder
 * answers from SendAsset with a start message carrying the size and then chunks, or with
 * AssetNotAvailable. EnqueueAssetMessage routes these replies to Receive, which writes into a temp
 * file, and to Finish, which drops the transfer, closes the file and reports through Gathered.
 * Each lookup checks that the reply came from the connection the request went to; transfers is
 * only touched under its lock, while callbacks run outside it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.Store;

namespace FenrefenEngine;

/// <summary>
/// What a session asset request reports: the file once it is in (or the reason it is not), and
/// the bytes received on the way.
/// </summary>
public readonly struct SessionGatherCallbacks
{
	/// <summary>
	/// Gets the URL, the temp file path on success or null on failure, and the failure reason or
	/// null on success.
	/// </summary>
	public readonly Action<Uri, string, string> Gathered;

	/// <summary>
	/// Gets the URL, the total size from the start message and the bytes written so far.
	/// </summary>
	public readonly Action<Uri, long, long> Progress;

	public SessionGatherCallbacks(Action<Uri, string, string> gathered, Action<Uri, long, long> progress)
	{
		Gathered = gathered;
		Progress = progress;
	}
}

/// <summary>
/// Carries local assets (local://machine/...) between the users of a session: a request goes to
/// the machine that holds the asset, which sends the file back in chunks.
/// </summary>
public class SessionAssetTransferer
{
	/// <summary>
	/// The last chunk carries what remains: a 150,000-byte file goes as 65,536, 65,536 and 18,928
	/// bytes.
	/// </summary>
	private const int CHUNK_SIZE = 64 * 1024;

	private class Transfer
	{
		public IConnection Source;

		public SessionGatherCallbacks Callbacks;

		public FileStream File;

		public string Path;

		public long Size;
	}

	private readonly Dictionary<Uri, Transfer> transfers = new Dictionary<Uri, Transfer>();

	public Session Session { get; private set; }

	public World World => Session.World;

	public SessionAssetTransferer(Session session)
	{
		Session = session;
	}

	/// <summary>
	/// Asks the machine the URL names for the asset; on a client the request goes through the host.
	/// </summary>
	public void RequestAsset(Uri url, SessionGatherCallbacks callbacks)
	{
		// A client always sends to the host; only the authority finds the holder by matching a
		// user's MachineID against the URL's host.
		IConnection source = Session.Connections.HostConnection;
		if (World.IsAuthority)
		{
			User owner = World.AllUsers.FirstOrDefault((User u) => u.MachineID == url.Host);
			if (owner == null || !Session.Connections.TryGetConnection(owner, out source))
			{
				callbacks.Gathered?.Invoke(url, null, "No user in the session holds the asset");
				return;
			}
		}
		lock (transfers)
		{
			// One request per URL at a time; a second caller is refused, not joined to the first.
			if (transfers.ContainsKey(url))
			{
				callbacks.Gathered?.Invoke(url, null, "The asset is already being requested");
				return;
			}
			// Source is kept so replies from any other connection are ignored and a closed
			// connection can fail its requests.
			transfers.Add(url, new Transfer { Source = source, Callbacks = callbacks });
		}
		ControlMessage request = new ControlMessage(ControlMessage.Message.AssetRequest);
		request.Data.Add("URL", url.ToString());
		Send(request, source);
	}

	internal void EnqueueAssetMessage(ControlMessage message)
	{
		Uri url = new Uri(message.Data.ExtractOrThrow<string>("URL"));
		switch (message.ControlMessageType)
		{
			case ControlMessage.Message.AssetRequest:
				// Reading and sending the file runs on a worker task, so the handler returns
				// without waiting for it.
				Task.Run(() => SendAsset(url, message.Sender));
				break;
			case ControlMessage.Message.AssetTransmissionStart:
				Receive(url, message.Sender, delegate(Transfer t)
				{
					t.Size = message.Data.ExtractOrThrow<long>("Size");
					t.Path = Session.Engine.LocalDB.GetTempFilePath();
					t.File = File.Create(t.Path);
				});
				break;
			case ControlMessage.Message.AssetChunk:
				Receive(url, message.Sender, delegate(Transfer t)
				{
					t.File.Write(message.BinaryPayload);
					t.Callbacks.Progress?.Invoke(url, t.Size, t.File.Length);
				});
				break;
			case ControlMessage.Message.AssetNotAvailable:
				Finish(url, message.Sender, "The asset is not available");
				break;
			default:
				UniLog.Warning($"Unsupported asset message {message.ControlMessageType} from {message.Sender}");
				break;
		}
		message.Dispose();
	}

	/// <summary>
	/// The requests waiting on a closed connection fail.
	/// </summary>
	internal void ConnectionClosed(IConnection connection)
	{
		// Finish removes entries, which cannot happen while the dictionary is being enumerated, so
		// the keys are collected first.
		List<Uri> failed = new List<Uri>();
		lock (transfers)
		{
			foreach (KeyValuePair<Uri, Transfer> transfer in transfers)
			{
				if (transfer.Value.Source == connection)
				{
					failed.Add(transfer.Key);
				}
			}
		}
		foreach (Uri url in failed)
		{
			Finish(url, connection, "The connection closed");
		}
	}

	private async Task SendAsset(Uri url, IConnection target)
	{
		// Only the machine whose ID is the URL's host looks the record up; any other answers that
		// the asset is not available.
		AssetRecord record = url.Host == Session.Engine.LocalDB.MachineID ? await Session.Engine.LocalDB.TryFetchAssetRecordAsync(url).ConfigureAwait(false) : null;
		if (record?.path == null || !File.Exists(record.path))
		{
			ControlMessage missing = new ControlMessage(ControlMessage.Message.AssetNotAvailable);
			missing.Data.Add("URL", url.ToString());
			Send(missing, target);
			return;
		}
		using FileStream file = File.OpenRead(record.path);
		ControlMessage start = new ControlMessage(ControlMessage.Message.AssetTransmissionStart);
		start.Data.Add("URL", url.ToString());
		// The size goes out before any chunk, so the receiver knows when the file is complete.
		start.Data.Add("Size", file.Length);
		Send(start, target);
		byte[] buffer = new byte[CHUNK_SIZE];
		int read;
		while ((read = file.Read(buffer, 0, buffer.Length)) > 0)
		{
			ControlMessage chunk = new ControlMessage(ControlMessage.Message.AssetChunk);
			chunk.Data.Add("URL", url.ToString());
			// Each chunk gets its own copy of the bytes read, since the next Read reuses buffer.
			chunk.BinaryPayload = buffer.AsSpan(0, read).ToArray();
			Send(chunk, target);
		}
	}

	private void Receive(Uri url, IConnection sender, Action<Transfer> step)
	{
		Transfer transfer;
		lock (transfers)
		{
			// Replies for unknown URLs, or from a connection other than the one asked, are
			// dropped.
			if (!transfers.TryGetValue(url, out transfer) || transfer.Source != sender)
			{
				return;
			}
		}
		step(transfer);
		// Ends once the file holds at least Size bytes; a zero-byte asset finishes right after its
		// start message, since the new file's length 0 already reaches 0.
		if (transfer.File != null && transfer.File.Length >= transfer.Size)
		{
			Finish(url, sender, null);
		}
	}

	private void Finish(Uri url, IConnection sender, string failReason)
	{
		Transfer transfer;
		lock (transfers)
		{
			if (!transfers.TryGetValue(url, out transfer) || transfer.Source != sender)
			{
				return;
			}
			// Removal under the lock means only one Finish call reports a given transfer.
			transfers.Remove(url);
		}
		// File is null when the transfer ends before its start message arrived.
		transfer.File?.Dispose();
		transfer.Callbacks.Gathered?.Invoke(url, failReason == null ? transfer.Path : null, failReason);
	}

	private void Send(ControlMessage message, IConnection target)
	{
		message.Targets.Add(target);
		Session.Messages.Outgoing.EnqueueForTransmission(message, true, false);
	}
}
