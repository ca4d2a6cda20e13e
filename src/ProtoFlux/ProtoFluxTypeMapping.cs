using System;
using System.Linq;

namespace FenrefenEngine.ProtoFlux;

/// <summary>
/// Describes how a type or generic type definition is resolved to a concrete node type when binding.
/// </summary>
public readonly struct ProtoFluxTypeMapping
{
  private readonly Type _singleType;
  private readonly Type[]? _multipleTypes;
  private readonly Func<Type, Type?>? _customMapper;

  /// <summary>Whether this mapping is empty (no type or generic expression).</summary>
  public bool IsNull => _singleType == null && _multipleTypes == null && _customMapper == null;
  /// <summary>Whether the single type is an open generic type definition.</summary>
  public bool IsGenericDefinition => _singleType == null || _singleType.IsGenericTypeDefinition;

  /// <summary>Creates a mapping from a single non-generic type.</summary>
  /// <param name="type">The type which is matched.</param>
  public ProtoFluxTypeMapping(Type type)
  {
    _singleType = type;
    _multipleTypes = null;
    _customMapper = null;
  }

  /// <summary>Creates a mapping by matching on multiple types.</summary>
  /// <param name="types">Types that will be matched.</param>
  public ProtoFluxTypeMapping(params Type[] types)
  {
    _singleType = null;
    _multipleTypes = types;
    _customMapper = null;
  }

  /// <summary>Creates a mapping by matching on the result of a mapping function.</summary>
  /// <param name="mapper">The matching function</param>
  public ProtoFluxTypeMapping(Func<Type, Type?> mapper)
  {
    _singleType = null;
    _multipleTypes = null;
    _customMapper = mapper;
  }

  /// <summary>
  /// Returns the node type that should be used for this binding.  This is used for placed nodes.
  /// </summary>
  public Type GetNodeType()
  {
    // The multiple-type and custom-mapper forms have no single type, so placed nodes need the
    // single-type form.
    if (_singleType == null)
      throw new Exception("Cannot call GetType() on a node with multiple types");

    return ProcessType(_singleType);
  }

  /// <summary>
  /// Applies the mapping to the node type using generic type parameters.
  /// </summary>
  /// <param name="genericArgument">A node type.</param>
  /// <exception cref="Exception"></exception>
  /// <exception cref="ArgumentException"></exception>
  public Type MakeGenericType(Type genericArgument)
  {
    if (_singleType != null)
    {
      return MakeGeneric(_singleType, genericArgument);
    }
    else if (_multipleTypes != null)
    {
      // Each candidate is tried in order and the first one that MakeGeneric accepts wins, so list
      // order sets priority. Any failure, including constraint violations, just moves on to the
      // next candidate.
      foreach (var t in _multipleTypes)
        try
        {
          return MakeGeneric(t, genericArgument);
        }
        catch
        {
          continue;
        }

      // This is reached only when every candidate threw, or when the list is empty.
      throw new ArgumentException($"Cannot map generic parameter: {genericArgument} to any types");
    }
    else
    {
      // With the first two constructors, the mapper is null only for
      // default(ProtoFluxTypeMapping), which throws NullReferenceException here. A mapper that
      // returns null passes null on to ProcessType.
      return ProcessType(_customMapper!(genericArgument));
    }
  }

  private Type MakeGeneric(Type genericBase, Type genericArgument)
  {
    // The binding is resolved before its arity is read, so the arity counted is the binding's own,
    // not the mapped type's.
    genericBase = ProcessType(genericBase);

    var arguments = genericBase.GetGenericArguments();
    Type? instance = null;
    if (arguments.Length == 1)
      instance = genericBase.MakeGenericType(genericArgument);

    // A two-parameter definition works only when its first parameter is constrained to an
    // ExecutionContext. In that case the engine context is filled in and the caller supplies only
    // the second argument.
    if (arguments.Length == 2)
      if (arguments[0].GetGenericParameterConstraints().Any(t => typeof(global::ProtoFlux.Runtimes.Execution.ExecutionContext).IsAssignableFrom(t)))
        instance = genericBase.MakeGenericType(typeof(FenrefenEngineContext), genericArgument);

    // If the arity is neither 1 nor 2, or the context constraint is absent, instance stays null
    // and this falls through to the exception.
    if (instance != null && instance.IsValidGenericType(validForInstantiation: true))
      return instance;

    throw new InvalidOperationException("Cannot make generic instance from a single argument for generic base: " + genericBase);
  }

  private Type ProcessType(Type type)
  {
    // Types that are already nodes are returned unchanged, so mapping twice leaves the result
    // stable.
    if (typeof(ProtoFluxNode).IsAssignableFrom(type))
      return type;

    // A closed generic type is mapped by binding its open definition and then re-applying the same
    // arguments. For example, T<int> becomes Binding<> made with int.
    if (type.IsGenericType && !type.IsGenericTypeDefinition)
      return ProtoFluxHelper.GetBindingForNode(type.GetGenericTypeDefinition()).MakeGenericType(type.GetGenericArguments());

    return ProtoFluxHelper.GetBindingForNode(type);
  }

  /// <inheritdoc cref="ProtoFluxTypeMapping(System.Type)"/>
  public static implicit operator ProtoFluxTypeMapping(Type type)
  {
    return new ProtoFluxTypeMapping(type);
  }

  /// <inheritdoc/>
  public override string ToString()
  {
    if (IsNull)
      return "NULL";

    if (_singleType != null)
      return _singleType.ToString();
    else if (_multipleTypes != null)
      return string.Join(", ", _multipleTypes.Select(t => t.ToString()));
    else
      return "Custom mapper: " + _customMapper;
  }
}
