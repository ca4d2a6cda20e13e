/*
 * Exercises a local world's websocket link end to end, the way an outside client would. Each test
 * instance boots a headless engine in a fresh temporary folder, starts a local world and its link,
 * and connects one client socket to the link's port. Tests build JSON messages by hand and send
 * them with Send. Receive then reads exactly one reply per request, calling world.Update until the
 * socket answers. Ids returned in "entityId" or member "id" fields are fed into later messages, so
 * the steps inside each test must run in order.
 */
using System;
using System.IO;
using System.Net.WebSockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine;
using Renderite.Shared;
using Xunit;

namespace FenrefenEngine.Tests;

/// <summary>
/// Drives the external link of a local world through a real websocket, as a client program does.
/// </summary>
public class ExternalLinkTests : IDisposable
{
	/// <summary>
	/// Encoded type names put the assembly in brackets before each full type name, generic
	/// arguments included; the link parses them in "componentType", "type" and similar message
	/// fields.
	/// </summary>
	private const string VALUE_ARGUMENT = "[FenrefenEngine]FenrefenEngine.CallbackValueArgument<int>";

	private const string REF_ARGUMENT = "[FenrefenEngine]FenrefenEngine.CallbackRefArgument<[FenrefenEngine]FenrefenEngine.Slot>";

	private const string STRING_ARGUMENT = "[FenrefenEngine]FenrefenEngine.CallbackValueArgument<string>";

	/// <summary>
	/// The bracketed assembly and the namespace differ here: ColorProfile is named under
	/// Elements.Core while its namespace is Renderite.Shared.
	/// </summary>
	private const string ENUM_ARGUMENT = "[FenrefenEngine]FenrefenEngine.CallbackValueArgument<[Elements.Core]Renderite.Shared.ColorProfile>";

	private readonly World world;

	/// <summary>
	/// xUnit builds a new class instance for every test, so each test gets its own engine, world
	/// and socket, and no state carries over between tests.
	/// </summary>
	private readonly ClientWebSocket socket = new ClientWebSocket();

	public ExternalLinkTests()
	{
		// A GUID in "N" format gives every instance its own engine folder, so tests never share
		// engine files.
		string folder = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Engine engine = new Engine();
		// Initialize runs on a pool thread and the constructor blocks until it ends, so the world
		// is only started on a fully initialized engine.
		Task.Run(() => engine.Initialize(folder, LaunchOptions.GetLaunchOptions(new string[2] { "-device", "headless" }))).Wait();
		world = engine.WorldManager.StartLocal();
		world.StartResoniteLink(null);
		// The port is read only after StartResoniteLink has run, and the connect is awaited, so
		// every test begins with an open socket.
		socket.ConnectAsync(new Uri($"ws://localhost:{world.ResoniteLink.Port}/"), CancellationToken.None).Wait();
	}

	/// <summary>
	/// xUnit calls this after each test. The client socket is closed first, then the world that
	/// hosts the link is destroyed.
	/// </summary>
	public void Dispose()
	{
		socket.Dispose();
		world.Destroy();
	}

