using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Base of the materials a canvas draws with: the stencil settings by which UI masks hide what lies
/// outside them, the color channels written, and the rect (in the canvas' space) outside of which
/// nothing is drawn while RectClip is on. The canvas sets these on the materials it draws with.
/// </summary>
public abstract class UI_StencilMaterial : MaterialProvider, IUIX_Material
{
	public readonly Sync<Rect> Rect;

	public readonly Sync<bool> RectClip;

	public readonly Sync<ColorMask> ColorMask;

	public readonly Sync<StencilComparison> StencilComparison;

	public readonly Sync<StencilOperation> StencilOperation;

	public readonly Sync<byte> StencilID;

	public readonly Sync<byte> StencilWriteMask;

	public readonly Sync<byte> StencilReadMask;

	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	private static MaterialProperty _Rect = "_Rect";

	private static MaterialProperty _ColorMask = "_ColorMask";

	private static MaterialProperty _StencilComp = "_StencilComp";

	private static MaterialProperty _Stencil = "_Stencil";

	private static MaterialProperty _StencilOp = "_StencilOp";

	private static MaterialProperty _StencilWriteMask = "_StencilWriteMask";

	private static MaterialProperty _StencilReadMask = "_StencilReadMask";

	IField<StencilComparison> IUIX_Material.StencilComparison => StencilComparison;

	IField<StencilOperation> IUIX_Material.StencilOperation => StencilOperation;

	IField<byte> IUIX_Material.StencilID => StencilID;

	IField<byte> IUIX_Material.StencilWriteMask => StencilWriteMask;

	IField<byte> IUIX_Material.StencilReadMask => StencilReadMask;

	IField<ColorMask> IUIX_Material.ColorMask => ColorMask;

	IField<Rect> IUIX_Material.Rect => Rect;

	IField<bool> IUIX_Material.RectClip => RectClip;

	IField<int> IUIX_Material.RenderQueue => RenderQueue;

	protected override void OnAwake()
	{
		base.OnAwake();
		ColorMask.Value = FenrefenEngine.ColorMask.RGBA;
		StencilComparison.Value = FenrefenEngine.StencilComparison.Always;
		StencilOperation.Value = FenrefenEngine.StencilOperation.Keep;
		StencilWriteMask.Value = byte.MaxValue;
		StencilReadMask.Value = byte.MaxValue;
		RenderQueue.Value = -1;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		keywords.UpdateKeyword("RECTCLIP", RectClip);
	}

	/// <summary>
	/// The rect goes to the shader as its corners: minimum x and y, then maximum x and y.
	/// </summary>
	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		if (Rect.GetWasChangedAndClear())
		{
			Rect rect = Rect.Value;
			writer.SetFloat4(_Rect, new float4(rect.x, rect.y, rect.x + rect.width, rect.y + rect.height));
		}
		if (ColorMask.GetWasChangedAndClear())
		{
			writer.SetFloat(_ColorMask, (byte)ColorMask.Value);
		}
		if (StencilComparison.GetWasChangedAndClear())
		{
			writer.SetFloat(_StencilComp, (int)StencilComparison.Value);
		}
		if (StencilOperation.GetWasChangedAndClear())
		{
			writer.SetFloat(_StencilOp, (int)StencilOperation.Value);
		}
		writer.UpdateByte(_Stencil, StencilID);
		writer.UpdateByte(_StencilWriteMask, StencilWriteMask);
		writer.UpdateByte(_StencilReadMask, StencilReadMask);
	}
}
