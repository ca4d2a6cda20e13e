// Replacement for Elements.Data's DataModelTypeAttribute: marks a type as part of the saved and synced data model.
using System;

namespace Elements.Data
{
	/// <summary>
	/// A type with this attribute (or deriving from one that has it, or implementing an interface
	/// that has it) is registered in its assembly's type registry, so it can be saved, synced and
	/// used as a generic argument of sync members.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Delegate, Inherited = true)]
	public class DataModelTypeAttribute : Attribute
	{
	}
}
