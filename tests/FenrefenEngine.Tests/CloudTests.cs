/*
 * Starts a headless engine in a fresh temporary folder, registers and logs in a user through the
 * engine's cloud client, then checks contacts, per-user variables and records through that client.
 * Both tests use the StartEngine and SignIn helpers and sign in before touching user data, because
 * variables and records are keyed by the user ID that SignIn returns. The second test drives a
 * userspace field from a cloud variable by pumping engine updates until the value arrives, then
 * writes the field back to the variable.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using SkyFrost.Base;
using Xunit;

namespace FenrefenEngine.Tests;

/// <summary>
/// The cloud stand-in through the engine's client: signing in, and the signed-in user's
/// contacts, records and variables.
/// </summary>
[Collection("Userspace")]
public class CloudTests
{
	private static async Task<Engine> StartEngine()
	{
		// Each engine gets its own empty folder under the temp path, named by a new GUID, so runs
		// never share a local database.
		string folder = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Engine engine = new Engine();
		await engine.Initialize(folder, LaunchOptions.GetLaunchOptions(new string[2] { "-device", "headless" }));
		return engine;
	}

	private static async Task<string> SignIn(Engine engine, string name)
	{
		Assert.True((await engine.Cloud.Users.Register(name, name + "@test", "secret", new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero), null)).IsOK);
		// Logs in with the machine ID from the engine's local database; the resulting
		// CurrentUserID is the owner used by every later call.
		Assert.True((await engine.Cloud.Session.Login(name, new PasswordLogin("secret"), engine.LocalDB.SecretMachineID, false, null)).IsOK);
		return engine.Cloud.CurrentUserID;
	}

	[Fact]
	public async Task SignInJob_FailsWithoutAnAccountAndASetUpAccountKeepsContactsRecordsAndVariables()
	{
		Engine engine = await StartEngine();
		// A login before any account exists must fail with a non-empty error message and leave no
		// current user.
		CloudResult<UserSession> refused = await engine.Cloud.Session.Login("nobody", new PasswordLogin("secret"), engine.LocalDB.SecretMachineID, false, null);
		Assert.True(refused.IsError);
		Assert.False(string.IsNullOrEmpty(refused.Content));
		Assert.Null(engine.Cloud.CurrentUserID);

		string userId = await SignIn(engine, "tester");
		Assert.NotNull(userId);
		Assert.True(engine.Cloud.Contacts.AddOrUpdateContact(new Contact { ContactUserId = "U-friend", ContactUsername = "friend", ContactStatus = ContactStatus.Accepted }));
		Assert.True(engine.Cloud.Contacts.IsContact("U-friend", acceptedOnly: true));

		Assert.True((await engine.Cloud.Variables.Write(userId, "test.offset", new float3(1f, 2.5f, -3f))).IsOK);
		Assert.Equal(new float3(1f, 2.5f, -3f), (await engine.Cloud.Variables.Read<float3>(userId, "test.offset")).Entity);
		// A write to another user's variable is expected to fail, while the signed-in user's own
		// write above succeeds.
		Assert.True((await engine.Cloud.Variables.Write("U-friend", "test.offset", 1)).IsError);

		FenrefenEngine.Store.Record record = new FenrefenEngine.Store.Record { OwnerId = userId, RecordId = RecordHelper.GenerateRecordID(), Name = "Box" };
		Assert.True((await engine.Cloud.Records.UpsertRecord(record)).IsOK);
		Assert.Equal("Box", (await engine.Cloud.Records.GetRecord<FenrefenEngine.Store.Record>(userId, record.RecordId)).Entity.Name);
		await engine.Shutdown();
	}

	[Fact]
	public async Task CloudVariableDriverJob_FieldFollowsTheUsersVariableAndWritesBack()
	{
		Engine engine = await StartEngine();
		string userId = await SignIn(engine, "driver");
		await engine.Cloud.Variables.Write(userId, "test.height", 1.5f);
		World userspace = Userspace.UserspaceWorld;
		Slot slot = null;
		// The slot is created through RunSynchronously on the userspace world, and one update loop
		// runs so the slot exists before it is used.
		userspace.RunSynchronously(() => slot = userspace.AddSlot("Height"));
		engine.RunUpdateLoop(1f / 60f);
		Sync<float> field = slot.AttachComponent<ValueField<float>>().Value;
		userspace.RunSynchronously(() => field.SyncWithCloudVariable("test.height"));
		// Polls at most 100 times, each with one update and a 10 ms delay, because the cloud read
		// behind the field completes asynchronously.
		for (int i = 0; i < 100 && field.Value != 1.5f; i++)
		{
			engine.RunUpdateLoop(1f / 60f);
			await Task.Delay(10);
		}
		Assert.Equal(1.5f, field.Value);

		// A local write to the field is expected to reach the cloud variable after a single
		// update.
		userspace.RunSynchronously(() => field.Value = 2f);
		engine.RunUpdateLoop(1f / 60f);
		Assert.Equal(2f, (await engine.Cloud.Variables.Read<float>(userId, "test.height")).Entity);
		await engine.Shutdown();
	}
}
