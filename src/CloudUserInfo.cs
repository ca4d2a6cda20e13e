/*
 * Resolves a cloud user ID into profile fields: when the authority sees UserId change, it starts
 * an asynchronous cached lookup and writes the username, registration dates, pronouns, icon and
 * contact flag into synced fields. _fetchedUserId marks the newest request so stale results are
 * dropped, and IsLoaded reports whether _loadedUserId has caught up with UserId.
 */
using System;
using System.Threading.Tasks;
using SkyFrost.Base;

namespace FenrefenEngine
{
	[Category(new string[] { "Cloud/Indicators" })]
	public class CloudUserInfo : Component
	{
		public readonly Sync<string> UserId;

		public readonly RawOutput<bool> IsLoaded;

		[NonPersistent]
		public readonly Sync<string> Username;

		[NonPersistent]
		public readonly Sync<DateTime> RegistrationDate;

		[NonPersistent]
		public readonly Sync<DateTime> OriginalRegistrationDate;

		[NonPersistent]
		public readonly Sync<Uri> IconURL;

		[NonPersistent]
		public readonly Sync<string> Pronouns;

		[NonPersistent]
		public readonly Sync<bool> IsContact;

		[NonPersistent]
		protected readonly Sync<string> _loadedUserId;

		private string _fetchedUserId;

		protected override void OnChanges() 
		{
			if (base.World.IsAuthority && UserId.Value != _fetchedUserId)
			{
				// Clearing the loaded ID first keeps IsLoaded false for any non-null new ID until
				// its lookup completes.
				_loadedUserId.Value = null;
				_fetchedUserId = UserId.Value;
				string fetchingId = _fetchedUserId;
				if (World.IsUserspace())
				{
					IsContact.Value = Cloud.Contacts.IsContact(_fetchedUserId, false);
				}
				else
				{
					IsContact.Value = false;
				}
				StartTask(async () => 
				{
					SkyFrost.Base.User user = ((!string.IsNullOrWhiteSpace(_fetchedUserId)) ? (await Cloud.Users.GetUserCached(UserId.Value).ConfigureAwait(continueOnCapturedContext: false))?.Entity : null);
					// A newer UserId started its own lookup while this one awaited, so this result
					// is discarded.
					if (fetchingId != _fetchedUserId)
					{
						return;
					}
					await default(ToWorld);
					_loadedUserId.Value = user?.Id;
					Username.Value = user?.Username;
					// A missing user or date falls back to the current time, and the original date
					// falls back to the registration date.
					RegistrationDate.Value = user?.RegistrationDate ?? DateTime.UtcNow;
					OriginalRegistrationDate.Value = user?.MigratedData?.RegistrationDate ?? RegistrationDate.Value;
					Pronouns.Value = user?.Profile?.Pronouns;
					Uri.TryCreate(user?.Profile?.IconUrl, UriKind.Absolute, out var result);
					IconURL.Value = result;
				});
			}
			IsLoaded.Value = _loadedUserId.Value == UserId.Value;
		}
	}
}
