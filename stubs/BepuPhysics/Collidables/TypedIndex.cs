// Stands in for the physics engine (BepuPhysics): the index of a shape together with its type.
namespace BepuPhysics.Collidables;

/// <summary>
/// Bit 31 marks an existing index, bits 24-30 hold the shape type id and bits 0-23 the index within
/// that type's storage. A default TypedIndex names no shape.
/// </summary>
public struct TypedIndex
{
	public uint Packed;

	public TypedIndex(int type, int index)
	{
		Packed = 0x80000000u | ((uint)(type & 0x7F) << 24) | ((uint)index & 0xFFFFFF);
	}

	public int Type => (int)((Packed >> 24) & 0x7F);

	public int Index => (int)(Packed & 0xFFFFFF);

	public bool Exists => (Packed & 0x80000000u) != 0;

	public override string ToString() => Exists ? $"Type {Type}, Index {Index}" : "None";
}
