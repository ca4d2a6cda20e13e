using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

/// <summary>
/// ISyncElement is base interface for all syncronized elements.
/// Syncronized elements require a special one-off treatment, and
/// are intended to be used only by engine.
/// 
/// Any new syncronized field types require special handling, typically
/// in WorldManager.ProcessStateChange and World.ApplyChanges
/// </summary>
public interface ISyncElement : IWorldElement
{
	bool IsSyncDirty { get; }

	bool IsValid { get; }

	bool IsConfirmed { get; }

	MessageValidity Validate(BinaryMessageBatch syncMessage, BinaryReader reader, List<ValidationGroup.Rule> extraRules);

	void Invalidate();

	void Confirm(ulong confirmSyncTime);

	bool IsLinked { get; }

	bool IsDriven { get; }

	/// <summary>
	/// Full and delta encodings come in Encode/Decode pairs. Each Decode must read exactly the
	/// bytes its matching Encode wrote. Otherwise every later read from the same reader starts at
	/// the wrong offset.
	/// </summary>
	void EncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage);

	void DecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage);

	void EncodeDelta(BinaryWriter writer, BinaryMessageBatch outboundMessage);

	void DecodeDelta(BinaryReader reader, BinaryMessageBatch inboundMessage);
}
