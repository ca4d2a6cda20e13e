/*
 * Holds a bounded-object reference, driven Size and Center fields, and Padding and Scale settings;
 * on awake it runs the base awake, then sets Scale to one.
 */
using System.ComponentModel;
using Elements.Core;


namespace FenrefenEngine;

[Category(["Transform/Drivers"])]
public partial class BoundingBoxDriver : Component
{
    public readonly RelayRef<IBounded> BoundedSource;
    public readonly FieldDrive<float3> Size;
    public readonly FieldDrive<float3> Center;
    public readonly Sync<float3> Padding;
    public readonly Sync<float3> Scale;

    protected override void OnAwake()
    {
        base.OnAwake();
        Scale.Value = float3.One;
    }
}
