/*
 * Sets no field name or type, depth 0 and continuous true, and adds no members.
 */
namespace FenrefenEngine;

public class EnumFieldAccessor : FieldAccessor
{
	public EnumFieldAccessor()
		: base(null, null, 0, true)
	{
	}
}
