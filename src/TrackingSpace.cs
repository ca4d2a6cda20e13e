/*
 * Input device that keeps a position and rotation offset for one tracking space and persists both
 * in the engine's LocalDB under keys built from UniqueIdentifier.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Renderite.Shared;
using Elements.Core;
using Elements.Assets;
using FenrefenEngine.Store;
namespace FenrefenEngine
{
  public class TrackingSpace : InputDevice
  {
    public string UniqueIdentifier;
    public float3 PositionOffset { get; private set; }
    public floatQ RotationOffset { get; private set; }
    private string BasePath => "Input.TrackingSpace." + UniqueIdentifier;
    private string PosOffsetVar => BasePath + ".PositionOffset";
    private string RotOffsetVar => BasePath + ".RotationOffset";
    public void Initialize(
      string uniqueIdentifier,
      float3 defaultPosOffset,
      floatQ defaultRotOffset)
    {
      // Must be set first, because the key properties read UniqueIdentifier. Both reads block on
      // .Result and receive the given defaults.
      this.UniqueIdentifier = uniqueIdentifier;
      LocalDB localDb = Input.Engine.LocalDB;
      this.PositionOffset = localDb.ReadVariableAsync<float3>(PosOffsetVar, defaultPosOffset).Result;
      this.RotationOffset = localDb.ReadVariableAsync<floatQ>(RotOffsetVar, defaultRotOffset).Result;
    }

    public void SetOffset(float3 positionOffset, floatQ rotationOffset)
    {
      LocalDB localDb = Input.Engine.LocalDB;
      // The writes are started and not awaited, while the properties update at once. Callers
      // therefore see the new offsets before they are stored, and this method never observes a
      // write failure.
      _ = Task.Run(async () =>
      {
        await localDb.WriteVariableAsync(PosOffsetVar, positionOffset).ConfigureAwait(false);
        await localDb.WriteVariableAsync(RotOffsetVar, rotationOffset).ConfigureAwait(false);
      });
      this.PositionOffset = positionOffset;
      this.RotationOffset = rotationOffset;
    }
  }
}
