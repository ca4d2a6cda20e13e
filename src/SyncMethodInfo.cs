/*
 * Holds a method together with the method type and generic mapping read from its SyncMethod
 * attribute when it is constructed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

#nullable disable
namespace FenrefenEngine
{
  public readonly struct SyncMethodInfo
  {
    public readonly MethodInfo method;
    public readonly Type methodType;
    public readonly IReadOnlyList<string> genericMapping;

    public SyncMethodInfo(MethodInfo method)
    {
      this.method = method;
      // The method must carry SyncMethod, or the next line throws.
      SyncMethod customAttribute = method.GetCustomAttribute<SyncMethod>();
      this.methodType = customAttribute.MethodType;
      this.genericMapping = customAttribute.GenericMapping;
    }
  }
}
