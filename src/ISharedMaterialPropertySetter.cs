/*
 * Sets shared material properties by integer id: floats, float4 values, arrays of each, matrices
 * and textures, with vectors and matrices passed by in.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public interface ISharedMaterialPropertySetter
{
	void SetFloat(int property, float value);

	void SetFloat4(int property, in float4 value);

	void SetFloatArray(int property, List<float> values);

	void SetFloat4Array(int property, List<float4> values);

	void SetMatrix(int property, in float4x4 matrix);

	void SetTexture(int property, ITexture texture);
}
