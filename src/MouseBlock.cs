/*
 * Records which mouse input kinds are blocked as a flags set; GLOBAL_BLOCK uses all of them.
 */
using System;

namespace FenrefenEngine;

public class MouseBlock
{
	[Flags]
	public enum Block
	{
		NONE = 0,
		Movement = 1,
		Scroll = 2,
		Buttons = 4,
		/// <summary>
		/// 7 is 1 | 2 | 4, covering all three kinds.
		/// </summary>
		ALL = 7
	}

	public static readonly MouseBlock GLOBAL_BLOCK = new MouseBlock(Block.ALL);

	public readonly Block BlockFlags;

	public MouseBlock(Block flags)
	{
		BlockFlags = flags;
	}

	public bool IsBlocked(Block block)
	{
		// True if any flag in the argument is set, so IsBlocked(Movement | Scroll) holds when only
		// Scroll is blocked.
		return (BlockFlags & block) != 0;
	}

	public override string ToString()
	{
		return BlockFlags.ToString();
	}
}
