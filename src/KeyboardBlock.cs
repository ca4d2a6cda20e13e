/*
 * A block descriptor whose IsBlocked answers true for every key, with one shared instance.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public class KeyboardBlock
{
	public static readonly KeyboardBlock GLOBAL_BLOCK = new KeyboardBlock();

	public bool IsBlocked(Key key)
	{
		return true;
	}

	public override string ToString()
	{
		return "All Keys";
	}
}
