using System;
using System.IO;
using Elements.Core;

namespace FenrefenEngine
{
	/// <summary>
	/// Dictionary type that allows synchronization of slot references to sync elements (i.e. fields and children slot references)
	/// Members must be added manually so they can be properly deserialized
	/// This ensures that security is preserved if those elements inherit from security control interface
	/// </summary>
	public class SlotBag : SyncRefIDBagBase<Slot>
	{
		/// <summary>
		/// References are used for encoding so no need to encode anything
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="element"></param>
		protected override void EncodeElement(BinaryWriter writer, Slot element)
		{
		}

		/// <summary>
		/// Creates a dummy element so it can be mapped to the reference
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		protected override Slot DecodeElement(BinaryReader reader)
		{
			// Only the key carries meaning on the wire. The placeholder Slot is created without
			// initialization.
			return new Slot(false);
		}

		/// <summary>
		/// Cannot be saved!
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		/// <exception cref="NotSupportedException"></exception>
		protected override DataTreeNode InternalSave(SaveControl control)
		{
			throw new NotSupportedException("Slots shouldn't be saved through a slot bag");
		}

		/// <summary>
		/// Cannot be loaded!
		/// </summary>
		/// <param name="node"></param>
		/// <param name="control"></param>
		/// <exception cref="NotSupportedException"></exception>
		protected override void InternalLoad(DataTreeNode node, LoadControl control)
		{
			throw new NotSupportedException("Slots shouldn't be loaded through a slot bag");
		}
	}
}
