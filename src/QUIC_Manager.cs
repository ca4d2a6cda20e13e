/*
 * Serves the quic scheme for the networking layer: it builds one QUIC_Listener per world, builds
 * client connections for quic URIs, and fans outgoing messages out to QUIC targets. One
 * self-signed certificate is created on first request and shared by every listener. The
 * application protocol name comes from the platform profile, and client and listener both offer
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Quic;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public class QUIC_Manager : INetworkManager
{
	public const string SCHEME = "quic";

	public bool PreferQUIC { get; private set; }

	/// <summary>
	/// Follows the PreferQUIC setting, which the settings callback in the constructor keeps
	/// current: 500 when preferred, -500 otherwise.
	/// </summary>
	public int Priority
	{
		get
		{
			if (!PreferQUIC)
			{
				return -500;
			}
			return 500;
		}
	}

	public bool UsesPort => true;

	public string ProtocolName { get; private set; }

	public X509Certificate2? HostCertificate { get; private set; }

	public void GetSupportedSchemes(List<string> schemes)
	{
		schemes.Add("quic");
	}

	public bool SupportsScheme(string scheme)
	{
		return scheme == "quic";
	}

	public void SetAppId(string appId)
	{
	}

	public QUICConfig? Config { get; private set; }

	public IEnumerable<IListener> CreateListeners(Dictionary<string, ushort> ports, World world)
	{
		// Uses the port under the quic key, or 0 when there is none, which lets the listener fall
		// back to the configured range or a system-chosen port.
		return new IListener[1]
		{
			new QUIC_Listener(this, (ports == null || !ports.TryGetValue("quic", out var value)) ? ((ushort)0) : value, world, Config)
		};
	}

	public QUIC_Manager(IPlatformProfile profile, QUICConfig? config)
	{
		UniLog.Log("QUIC supported: " + QuicListener.IsSupported);
		ProtocolName = profile.ShortNamePrefix;
		Config = config;
		Settings.RegisterValueChanges<RealtimeNetworkingSettings>(delegate(RealtimeNetworkingSettings s)
		{
			PreferQUIC = s.PreferQUIC;
		});
	}

	public X509Certificate2 GetCertificate()
	{
		// Double-checked lock: the unlocked read serves the common case, and the second check
		// inside the lock keeps two threads from creating two certificates.
		if (HostCertificate != null)
		{
			return HostCertificate;
		}
		lock (this)
		{
			if (HostCertificate != null)
			{
				return HostCertificate;
			}
			using RSA rsa = RSA.Create();
			CertificateRequest certificateRequest = new CertificateRequest("CN=FenrefenEngine", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			certificateRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(certificateAuthority: false, hasPathLengthConstraint: false, 0, critical: true));
			certificateRequest.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.CrlSign | X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.DigitalSignature, critical: false));
			certificateRequest.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection
			{
				new Oid("1.3.6.1.5.5.7.3.1")
			}, critical: false));
			certificateRequest.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(certificateRequest.PublicKey, critical: false));
			SubjectAlternativeNameBuilder subjectAlternativeNameBuilder = new SubjectAlternativeNameBuilder();
			certificateRequest.CertificateExtensions.Add(subjectAlternativeNameBuilder.Build());
			// Valid from a day back to five years ahead, so a peer whose clock runs slightly
			// behind still sees it as current.
			X509Certificate2 x509Certificate = certificateRequest.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1.0), DateTimeOffset.Now.AddYears(5));
			// Reloaded from its PFX export, so the returned certificate carries its private key in
			// an exportable, loaded form for the server handshake.
			HostCertificate = new X509Certificate2(x509Certificate.Export(X509ContentType.Pfx), (string?)null, X509KeyStorageFlags.Exportable);
			return HostCertificate;
		}
	}

	/// <summary>
	/// Creates one constructor per quic URI, each binding to IPAddress.Any with the manager's
	/// config; other schemes are skipped and expectedSessionId is always null.
	/// </summary>
	public List<ConnectionConstructor> GetPrioritizedConnectionConstructors(IEnumerable<Uri> uris, World world, out string? expectedSessionId)
	{
		List<ConnectionConstructor> list = new List<ConnectionConstructor>();
		expectedSessionId = null;
		foreach (Uri uri in uris)
		{
			// Each lambda captures this per-iteration copy of the URI.
			Uri _uri = uri;
			if (SupportsScheme(_uri.Scheme))
			{
				list.Add(new ConnectionConstructor(this, _uri, () => new QUIC_Connection(this, _uri, IPAddress.Any, Config)));
			}
		}
		return list;
	}

	/// <summary>
	/// One QUIC_TransmissionData is shared across all QUIC targets and created with their count:
	/// three targets of which two are QUIC give a count of 2 and two Transmit calls. Nothing
	/// happens when no target is QUIC.
	/// </summary>
	public void TransmitData(RawOutMessage data)
	{
		byte[] buffer = data.Data.GetBuffer();
		int length = (int)data.Data.Length;
		int quicTargetCount = data.Targets.Count((IConnection t) => t is QUIC_Connection);
		if (quicTargetCount != 0)
		{
			QUIC_TransmissionData transmissionData = new QUIC_TransmissionData(data, quicTargetCount, buffer, length);
			foreach (IConnection target in data.Targets)
			{
				if (target is QUIC_Connection connection)
				{
					connection.Transmit(transmissionData);
				}
			}
		}
	}
}
