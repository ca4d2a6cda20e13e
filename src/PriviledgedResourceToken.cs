using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Tokens are used to gatekeep resources that only the host should be able to assign. They have a strong reference to
/// a resource that can be later revoked.
/// </summary>
public class PriviledgedResourceToken : IDisposable
{
    /// <summary>
    /// Raised when the token is revoked
    /// </summary>
    public event Action OnRevoked;

    /// <summary>
    /// An int rather than a bool lets Interlocked.CompareExchange flip it. 1 means granted, 0 means
    /// revoked, and it only goes from 1 to 0.
    /// </summary>
    int _isGranted = 0;

    Func<bool> _customValidation;

    /// <summary>
    /// True if the token is still active
    /// </summary>
    public bool IsGranted
    {
        get
        {
            if (_isGranted == 0)
            {
                return false;
            }
            // Custom validation is re-run on every read, so a granted token can still read as
            // false.
            return _customValidation == null || _customValidation();
        }
    }

    /// <summary>
    /// Creates a new token derived from this token, so that if this token is revoked, all of its derived tokens are revoked too.
    /// </summary>
    public PriviledgedResourceToken(PriviledgedResourceToken source, Func<bool> customValidation = null)
    {
        ArgumentNullException.ThrowIfNull(source);
        // Revoking the source disposes this token, which chains revocation down derived tokens.
        source.OnRevoked += Dispose;
        if (!source.IsGranted)
        {
            throw new InvalidOperationException("Source token has been revoked");
        }
        _customValidation = customValidation;
        _isGranted = 1;
    }

    /// <summary>
    /// Creates a new token derived from the Userspace world. 
    /// </summary>
    public PriviledgedResourceToken(World source, Func<bool> customValidation = null)
    {
        if (!source.IsUserspace())
        {
            throw new InvalidOperationException("Tokens can be only created from Userspace");
        }
        _customValidation = customValidation;
        _isGranted = 1;
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // Only the first Dispose of a granted token raises OnRevoked. Later calls return here.
        if (System.Threading.Interlocked.CompareExchange(ref _isGranted, 0, 1) == 0)
        {
            return;
        }

        try
        {
            UniLog.Log($"Revoking priviledged resource token: {GetHashCode()}");
            // A throwing handler stops the remaining handlers, and the exception is only logged.
            OnRevoked?.Invoke();
        }
        catch (Exception e)
        {
            UniLog.Error($"Exception running revoked event for token {GetHashCode()}:\n{e}");
        }
    }

    /// <summary>
    /// Checks if the token is valid for a given world, or the world is Userspace.
    /// </summary>
    public static bool CanUsePriviledgedResource(World world, PriviledgedResourceToken token)
    {
        // Userspace needs no token. Elsewhere a null token counts as not granted.
        if (world.IsUserspace())
        {
            return true;
        }

        return token is { IsGranted: true };
    }
}
