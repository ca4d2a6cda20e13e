using System.Security.Cryptography;
using Elements.Core;
using SkyFrost.Base;
using FenrefenEngine.Store;

namespace FenrefenEngine;

/// <summary>
/// Builds and checks the signed tokens used during the join handshake, signing with either the
/// cloud key or the local machine key.
/// </summary>
public class SessionCryptoHelper
{
    public Session Session { get; private set; }
    public Engine? Engine => this.Session?.Engine;
    public LocalDB? LocalDB => this.Engine?.LocalDB;

    public SessionCryptoHelper(Session session)
    {
        this.Session = session;
    }

    /// <summary>
    /// The same nonce gives different hashes per session id and per role; for example, one nonce
    /// signed for "-Host" cannot be replayed as a "-User" token, nor in another session.
    /// </summary>
    private static byte[] GetCompositeVerificationToken(byte[] nonce, string sessionId, bool host)
    {
        // add a little bit of entropy, so that signatures can't be reused between actual sessions and lobbies
        // and also between host and user connections
        var saltedSessionHash = CryptoHelper.HashID(sessionId + (host ? "-Host" : "-User"));

        // append that little bit of entropy onto the end of the nonce
        // and hash the combined blob for signing
        // this prevents a malicious user tricking us into issuing signatures of things we shouldn't
        // e.g. issuing a signed token and then claiming we signed something else (like assets in their profile, for example)
        // that's also the reason we're not using PSS padding mode, because that generates a new random nonce for every signatures
        var salted = nonce.Append(saltedSessionHash);
        var compositeHash = CryptoHelper.HashData(salted);
        return compositeHash;
    }

    /// <summary>
    /// Sign a hash of nonce + sessionId with the cloud's private key
    /// </summary>
    /// <param name="host">Whether the role to sign this token for is the Host connection (alternatively, User connection)</param>
    /// <returns>The resulting signature</returns>
    internal byte[] SignCloudVerificationToken(byte[] nonce, string sessionId, bool host)
    {
        // Throws if the session has no engine, because Engine is only null-propagated and then
        // dereferenced here.
        return this.Engine.Cloud.Security.SignHash(GetCompositeVerificationToken(nonce, sessionId, host));
    }
    /// <summary>
    /// Sign a hash of nonce + sessionId with the local machine's private key
    /// </summary>
    /// <returns>The resulting signature</returns>
    internal byte[] SignMachineVerificationToken(byte[] nonce, string sessionId, bool host)
    {
        return this.Engine.LocalDB.SignHash(GetCompositeVerificationToken(nonce, sessionId, host));
    }
    /// <summary>
    /// Verify a signature
    /// </summary>
    /// <param name="host">Whether the role of the signature to verify is for the Host connection (alternatively, User connection)</param>
    /// <param name="signature">The signature to verify</param>
    /// <param name="publicKey">The public key used for signing</param>
    internal bool VerifyToken(byte[] nonce, string sessionId, bool isHost, byte[] signature, RSAParametersData publicKey)
    {
        var expectedHash = GetCompositeVerificationToken(nonce, sessionId, isHost);

        using var rsa = new RSACryptoServiceProvider();
        rsa.ImportParameters(publicKey);
        // PKCS#1 v1.5 padding is deterministic, matching the signing side described above; both
        // sides must use SHA-256 for the hashes to agree.
        return rsa.VerifyHash(expectedHash, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
    }
}
