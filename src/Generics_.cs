/*
 * Declares a delegate that takes a generic type and one of its type arguments and returns a
 * string.
 */
using Elements.Data;
using System;

namespace FenrefenEngine;

[DataModelType]
public delegate string GenericArgumentPrefiller(Type genericType, Type genericArg);
