/*
 * Turns a node name into a ProtoFluxTypeMapping that names the runtime node type or types for it.
 * MapNode first checks exact names and a few prefixes, then rewrites "SmallerOrEqual" to
 * "LessOrEqual", then scans genericMappings for the first key that prefixes the name, and finally
 * tries the relay prefixes. Table entries hold one generic definition, a value and object pair, or
 * the MapReference delegate. Bare Type values convert implicitly to ProtoFluxTypeMapping, and an
 * unknown name yields a mapping built from a null Type.
 */
using System;
using System.Collections.Generic;
using FenrefenEngine.ProtoFlux.CoreNodes;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution.Nodes.Actions;
using ProtoFlux.Runtimes.Execution.Nodes.Casts;
using ProtoFlux.Runtimes.Execution.Nodes.Math;
using ProtoFlux.Runtimes.Execution.Nodes.Math.Bounds;
using ProtoFlux.Runtimes.Execution.Nodes.Math.Physics;
using ProtoFlux.Runtimes.Execution.Nodes.Operators;
using ProtoFlux.Runtimes.Execution.Nodes.TimeAndDate;
using ProtoFlux.Runtimes.Execution.Nodes.Utility;
using ProtoFlux.Runtimes.Execution.Nodes.Utility.Uris;

namespace FenrefenEngine.ProtoFlux;