	[Fact]
	public void LinkJob_AddSlotAndComponent_SetFields_ReadBack_CallMethod_GetDefinitions()
	{
		// A session request checks that the link answers at all before any data model changes are
		// made.
		JsonElement session = Send("{\"$type\":\"requestSessionData\",\"messageID\":\"s\"}");
		Assert.True(session.GetProperty("success").GetBoolean());

		// A new slot's id comes back in "entityId". Members such as name and position are wrapped
		// in objects with a "value" key.
		string slot = Send("{\"$type\":\"addSlot\",\"messageID\":\"1\",\"data\":{\"name\":{\"value\":\"Box\"},\"position\":{\"value\":{\"x\":1,\"y\":2,\"z\":3}}}}").GetProperty("entityId").GetString();
		// Members can be set when a component is added; Value starts at 5 so that the later update
		// to 42 can be seen.
		string value = Send("{\"$type\":\"addComponent\",\"messageID\":\"2\",\"containerSlotId\":\"" + slot + "\",\"data\":{\"componentType\":\"" + VALUE_ARGUMENT + "\",\"members\":{\"Value\":{\"$type\":\"field_int\",\"value\":5}}}}").GetProperty("entityId").GetString();
		string reference = Send("{\"$type\":\"addComponent\",\"messageID\":\"3\",\"containerSlotId\":\"" + slot + "\",\"data\":{\"componentType\":\"" + REF_ARGUMENT + "\"}}").GetProperty("entityId").GetString();

		Assert.True(Send("{\"$type\":\"updateComponent\",\"messageID\":\"4\",\"data\":{\"id\":\"" + value + "\",\"members\":{\"Value\":{\"$type\":\"field_int\",\"value\":42}}}}").GetProperty("success").GetBoolean());
		// A reference member is written as an object whose "targetID" names the target by its link
		// id, here the slot.
		Assert.True(Send("{\"$type\":\"updateComponent\",\"messageID\":\"5\",\"data\":{\"id\":\"" + reference + "\",\"members\":{\"Reference\":{\"$type\":\"reference\",\"targetID\":\"" + slot + "\"}}}}").GetProperty("success").GetBoolean());
		world.Update();

		JsonElement read = Send("{\"$type\":\"getComponent\",\"messageID\":\"6\",\"componentID\":\"" + value + "\"}").GetProperty("data");
		// The type name read back is compared with the engine's own encoding, not with
		// VALUE_ARGUMENT, so the test does not depend on how the constant was spelled.
		Assert.Equal(world.Types.EncodeType(typeof(CallbackValueArgument<int>)), read.GetProperty("componentType").GetString());
		Assert.Equal(42, read.GetProperty("members").GetProperty("Value").GetProperty("value").GetInt32());
		JsonElement readReference = Send("{\"$type\":\"getComponent\",\"messageID\":\"7\",\"componentID\":\"" + reference + "\"}").GetProperty("data");
		Assert.Equal(slot, readReference.GetProperty("members").GetProperty("Reference").GetProperty("targetID").GetString());

		// With depth 0 and no component data, the reply still lists the slot's two components, the
		// value and the reference argument.
		JsonElement slotData = Send("{\"$type\":\"getSlot\",\"messageID\":\"8\",\"slotID\":\"" + slot + "\",\"depth\":0,\"includeComponentData\":false}").GetProperty("data");
		Assert.Equal("Box", slotData.GetProperty("name").GetProperty("value").GetString());
		Assert.Equal(2f, slotData.GetProperty("position").GetProperty("value").GetProperty("y").GetSingle());
		Assert.Equal(2, slotData.GetProperty("components").GetArrayLength());
		// A slot added without a parent is placed under the root, whose link id is "Root".
		Assert.Equal("Root", slotData.GetProperty("parent").GetProperty("targetID").GetString());

		// CallAndDestroy removes the component it is called on, so the following getComponent for
		// the same id must fail.
		JsonElement call = Send("{\"$type\":\"callSyncMethod\",\"messageID\":\"9\",\"targetID\":\"" + value + "\",\"methodName\":\"CallAndDestroy\",\"arguments\":{}}");
		Assert.True(call.GetProperty("success").GetBoolean());
		Assert.False(Send("{\"$type\":\"getComponent\",\"messageID\":\"10\",\"componentID\":\"" + value + "\"}").GetProperty("success").GetBoolean());

		JsonElement definition = Send("{\"$type\":\"getComponentDefinition\",\"messageID\":\"11\",\"componentType\":\"" + VALUE_ARGUMENT + "\",\"flattened\":false}").GetProperty("definition");
		Assert.Equal("int", definition.GetProperty("members").GetProperty("Value").GetProperty("valueType").GetProperty("type").GetString());
		Assert.Contains(definition.GetProperty("methods").EnumerateArray(), m => m.GetProperty("name").GetString() == "CallAndDestroy");
		JsonElement type = Send("{\"$type\":\"getTypeDefinition\",\"messageID\":\"12\",\"type\":\"[FenrefenEngine]FenrefenEngine.Slot\"}").GetProperty("definition");
		Assert.True(type.GetProperty("isWorldElement").GetBoolean());
		// Category paths are separated by slashes; "/" asks for the top level, whose
		// "subCategories" include "Transform".
		JsonElement list = Send("{\"$type\":\"getComponentTypeList\",\"messageID\":\"14\",\"categoryPath\":\"Transform/Drivers\"}");
		Assert.Contains(list.GetProperty("componentTypes").EnumerateArray(), t => t.GetString() == world.Types.EncodeType(typeof(StringConcatenationDriver)));
		Assert.Contains(Send("{\"$type\":\"getComponentTypeList\",\"messageID\":\"15\",\"categoryPath\":\"/\"}").GetProperty("subCategories").EnumerateArray(), c => c.GetString() == "Transform");
		// Message ids are only echoed back, so they need not be ordered or unique; here 13 follows
		// 14 and 15.
		JsonElement enumDefinition = Send("{\"$type\":\"getEnumDefinition\",\"messageID\":\"13\",\"type\":\"[Elements.Core]Renderite.Shared.ColorProfile\"}").GetProperty("definition");
		Assert.True(enumDefinition.GetProperty("values").TryGetProperty("Linear", out _));
	}

	[Fact]
	public void Link_DrivesAFieldFromAList_AndTheEngineComputesIt()
	{
		string slot = Send("{\"$type\":\"addSlot\",\"messageID\":\"1\",\"data\":{}}").GetProperty("entityId").GetString();
		string holder = Send("{\"$type\":\"addComponent\",\"messageID\":\"2\",\"containerSlotId\":\"" + slot + "\",\"data\":{\"componentType\":\"" + STRING_ARGUMENT + "\"}}").GetProperty("entityId").GetString();
		// Fields carry their own link ids under "id", separate from the component's id, so a
		// reference can point straight at one field.
		string field = Send("{\"$type\":\"getComponent\",\"messageID\":\"3\",\"componentID\":\"" + holder + "\"}").GetProperty("data").GetProperty("members").GetProperty("Value").GetProperty("id").GetString();

		// The driver is added with all of its members at once: a reference to the holder's Value
		// field, a "," separator, and a sync list of two string fields.
		string driver = Send("{\"$type\":\"addComponent\",\"messageID\":\"4\",\"containerSlotId\":\"" + slot + "\",\"data\":{\"componentType\":\"[FenrefenEngine]FenrefenEngine.StringConcatenationDriver\",\"members\":{" +
			"\"TargetString\":{\"$type\":\"reference\",\"targetID\":\"" + field + "\"},\"Separator\":{\"$type\":\"field_string\",\"value\":\",\"}," +
			"\"Strings\":{\"$type\":\"syncList\",\"elements\":[{\"$type\":\"field_string\",\"value\":\"a\"},{\"$type\":\"field_string\",\"value\":\"b\"}]}}}}").GetProperty("entityId").GetString();
		// The engine works out the driven value during an update, which is why the holder is read
		// only afterwards; "a" and "b" joined by "," gives "a,b".
		world.Update();
		Assert.Equal("a,b", ReadValue(holder).GetString());

		// Sending a "syncList" replaces the whole list, so three elements in give "x,y,z" after
		// the next update, and reading the list back shows three entries.
		Assert.True(Send("{\"$type\":\"updateComponent\",\"messageID\":\"5\",\"data\":{\"id\":\"" + driver + "\",\"members\":{\"Strings\":{\"$type\":\"syncList\",\"elements\":[{\"$type\":\"field_string\",\"value\":\"x\"},{\"$type\":\"field_string\",\"value\":\"y\"},{\"$type\":\"field_string\",\"value\":\"z\"}]}}}}").GetProperty("success").GetBoolean());
		world.Update();
		Assert.Equal("x,y,z", ReadValue(holder).GetString());
		JsonElement strings = Send("{\"$type\":\"getComponent\",\"messageID\":\"6\",\"componentID\":\"" + driver + "\"}").GetProperty("data").GetProperty("members").GetProperty("Strings").GetProperty("elements");
		Assert.Equal(3, strings.GetArrayLength());
		Assert.Equal("z", strings[2].GetProperty("value").GetString());
	}

