using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Streams a reference to a world element from its owner: each frame carries the target's RefID,
/// which the other users resolve in their copy of the world.
/// </summary>
public class ReferenceStream<T> : ImplicitStream where T : class, IWorldElement
{
	private RefID _target;

	private bool _receivedFirstData;

	public T Target
	{
		get
		{
			return World.ReferenceController.GetObjectOrNull(in _target) as T;
		}
		set
		{
			CheckOwnership(true);
			_target = value?.ReferenceID ?? RefID.Null;
		}
	}

	public override bool HasValidData => _receivedFirstData || IsOwnedByLocalUser;

	public override void Encode(BitBinaryWriterX writer)
	{
		writer.Write7BitEncoded((ulong)_target);
	}

	public override void Decode(BitBinaryReaderX reader, StreamMessage message)
	{
		_target = (RefID)reader.Read7BitEncoded();
		_receivedFirstData = true;
	}
}
