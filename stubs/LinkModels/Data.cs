// Replacement for the external link library's standalone values: sync method arguments and
// results. Subtypes carry a "$type" discriminator (type name with its first letter lower-cased);
// the generated value types are listed in DataTypes.cs.
using System;
using System.Text.Json.Serialization;

namespace ResoniteLink;

[JsonPolymorphic]
[JsonDerivedType(typeof(Data_Reference), "data_Reference")]
public abstract partial class Data
{
}

/// <summary>A typed value; ValueType is the link type of Value (e.g. float3, int?).</summary>
public abstract class DataValue : Data
{
	[JsonIgnore]
	public abstract Type ValueType { get; }

	[JsonIgnore]
	public abstract object BoxedValue { get; set; }
}

public abstract class DataValue<T> : DataValue
{
	public T Value { get; set; }

	[JsonIgnore]
	public override Type ValueType => typeof(T);

	[JsonIgnore]
	public override object BoxedValue
	{
		get => Value;
		set => Value = (T)value;
	}
}

/// <summary>A reference to a world element; a null or empty TargetID is a null reference.</summary>
public class Data_Reference : Data
{
	public string TargetID { get; set; }
}