public static class ProtoFluxMapper
{
	/// <summary>
	/// Keys are prefixes, not whole names, and iteration follows ProtoFluxHelper.CompareNodeList.
	/// Because MapNode returns on the first key that prefixes the name, adding a key that is a
	/// prefix of another key makes this comparer decide which entry wins.
	/// </summary>
	private static SortedDictionary<string, ProtoFluxTypeMapping> genericMappings = new SortedDictionary<string, ProtoFluxTypeMapping>(Comparer<string>.Create(ProtoFluxHelper.CompareNodeList))
	{
		{
			"DriverNode",
			new ProtoFluxTypeMapping(typeof(ValueFieldDrive<>), typeof(ObjectFieldDrive<>))
		},
		{
			"ReferenceNode",
			new ProtoFluxTypeMapping(MapReference)
		},
		{
			"DriveValueNode",
			new ProtoFluxTypeMapping(typeof(ValueFieldHook<>), typeof(ObjectFieldHook<>))
		},
		{
			"WriteValueNode",
			new ProtoFluxTypeMapping(typeof(ValueIndirectWrite<, >), typeof(ObjectIndirectWrite<, >))
		},
		{
			"WriteReferenceNode",
			typeof(ObjectIndirectWrite<, >)
		},
		{
			"WriteRefLatch",
			typeof(ObjectIndirectWriteLatch<, >)
		},
		{
			"WriteLatch",
			new ProtoFluxTypeMapping(typeof(ValueIndirectWriteLatch<, >), typeof(ObjectIndirectWriteLatch<, >))
		},
		{
			"CastClass",
			typeof(ObjectCast<, >)
		},
		{
			"Equals_",
			new ProtoFluxTypeMapping(typeof(ValueEquals<>), typeof(ObjectEquals<>))
		},
		{
			"EqualsNode",
			new ProtoFluxTypeMapping(typeof(ValueEquals<>), typeof(ObjectEquals<>))
		},
		{
			"NotEquals_",
			new ProtoFluxTypeMapping(typeof(ValueNotEquals<>), typeof(ObjectNotEquals<>))
		},
		{
			"NotEqualsNode",
			new ProtoFluxTypeMapping(typeof(ValueNotEquals<>), typeof(ObjectNotEquals<>))
		},
		{
			"ConditionalOperator",
			new ProtoFluxTypeMapping(typeof(ValueConditional<>), typeof(ObjectConditional<>))
		},
		{
			"Conditional_",
			new ProtoFluxTypeMapping(typeof(ValueConditional<>), typeof(ObjectConditional<>))
		},
		{
			"Multiplexer",
			new ProtoFluxTypeMapping(typeof(ValueMultiplex<>), typeof(ObjectMultiplex<>))
		},
		{
			"Demultiplexer",
			new ProtoFluxTypeMapping(typeof(ValueDemultiplex<>), typeof(ObjectDemultiplex<>))
		},
		{
			"PickRandom",
			new ProtoFluxTypeMapping(typeof(PickRandomValue<>), typeof(PickRandomObject<>))
		},
		{
			"IsNullNode",
			typeof(IsNull<>)
		},
		{
			"NotNullNode",
			typeof(NotNull<>)
		},
		{
			"Add_",
			typeof(ValueAdd<>)
		},
		{
			"Sub_",
			typeof(ValueSub<>)
		},
		{
			"Mul_",
			typeof(ValueMul<>)
		},
		{
			"Div_",
			typeof(ValueDiv<>)
		},
		{
			"Mod_",
			typeof(ValueMod<>)
		},
		{
			"LessThan_",
			typeof(ValueLessThan<>)
		},
		{
			"LessOrEqual_",
			typeof(ValueLessOrEqual<>)
		},
		{
			"GreaterThan_",
			typeof(ValueGreaterThan<>)
		},
		{
			"GreaterOrEqual_",
			typeof(ValueGreaterOrEqual<>)
		},
		{
			"Negate_",
			typeof(ValueNegate<>)
		},
		{
			"AddMulti_",
			typeof(ValueAddMulti<>)
		},
		{
			"SubMulti_",
			typeof(ValueSubMulti<>)
		},
		{
			"MulMulti_",
			typeof(ValueMulMulti<>)
		},
		{
			"DivMulti_",
			typeof(ValueDivMulti<>)
		},
		{
			"Inc_",
			typeof(ValueInc<>)
		},
		{
			"Dec_",
			typeof(ValueDec<>)
		},
		{
			"Square_",
			typeof(ValueSquare<>)
		},
		{
			"Cube_",
			typeof(ValueCube<>)
		},
		{
			"OneMinus_",
			typeof(ValueOneMinus<>)
		},
		{
			"PlusMinus_",
			typeof(ValuePlusMinus<>)
		},
		{
			"Reciprocal_",
			typeof(ValueReciprocal<>)
		},
		{
			"Min_",
			typeof(ValueMin<>)
		},
		{
			"Max_",
			typeof(ValueMax<>)
		},
		{
			"MinMulti_",
			typeof(ValueMinMulti<>)
		},
		{
			"MaxMulti_",
			typeof(ValueMaxMulti<>)
		},
		{
			"FilterInvalid_",
			typeof(ValueFilterInvalid<>)
		},
		{
			"Abs_",
			typeof(ValueAbs<>)
		},
		{
			"Lerp_",
			typeof(ValueLerp<>)
		},
		{
			"InverseLerp_",
			typeof(ValueInverseLerp<>)
		},
		{
			"MultiLerp_",
			typeof(ValueMultiLerp<>)
		},
		{
			"Clamp_",
			typeof(ValueClamp<>)
		},
		{
			"Repeat_",
			typeof(ValueRepeat<>)
		},
		{
			"Increment",
			typeof(ValueIndirectIncrement<, >)
		},
		{
			"Decrement",
			typeof(ValueIndirectDecrement<, >)
		},
		{
			"IndexOfFirstMatch",
			new ProtoFluxTypeMapping(typeof(IndexOfFirstValueMatch<>), typeof(IndexOfFirstObjectMatch<>))
		}
	};

	/// <summary>
	/// Picks the source node type for a reference argument. Traced cases: IField&lt;Slot&gt; gives
	/// SlotRefSource. IValue&lt;User&gt; gives UserRefSource. A plain Slot gives SlotSource.
	/// IValue&lt;int&gt; is generic but its inner type is not an IWorldElement, so it falls through
	/// to ElementSource&lt;IValue&lt;int&gt;&gt;.
	/// </summary>
	private static Type MapReference(Type argument)
	{
		// Only constructed generics are unwrapped here. A non-generic argument goes straight to
		// the checks below.
		if (argument.IsGenericType)
		{
			Type genericTypeDefinition = argument.GetGenericTypeDefinition();
			if (genericTypeDefinition == typeof(IValue<>) || genericTypeDefinition == typeof(IField<>))
			{
				// The wrapped type decides the result, while the wrapper itself is kept for
				// ReferenceSource.
				Type type = argument.GenericTypeArguments[0];
				if (type == typeof(User))
				{
					return typeof(UserRefSource);
				}
				if (type == typeof(Slot))
				{
					return typeof(SlotRefSource);
				}
				if (typeof(IWorldElement).IsAssignableFrom(type))
				{
					// The whole wrapper is used as the type argument, so IField<T> with T a world
					// element becomes ReferenceSource<IField<T>>, not ReferenceSource<T>.
					return typeof(ReferenceSource<>).MakeGenericType(argument);
				}
			}
		}
		if (argument == typeof(Slot))
		{
			return typeof(SlotSource);
		}
		if (argument == typeof(UserRef))
		{
			return typeof(UserRefSource);
		}
		// Catch-all for every argument not handled above, including generic wrappers whose inner
		// type is not a world element.
		return typeof(ElementSource<>).MakeGenericType(argument);
	}

