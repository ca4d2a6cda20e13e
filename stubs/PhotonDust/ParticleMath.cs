// Math the PhotonDust replacement's modules share: roll rotations, uniform sizes, wrapped and filtered
// texture lookups, spherical harmonics evaluation and 3D simplex noise.
using System;
using Elements.Assets;
using Elements.Core;

namespace PhotonDust;

internal static class ParticleMath
{
	private const float RAD_TO_DEG = 180f / MathF.PI;

	/// <summary>A turn of the given radians around the forward axis (the billboard plane's normal).</summary>
	public static floatQ Roll(float radians) => floatQ.AxisAngle(float3.Forward, radians * RAD_TO_DEG);

	/// <summary>The rotation by an angular velocity (radians per second) over the given time.</summary>
	public static floatQ Spin(in float3 angularVelocity, float time)
	{
		float speed = angularVelocity.Magnitude;
		return speed > 0f ? floatQ.AxisAngle(angularVelocity / speed, speed * time * RAD_TO_DEG) : floatQ.Identity;
	}

	public static float UniformSize(in float3 size, UniformSizeMode mode)
	{
		return mode switch
		{
			UniformSizeMode.X => size.x,
			UniformSizeMode.Y => size.y,
			UniformSizeMode.Z => size.z,
			UniformSizeMode.Min => MathF.Min(size.x, MathF.Min(size.y, size.z)),
			UniformSizeMode.Max => MathF.Max(size.x, MathF.Max(size.y, size.z)),
			_ => (size.x + size.y + size.z) / 3f
		};
	}

	public static float Wrap(float u, WrapMode mode)
	{
		return mode switch
		{
			WrapMode.Repeat => u - MathF.Floor(u),
			WrapMode.Mirror => 1f - MathF.Abs(u - MathF.Floor(u * 0.5f) * 2f - 1f),
			_ => MathX.Clamp01(u)
		};
	}

	/// <summary>The texture's color at u across its middle row.</summary>
	public static color SampleRow(Bitmap2D texture, float u) => texture.SampleUV(new float2(MathX.Clamp01(u), 0.5f));

	/// <summary>Trilinear lookup of a 3D texture, repeating outside 0..1.</summary>
	public static color SampleRepeat(Bitmap3D texture, in float3 uvw)
	{
		int3 size = texture.Size;
		if (size.x <= 0 || size.y <= 0 || size.z <= 0)
		{
			return color.White;
		}
		float fx = (uvw.x - MathF.Floor(uvw.x)) * size.x - 0.5f;
		float fy = (uvw.y - MathF.Floor(uvw.y)) * size.y - 0.5f;
		float fz = (uvw.z - MathF.Floor(uvw.z)) * size.z - 0.5f;
		int x0 = (int)MathF.Floor(fx);
		int y0 = (int)MathF.Floor(fy);
		int z0 = (int)MathF.Floor(fz);
		float tx = fx - x0;
		float ty = fy - y0;
		float tz = fz - z0;
		color result = new color(0f, 0f, 0f, 0f);
		for (int corner = 0; corner < 8; corner++)
		{
			int dx = corner & 1;
			int dy = (corner >> 1) & 1;
			int dz = (corner >> 2) & 1;
			float weight = (dx == 1 ? tx : 1f - tx) * (dy == 1 ? ty : 1f - ty) * (dz == 1 ? tz : 1f - tz);
			if (weight > 0f)
			{
				int x = MathX.Repeat(x0 + dx, size.x);
				int y = MathX.Repeat(y0 + dy, size.y);
				int z = MathX.Repeat(z0 + dz, size.z);
				result += texture.GetPixel(x, y, z) * weight;
			}
		}
		return result;
	}

	/// <summary>
	/// Value of a spherical harmonics set (real basis, bands in order, as many as it holds) in the
	/// direction given.
	/// </summary>
	public static color EvaluateSH<S>(in S sh, in float3 direction) where S : ISphericalHarmonics
	{
		float3 d = direction.Normalized;
		float x = d.x;
		float y = d.y;
		float z = d.z;
		Span<float> basis = stackalloc float[25];
		basis[0] = 0.282095f;
		basis[1] = 0.488603f * y;
		basis[2] = 0.488603f * z;
		basis[3] = 0.488603f * x;
		basis[4] = 1.092548f * x * y;
		basis[5] = 1.092548f * y * z;
		basis[6] = 0.315392f * (3f * z * z - 1f);
		basis[7] = 1.092548f * x * z;
		basis[8] = 0.546274f * (x * x - y * y);
		basis[9] = 0.590044f * y * (3f * x * x - y * y);
		basis[10] = 2.890611f * x * y * z;
		basis[11] = 0.457046f * y * (5f * z * z - 1f);
		basis[12] = 0.373176f * z * (5f * z * z - 3f);
		basis[13] = 0.457046f * x * (5f * z * z - 1f);
		basis[14] = 1.445306f * z * (x * x - y * y);
		basis[15] = 0.590044f * x * (x * x - 3f * y * y);
		basis[16] = 2.503343f * x * y * (x * x - y * y);
		basis[17] = 1.770131f * y * z * (3f * x * x - y * y);
		basis[18] = 0.946175f * x * y * (7f * z * z - 1f);
		basis[19] = 0.669047f * y * z * (7f * z * z - 3f);
		basis[20] = 0.105786f * (35f * z * z * z * z - 30f * z * z + 3f);
		basis[21] = 0.669047f * x * z * (7f * z * z - 3f);
		basis[22] = 0.473087f * (x * x - y * y) * (7f * z * z - 1f);
		basis[23] = 1.770131f * x * z * (x * x - 3f * y * y);
		basis[24] = 0.625836f * (x * x * (x * x - 3f * y * y) - y * y * (3f * x * x - y * y));
		color result = new color(0f, 0f, 0f, 0f);
		int count = Math.Min(sh.CoefficientCount, basis.Length);
		for (int i = 0; i < count; i++)
		{
			result += Coefficient(sh, i) * basis[i];
		}
		return result;
	}

