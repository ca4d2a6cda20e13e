using System;
using System.IO;
using Elements.Core;

namespace FenrefenEngine
{
	/// <summary>
	/// Dictionary of users
	/// </summary>
	public class UserBag : SyncRefIDBagBase<User>
	{
		/// <summary>
		/// Users cannot be loaded!
		/// </summary>
		/// <param name="node"></param>
		/// <param name="control"></param>
		/// <exception cref="NotSupportedException"></exception>
		protected override void InternalLoad(DataTreeNode node, LoadControl control)
		{
			// The messages of this method and InternalSave are swapped relative to the members
			// they belong to.
			throw new NotSupportedException("Users cannot be saved!");
		}

		/// <summary>
		/// Users cannot be saved!
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		/// <exception cref="NotSupportedException"></exception>
		protected override DataTreeNode InternalSave(SaveControl control)
		{
			throw new NotSupportedException("Users cannot be loaded!");
		}

		/// <summary>
		/// Creates dummy element
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		protected override User DecodeElement(BinaryReader reader)
		{
			// A placeholder instance. Only the key is meaningful on the wire.
			return new User();
		}

		/// <summary>
		/// References are encoded separately
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="element"></param>
		protected override void EncodeElement(BinaryWriter writer, User element)
		{
		}
	}
}
