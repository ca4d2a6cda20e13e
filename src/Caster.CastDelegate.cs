/*
 * Declares a generic cast delegate plus small static classes whose methods just call Coder,
 * CoderNullable, DriveFrom or the FieldMapper constructor for a type T.
 */
using Elements.Core;

namespace FenrefenEngine;

public static partial class Caster<I, O>
{
	public delegate B CastDelegate<in A, out B>(A input);
}
public static class CoderAOT<T>
{
	public static void Dummy()
	{
		Coder<T>.Dummy();
	}
}
public static class CoderNullableAOT<T> where T : struct
{
	public static void Dummy()
	{
		CoderNullable<T>.Dummy();
	}
}
public static class CoderAOT
{
	private static void AOT<T>()
	{
		// Both leading arguments are null and nothing is kept from this call or the new
		// FieldMapper.
		ValueCopyExtensions.DriveFrom<T>(null, null, false, false, true);
		new Animator.FieldMapper<T>();
	}
}