	[Fact]
	public void Link_ShorterListReplacesALongerOne()
	{
		string slot = Send("{\"$type\":\"addSlot\",\"messageID\":\"1\",\"data\":{}}").GetProperty("entityId").GetString();
		string holder = Send("{\"$type\":\"addComponent\",\"messageID\":\"2\",\"containerSlotId\":\"" + slot + "\",\"data\":{\"componentType\":\"" + STRING_ARGUMENT + "\"}}").GetProperty("entityId").GetString();
		string field = Send("{\"$type\":\"getComponent\",\"messageID\":\"3\",\"componentID\":\"" + holder + "\"}").GetProperty("data").GetProperty("members").GetProperty("Value").GetProperty("id").GetString();
		string driver = Send("{\"$type\":\"addComponent\",\"messageID\":\"4\",\"containerSlotId\":\"" + slot + "\",\"data\":{\"componentType\":\"[FenrefenEngine]FenrefenEngine.StringConcatenationDriver\",\"members\":{" +
			"\"TargetString\":{\"$type\":\"reference\",\"targetID\":\"" + field + "\"},\"Separator\":{\"$type\":\"field_string\",\"value\":\",\"}," +
			"\"Strings\":{\"$type\":\"syncList\",\"elements\":[{\"$type\":\"field_string\",\"value\":\"a\"},{\"$type\":\"field_string\",\"value\":\"b\"},{\"$type\":\"field_string\",\"value\":\"c\"}]}}}}").GetProperty("entityId").GetString();
		world.Update();
		Assert.Equal("a,b,c", ReadValue(holder).GetString());

		// Going from three elements to one must drop the surplus ones; if "b" and "c" stayed, the
		// result would read "x,b,c" instead of "x".
		Assert.True(Send("{\"$type\":\"updateComponent\",\"messageID\":\"5\",\"data\":{\"id\":\"" + driver + "\",\"members\":{\"Strings\":{\"$type\":\"syncList\",\"elements\":[{\"$type\":\"field_string\",\"value\":\"x\"}]}}}}").GetProperty("success").GetBoolean());
		world.Update();
		Assert.Equal("x", ReadValue(holder).GetString());
	}

	[Fact]
	public void EnumAndNullableFields_RoundTrip_AndABadEnumNameFails()
	{
		string slot = Send("{\"$type\":\"addSlot\",\"messageID\":\"1\",\"data\":{}}").GetProperty("entityId").GetString();
		// Enum fields are sent and read by member name under the "field_Enum" type, not by number.
		string profile = Send("{\"$type\":\"addComponent\",\"messageID\":\"2\",\"containerSlotId\":\"" + slot + "\",\"data\":{\"componentType\":\"" + ENUM_ARGUMENT + "\",\"members\":{\"Value\":{\"$type\":\"field_Enum\",\"value\":\"Linear\"}}}}").GetProperty("entityId").GetString();
		Assert.Equal("Linear", ReadValue(profile).GetString());
		// An unknown enum name makes the update fail, and the next read shows the field still
		// holds "Linear".
		Assert.False(Send("{\"$type\":\"updateComponent\",\"messageID\":\"3\",\"data\":{\"id\":\"" + profile + "\",\"members\":{\"Value\":{\"$type\":\"field_Enum\",\"value\":\"NoSuchProfile\"}}}}").GetProperty("success").GetBoolean());
		Assert.Equal("Linear", ReadValue(profile).GetString());

		// The nullable component's type name comes from the engine's encoder instead of a
		// hand-written constant.
		string nullableType = world.Types.EncodeType(typeof(CallbackValueArgument<int?>));
		string nullable = Send("{\"$type\":\"addComponent\",\"messageID\":\"4\",\"containerSlotId\":\"" + slot + "\",\"data\":{\"componentType\":\"" + nullableType + "\",\"members\":{\"Value\":{\"$type\":\"field_Nullable_int\",\"value\":3}}}}").GetProperty("entityId").GetString();
		Assert.Equal(3, ReadValue(nullable).GetInt32());
		// The reply is not checked here; the following read must show the field as a JSON null
		// rather than a number.
		Send("{\"$type\":\"updateComponent\",\"messageID\":\"5\",\"data\":{\"id\":\"" + nullable + "\",\"members\":{\"Value\":{\"$type\":\"field_Nullable_int\",\"value\":null}}}}");
		Assert.Equal(JsonValueKind.Null, ReadValue(nullable).ValueKind);
	}

