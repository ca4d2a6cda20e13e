using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The interface of a color dialog entity: the dialog's own color field, copied to the field being
/// edited (as it changes when continuous), and whether it offers alpha and HDR values.
/// </summary>
public class ColorDialogInterface : EntityInterface
{
	public readonly SyncRef<IField<colorX>> Color;

	public readonly SyncRef<IField<bool>> Alpha;

	public readonly SyncRef<IField<bool>> HDR;

	protected override string ItemTag => null;

	public void Initialize(IField<colorX> target, bool continuous, bool alpha, bool hdr)
	{
		SyncFieldHelper.TrySetTarget(Alpha, alpha);
		SyncFieldHelper.TrySetTarget(HDR, hdr);
		IField<colorX> color = Color.Target;
		if (color == null || target == null)
		{
			return;
		}
		color.Value = target.Value;
		if (continuous)
		{
			target.DriveFrom(color, writeBack: true);
		}
		else
		{
			color.Changed += delegate
			{
				target.World.RunSynchronously(() => target.Value = color.Value);
			};
		}
	}
}
