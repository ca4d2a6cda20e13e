// Replacement for ProtoFlux.Runtimes.Execution: the arithmetic the generic value nodes do on any
// type that has it (numbers through their operators, vectors through theirs and through MathX).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Elements.Core;

namespace ProtoFlux.Runtimes.Execution.Nodes;

internal static class Ops<T>
{
	private static readonly ConcurrentDictionary<string, Delegate> cache = new ConcurrentDictionary<string, Delegate>();

	/// <summary>Small integer types have no operators of their own; they compute as int.</summary>
	private static Type WorkType
	{
		get
		{
			var t = typeof(T);
			return t == typeof(byte) || t == typeof(sbyte) || t == typeof(short) || t == typeof(ushort) || t == typeof(char) ? typeof(int) : t;
		}
	}

	private static readonly Dictionary<ExpressionType, string> operatorNames = new Dictionary<ExpressionType, string>
	{
		[ExpressionType.Add] = "op_Addition",
		[ExpressionType.Subtract] = "op_Subtraction",
		[ExpressionType.Multiply] = "op_Multiply",
		[ExpressionType.Divide] = "op_Division",
		[ExpressionType.Modulo] = "op_Modulus",
		[ExpressionType.LessThan] = "op_LessThan",
		[ExpressionType.LessThanOrEqual] = "op_LessThanOrEqual",
		[ExpressionType.GreaterThan] = "op_GreaterThan",
		[ExpressionType.GreaterThanOrEqual] = "op_GreaterThanOrEqual",
	};

