// Stand-in for the cloud client library (SkyFrost.Base): the signed-in user's profile and
// favorites (favorites are cloud variables of the user).
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace SkyFrost.Base;

public enum FavoriteEntity
{
	Home,
	Avatar,
	Keyboard,
	Camera,
	Friend,
	AudioPlayer,
	VideoPlayer,
	Text,
	Url,
	DocumentDisplay,
	NoticeDisplay,
	ProgressBar,
	VideoStream,
	AudioStream,
	ColorPicker
}

public class ProfileManager
{
	private readonly Dictionary<FavoriteEntity, Uri> _favorites = new Dictionary<FavoriteEntity, Uri>();

	public SkyFrostInterface Cloud { get; }

	public User CurrentUser => Cloud.Session.CurrentUser;

	public ProfileManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	/// <summary>
	/// The loaded favorite of the kind, or null when none is set or it was not loaded.
	/// </summary>
	public Uri GetCurrentFavorite(FavoriteEntity entity)
	{
		lock (_favorites)
		{
			return _favorites.TryGetValue(entity, out Uri uri) ? uri : null;
		}
	}

	/// <summary>
	/// Loads the signed-in user's favorite of the kind from their variables.
	/// </summary>
	public async Task EnsureInitialized(FavoriteEntity entity)
	{
		string user = Cloud.CurrentUserID;
		if (user == null)
		{
			return;
		}
		CloudResult<Uri> result = await Cloud.Variables.Read<Uri>(user, Cloud.Platform.FavoriteVariable(entity)).ConfigureAwait(false);
		lock (_favorites)
		{
			if (result.IsOK && result.Entity != null)
			{
				_favorites[entity] = result.Entity;
			}
			else
			{
				_favorites.Remove(entity);
			}
		}
	}

	/// <summary>
	/// Replaces the signed-in user's profile, on their account and on the current user.
	/// </summary>
	public Task<CloudResult> UpdateProfile(UserProfile profile)
	{
		User user = CurrentUser;
		if (user == null)
		{
			return Task.FromResult(CloudResult.Fail(HttpStatusCode.Unauthorized, "Not signed in"));
		}
		lock (Cloud.Store.Lock)
		{
			CloudAccount account = Cloud.Store.FindAccount(user.Id);
			if (account == null)
			{
				return Task.FromResult(CloudResult.Fail(HttpStatusCode.NotFound, "User not found"));
			}
			account.User.Profile = profile.Clone();
		}
		user.Profile = profile.Clone();
		return Task.FromResult(CloudResult.OK());
	}

	/// <summary>
	/// Forgets the loaded favorites (on sign-out).
	/// </summary>
	public void Reset()
	{
		lock (_favorites)
		{
			_favorites.Clear();
		}
	}
}
