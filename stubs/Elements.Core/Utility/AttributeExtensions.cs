// Replacement for Elements.Core: attribute lookups on types that can include the type's interfaces.
using System;
using System.Reflection;

namespace Elements.Core
{
	public static class AttributeExtensions
	{
		/// <summary>
		/// The type's attribute of type A (from its base types too when inherit), else, when
		/// includeInterfaces, the first one an interface the type implements carries; null when none.
		/// </summary>
		public static A GetCustomAttribute<A>(this Type type, bool inherit, bool includeInterfaces) where A : Attribute
		{
			A attribute = CustomAttributeExtensions.GetCustomAttribute<A>(type, inherit);
			if (attribute != null || !includeInterfaces)
			{
				return attribute;
			}
			foreach (Type face in type.GetInterfaces())
			{
				attribute = CustomAttributeExtensions.GetCustomAttribute<A>(face, inherit);
				if (attribute != null)
				{
					return attribute;
				}
			}
			return null;
		}
	}
}
