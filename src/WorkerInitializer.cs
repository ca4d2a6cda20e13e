using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

/// <summary>
/// What the engine checks about worker types before making them: whether a generic type is valid
/// with its arguments, and which type replaces one from older saved data.
/// </summary>
public static class WorkerInitializer
{
	/// <summary>
	/// A generic type may declare <c>public static bool IsValidGenericType</c>, saying whether its
	/// type arguments work; open generic types are valid only when not about to be instantiated.
	/// </summary>
	public static bool IsValidGenericType(this Type type, bool validForInstantiation = false)
	{
		if (type == null)
		{
			return false;
		}
		if (!type.IsGenericType)
		{
			return true;
		}
		if (type.ContainsGenericParameters)
		{
			return !validForInstantiation;
		}
		foreach (Type argument in type.GetGenericArguments())
		{
			if (!argument.IsValidGenericType(validForInstantiation))
			{
				return false;
			}
		}
		PropertyInfo property = type.GetProperty("IsValidGenericType", BindingFlags.Public | BindingFlags.Static);
		if (property != null && property.PropertyType == typeof(bool))
		{
			try
			{
				return (bool)property.GetValue(null);
			}
			catch (TargetInvocationException)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// What a worker type has, for code that reads workers by reflection: its sync members, its
	/// sync methods and the category it is listed under.
	/// </summary>
	public class InitInfo
	{
		public FieldInfo[] syncMemberFields;

		public string[] syncMemberNames;

		public List<SyncMethodInfo> syncMethods;

		public List<SyncMethodInfo> staticSyncMethods;

		public string CategoryPath;
	}

	private static readonly Dictionary<Type, InitInfo> initInfos = new Dictionary<Type, InitInfo>();

	/// <summary>
	/// The worker type's init info; null for a type that isn't a worker.
	/// </summary>
	public static InitInfo GetInitInfo(Type type)
	{
		if (type == null || !typeof(Worker).IsAssignableFrom(type) || type.ContainsGenericParameters)
		{
			return null;
		}
		lock (initInfos)
		{
			if (initInfos.TryGetValue(type, out InitInfo info))
			{
				return info;
			}
			info = new InitInfo
			{
				syncMemberFields = Worker.GetSyncMemberFields(type),
				syncMethods = new List<SyncMethodInfo>(),
				staticSyncMethods = new List<SyncMethodInfo>(),
				CategoryPath = type.GetCustomAttribute<CategoryAttribute>(inherit: true)?.Paths?.FirstOrDefault()
			};
			info.syncMemberNames = info.syncMemberFields.Select((FieldInfo f) => f.Name).ToArray();
			HashSet<string> seen = new HashSet<string>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.GetCustomAttribute<SyncMethod>() == null || !seen.Add(method.ToString()))
					{
						continue;
					}
					(method.IsStatic ? info.staticSyncMethods : info.syncMethods).Add(new SyncMethodInfo(method));
				}
			}
			initInfos.Add(type, info);
			return info;
		}
	}

	/// <summary>
	/// A delegate of the sync method (bound to the target unless static), of the method's delegate
	/// type, or one made from its signature when that is just Delegate.
	/// </summary>
	public static Delegate CreateSyncMethodDelegate(SyncMethodInfo info, object target)
	{
		Type delegateType = info.methodType;
		if (delegateType == null || delegateType == typeof(Delegate) || delegateType.IsAbstract)
		{
			Type[] types = info.method.GetParameters().Select((ParameterInfo p) => p.ParameterType).Append(info.method.ReturnType).ToArray();
			delegateType = System.Linq.Expressions.Expression.GetDelegateType(types);
		}
		return info.method.IsStatic ? info.method.CreateDelegate(delegateType) : info.method.CreateDelegate(delegateType, target);
	}

	/// <summary>
	/// The types made of the generic type with each of the types its GenericTypes attribute lists,
	/// those its constraints allow.
	/// </summary>
	public static Type[] GetCommonGenericTypes(Type type)
	{
		GenericTypesAttribute attribute = type.GetCustomAttribute<GenericTypesAttribute>(inherit: true);
		if (attribute == null || !type.IsGenericTypeDefinition || type.GetGenericArguments().Length != 1)
		{
			return Array.Empty<Type>();
		}
		List<Type> types = new List<Type>();
		foreach (Type argument in attribute.Types)
		{
			try
			{
				types.Add(type.MakeGenericType(argument));
			}
			catch (ArgumentException)
			{
			}
		}
		return types.ToArray();
	}

	private static List<(string Feature, int Version)> featureFlags;

	private static CategoryNode<Type> componentLibrary;

	/// <summary>
	/// The engine's component types that can be made, in the categories their Category attributes
	/// name.
	/// </summary>
	public static CategoryNode<Type> ComponentLibrary
	{
		get
		{
			if (componentLibrary == null)
			{
				CategoryNode<Type> library = new CategoryNode<Type>((Type t) => t.FullName);
				foreach (Type type in typeof(Worker).Assembly.GetTypes())
				{
					if (!type.IsPublic || type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
					{
						continue;
					}
					CategoryAttribute category = type.GetCustomAttribute<CategoryAttribute>(inherit: false);
					if (category == null)
					{
						continue;
					}
					foreach (string path in category.Paths)
					{
						library.GetSubcategory(path).AddElement(type);
					}
				}
				componentLibrary = library;
			}
			return componentLibrary;
		}
	}

	/// <summary>
	/// The engine's data features and their current versions: for each feature the worker types
	/// name in FeatureUpgradeReplacement, its highest version. Data saved now carries them, so it is
	/// not upgraded again when loaded.
	/// </summary>
	public static IReadOnlyList<(string Feature, int Version)> FeatureFlags
	{
		get
		{
			if (featureFlags == null)
			{
				Dictionary<string, int> flags = new Dictionary<string, int>();
				foreach (Type type in typeof(Worker).Assembly.GetTypes())
				{
					foreach (FeatureUpgradeReplacementAttribute replacement in type.GetCustomAttributes<FeatureUpgradeReplacementAttribute>(inherit: false))
					{
						if (!flags.TryGetValue(replacement.FeatureFlag, out int version) || version < replacement.Version)
						{
							flags[replacement.FeatureFlag] = replacement.Version;
						}
					}
				}
				List<(string Feature, int Version)> list = new List<(string Feature, int Version)>();
				foreach (KeyValuePair<string, int> flag in flags)
				{
					list.Add((flag.Key, flag.Value));
				}
				featureFlags = list;
			}
			return featureFlags;
		}
	}

	/// <summary>
	/// A type marked with FeatureUpgradeReplacement is loaded as its replacement (its name with
	/// Find replaced by Replace) from data saved before the feature's version.
	/// </summary>
	public static Type ResolveReplacement(Type type, VersionNumber appVersion, IReadOnlyDictionary<string, int> featureFlags)
	{
		if (type == null)
		{
			return null;
		}
		foreach (FeatureUpgradeReplacementAttribute replacement in type.GetCustomAttributes<FeatureUpgradeReplacementAttribute>(inherit: false))
		{
			int version = 0;
			if (featureFlags == null || !featureFlags.TryGetValue(replacement.FeatureFlag, out version) || version < replacement.Version)
			{
				Type replaced = type.Assembly.GetType(type.FullName.Replace(replacement.Find, replacement.Replace));
				if (replaced != null)
				{
					return replaced;
				}
			}
		}
		return type;
	}
}