	[Fact]
	public void Imports_MeshJsonAndRawTexture_AreStoredAsAssets()
	{
		// The mesh has three vertices and one triangle that refers to them by index; a successful
		// import returns an "assetURL".
		JsonElement mesh = Send("{\"$type\":\"importMeshJSON\",\"messageID\":\"1\",\"vertices\":[{\"position\":{\"x\":0,\"y\":0,\"z\":0}},{\"position\":{\"x\":1,\"y\":0,\"z\":0}},{\"position\":{\"x\":0,\"y\":1,\"z\":0}}]," +
			"\"submeshes\":[{\"$type\":\"triangleSubmesh\",\"triangles\":[{\"vertex0Index\":0,\"vertex1Index\":1,\"vertex2Index\":2}]}]}");
		Assert.True(mesh.GetProperty("success").GetBoolean(), mesh.ToString());
		Assert.NotNull(mesh.GetProperty("assetURL").GetString());

		// Raw texture data is a text header followed by a binary frame, and the link replies only
		// once both have arrived. So the frames go out through the socket directly, since Send
		// would wait for a reply after the header alone.
		socket.SendAsync(Encoding.UTF8.GetBytes("{\"$type\":\"importTexture2DRawData\",\"messageID\":\"2\",\"width\":2,\"height\":2}"), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
		// The binary frame has sixteen bytes, which is four for each texel of the 2 by 2 size in
		// the header.
		socket.SendAsync(new byte[] { 255, 0, 0, 255, 0, 255, 0, 255, 0, 0, 255, 255, 255, 255, 255, 255 }, WebSocketMessageType.Binary, true, CancellationToken.None).Wait();
		JsonElement texture = Receive();
		Assert.True(texture.GetProperty("success").GetBoolean(), texture.ToString());
		// The reply carries the header's message id, so a client can match it even though the
		// binary frame had no id of its own.
		Assert.Equal("2", texture.GetProperty("sourceMessageID").GetString());

		// This header is followed by another text message instead of binary data. The test reads a
		// single reply, expects its error to say the header was not followed by a binary message,
		// and then checks that the next request succeeds normally.
		socket.SendAsync(Encoding.UTF8.GetBytes("{\"$type\":\"importTexture2DRawData\",\"messageID\":\"3\",\"width\":1,\"height\":1}"), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
		Assert.Contains("not followed by a binary message", Send("{\"$type\":\"requestSessionData\",\"messageID\":\"4\"}").GetProperty("errorInfo").GetString());
		Assert.True(Send("{\"$type\":\"requestSessionData\",\"messageID\":\"5\"}").GetProperty("success").GetBoolean());
	}

	[Fact]
	public void GetSlot_ListsChildrenToTheDepth_AndHidesLocalSlots()
	{
		// A local slot is made directly in the world, so the root listing below can show that the
		// link leaves it out.
		world.AddLocalSlot("Local");
		string parent = Send("{\"$type\":\"addSlot\",\"messageID\":\"1\",\"data\":{\"name\":{\"value\":\"Parent\"}}}").GetProperty("entityId").GetString();
		// A parent is given as a reference object with "targetID", the same shape used for
		// component references.
		Send("{\"$type\":\"addSlot\",\"messageID\":\"2\",\"data\":{\"name\":{\"value\":\"Child\"},\"parent\":{\"targetID\":\"" + parent + "\"}}}");

		JsonElement root = Send("{\"$type\":\"getSlot\",\"messageID\":\"3\",\"slotID\":\"Root\",\"depth\":2,\"includeComponentData\":true}").GetProperty("data");
		// If the parent is never found among the root's children, parentData stays default and
		// reading it below throws, which fails the test.
		JsonElement parentData = default;
		foreach (JsonElement child in root.GetProperty("children").EnumerateArray())
		{
			Assert.NotEqual("Local", child.GetProperty("name").GetProperty("value").GetString());
			if (child.GetProperty("id").GetString() == parent)
			{
				parentData = child;
			}
		}
		Assert.Equal("Child", parentData.GetProperty("children")[0].GetProperty("name").GetProperty("value").GetString());
		// With depth 0 the "children" property is sent as null, not as an empty array.
		Assert.Equal(JsonValueKind.Null, Send("{\"$type\":\"getSlot\",\"messageID\":\"4\",\"slotID\":\"" + parent + "\",\"depth\":0}").GetProperty("data").GetProperty("children").ValueKind);
	}

	[Fact]
	public void UpdateSlot_MovesAndRenames_RemoveComponent_AndStaticMethodsAndDefinitions()
	{
		string a = Send("{\"$type\":\"addSlot\",\"messageID\":\"1\",\"data\":{\"name\":{\"value\":\"A\"}}}").GetProperty("entityId").GetString();
		string b = Send("{\"$type\":\"addSlot\",\"messageID\":\"2\",\"data\":{\"name\":{\"value\":\"B\"}}}").GetProperty("entityId").GetString();
		// A single updateSlot message can rename, reparent and deactivate a slot; members left out
		// of the message are not part of the change.
		Assert.True(Send("{\"$type\":\"updateSlot\",\"messageID\":\"3\",\"data\":{\"id\":\"" + b + "\",\"name\":{\"value\":\"Moved\"},\"parent\":{\"targetID\":\"" + a + "\"},\"isActive\":{\"value\":false}}}").GetProperty("success").GetBoolean());
		JsonElement moved = Send("{\"$type\":\"getSlot\",\"messageID\":\"4\",\"slotID\":\"" + b + "\"}").GetProperty("data");
		Assert.Equal("Moved", moved.GetProperty("name").GetProperty("value").GetString());
		Assert.Equal(a, moved.GetProperty("parent").GetProperty("targetID").GetString());
		Assert.False(moved.GetProperty("isActive").GetProperty("value").GetBoolean());
		// Children cannot be given through updateSlot, even as an empty list.
		Assert.Contains("cannot be specified", Send("{\"$type\":\"updateSlot\",\"messageID\":\"5\",\"data\":{\"id\":\"" + b + "\",\"children\":[]}}").GetProperty("errorInfo").GetString());

		string component = Send("{\"$type\":\"addComponent\",\"messageID\":\"6\",\"containerSlotId\":\"" + a + "\",\"data\":{\"componentType\":\"" + VALUE_ARGUMENT + "\"}}").GetProperty("entityId").GetString();
		Assert.True(Send("{\"$type\":\"removeComponent\",\"messageID\":\"7\",\"componentID\":\"" + component + "\"}").GetProperty("success").GetBoolean());
		// The removal is checked in the engine itself: FindChild looks up the slot by its name,
		// "A", under the root.
		Assert.Empty(world.RootSlot.FindChild("A").Components);

		Assert.Equal("Target type does not exist or is not valid", Send("{\"$type\":\"callStaticSyncMethod\",\"messageID\":\"8\",\"targetType\":\"NoSuchType\",\"methodName\":\"X\",\"arguments\":{}}").GetProperty("errorInfo").GetString());
		// Call exists on the type but does not match a static call with no arguments, so the error
		// speaks of a matching signature.
		Assert.Contains("matching signature", Send("{\"$type\":\"callStaticSyncMethod\",\"messageID\":\"9\",\"targetType\":\"" + VALUE_ARGUMENT + "\",\"methodName\":\"Call\",\"arguments\":{}}").GetProperty("errorInfo").GetString());

		JsonElement generic = Send("{\"$type\":\"getGenericTypeDefinition\",\"messageID\":\"10\",\"genericInstanceType\":\"" + VALUE_ARGUMENT + "\"}").GetProperty("definition");
		Assert.True(generic.GetProperty("isGenericTypeDefinition").GetBoolean());
		// Here "A" is the generic parameter name of CallbackValueArgument's definition, not the
		// slot named "A" above.
		Assert.Equal("A", generic.GetProperty("genericParameters")[0].GetProperty("name").GetString());
		// The type is a component, and these two requests fail when the type is of the wrong kind:
		// a component is refused as a sync object and Slot is refused as a component.
		Assert.Contains("not a sync object type", Send("{\"$type\":\"getSyncObjectDefinition\",\"messageID\":\"11\",\"syncObjectType\":\"" + VALUE_ARGUMENT + "\"}").GetProperty("errorInfo").GetString());
		Assert.Contains("not a component type", Send("{\"$type\":\"getComponentDefinition\",\"messageID\":\"12\",\"componentType\":\"[FenrefenEngine]FenrefenEngine.Slot\"}").GetProperty("errorInfo").GetString());
	}

	[Fact]
	public void GenericTypeDefinition_TellsAnUnmanagedParameterFromAStructOne()
	{
		string type = world.Types.EncodeType(typeof(AudioStreamMetadata<StereoSample>));
		// JsonSerializer.Serialize turns the encoded name into a quoted, escaped JSON string, so
		// characters in it cannot break the message.
		JsonElement parameter = Send("{\"$type\":\"getGenericTypeDefinition\",\"messageID\":\"1\",\"genericInstanceType\":" + JsonSerializer.Serialize(type) + "}").GetProperty("definition").GetProperty("genericParameters")[0];
		Assert.True(parameter.GetProperty("unmanaged").GetBoolean());
		Assert.False(parameter.GetProperty("struct").GetBoolean());
	}

	[Fact]
	public void Imports_CubemapFromSixFiles_AndRawAudio()
	{
		// Cubemap faces are real PNG files in a separate temporary folder, and the link is given
		// their paths.
		string folder = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		string[] faces = new string[6];
		for (int i = 0; i < faces.Length; i++)
		{
			Bitmap2D face = new Bitmap2D(4, 4, TextureFormat.RGBA32);
			// Each face gets a different red level, i/6 for face i, so the six images are not all
			// alike.
			face.Clear(new color(i / 6f, 0f, 0f, 1f));
			faces[i] = Path.Combine(folder, i + ".png");
			face.Save(faces[i]);
		}
		// The paths are serialized as JSON strings so that any backslashes in them are escaped.
		JsonElement cubemap = Send("{\"$type\":\"importCubemapFiles\",\"messageID\":\"1\",\"filePathPositiveX\":" + JsonSerializer.Serialize(faces[0]) + ",\"filePathPositiveY\":" + JsonSerializer.Serialize(faces[1]) +
			",\"filePathPositiveZ\":" + JsonSerializer.Serialize(faces[2]) + ",\"filePathNegativeX\":" + JsonSerializer.Serialize(faces[3]) + ",\"filePathNegativeY\":" + JsonSerializer.Serialize(faces[4]) + ",\"filePathNegativeZ\":" + JsonSerializer.Serialize(faces[5]) + "}");
		Assert.True(cubemap.GetProperty("success").GetBoolean(), cubemap.ToString());

		// Writing a 2 by 2 image over one 4 by 4 face makes the six faces differ in size, and the
		// same import must now fail.
		Bitmap2D small = new Bitmap2D(2, 2, TextureFormat.RGBA32);
		small.Save(faces[5]);
		Assert.False(Send("{\"$type\":\"importCubemapFiles\",\"messageID\":\"2\",\"filePathPositiveX\":" + JsonSerializer.Serialize(faces[0]) + ",\"filePathPositiveY\":" + JsonSerializer.Serialize(faces[1]) +
			",\"filePathPositiveZ\":" + JsonSerializer.Serialize(faces[2]) + ",\"filePathNegativeX\":" + JsonSerializer.Serialize(faces[3]) + ",\"filePathNegativeY\":" + JsonSerializer.Serialize(faces[4]) + ",\"filePathNegativeZ\":" + JsonSerializer.Serialize(faces[5]) + "}").GetProperty("success").GetBoolean());

		// Audio uses the same header and binary frame pattern as textures. The header gives 48000
		// Hz, one channel and four samples.
		socket.SendAsync(Encoding.UTF8.GetBytes("{\"$type\":\"importAudioClipRawData\",\"messageID\":\"3\",\"sampleRate\":48000,\"channelCount\":1,\"sampleCount\":4}"), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
		// MemoryMarshal.AsBytes reinterprets the four floats as sixteen bytes in the machine's
		// byte order, without any conversion.
		socket.SendAsync(MemoryMarshal.AsBytes(new float[] { 0f, 0.5f, -0.5f, 0f }.AsSpan()).ToArray(), WebSocketMessageType.Binary, true, CancellationToken.None).Wait();
		JsonElement audio = Receive();
		Assert.True(audio.GetProperty("success").GetBoolean(), audio.ToString());
	}

	[Fact]
	public void UserIdReadFromAReference_CanBeWrittenToAnotherReference()
	{
		string slot = Send("{\"$type\":\"addSlot\",\"messageID\":\"1\",\"data\":{}}").GetProperty("entityId").GetString();
		string sync = Send("{\"$type\":\"addComponent\",\"messageID\":\"2\",\"containerSlotId\":\"" + slot + "\",\"data\":{\"componentType\":\"[FenrefenEngine]FenrefenEngine.UserInterfaceEditModeSync\"}}").GetProperty("entityId").GetString();
		// A fresh edit mode sync component holds a user reference nested under TargetUser's
		// members as "_user"; its targetID is the user's link id.
		string user = Send("{\"$type\":\"getComponent\",\"messageID\":\"3\",\"componentID\":\"" + sync + "\"}").GetProperty("data").GetProperty("members").GetProperty("TargetUser").GetProperty("members").GetProperty("_user").GetProperty("targetID").GetString();
		string reference = Send("{\"$type\":\"addComponent\",\"messageID\":\"4\",\"containerSlotId\":\"" + slot + "\",\"data\":{\"componentType\":\"[FenrefenEngine]FenrefenEngine.CallbackRefArgument<[FenrefenEngine]FenrefenEngine.User>\"}}").GetProperty("entityId").GetString();
		Assert.True(Send("{\"$type\":\"updateComponent\",\"messageID\":\"5\",\"data\":{\"id\":\"" + reference + "\",\"members\":{\"Reference\":{\"$type\":\"reference\",\"targetID\":\"" + user + "\"}}}}").GetProperty("success").GetBoolean());
		// Writing that id into a reference to User must make it resolve to the world's local user,
		// the same object that was read.
		Assert.Same(world.LocalUser, world.RootSlot.GetComponentInChildren<CallbackRefArgument<User>>().Reference.Target);
	}

	[Fact]
	public void MalformedMessage_GetsErrorResponse_WithItsIdWhenReadable()
	{
		// An unknown message type can still be parsed for its id, so the error echoes "m1" as its
		// source.
		JsonElement unknown = Send("{\"$type\":\"noSuchMessage\",\"messageID\":\"m1\"}");
		Assert.False(unknown.GetProperty("success").GetBoolean());
		Assert.Equal("m1", unknown.GetProperty("sourceMessageID").GetString());
		Assert.StartsWith("Failed to process message", unknown.GetProperty("errorInfo").GetString());

		// Text that is not JSON has no readable id, so the error reply sends "sourceMessageID" as
		// null.
		JsonElement garbage = Send("not json");
		Assert.False(garbage.GetProperty("success").GetBoolean());
		Assert.Equal(JsonValueKind.Null, garbage.GetProperty("sourceMessageID").ValueKind);

		// A binary frame that no import header came before gets its own error reply.
		socket.SendAsync(new byte[] { 1, 2, 3 }, WebSocketMessageType.Binary, true, CancellationToken.None).Wait();
		Assert.Contains("Unexpected binary message", Receive().GetProperty("errorInfo").GetString());
	}

	[Fact]
	public void UnknownIds_AreReportedAsNotFound()
	{
		Assert.Contains("not found", Send("{\"$type\":\"getSlot\",\"messageID\":\"1\",\"slotID\":\"nope\"}").GetProperty("errorInfo").GetString());
		Assert.Contains("not found", Send("{\"$type\":\"getComponent\",\"messageID\":\"2\",\"componentID\":\"nope\"}").GetProperty("errorInfo").GetString());
		Assert.Contains("not found", Send("{\"$type\":\"removeSlot\",\"messageID\":\"3\",\"slotID\":\"nope\"}").GetProperty("errorInfo").GetString());
		Assert.Contains("not found", Send("{\"$type\":\"addComponent\",\"messageID\":\"4\",\"containerSlotId\":\"nope\",\"data\":{\"componentType\":\"" + VALUE_ARGUMENT + "\"}}").GetProperty("errorInfo").GetString());
		// A method call on an unknown target reports "Target does not exist", not the "not found"
		// wording used by the slot and component requests.
		Assert.Equal("Target does not exist", Send("{\"$type\":\"callSyncMethod\",\"messageID\":\"5\",\"targetID\":\"nope\",\"methodName\":\"Call\",\"arguments\":{}}").GetProperty("errorInfo").GetString());
		Assert.Contains("Invalid component type", Send("{\"$type\":\"addComponent\",\"messageID\":\"6\",\"containerSlotId\":\"Root\",\"data\":{\"componentType\":\"NoSuchComponent\"}}").GetProperty("errorInfo").GetString());
	}

	[Fact]
	public void AddSlot_RefusesTakenIds_AndTheRootCannotBeRemoved()
	{
		// The child count is taken before the adds so the test can show that the refused duplicate
		// left the root unchanged.
		int children = world.RootSlot.ChildrenCount;
		// A client may choose a slot's id through "id" in the data; a second slot asking for the
		// same id is refused.
		Assert.True(Send("{\"$type\":\"addSlot\",\"messageID\":\"1\",\"data\":{\"id\":\"mine\"}}").GetProperty("success").GetBoolean());
		Assert.Contains("already in use", Send("{\"$type\":\"addSlot\",\"messageID\":\"2\",\"data\":{\"id\":\"mine\"}}").GetProperty("errorInfo").GetString());
		Assert.Equal(children + 1, world.RootSlot.ChildrenCount);
		Assert.Contains("cannot be removed", Send("{\"$type\":\"removeSlot\",\"messageID\":\"3\",\"slotID\":\"Root\"}").GetProperty("errorInfo").GetString());
	}

	[Fact]
	public void Batch_AnswersEachOperation_ResolvesLaterIds_AndRemovesAtTheEnd()
	{
		// In one batch, a reference to "second" is set before that slot exists, "third" is removed
		// and then read, and three operations fail on purpose.
		JsonElement batch = Send("{\"$type\":\"dataModelOperationBatch\",\"messageID\":\"b\",\"operations\":[" +
			"{\"$type\":\"addSlot\",\"messageID\":\"1\",\"data\":{\"id\":\"first\"}}," +
			"{\"$type\":\"addComponent\",\"messageID\":\"2\",\"containerSlotId\":\"first\",\"data\":{\"id\":\"ref\",\"componentType\":\"" + REF_ARGUMENT + "\",\"members\":{\"Reference\":{\"$type\":\"reference\",\"targetID\":\"second\"}}}}," +
			"{\"$type\":\"addSlot\",\"messageID\":\"3\",\"data\":{\"id\":\"second\"}}," +
			"{\"$type\":\"addSlot\",\"messageID\":\"4\",\"data\":{\"id\":\"third\"}}," +
			"{\"$type\":\"removeSlot\",\"messageID\":\"5\",\"slotID\":\"third\"}," +
			"{\"$type\":\"getSlot\",\"messageID\":\"6\",\"slotID\":\"third\"}," +
			"{\"$type\":\"updateSlot\",\"messageID\":\"7\",\"data\":{\"id\":\"nope\"}}," +
			"{\"$type\":\"callSyncMethod\",\"messageID\":\"8\",\"targetID\":\"nope\",\"methodName\":\"Call\",\"arguments\":{}}," +
			"{\"$type\":\"callStaticSyncMethod\",\"messageID\":\"9\",\"targetType\":\"nope\",\"methodName\":\"Call\",\"arguments\":{}}]}");
		// Failing operations do not fail the batch itself; it still answers each of the nine
		// operations in order.
		Assert.True(batch.GetProperty("success").GetBoolean());
		JsonElement responses = batch.GetProperty("responses");
		Assert.Equal(9, responses.GetArrayLength());
		// Responses are indexed from zero, so index 1 is the addComponent whose reference named
		// the not yet added "second".
		Assert.True(responses[1].GetProperty("success").GetBoolean());
		// The getSlot on "third" still succeeds inside the batch, because removals are only
		// applied once the batch has ended.
		Assert.True(responses[5].GetProperty("success").GetBoolean());
		Assert.False(responses[6].GetProperty("success").GetBoolean());
		Assert.Equal("7", responses[6].GetProperty("sourceMessageID").GetString());
		Assert.Equal("Target does not exist", responses[7].GetProperty("errorInfo").GetString());
		Assert.Equal("Target type does not exist or is not valid", responses[8].GetProperty("errorInfo").GetString());

		// After the batch the reference shows "second", and "third" is gone; these message ids are
		// reused from inside the batch without conflict.
		JsonElement component = Send("{\"$type\":\"getComponent\",\"messageID\":\"8\",\"componentID\":\"ref\"}").GetProperty("data");
		Assert.Equal("second", component.GetProperty("members").GetProperty("Reference").GetProperty("targetID").GetString());
		Assert.Contains("not found", Send("{\"$type\":\"getSlot\",\"messageID\":\"9\",\"slotID\":\"third\"}").GetProperty("errorInfo").GetString());
	}

	[Fact]
	public void Batch_AnswersATaskMethodDoneAtOnce_AndOneStillRunningAnswersAfterIt()
	{
		string url = Send("{\"$type\":\"importMeshJSON\",\"messageID\":\"1\",\"vertices\":[{\"position\":{\"x\":0,\"y\":0,\"z\":0}},{\"position\":{\"x\":1,\"y\":0,\"z\":0}},{\"position\":{\"x\":0,\"y\":1,\"z\":0}}]," +
			"\"submeshes\":[{\"$type\":\"triangleSubmesh\",\"triangles\":[{\"vertex0Index\":0,\"vertex1Index\":1,\"vertex2Index\":2}]}]}").GetProperty("assetURL").GetString();
		string slot = Send("{\"$type\":\"addSlot\",\"messageID\":\"2\",\"data\":{}}").GetProperty("entityId").GetString();
		// One StaticMesh gets the imported URL, while the other has none and so never has an asset
		// to edit.
		string loaded = Send("{\"$type\":\"addComponent\",\"messageID\":\"3\",\"containerSlotId\":\"" + slot + "\",\"data\":{\"componentType\":\"[FenrefenEngine]FenrefenEngine.StaticMesh\",\"members\":{\"URL\":{\"$type\":\"field_Uri\",\"value\":" + JsonSerializer.Serialize(url) + "}}}}").GetProperty("entityId").GetString();
		string empty = Send("{\"$type\":\"addComponent\",\"messageID\":\"4\",\"containerSlotId\":\"" + slot + "\",\"data\":{\"componentType\":\"[FenrefenEngine]FenrefenEngine.StaticMesh\"}}").GetProperty("entityId").GetString();
		// The mesh with a URL is found through the engine, and a MeshRenderer pointing at it is
		// attached before the wait.
		StaticMesh mesh = world.RootSlot.GetComponentInChildren<StaticMesh>((StaticMesh m) => m.URL.Value != null);
		mesh.Slot.AttachComponent<MeshRenderer>().Mesh.Target = mesh;
		// The test waits for up to 500 frames of 1/60 s each, with 5 ms sleeps, for the asset to
		// become available. Nothing is asserted when the loop ends; the later checks do that.
		for (int i = 0; i < 500 && !mesh.IsAssetAvailable; i++)
		{
			world.Engine.RunUpdateLoop(1f / 60f);
			Thread.Sleep(5);
		}

		// The empty mesh answers false at once, inside the batch; the loaded one is edited in the
		// background and answers on its own once done.
		JsonElement responses = Send("{\"$type\":\"dataModelOperationBatch\",\"messageID\":\"b\",\"operations\":[" +
			"{\"$type\":\"callSyncMethod\",\"messageID\":\"5\",\"targetID\":\"" + loaded + "\",\"methodName\":\"FlipNormals\",\"arguments\":{}}," +
			"{\"$type\":\"callSyncMethod\",\"messageID\":\"6\",\"targetID\":\"" + empty + "\",\"methodName\":\"FlipNormals\",\"arguments\":{}}]}").GetProperty("responses");
		// Only the empty mesh's answer, id "6" with result false, is in the batch reply; the
		// loaded mesh answers later in a message of its own.
		Assert.Equal(1, responses.GetArrayLength());
		Assert.Equal("6", responses[0].GetProperty("sourceMessageID").GetString());
		Assert.False(responses[0].GetProperty("result").GetProperty("value").GetBoolean());
		byte[] buffer = new byte[1 << 16];
		Task<WebSocketReceiveResult> receive = socket.ReceiveAsync(buffer, CancellationToken.None);
		// Unlike Receive, this wait runs the engine's whole update loop, for up to 2000 frames,
		// until the late reply arrives.
		for (int i = 0; i < 2000 && !receive.IsCompleted; i++)
		{
			world.Engine.RunUpdateLoop(1f / 60f);
			Thread.Sleep(5);
		}
		Assert.True(receive.IsCompleted, "No response from the method still running");
		// The late reply carries the id "5" of the operation from the batch and a true result.
		JsonElement late = JsonDocument.Parse(Encoding.UTF8.GetString(buffer, 0, receive.Result.Count)).RootElement;
		Assert.Equal("5", late.GetProperty("sourceMessageID").GetString());
		Assert.True(late.GetProperty("result").GetProperty("value").GetBoolean(), late.ToString());
	}

	[Fact]
	public void UpdateComponent_RefusesUnknownMembers_AndTypeChanges()
	{
		string slot = Send("{\"$type\":\"addSlot\",\"messageID\":\"1\",\"data\":{}}").GetProperty("entityId").GetString();
		string component = Send("{\"$type\":\"addComponent\",\"messageID\":\"2\",\"containerSlotId\":\"" + slot + "\",\"data\":{\"componentType\":\"" + VALUE_ARGUMENT + "\"}}").GetProperty("entityId").GetString();
		Assert.Contains("does not exist on target", Send("{\"$type\":\"updateComponent\",\"messageID\":\"3\",\"data\":{\"id\":\"" + component + "\",\"members\":{\"Nope\":{\"$type\":\"field_int\",\"value\":1}}}}").GetProperty("errorInfo").GetString());
		Assert.Contains("Component types cannot be changed", Send("{\"$type\":\"updateComponent\",\"messageID\":\"4\",\"data\":{\"id\":\"" + component + "\",\"componentType\":\"" + REF_ARGUMENT + "\"}}").GetProperty("errorInfo").GetString());
		// The call passes an argument "x" that Call does not take, so no signature matches it.
		Assert.Contains("matching signature", Send("{\"$type\":\"callSyncMethod\",\"messageID\":\"5\",\"targetID\":\"" + component + "\",\"methodName\":\"Call\",\"arguments\":{\"x\":{\"$type\":\"data_int\",\"value\":1}}}").GetProperty("errorInfo").GetString());
	}

	/// <summary>
	/// This reads the "value" of the "Value" member, which is present on the CallbackValueArgument
	/// components these tests create. Every read uses the id "read", which works because ids are
	/// only echoed.
	/// </summary>
	private JsonElement ReadValue(string component)
	{
		return Send("{\"$type\":\"getComponent\",\"messageID\":\"read\",\"componentID\":\"" + component + "\"}").GetProperty("data").GetProperty("members").GetProperty("Value").GetProperty("value");
	}

	/// <summary>
	/// Sends one text frame and returns the next response, updating the world while it waits (the
	/// link handles data model messages in the world's update).
	/// </summary>
	private JsonElement Send(string json)
	{
		// The JSON goes out as one complete text frame; the reply is read only after the send has
		// finished.
		socket.SendAsync(Encoding.UTF8.GetBytes(json), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
		return Receive();
	}

	private JsonElement Receive()
	{
		// A 1 MiB buffer is filled by a single ReceiveAsync, and only the bytes that call reports
		// are parsed.
		byte[] buffer = new byte[1 << 20];
		Task<WebSocketReceiveResult> receive = socket.ReceiveAsync(buffer, CancellationToken.None);
		DateTime timeout = DateTime.UtcNow.AddSeconds(10);
		// Link replies depend on world updates, so the loop runs one update every millisecond
		// until the receive ends; after ten seconds the assert fails the test.
		while (!receive.IsCompleted)
		{
			Assert.True(DateTime.UtcNow < timeout, "No response from the link");
			world.Update();
			Thread.Sleep(1);
		}
		return JsonDocument.Parse(Encoding.UTF8.GetString(buffer, 0, receive.Result.Count)).RootElement;
	}
}
