/*
 * Per-side input group keyed CommonActions, with digital save, destroy and duplicate actions. Its
 * default priority of -1000000 is the lowest of the groups here, and its default block mode does
 * not block.
 */
using Elements.Core;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Elements.Assets;
using Renderite.Shared;

namespace FenrefenEngine;

public class CommonActionsInputs : SidedInputGroup
{
	public override string Key => "CommonActions";

	public override string Name => "Common Actions";

	public override string Description => null;

	protected override int DefaultPriority => -1000000;

	protected override InputBlockMode DefaultBlockMode => InputBlockMode.NoBlock;

	public readonly DigitalAction Save;

	public readonly DigitalAction Destroy;

	public readonly DigitalAction Duplicate;

	public CommonActionsInputs(Chirality side)
		: base(side)
	{
	}
}