	/// <summary>The type's own operator method taking T for every parameter (by value or by in).</summary>
	private static MethodInfo Operator(string name, int parameters)
	{
		return typeof(T).GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters && m.GetParameters().All(p => (p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType) == typeof(T)));
	}

	/// <summary>
	/// The operation through the type's own operator when it has one (vectors take their operands by
	/// in, which expression operators do not look for), else through the language's operator.
	/// </summary>
	private static Expression Binary(ExpressionType op, ParameterExpression a, ParameterExpression b)
	{
		var method = Operator(operatorNames[op], 2);
		if (method != null)
		{
			return Expression.Call(method, a, b);
		}
		var work = WorkType;
		return Expression.MakeBinary(op, Expression.Convert(a, work), Expression.Convert(b, work));
	}

	private static Func<T, T, T> BuildBinary(ExpressionType op)
	{
		var a = Expression.Parameter(typeof(T));
		var b = Expression.Parameter(typeof(T));
		Expression body = Binary(op, a, b);
		return Expression.Lambda<Func<T, T, T>>(Expression.Convert(body, typeof(T)), a, b).Compile();
	}

	private static Func<T, T, bool> BuildCompare(ExpressionType op)
	{
		var a = Expression.Parameter(typeof(T));
		var b = Expression.Parameter(typeof(T));
		var body = Binary(op, a, b);
		if (body.Type != typeof(bool))
		{
			throw new NotSupportedException($"{op} of {typeof(T)} does not give a bool");
		}
		return Expression.Lambda<Func<T, T, bool>>(body, a, b).Compile();
	}

	private static Func<T, T> BuildNegate()
	{
		var a = Expression.Parameter(typeof(T));
		var method = Operator("op_UnaryNegation", 1);
		Expression body = method != null ? Expression.Call(method, a) : Expression.Negate(Expression.Convert(a, WorkType));
		return Expression.Lambda<Func<T, T>>(Expression.Convert(body, typeof(T)), a).Compile();
	}

	private static T BuildOne()
	{
		var t = typeof(T);
		if (t.IsPrimitive)
		{
			return (T)Convert.ChangeType(1, t);
		}
		var member = (MemberInfo)t.GetProperty("One", BindingFlags.Public | BindingFlags.Static) ?? t.GetField("One", BindingFlags.Public | BindingFlags.Static);
		return member switch
		{
			PropertyInfo p => (T)p.GetValue(null),
			FieldInfo f => (T)f.GetValue(null),
			_ => throw new NotSupportedException($"{t} has no one")
		};
	}

	/// <summary>
	/// Calls the MathX method of that name whose parameters take the given types (a float argument
	/// may go to a double parameter), returning R.
	/// </summary>
	private static D BuildMathX<D>(string name, params Type[] args) where D : Delegate
	{
		var method = typeof(MathX).GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name == name && !m.IsGenericMethod).FirstOrDefault(m =>
		{
			var ps = m.GetParameters();
			if (ps.Length < args.Length || ps.Skip(args.Length).Any(p => !p.HasDefaultValue))
			{
				return false;
			}
			for (int i = 0; i < args.Length; i++)
			{
				var pt = ps[i].ParameterType.IsByRef ? ps[i].ParameterType.GetElementType() : ps[i].ParameterType;
				if (pt != args[i] && !(args[i] == typeof(float) && pt == typeof(double)))
				{
					return false;
				}
			}
			return true;
		}) ?? throw new NotSupportedException($"MathX.{name} does not take {string.Join(", ", args.Select(a => a.Name))}");
		var parameters = args.Select(Expression.Parameter).ToArray();
		var ps2 = method.GetParameters();
		var callArgs = ps2.Select((p, i) =>
		{
			if (i >= args.Length)
			{
				return (Expression)Expression.Constant(p.DefaultValue, p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType);
			}
			var pt = p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
			return pt == args[i] ? parameters[i] : Expression.Convert(parameters[i], pt);
		}).ToArray();
		Expression call = Expression.Call(method, callArgs);
		var ret = typeof(D).GetMethod("Invoke").ReturnType;
		if (call.Type != ret)
		{
			call = Expression.Convert(call, ret);
		}
		return Expression.Lambda<D>(call, parameters).Compile();
	}

	private static readonly Dictionary<string, Func<Delegate>> builders = new Dictionary<string, Func<Delegate>>
	{
		["Add"] = () => BuildBinary(ExpressionType.Add),
		["Sub"] = () => BuildBinary(ExpressionType.Subtract),
		["Mul"] = () => BuildBinary(ExpressionType.Multiply),
		["Div"] = () => BuildBinary(ExpressionType.Divide),
		["Mod"] = () => BuildBinary(ExpressionType.Modulo),
		["Negate"] = BuildNegate,
		["One"] = () =>
		{
			T one = BuildOne();
			return (Func<T>)(() => one);
		},
		["LessThan"] = () => BuildCompare(ExpressionType.LessThan),
		["LessOrEqual"] = () => BuildCompare(ExpressionType.LessThanOrEqual),
		["GreaterThan"] = () => BuildCompare(ExpressionType.GreaterThan),
		["GreaterOrEqual"] = () => BuildCompare(ExpressionType.GreaterThanOrEqual),
		["Min"] = () => BuildMathX<Func<T, T, T>>("Min", typeof(T), typeof(T)),
		["Max"] = () => BuildMathX<Func<T, T, T>>("Max", typeof(T), typeof(T)),
		["Abs"] = () => BuildMathX<Func<T, T>>("Abs", typeof(T)),
		["Clamp"] = () => BuildMathX<Func<T, T, T, T>>("Clamp", typeof(T), typeof(T), typeof(T)),
		["Repeat"] = () => BuildMathX<Func<T, T, T>>("Repeat", typeof(T), typeof(T)),
		["FilterInvalid"] = () => BuildMathX<Func<T, T, T>>("FilterInvalid", typeof(T), typeof(T)),
		["Lerp"] = () => BuildMathX<Func<T, T, float, T>>("Lerp", typeof(T), typeof(T), typeof(float)),
		["InverseLerp"] = () => BuildMathX<Func<T, T, T, T>>("InverseLerp", typeof(T), typeof(T), typeof(T)),
	};

	private static D Op<D>(string name) where D : Delegate
	{
		return (D)cache.GetOrAdd(name, n => builders[n]());
	}

	/// <summary>Whether the named operation (a method name of this class) exists for T.</summary>
	public static bool Supports(string operation)
	{
		if (cache.ContainsKey(operation))
		{
			return true;
		}
		try
		{
			cache.TryAdd(operation, builders[operation]());
			return true;
		}
		catch (Exception)
		{
			return false;
		}
	}

	public static T Add(T a, T b) => Op<Func<T, T, T>>("Add")(a, b);

	public static T Sub(T a, T b) => Op<Func<T, T, T>>("Sub")(a, b);

	public static T Mul(T a, T b) => Op<Func<T, T, T>>("Mul")(a, b);

	public static T Div(T a, T b) => Op<Func<T, T, T>>("Div")(a, b);

	public static T Mod(T a, T b) => Op<Func<T, T, T>>("Mod")(a, b);

	public static T Negate(T a) => Op<Func<T, T>>("Negate")(a);

	public static T One => Op<Func<T>>("One")();

	public static bool LessThan(T a, T b) => Op<Func<T, T, bool>>("LessThan")(a, b);

	public static bool LessOrEqual(T a, T b) => Op<Func<T, T, bool>>("LessOrEqual")(a, b);

	public static bool GreaterThan(T a, T b) => Op<Func<T, T, bool>>("GreaterThan")(a, b);

	public static bool GreaterOrEqual(T a, T b) => Op<Func<T, T, bool>>("GreaterOrEqual")(a, b);

	public static T Min(T a, T b) => Op<Func<T, T, T>>("Min")(a, b);

	public static T Max(T a, T b) => Op<Func<T, T, T>>("Max")(a, b);

	public static T Abs(T a) => Op<Func<T, T>>("Abs")(a);

	public static T Clamp(T value, T min, T max) => Op<Func<T, T, T, T>>("Clamp")(value, min, max);

	public static T Repeat(T value, T length) => Op<Func<T, T, T>>("Repeat")(value, length);

	public static T FilterInvalid(T value, T fallback) => Op<Func<T, T, T>>("FilterInvalid")(value, fallback);

	public static T Lerp(T a, T b, float t) => Op<Func<T, T, float, T>>("Lerp")(a, b, t);

	public static T InverseLerp(T a, T b, T value) => Op<Func<T, T, T, T>>("InverseLerp")(a, b, value);
}
