// Replacement for the external link library's plain value structs (vectors, quaternions, matrices,
// colors, rectangles). Each has the field layout of the engine's struct of the same name, which the
// engine reinterprets in place. Generated: every type follows the same pattern.

namespace ResoniteLink;

/// <summary>A color of float channels.</summary>
public struct color
{
	public float r;
	public float g;
	public float b;
	public float a;
}

/// <summary>A color with the name of its color profile; null means sRGB.</summary>
public struct colorX
{
	public float r;
	public float g;
	public float b;
	public float a;
	public string Profile;
}

/// <summary>A color of byte channels.</summary>
public struct color32
{
	public byte r;
	public byte g;
	public byte b;
	public byte a;
}

public struct Rect
{
	public float x;
	public float y;
	public float width;
	public float height;
}

public struct IntRect
{
	public int x;
	public int y;
	public int width;
	public int height;
}

public struct BoundingBox
{
	public float3 min;
	public float3 max;
}

public struct float2
{
	public float x;
	public float y;
}

public struct double2
{
	public double x;
	public double y;
}

public struct byte2
{
	public byte x;
	public byte y;
}

public struct ushort2
{
	public ushort x;
	public ushort y;
}

public struct uint2
{
	public uint x;
	public uint y;
}

public struct ulong2
{
	public ulong x;
	public ulong y;
}

public struct sbyte2
{
	public sbyte x;
	public sbyte y;
}

public struct short2
{
	public short x;
	public short y;
}

public struct int2
{
	public int x;
	public int y;
}

public struct long2
{
	public long x;
	public long y;
}

public struct bool2
{
	public bool x;
	public bool y;
}

public struct float3
{
	public float x;
	public float y;
	public float z;
}

public struct double3
{
	public double x;
	public double y;
	public double z;
}

public struct byte3
{
	public byte x;
	public byte y;
	public byte z;
}

public struct ushort3
{
	public ushort x;
	public ushort y;
	public ushort z;
}

public struct uint3
{
	public uint x;
	public uint y;
	public uint z;
}

public struct ulong3
{
	public ulong x;
	public ulong y;
	public ulong z;
}

public struct sbyte3
{
	public sbyte x;
	public sbyte y;
	public sbyte z;
}

public struct short3
{
	public short x;
	public short y;
	public short z;
}

public struct int3
{
	public int x;
	public int y;
	public int z;
}

public struct long3
{
	public long x;
	public long y;
	public long z;
}

public struct bool3
{
	public bool x;
	public bool y;
	public bool z;
}

public struct float4
{
	public float x;
	public float y;
	public float z;
	public float w;
}

public struct double4
{
	public double x;
	public double y;
	public double z;
	public double w;
}

public struct byte4
{
	public byte x;
	public byte y;
	public byte z;
	public byte w;
}

public struct ushort4
{
	public ushort x;
	public ushort y;
	public ushort z;
	public ushort w;
}

public struct uint4
{
	public uint x;
	public uint y;
	public uint z;
	public uint w;
}

public struct ulong4
{
	public ulong x;
	public ulong y;
	public ulong z;
	public ulong w;
}

public struct sbyte4
{
	public sbyte x;
	public sbyte y;
	public sbyte z;
	public sbyte w;
}

public struct short4
{
	public short x;
	public short y;
	public short z;
	public short w;
}

public struct int4
{
	public int x;
	public int y;
	public int z;
	public int w;
}

public struct long4
{
	public long x;
	public long y;
	public long z;
	public long w;
}

public struct bool4
{
	public bool x;
	public bool y;
	public bool z;
	public bool w;
}

/// <summary>A quaternion.</summary>
public struct floatQ
{
	public float x;
	public float y;
	public float z;
	public float w;
}

/// <summary>A quaternion.</summary>
public struct doubleQ
{
	public double x;
	public double y;
	public double z;
	public double w;
}

/// <summary>A matrix, row by row.</summary>
public struct float2x2
{
	public float m00;
	public float m01;
	public float m10;
	public float m11;
}

/// <summary>A matrix, row by row.</summary>
public struct double2x2
{
	public double m00;
	public double m01;
	public double m10;
	public double m11;
}

/// <summary>A matrix, row by row.</summary>
public struct float3x3
{
	public float m00;
	public float m01;
	public float m02;
	public float m10;
	public float m11;
	public float m12;
	public float m20;
	public float m21;
	public float m22;
}

/// <summary>A matrix, row by row.</summary>
public struct double3x3
{
	public double m00;
	public double m01;
	public double m02;
	public double m10;
	public double m11;
	public double m12;
	public double m20;
	public double m21;
	public double m22;
}

/// <summary>A matrix, row by row.</summary>
public struct float4x4
{
	public float m00;
	public float m01;
	public float m02;
	public float m03;
	public float m10;
	public float m11;
	public float m12;
	public float m13;
	public float m20;
	public float m21;
	public float m22;
	public float m23;
	public float m30;
	public float m31;
	public float m32;
	public float m33;
}

/// <summary>A matrix, row by row.</summary>
public struct double4x4
{
	public double m00;
	public double m01;
	public double m02;
	public double m03;
	public double m10;
	public double m11;
	public double m12;
	public double m13;
	public double m20;
	public double m21;
	public double m22;
	public double m23;
	public double m30;
	public double m31;
	public double m32;
	public double m33;
}