	/// <summary>
	/// Order of the checks matters. "Equals_floatQ" must be tested before the table scan, because
	/// it also starts with the "Equals_" key and would otherwise map to ValueEquals. The same holds
	/// for the NotEquals and doubleQ forms.
	/// </summary>
	public static ProtoFluxTypeMapping MapNode(string name, string @namespace)
	{
		if (name == "ImpulseRelay")
		{
			return typeof(ContinuationRelay);
		}
		if (name.StartsWith("Equals_floatQ"))
		{
			return typeof(Approximately_FloatQ);
		}
		if (name.StartsWith("NotEquals_floatQ"))
		{
			return typeof(ApproximatelyNot_FloatQ);
		}
		if (name.StartsWith("Equals_doubleQ"))
		{
			return typeof(Approximately_DoubleQ);
		}
		if (name.StartsWith("NotEquals_doubleQ"))
		{
			return typeof(ApproximatelyNot_DoubleQ);
		}
		// These names need an exact match, unlike the prefix checks above and the table scan
		// below.
		switch (name)
		{
		case "ZeroOne":
			return typeof(ZeroOneFloat);
		case "SigmoidNode":
			return typeof(SigmoidFloat);
		case "TrajectoryNode":
			return typeof(TrajectoryPosition);
		case "EmptyBoundingBox":
			return typeof(Empty);
		case "BoundingBoxFromCenterSize":
			return typeof(FromCenterSize);
		case "DrivePlaybackNode":
			return typeof(PlaybackDrive);
		}
		if (name == "SequenceImpulse")
		{
			return typeof(Sequence);
		}
		if (name == "Cast_string_To_Uri")
		{
			return typeof(StringToAbsoluteURI);
		}
		if (name == "Cast_char_To_string")
		{
			return typeof(CharToString);
		}
		if (name == "Add_DateTimeTimeSpan")
		{
			return typeof(Add_DateTime_TimeSpan);
		}
		if (name == "Sub_DateTimeTimeSpan")
		{
			return typeof(Sub_DateTime_TimeSpan);
		}
		// The rewrite applies anywhere in the name and only after the exact checks, so those
		// checks still see the original name. For example, "SmallerOrEqual_int" becomes
		// "LessOrEqual_int" and then matches the "LessOrEqual_" key.
		name = name.Replace("SmallerOrEqual", "LessOrEqual");
		// This is a linear scan, and the first prefix match in comparer order is returned.
		foreach (KeyValuePair<string, ProtoFluxTypeMapping> genericMapping in genericMappings)
		{
			if (name.StartsWith(genericMapping.Key))
			{
				return genericMapping.Value;
			}
		}
		// Relay names are tested after the table, so a name that also starts with a table key
		// never reaches this check.
		if (name.StartsWith("RelayNode") || name.StartsWith("CacheNode"))
		{
			return new ProtoFluxTypeMapping(typeof(ValueRelay<>), typeof(ObjectRelay<>));
		}
		// "UpdatingRelayNode" does not start with "RelayNode", so it needs its own check and is
		// not caught by the check above.
		if (name.StartsWith("UpdatingRelayNode"))
		{
			return new ProtoFluxTypeMapping(typeof(ContinuouslyChangingValueRelay<>), typeof(ContinuouslyChangingObjectRelay<>));
		}
		// The null Type converts to a mapping that signals no match was found for the name.
		return (Type)null;
	}
}
