/*
 * Spawns a color picker entity as a slot task and binds it to a colorX field with the continuous,
 * alpha and HDR options. It then places the picker 0.7 in front of the user and can hand it back
 * through assignReference.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public static class ColorDialogHelper
{
	public static Task SpawnColorDialog(this Slot s, IField<colorX> field, bool continuous, bool alpha, bool hdr, ISyncRef<ColorDialogInterface> assignReference = null)
	{
		return s.StartTask(async delegate
		{
			try
			{
				ColorDialogInterface colorDialogInterface = await s.SpawnEntity<ColorDialogInterface>(FavoriteEntity.ColorPicker, null);
				colorDialogInterface.InitializeEntity(field.Name);
				colorDialogInterface.Initialize(field, continuous, alpha, hdr);
				colorDialogInterface.Slot.PositionInFrontOfUser(float3.Backward, null, 0.7f);
				if (assignReference != null)
				{
					assignReference.Target = colorDialogInterface;
				}
			}
			catch (Exception ex)
			{
				// Failures are logged instead of propagating. The reference is assigned as the
				// last step, so any earlier failure leaves assignReference unassigned.
				UniLog.Error("Exception spawning color dialog:\n" + ex);
			}
		});
	}
}
