// Replacement for Elements.Data's type-registry attributes: old names, old assemblies, defaults and external types.
using System;

namespace Elements.Data
{
	/// <summary>
	/// Lets data saved under an older member name hash load into this member.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
	public class OldNameHashAttribute : Attribute
	{
		public long Hash { get; }

		public OldNameHashAttribute(long hash)
		{
			Hash = hash;
		}
	}

	/// <summary>
	/// The type used to live in the named assembly; data naming it there resolves to this type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Delegate, AllowMultiple = true)]
	public class OldAssemblyAttribute : Attribute
	{
		public string OldAssembly { get; }

		public OldAssemblyAttribute(string oldAssembly)
		{
			OldAssembly = oldAssembly;
		}
	}

	/// <summary>
	/// On a generic type that used to be non-generic: data naming the old non-generic type loads as
	/// the given closed generic type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
	public class OldNonGenericDefaultAttribute : Attribute
	{
		public Type GenericType { get; }

		public OldNonGenericDefaultAttribute(Type genericType)
		{
			GenericType = genericType;
		}
	}

	/// <summary>
	/// The generic arguments to close an open generic type with when one instance of it is needed.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
	public class DefaultGenericTypeAttribute : Attribute
	{
		public Type[] Types { get; }

		public DefaultGenericTypeAttribute(params Type[] types)
		{
			Types = types;
		}
	}

	/// <summary>
	/// Registers a type from another assembly as a data model type of the assembly carrying this
	/// attribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public class ExternalDataModelTypeAttribute : Attribute
	{
		public Type ExternalType { get; }

		public ExternalDataModelTypeAttribute(Type externalType)
		{
			ExternalType = externalType;
		}
	}

	/// <summary>
	/// When data saved with the feature flag below the given version is loaded, the type is loaded
	/// as the type whose name has <see cref="Find"/> replaced with <see cref="Replace"/>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class FeatureUpgradeReplacementAttribute : Attribute
	{
		public string FeatureFlag { get; }

		public int Version { get; }

		public string Find { get; }

		public string Replace { get; }

		public FeatureUpgradeReplacementAttribute(string featureFlag, int version, string find, string replace)
		{
			FeatureFlag = featureFlag;
			Version = version;
			Find = find;
			Replace = replace;
		}
	}

	/// <summary>
	/// What an assembly is to the data model: the engine's core, or a dependency holding types the
	/// core uses.
	/// </summary>
	public enum DataModelAssemblyType
	{
		Core,
		Dependency
	}

	/// <summary>
	/// A list the data model exposes to tools that edit lists generically.
	/// </summary>
	public interface IDataModelExposedList<T>
	{
	}

	/// <summary>
	/// A read-only list the data model exposes to tools that read lists generically.
	/// </summary>
	public interface IDataModelExposedReadOnlyList<T>
	{
	}
}