	private static color Coefficient<S>(in S sh, int index) where S : ISphericalHarmonics
	{
		return sh switch
		{
			SphericalHarmonicsL1<colorX> l1 => l1[index],
			SphericalHarmonicsL2<colorX> l2 => l2[index],
			SphericalHarmonicsL3<colorX> l3 => l3[index],
			SphericalHarmonicsL4<colorX> l4 => l4[index],
			_ => color.Black
		};
	}

	private static readonly int[] Permutation = BuildPermutation();

	private static int[] BuildPermutation()
	{
		// A fixed shuffle, so the noise field is the same in every run and every system.
		Random random = new Random(1337);
		int[] p = new int[256];
		for (int i = 0; i < 256; i++)
		{
			p[i] = i;
		}
		for (int i = 255; i > 0; i--)
		{
			int j = random.Next(i + 1);
			(p[i], p[j]) = (p[j], p[i]);
		}
		int[] doubled = new int[512];
		for (int i = 0; i < 512; i++)
		{
			doubled[i] = p[i & 255];
		}
		return doubled;
	}

	private static readonly float3[] Gradients =
	{
		new float3(1, 1, 0), new float3(-1, 1, 0), new float3(1, -1, 0), new float3(-1, -1, 0),
		new float3(1, 0, 1), new float3(-1, 0, 1), new float3(1, 0, -1), new float3(-1, 0, -1),
		new float3(0, 1, 1), new float3(0, -1, 1), new float3(0, 1, -1), new float3(0, -1, -1)
	};

	/// <summary>3D simplex noise, in about -1..1.</summary>
	public static float SimplexNoise(in float3 p)
	{
		const float F3 = 1f / 3f;
		const float G3 = 1f / 6f;
		float s = (p.x + p.y + p.z) * F3;
		int i = (int)MathF.Floor(p.x + s);
		int j = (int)MathF.Floor(p.y + s);
		int k = (int)MathF.Floor(p.z + s);
		float t = (i + j + k) * G3;
		float3 d0 = new float3(p.x - (i - t), p.y - (j - t), p.z - (k - t));
		int i1, j1, k1, i2, j2, k2;
		if (d0.x >= d0.y)
		{
			if (d0.y >= d0.z) { i1 = 1; j1 = 0; k1 = 0; i2 = 1; j2 = 1; k2 = 0; }
			else if (d0.x >= d0.z) { i1 = 1; j1 = 0; k1 = 0; i2 = 1; j2 = 0; k2 = 1; }
			else { i1 = 0; j1 = 0; k1 = 1; i2 = 1; j2 = 0; k2 = 1; }
		}
		else
		{
			if (d0.y < d0.z) { i1 = 0; j1 = 0; k1 = 1; i2 = 0; j2 = 1; k2 = 1; }
			else if (d0.x < d0.z) { i1 = 0; j1 = 1; k1 = 0; i2 = 0; j2 = 1; k2 = 1; }
			else { i1 = 0; j1 = 1; k1 = 0; i2 = 1; j2 = 1; k2 = 0; }
		}
		float3 d1 = d0 - new float3(i1, j1, k1) + G3;
		float3 d2 = d0 - new float3(i2, j2, k2) + 2f * G3;
		float3 d3 = d0 - 1f + 3f * G3;
		int ii = i & 255;
		int jj = j & 255;
		int kk = k & 255;
		float n = Corner(d0, Permutation[ii + Permutation[jj + Permutation[kk]]])
			+ Corner(d1, Permutation[ii + i1 + Permutation[jj + j1 + Permutation[kk + k1]]])
			+ Corner(d2, Permutation[ii + i2 + Permutation[jj + j2 + Permutation[kk + k2]]])
			+ Corner(d3, Permutation[ii + 1 + Permutation[jj + 1 + Permutation[kk + 1]]]);
		return 32f * n;
	}

	private static float Corner(in float3 d, int hash)
	{
		float t = 0.6f - d.SqrMagnitude;
		if (t < 0f)
		{
			return 0f;
		}
		t *= t;
		return t * t * MathX.Dot(Gradients[hash % 12], d);
	}
}
