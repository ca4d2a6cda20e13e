/*
 * Material provider tied to one shader, obtained through EnsureSharedShader from the subclass's
 * ShaderURL and held in _shader.
 */
using System;

namespace FenrefenEngine;

public abstract class SingleShaderMaterialProvider : MaterialProvider
{
	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	public readonly AssetRef<Shader> _shader;

	protected abstract Uri ShaderURL { get; }

	protected override Shader GetShader()
	{
		return EnsureSharedShader(_shader, ShaderURL).Asset;
	}
}
