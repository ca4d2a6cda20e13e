using System;
using System.IO;
using System.Threading.Tasks;
using SkyFrost.Base;

namespace FenrefenEngine;

public static class ProfileManagerExtensions
{
	/// <summary>
	/// Uploads the texture's image to the cloud and makes it the signed-in user's profile icon.
	/// Returns the icon's cloud URL; throws when the image can't be gathered or the cloud refuses.
	/// </summary>
	public static async Task<Uri> SetNewUserIcon(this ProfileManager profile, Texture2D texture, Engine engine)
	{
		string file = await engine.AssetManager.GatherAssetFile(texture.AssetURL).ConfigureAwait(continueOnCapturedContext: false) ?? throw new InvalidOperationException("Could not gather the icon texture " + texture.AssetURL);
		string signature = AssetInterface.ComputeSignature(await File.ReadAllBytesAsync(file).ConfigureAwait(continueOnCapturedContext: false));
		CloudResult result = await profile.Cloud.Assets.CreateFileAssetUploadTask(profile.Cloud.CurrentUserID, signature, null, file, null, 5).UploadAssetData().ConfigureAwait(continueOnCapturedContext: false);
		Uri url = profile.Cloud.Assets.GenerateURLWithExtension(signature, Path.GetExtension(file));
		if (result.IsOK)
		{
			UserProfile updated = profile.CurrentUser?.Profile?.Clone() ?? new UserProfile();
			updated.IconUrl = url.ToString();
			result = await profile.UpdateProfile(updated).ConfigureAwait(continueOnCapturedContext: false);
		}
		return result.IsOK ? url : throw new InvalidOperationException("Setting the profile icon failed: " + result);
	}
}
