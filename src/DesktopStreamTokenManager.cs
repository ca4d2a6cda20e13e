/*
 * Keeps one shared token per display per world in a static two-level dictionary, with every access
 * guarded by a lock on that dictionary. GetTokenOrCreate returns the stored token or creates and
 * registers a new one. Revoking a token removes its entry, and destroying a world disposes that
 * world's granted tokens and drops all of its entries.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public static class DesktopStreamTokenManager
{
	private static Dictionary<World, Dictionary<Display, PriviledgedResourceToken>> _tokens = new Dictionary<World, Dictionary<Display, PriviledgedResourceToken>>();

	public static PriviledgedResourceToken TryGetActiveToken(World world, Display display)
	{
		lock (_tokens)
		{
			if (!_tokens.TryGetValue(world, out var worldTokens))
			{
				return null;
			}
			if (!worldTokens.TryGetValue(display, out var token))
			{
				return null;
			}
			return token;
		}
	}

	public static PriviledgedResourceToken GetTokenOrCreate(World creatingWorld, World targetWorld, Display display)
	{
		lock (_tokens)
		{
			if (!_tokens.TryGetValue(targetWorld, out var worldTokens))
			{
				worldTokens = new Dictionary<Display, PriviledgedResourceToken>();
				// The cleanup handler is subscribed when a world's inner dictionary is created.
				targetWorld.WorldDestroyed += CleanupWorldTokens;
				_tokens.Add(targetWorld, worldTokens);
			}
			if (!worldTokens.TryGetValue(display, out var token))
			{
				token = new PriviledgedResourceToken(creatingWorld);
				UniLog.Log($"Created PriviledgedResourceToken for Display {display} for world {targetWorld}: {token.GetHashCode()}");
				// Captures the world, display and token so revocation can remove exactly this
				// entry.
				token.OnRevoked += delegate
				{
					CleanupToken(targetWorld, display, token);
				};
				worldTokens.Add(display, token);
			}
			return token;
		}
	}

	private static void CleanupWorldTokens(World world)
	{
		List<PriviledgedResourceToken> toDispose = new List<PriviledgedResourceToken>();
		lock (_tokens)
		{
			if (_tokens.TryGetValue(world, out var worldTokens))
			{
				foreach (KeyValuePair<Display, PriviledgedResourceToken> entry in worldTokens)
				{
					// Only granted tokens are disposed; tokens that are not granted are simply
					// dropped along with the map.
					if (entry.Value.IsGranted)
					{
						toDispose.Add(entry.Value);
					}
				}
				_tokens.Remove(world);
			}
		}
		// Disposal runs after the lock is released. Any CleanupToken that follows finds the world
		// already removed and returns.
		foreach (PriviledgedResourceToken token in toDispose)
		{
			token.Dispose();
		}
	}

	private static void CleanupToken(World world, Display display, PriviledgedResourceToken token)
	{
		lock (_tokens)
		{
			if (!_tokens.TryGetValue(world, out var worldTokens))
			{
				return;
			}
			// The reference check stops an older token's revocation from removing a newer token
			// stored for the same display.
			if (worldTokens.TryGetValue(display, out var existing) && existing == token)
			{
				worldTokens.Remove(display);
				// An empty per-world map is removed as well.
				if (worldTokens.Count == 0)
				{
					_tokens.Remove(world);
				}
			}
		}
	}
}
