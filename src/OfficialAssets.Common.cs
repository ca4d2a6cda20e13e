using System;
using Elements.Assets;

public static partial class OfficialAssets
{
public static partial class Common
{
	/// <summary>
	/// Holds three properties whose names differ only by a trailing number. Each has its own
	/// backing field and its own resource string, so reading one never fills in another.
	/// </summary>
	public static class Backgrounds
	{
		/// <summary>
		/// Backing cache for TransparentLight64. It stays null until the getter's first read, then
		/// keeps that one Uri for as long as the static field lives.
		/// </summary>
		private static Uri __uri_TransparentLight64;

		    /// <summary>
		    /// Callers get a Uri, not the loaded resource, so fetching or decoding the data is left
		    /// to whatever receives this value.
		    /// </summary>
		    public static Uri TransparentLight64
		    {
		    	// A null field means the Uri has not been built yet. The first read parses the
		    	// constant and stores the result; later reads only compare against null and
		    	// return. Example: the first call finds null, builds the Uri and stores it. The
		    	// second call finds it set and returns the identical object, so a reference
		    	// comparison between the two results is true.
		    	get
		    	{
		    		// The Uri constructor parses the literal here. A malformed literal would throw
		    		// UriFormatException on the first read and leave the field null, so each later
		    		// read would parse and throw again.
		    		if (__uri_TransparentLight64 == null)
		    			__uri_TransparentLight64 = new Uri("resdb:///0e95db29d9c9a9c9c29a4a8bee38d03852abc1b63789aa87be259ae789c8e085.png");
		    		// Returns the cached field rather than a new Uri, so every caller shares one
		    		// instance. Uri is immutable, so sharing it cannot let one caller change what
		    		// another sees.
		    		return __uri_TransparentLight64;
		    	}
		    }
		/// <summary>
		/// Separate cache for the 128 entry; it is not filled when TransparentLight64 or
		/// TransparentLight256 is read.
		/// </summary>
		private static Uri __uri_TransparentLight128;

		    public static Uri TransparentLight128
		    {
		    	get
		    	{
		    		if (__uri_TransparentLight128 == null)
		    			__uri_TransparentLight128 = new Uri("resdb:///087a7f7f3a48f0794480c40e1ba9de708d550fe031fb780eeb81c13b1ad9b819.png");
		    		return __uri_TransparentLight128;
		    	}
		    }
		/// <summary>
		/// Third independent cache in this group, filled only by its own getter below.
		/// </summary>
		private static Uri __uri_TransparentLight256;

		    public static Uri TransparentLight256
		    {
		    	get
		    	{
		    		if (__uri_TransparentLight256 == null)
		    			__uri_TransparentLight256 = new Uri("resdb:///2cc08b8b1d86f3774e4581c286786b80c36d4a9779a3bd0fe5bc33e9bc44e1da.png");
		    		return __uri_TransparentLight256;
		    	}
		    }
	}

	/// <summary>
	/// Entries are in alphabetical order, but order has no run-time effect: each static field is
	/// independent and defaults to null. To add an icon, add a field and a getter that tests and
	/// fills that same field. If a getter pointed at another icon's field, it would return
	/// whichever Uri was built first. For example, if Audio tested and returned __uri_Bag, reading
	/// Bag first would make Audio yield Bag's location.
	/// </summary>
	public static class Icons
	{
		/// <summary>
		/// Every backing field in this file is the property name with __uri_ in front; Aeroplane
		/// uses __uri_Aeroplane. Keeping that pairing lets a reader check at a glance that each
		/// getter tests and fills only its own field.
		/// </summary>
		private static Uri __uri_Aeroplane;

		    public static Uri Aeroplane
		    {
		    	get
		    	{
		    		if (__uri_Aeroplane == null)
		    			__uri_Aeroplane = new Uri("resdb:///753355ba80258097f57136080ea8e554c21d4f93195dcdaf4b4499b758faf9bc.png");
		    		return __uri_Aeroplane;
		    	}
		    }
		private static Uri __uri_Audio;

		    public static Uri Audio
		    {
		    	get
		    	{
		    		if (__uri_Audio == null)
		    			__uri_Audio = new Uri("resdb:///77784bbf2b74f70d28e231da1b913ff111e22eca786d5a4e4bf6b00a17151f5a.png");
		    		return __uri_Audio;
		    	}
		    }
		private static Uri __uri_Bag;

		    public static Uri Bag
		    {
		    	get
		    	{
		    		if (__uri_Bag == null)
		    			__uri_Bag = new Uri("resdb:///f4e91a3d64a48bb3f843132820238157559a705a9efdd8c7d95b7284c16951a5.png");
		    		return __uri_Bag;
		    	}
		    }
		private static Uri __uri_Bang;

		    public static Uri Bang
		    {
		    	get
		    	{
		    		if (__uri_Bang == null)
		    			__uri_Bang = new Uri("resdb:///800effb9a7bae21b1bbc9e24e4f47d389b6442892a0e83dc3be54d79244bf049.png");
		    		return __uri_Bang;
		    	}
		    }
		private static Uri __uri_Bolt;

		    public static Uri Bolt
		    {
		    	get
		    	{
		    		if (__uri_Bolt == null)
		    			__uri_Bolt = new Uri("resdb:///ed3b34922c034b3d5b5cd7817f4f99f5b04981d4397668fb96889335c2ccc0ff.png");
		    		return __uri_Bolt;
		    	}
		    }
		private static Uri __uri_Book;

		    public static Uri Book
		    {
		    	get
		    	{
		    		if (__uri_Book == null)
		    			__uri_Book = new Uri("resdb:///2a1ec8bb60ff1c58cf1207e0a1bafcbae7df6db07843a895580d94d87b60b608.png");
		    		return __uri_Book;
		    	}
		    }
		private static Uri __uri_Broadcast;

		    public static Uri Broadcast
		    {
		    	get
		    	{
		    		if (__uri_Broadcast == null)
		    			__uri_Broadcast = new Uri("resdb:///d66fafc92593e678cae72cf081d52ba53d7aa8e2dbb95baabce51ba39078a988.png");
		    		return __uri_Broadcast;
		    	}
		    }
		private static Uri __uri_Building;

		    public static Uri Building
		    {
		    	get
		    	{
		    		if (__uri_Building == null)
		    			__uri_Building = new Uri("resdb:///abea5bddb0dbaa442381bfe652ccdff84078529eccec9871ec72b145d37c137f.png");
		    		return __uri_Building;
		    	}
		    }
		private static Uri __uri_Calculator;

		    public static Uri Calculator
		    {
		    	get
		    	{
		    		if (__uri_Calculator == null)
		    			__uri_Calculator = new Uri("resdb:///c87557e4e21ddeba29d7a60208cc32dc086e810d7d690c59756d80e68e3d40ed.png");
		    		return __uri_Calculator;
		    	}
		    }
		private static Uri __uri_Camera;

		    public static Uri Camera
		    {
		    	get
		    	{
		    		if (__uri_Camera == null)
		    			__uri_Camera = new Uri("resdb:///51cea4f80ad588136dca239aee8e56f5f3989ca827afa60050b6d9df410ceda1.png");
		    		return __uri_Camera;
		    	}
		    }
		private static Uri __uri_Car;

		    public static Uri Car
		    {
		    	get
		    	{
		    		if (__uri_Car == null)
		    			__uri_Car = new Uri("resdb:///5ccd71045e666b4782e60f666076be6370357416f437423ef26e14045ac8f8a0.png");
		    		return __uri_Car;
		    	}
		    }
		private static Uri __uri_Check;

		    public static Uri Check
		    {
		    	get
		    	{
		    		if (__uri_Check == null)
		    			__uri_Check = new Uri("resdb:///1f26d549426ccc96fa91d2d2d13b5aa7cdc17658f4ed51e36e3679a95aaf0b9b.png");
		    		return __uri_Check;
		    	}
		    }
		private static Uri __uri_Circle;

		    public static Uri Circle
		    {
		    	get
		    	{
		    		if (__uri_Circle == null)
		    			__uri_Circle = new Uri("resdb:///2384b07385fff4d2ff1a507a9a08b35628aa2d02dd728c5a8adf8a24bfc412f6.png");
		    		return __uri_Circle;
		    	}
		    }
		private static Uri __uri_Cloud;

		    public static Uri Cloud
		    {
		    	get
		    	{
		    		if (__uri_Cloud == null)
		    			__uri_Cloud = new Uri("resdb:///239fb11af71ffc72f855a5f5ae2f3bca0a9349a6d99d7f7b7c0ed0488d7769cf.png");
		    		return __uri_Cloud;
		    	}
		    }
		private static Uri __uri_Crop;

		    public static Uri Crop
		    {
		    	get
		    	{
		    		if (__uri_Crop == null)
		    			__uri_Crop = new Uri("resdb:///a9788058bc67f3eec13c704aab92397234b093edcfe08b8a00f0fa4bd2a585b2.png");
		    		return __uri_Crop;
		    	}
		    }
		private static Uri __uri_Cross;

		    public static Uri Cross
		    {
		    	get
		    	{
		    		if (__uri_Cross == null)
		    			__uri_Cross = new Uri("resdb:///7875d5f80878d3d0b6cfad05d1bcaf53c7ab036dbad5bdcab59d677b72f2bde8.png");
		    		return __uri_Cross;
		    	}
		    }
		private static Uri __uri_Cup;

		    public static Uri Cup
		    {
		    	get
		    	{
		    		if (__uri_Cup == null)
		    			__uri_Cup = new Uri("resdb:///f96e511be32f7d2605a74c11a7b12ca9183c044631ec064a15c1d75b62fd68bc.png");
		    		return __uri_Cup;
		    	}
		    }
		private static Uri __uri_Cursor;

		    public static Uri Cursor
		    {
		    	get
		    	{
		    		if (__uri_Cursor == null)
		    			__uri_Cursor = new Uri("resdb:///3dea71371928b2ac0e07f7a4d3dbd13451da13dc7fc232be7451c665f4ca366c.png");
		    		return __uri_Cursor;
		    	}
		    }
		private static Uri __uri_Cutlery;

		    public static Uri Cutlery
		    {
		    	get
		    	{
		    		if (__uri_Cutlery == null)
		    			__uri_Cutlery = new Uri("resdb:///24b598b9f23418f29fcc011052de5d158dbbb2771d9121df8dd68df8666b8d32.png");
		    		return __uri_Cutlery;
		    	}
		    }
		private static Uri __uri_Denied;

		    public static Uri Denied
		    {
		    	get
		    	{
		    		if (__uri_Denied == null)
		    			__uri_Denied = new Uri("resdb:///2f67337624ebfec300a4d96ec9d07222aea0df8e6deb645ec2a859ff1e90ced7.png");
		    		return __uri_Denied;
		    	}
		    }
		/// <summary>
		/// Underscored names are kept exactly as written in both the property and its field, so
		/// Down_Arrow pairs with __uri_Down_Arrow.
		/// </summary>
		private static Uri __uri_Down_Arrow;

		    public static Uri Down_Arrow
		    {
		    	get
		    	{
		    		if (__uri_Down_Arrow == null)
		    			__uri_Down_Arrow = new Uri("resdb:///be53c93d812f75a6718c60a029ce1a97536b39722e8ca7cf979d7776826b8c67.png");
		    		return __uri_Down_Arrow;
		    	}
		    }
		private static Uri __uri_Download;

		    public static Uri Download
		    {
		    	get
		    	{
		    		if (__uri_Download == null)
		    			__uri_Download = new Uri("resdb:///bbf69c60cc329f56690957e3e2427d7708cb461235b1639a9c3d55a8dd3340a0.png");
		    		return __uri_Download;
		    	}
		    }
		private static Uri __uri_Entrance;

		    public static Uri Entrance
		    {
		    	get
		    	{
		    		if (__uri_Entrance == null)
		    			__uri_Entrance = new Uri("resdb:///c9586b9032ec7b82d1cf32878a05c42b6ce0aa86193015a70466bd9712300077.png");
		    		return __uri_Entrance;
		    	}
		    }
		private static Uri __uri_Envelope;

		    public static Uri Envelope
		    {
		    	get
		    	{
		    		if (__uri_Envelope == null)
		    			__uri_Envelope = new Uri("resdb:///35decbf8ef32172b3b7a0868248cfc14cba1a0d51a28913d04eae0dc7117cd9e.png");
		    		return __uri_Envelope;
		    	}
		    }
		private static Uri __uri_Exit;

		    public static Uri Exit
		    {
		    	get
		    	{
		    		if (__uri_Exit == null)
		    			__uri_Exit = new Uri("resdb:///34357f3e1308cca869de361f0d6423aa0aa28c13f1b2a1a29ee96e0a8cda24bc.png");
		    		return __uri_Exit;
		    	}
		    }
		private static Uri __uri_External;

		    public static Uri External
		    {
		    	get
		    	{
		    		if (__uri_External == null)
		    			__uri_External = new Uri("resdb:///b4efc1bc54c84c079620161b606295ffc326795754d381a0f461cf4b015132d3.png");
		    		return __uri_External;
		    	}
		    }
		private static Uri __uri_Eye;

		    public static Uri Eye
		    {
		    	get
		    	{
		    		if (__uri_Eye == null)
		    			__uri_Eye = new Uri("resdb:///7904ce4243d91cf35709d07ef653a1295ee174f9468b9fd12728a07728c8d3bb.png");
		    		return __uri_Eye;
		    	}
		    }
		private static Uri __uri_File;

		    public static Uri File
		    {
		    	get
		    	{
		    		if (__uri_File == null)
		    			__uri_File = new Uri("resdb:///0e9cf34537bb26d702596a9094552ce777013b2354a484fc2203ae31a3786f61.png");
		    		return __uri_File;
		    	}
		    }
		private static Uri __uri_Folder;

		    public static Uri Folder
		    {
		    	get
		    	{
		    		if (__uri_Folder == null)
		    			__uri_Folder = new Uri("resdb:///ec0b40600611dd97c52c5ea9692062a5a623fbfb52c8ef3f440db97dd2a05689.png");
		    		return __uri_Folder;
		    	}
		    }
		private static Uri __uri_Gear;

		    public static Uri Gear
		    {
		    	get
		    	{
		    		if (__uri_Gear == null)
		    			__uri_Gear = new Uri("resdb:///803daf015d734cd3c1437139f9cf4ec48e29d62962bedd6e02ef6edfb9b3f46f.png");
		    		return __uri_Gear;
		    	}
		    }
		private static Uri __uri_Hand;

		    public static Uri Hand
		    {
		    	get
		    	{
		    		if (__uri_Hand == null)
		    			__uri_Hand = new Uri("resdb:///62d8442cdc83d14cb74fd29f65f24284bacbfdfcea4b252d5206e9d1f3e191ce.png");
		    		return __uri_Hand;
		    	}
		    }
		private static Uri __uri_Heart;

		    public static Uri Heart
		    {
		    	get
		    	{
		    		if (__uri_Heart == null)
		    			__uri_Heart = new Uri("resdb:///96a9b086fd36a3e78159145adfc77d2163115a1c2c11e04af6cd17588c6ce93f.png");
		    		return __uri_Heart;
		    	}
		    }
		private static Uri __uri_Home;

		    public static Uri Home
		    {
		    	get
		    	{
		    		if (__uri_Home == null)
		    			__uri_Home = new Uri("resdb:///55651cb3699668a67866d211f048d4706acc2f1ea2cb4b2bf01142e6b7cafb18.png");
		    		return __uri_Home;
		    	}
		    }
		private static Uri __uri_Leaf;

		    public static Uri Leaf
		    {
		    	get
		    	{
		    		if (__uri_Leaf == null)
		    			__uri_Leaf = new Uri("resdb:///15909aaaf9e609299e8fa9483eab22657255056edd12ffdc1cbb0d557e9533d0.png");
		    		return __uri_Leaf;
		    	}
		    }
		/// <summary>
		/// Left and right variants are independent entries with different resource strings. No code
		/// derives one from the other, so changing Left_Arrow's literal leaves Right_Arrow
		/// untouched.
		/// </summary>
		private static Uri __uri_Left_Arrow;

		    public static Uri Left_Arrow
		    {
		    	get
		    	{
		    		if (__uri_Left_Arrow == null)
		    			__uri_Left_Arrow = new Uri("resdb:///0b121feb70614ed3c87a44bd59b032585224c87d363770adba76db04700dff58.png");
		    		return __uri_Left_Arrow;
		    	}
		    }
		/// <summary>
		/// Left_Chevron and Left_Arrow are distinct entries with separate caches, even though they
		/// sit next to each other.
		/// </summary>
		private static Uri __uri_Left_Chevron;

		    public static Uri Left_Chevron
		    {
		    	get
		    	{
		    		if (__uri_Left_Chevron == null)
		    			__uri_Left_Chevron = new Uri("resdb:///8182f2a11990c73cdfd060ded75300a90216b2b1217a4378ba26fefa142db90a.png");
		    		return __uri_Left_Chevron;
		    	}
		    }
		private static Uri __uri_Location;

		    public static Uri Location
		    {
		    	get
		    	{
		    		if (__uri_Location == null)
		    			__uri_Location = new Uri("resdb:///7d0578af1530d5de23d956397b5ef891f164af73492b272d49c5f18387827eeb.png");
		    		return __uri_Location;
		    	}
		    }
		private static Uri __uri_Lock;

		    public static Uri Lock
		    {
		    	get
		    	{
		    		if (__uri_Lock == null)
		    			__uri_Lock = new Uri("resdb:///53088413ead7cd0272b72289ecee31cf7620dcb081c6378331c3c316fad7570b.png");
		    		return __uri_Lock;
		    	}
		    }
		private static Uri __uri_Message;

		    public static Uri Message
		    {
		    	get
		    	{
		    		if (__uri_Message == null)
		    			__uri_Message = new Uri("resdb:///bb84d55e9b648ad2e664ff540afdc17ca6f6a6974a9514bee44a12bbf6e366a7.png");
		    		return __uri_Message;
		    	}
		    }
		private static Uri __uri_Moon;

		    public static Uri Moon
		    {
		    	get
		    	{
		    		if (__uri_Moon == null)
		    			__uri_Moon = new Uri("resdb:///9d18bf53dbcb63d5924810bbf12ddb189ff36fac7c72e15a93be8082d8f92ca6.png");
		    		return __uri_Moon;
		    	}
		    }
		private static Uri __uri_Note;

		    public static Uri Note
		    {
		    	get
		    	{
		    		if (__uri_Note == null)
		    			__uri_Note = new Uri("resdb:///d3dc6b157c11a4a166da80fbbc3f3b326597f0416217d329ba996194deed60c8.png");
		    		return __uri_Note;
		    	}
		    }
		/// <summary>
		/// This Pause belongs to Icons. Indicators has its own Pause with a different field and
		/// literal, so the two names never return the same Uri.
		/// </summary>
		private static Uri __uri_Pause;

		    public static Uri Pause
		    {
		    	get
		    	{
		    		if (__uri_Pause == null)
		    			__uri_Pause = new Uri("resdb:///ae62790898f4c54b0c4dc45d23fa0cd8b944504f9bd0ef3995d16f924e455f4d.png");
		    		return __uri_Pause;
		    	}
		    }
		private static Uri __uri_Phone;

		    public static Uri Phone
		    {
		    	get
		    	{
		    		if (__uri_Phone == null)
		    			__uri_Phone = new Uri("resdb:///5eccd84212c2514b18fe19211eb483765dec53fa20eacbd7e3d07d9073c5ea20.png");
		    		return __uri_Phone;
		    	}
		    }
		private static Uri __uri_Pin;

		    public static Uri Pin
		    {
		    	get
		    	{
		    		if (__uri_Pin == null)
		    			__uri_Pin = new Uri("resdb:///2d3f43fd9a1b07ac194729358b824b1f66cfb94bdbcc0f208d33e549d1c42722.png");
		    		return __uri_Pin;
		    	}
		    }
		private static Uri __uri_Play;

		    public static Uri Play
		    {
		    	get
		    	{
		    		if (__uri_Play == null)
		    			__uri_Play = new Uri("resdb:///21e3203dd9dd13a0870dbf67459bab7d949796bcaa777a197bde43f0eb52c50a.png");
		    		return __uri_Play;
		    	}
		    }
		private static Uri __uri_Plus;

		    public static Uri Plus
		    {
		    	get
		    	{
		    		if (__uri_Plus == null)
		    			__uri_Plus = new Uri("resdb:///40450e91181fb85f63b63b3050b4f71f5333fde4485801365c342ca626390736.png");
		    		return __uri_Plus;
		    	}
		    }
		private static Uri __uri_Power;

		    public static Uri Power
		    {
		    	get
		    	{
		    		if (__uri_Power == null)
		    			__uri_Power = new Uri("resdb:///bfbb8ebe9fa56918eb136e2daa9e569ef01b2ba601a90671b4ad53981ef719b5.png");
		    		return __uri_Power;
		    	}
		    }
		private static Uri __uri_Reload;

		    public static Uri Reload
		    {
		    	get
		    	{
		    		if (__uri_Reload == null)
		    			__uri_Reload = new Uri("resdb:///8f2a6dcd8c3218f380db1b9a4c632eeeaba5e09303d975b8f5e15d74a4511d7d.png");
		    		return __uri_Reload;
		    	}
		    }
		private static Uri __uri_Resize;

		    public static Uri Resize
		    {
		    	get
		    	{
		    		if (__uri_Resize == null)
		    			__uri_Resize = new Uri("resdb:///170c5f577cf1ce6b003ad45a687efbc239fb448b5566d7b363d67e978010f62b.png");
		    		return __uri_Resize;
		    	}
		    }
		private static Uri __uri_Right_Arrow;

		    public static Uri Right_Arrow
		    {
		    	get
		    	{
		    		if (__uri_Right_Arrow == null)
		    			__uri_Right_Arrow = new Uri("resdb:///5d6b5b3bb6c2d8b64fb9bdfa6ea368202917de8991c852e87d7de21f40055e58.png");
		    		return __uri_Right_Arrow;
		    	}
		    }
		private static Uri __uri_Right_Chevron;

		    public static Uri Right_Chevron
		    {
		    	get
		    	{
		    		if (__uri_Right_Chevron == null)
		    			__uri_Right_Chevron = new Uri("resdb:///c57d1903098b77c80f5a82037d0a7c7f59733d549db819815946886ba79122f9.png");
		    		return __uri_Right_Chevron;
		    	}
		    }
		private static Uri __uri_Round_Questionmark;

		    public static Uri Round_Questionmark
		    {
		    	get
		    	{
		    		if (__uri_Round_Questionmark == null)
		    			__uri_Round_Questionmark = new Uri("resdb:///0b8ec2901c5c530f57556fe5b0354fbbcb66a004d38be3737719378b646e287a.png");
		    		return __uri_Round_Questionmark;
		    	}
		    }
		private static Uri __uri_Rubbish;

		    public static Uri Rubbish
		    {
		    	get
		    	{
		    		if (__uri_Rubbish == null)
		    			__uri_Rubbish = new Uri("resdb:///b8f8d8400e2a005a26e608ad8aa650e55e4abd15dc8cbabe4b99edecfc990b35.png");
		    		return __uri_Rubbish;
		    	}
		    }
		private static Uri __uri_Search;

		    public static Uri Search
		    {
		    	get
		    	{
		    		if (__uri_Search == null)
		    			__uri_Search = new Uri("resdb:///65125319feef70e7118acf5018c9833eb2f52366604ce256eb2d04474f41b512.png");
		    		return __uri_Search;
		    	}
		    }
		private static Uri __uri_Snowflake;

		    public static Uri Snowflake
		    {
		    	get
		    	{
		    		if (__uri_Snowflake == null)
		    			__uri_Snowflake = new Uri("resdb:///0ddc5191dff516abd53c226da09dc87ac0f2f10a274d5077d3132060ec585c63.png");
		    		return __uri_Snowflake;
		    	}
		    }
		/// <summary>
		/// Its literal ends in .txt rather than .png, the only such entry in this file. Callers
		/// that load every Icons member the same way get a text resource here.
		/// </summary>
		private static Uri __uri_Source;

		    public static Uri Source
		    {
		    	get
		    	{
		    		if (__uri_Source == null)
		    			__uri_Source = new Uri("resdb:///5b2ef8636f86cd67ca070000550255e9a99fda206ee69ce3a967fa6fb5eca86d.txt");
		    		return __uri_Source;
		    	}
		    }
		private static Uri __uri_Square;

		    public static Uri Square
		    {
		    	get
		    	{
		    		if (__uri_Square == null)
		    			__uri_Square = new Uri("resdb:///964aa086e0f1e49749a701163381ee17d967ed9cea77ddab976a1cb4140d66cc.png");
		    		return __uri_Square;
		    	}
		    }
		private static Uri __uri_Star;

		    public static Uri Star
		    {
		    	get
		    	{
		    		if (__uri_Star == null)
		    			__uri_Star = new Uri("resdb:///b32be6e2dc3b3f867967e414914d58cd8a0042e93e1b3cebc28d47d044d30d7a.png");
		    		return __uri_Star;
		    	}
		    }
		private static Uri __uri_Sun;

		    public static Uri Sun
		    {
		    	get
		    	{
		    		if (__uri_Sun == null)
		    			__uri_Sun = new Uri("resdb:///d75c717360d2ae87ce0d547bbc1659d3df4ebbdfb0f98454650a4938bf415a3b.png");
		    		return __uri_Sun;
		    	}
		    }
		private static Uri __uri_Timer;

		    public static Uri Timer
		    {
		    	get
		    	{
		    		if (__uri_Timer == null)
		    			__uri_Timer = new Uri("resdb:///238bdd48508769eafa4860a420d7fa9283282e5e43ca8ca86d563abcf58689b0.png");
		    		return __uri_Timer;
		    	}
		    }
		private static Uri __uri_Toggle;

		    public static Uri Toggle
		    {
		    	get
		    	{
		    		if (__uri_Toggle == null)
		    			__uri_Toggle = new Uri("resdb:///729264938a7f0015aa558b1bc64b2e5f225d9ec8ef92572b7cee7b16f6be3755.png");
		    		return __uri_Toggle;
		    	}
		    }
		private static Uri __uri_Tree;

		    public static Uri Tree
		    {
		    	get
		    	{
		    		if (__uri_Tree == null)
		    			__uri_Tree = new Uri("resdb:///48b9e1445b74737b4b499594233be2267dd99a01d558c2f1c6069a16419c100b.png");
		    		return __uri_Tree;
		    	}
		    }
		private static Uri __uri_Triangle;

		    public static Uri Triangle
		    {
		    	get
		    	{
		    		if (__uri_Triangle == null)
		    			__uri_Triangle = new Uri("resdb:///431f31bd02bd95cf39b3c92c7346999899bacad967fb1c1ac230dbadb15ce65a.png");
		    		return __uri_Triangle;
		    	}
		    }
		/// <summary>
		/// Up_Arrow, Down_Arrow, Left_Arrow and Right_Arrow are spread through the alphabetical
		/// order. They are four unrelated fields with no shared lookup.
		/// </summary>
		private static Uri __uri_Up_Arrow;

		    public static Uri Up_Arrow
		    {
		    	get
		    	{
		    		if (__uri_Up_Arrow == null)
		    			__uri_Up_Arrow = new Uri("resdb:///5ac38974c50255e1bd1c53677cf85b2db46ee56eb2703dd565a75a0ea18c70d7.png");
		    		return __uri_Up_Arrow;
		    	}
		    }
		private static Uri __uri_Upload;

		    public static Uri Upload
		    {
		    	get
		    	{
		    		if (__uri_Upload == null)
		    			__uri_Upload = new Uri("resdb:///ed184b6ee52e84dc707790db4a3978e255864b79af84ac8aa4e9984ebbf5348b.png");
		    		return __uri_Upload;
		    	}
		    }
	}

	/// <summary>
	/// Pause and Play here are separate from Icons.Pause and Icons.Play. They have different fields
	/// and different resource strings, so the two classes give different Uri values for the same
	/// short name.
	/// </summary>
	public static class Indicators
	{
		private static Uri __uri_AudioPlayback;

		    public static Uri AudioPlayback
		    {
		    	get
		    	{
		    		if (__uri_AudioPlayback == null)
		    			__uri_AudioPlayback = new Uri("resdb:///ca57f49640f8c8af36591308d35a1378ee1965df208579323db7cfbf5f785e5f.png");
		    		return __uri_AudioPlayback;
		    	}
		    }
		private static Uri __uri_Live_Indicator;

		    public static Uri Live_Indicator
		    {
		    	get
		    	{
		    		if (__uri_Live_Indicator == null)
		    			__uri_Live_Indicator = new Uri("resdb:///195ca346b4ee5ccca168177b83c0d733b56c10369b200739d3ee0af6fe9dac2a.png");
		    		return __uri_Live_Indicator;
		    	}
		    }
		/// <summary>
		/// Shares its name with the Pause field in Icons without clashing, because each nested
		/// class is its own scope for private static members.
		/// </summary>
		private static Uri __uri_Pause;

		    public static Uri Pause
		    {
		    	get
		    	{
		    		if (__uri_Pause == null)
		    			__uri_Pause = new Uri("resdb:///0ba637817a0e3881ec00b1bf286233f97e13c581eb6fbecdaacecaeb8e912fee.png");
		    		return __uri_Pause;
		    	}
		    }
		/// <summary>
		/// Like Pause above, this Play entry is resolved only through Indicators.Play; reading
		/// Icons.Play does not fill it.
		/// </summary>
		private static Uri __uri_Play;

		    public static Uri Play
		    {
		    	get
		    	{
		    		if (__uri_Play == null)
		    			__uri_Play = new Uri("resdb:///70d578fbbf22c27c0793c5b3835009876974c787e5d933189fe85f9dfaecef67.png");
		    		return __uri_Play;
		    	}
		    }
		private static Uri __uri_Stop;

		    public static Uri Stop
		    {
		    	get
		    	{
		    		if (__uri_Stop == null)
		    			__uri_Stop = new Uri("resdb:///c25a68c85b3b62a2cbafe1d25636577148aff1031cdc59d6c5ab5993fa18b691.png");
		    		return __uri_Stop;
		    	}
		    }
		private static Uri __uri_TopLeftCornerTriangle;

		    public static Uri TopLeftCornerTriangle
		    {
		    	get
		    	{
		    		if (__uri_TopLeftCornerTriangle == null)
		    			__uri_TopLeftCornerTriangle = new Uri("resdb:///1e8dfe1db5c17eb222887b9b78a745d02cee5fe316a03c82eacdc91ea3f779a0.png");
		    		return __uri_TopLeftCornerTriangle;
		    	}
		    }
	}

	/// <summary>
	/// Two unrelated entries, each cached on first read exactly as in the other groups.
	/// </summary>
	public static class Misc
	{
		private static Uri __uri_SquareReticle;

		    public static Uri SquareReticle
		    {
		    	get
		    	{
		    		if (__uri_SquareReticle == null)
		    			__uri_SquareReticle = new Uri("resdb:///90001d54f25b142a2f1fb7913ff454abf0f350dd01facc27367671c9bc99d23a.png");
		    		return __uri_SquareReticle;
		    	}
		    }
		private static Uri __uri_TransparentStripe;

		    public static Uri TransparentStripe
		    {
		    	get
		    	{
		    		if (__uri_TransparentStripe == null)
		    			__uri_TransparentStripe = new Uri("resdb:///68a5a5e8386b95877df49cb560c51647bc0a42744d1023b2e40c4c0690c8340b.png");
		    		return __uri_TransparentStripe;
		    	}
		    }
	}

	/// <summary>
	/// PixelNoise and PixelNoise_Normal are unrelated at the code level. Each caches its own Uri,
	/// and reading one does not build the other.
	/// </summary>
	public static class Noise
	{
		private static Uri __uri_GrayscaleCloudHighContrast;

		    public static Uri GrayscaleCloudHighContrast
		    {
		    	get
		    	{
		    		if (__uri_GrayscaleCloudHighContrast == null)
		    			__uri_GrayscaleCloudHighContrast = new Uri("resdb:///177dbd0825850513682377c44a54fa8b8fc0c9077b746b1b37f1e007594f3fa2.png");
		    		return __uri_GrayscaleCloudHighContrast;
		    	}
		    }
		private static Uri __uri_PixelNoise;

		    public static Uri PixelNoise
		    {
		    	get
		    	{
		    		if (__uri_PixelNoise == null)
		    			__uri_PixelNoise = new Uri("resdb:///aedca4d3da09eaaa3ef2621025e3fd713019395ec4f0c0ea1d09af5146e8f787.png");
		    		return __uri_PixelNoise;
		    	}
		    }
		private static Uri __uri_PixelNoise_Normal;

		    public static Uri PixelNoise_Normal
		    {
		    	get
		    	{
		    		if (__uri_PixelNoise_Normal == null)
		    			__uri_PixelNoise_Normal = new Uri("resdb:///42e7b126b10a98f5d6e3e6b34d9414453459e77b4c40fe4ce8f6ac8f2deafd92.png");
		    		return __uri_PixelNoise_Normal;
		    	}
		    }
	}

	public static partial class Particles
	{
		/// <summary>
		/// Particles holds two properties directly, Basic and Disc. The nested classes below add
		/// one more name level, as in Particles.Effects.Flame_Atlas8x8, without changing how any
		/// entry is built or cached.
		/// </summary>
		private static Uri __uri_Basic;

		    public static Uri Basic
		    {
		    	get
		    	{
		    		if (__uri_Basic == null)
		    			__uri_Basic = new Uri("resdb:///3fd0bfad6dc8686ff65a0133244c5e33ac97865b3648da4cfcc86bf05abce3d5.png");
		    		return __uri_Basic;
		    	}
		    }
		private static Uri __uri_Disc;

		    public static Uri Disc
		    {
		    	get
		    	{
		    		if (__uri_Disc == null)
		    			__uri_Disc = new Uri("resdb:///cb7ba11c8a391d6c8b4b5c5122684888a6a719179996e88c954a49b6b031a845.png");
		    		return __uri_Disc;
		    	}
		    }

		/// <summary>
		/// One entry, reached as Particles.Basic_Shapes.LayeredCircle.
		/// </summary>
		public static class Basic_Shapes
		{
			private static Uri __uri_LayeredCircle;

			    public static Uri LayeredCircle
			    {
			    	get
			    	{
			    		if (__uri_LayeredCircle == null)
			    			__uri_LayeredCircle = new Uri("resdb:///0620cafd6db642f06ad45141f988294d1505fa36f997823f79007ea01817c3a1.png");
			    		return __uri_LayeredCircle;
			    	}
			    }
		}

		/// <summary>
		/// Returns only the resource location. Nothing here reads or interprets the image, whatever
		/// its name suggests about its contents.
		/// </summary>
		public static class Effects
		{
			private static Uri __uri_Flame_Atlas8x8;

			    public static Uri Flame_Atlas8x8
			    {
			    	get
			    	{
			    		if (__uri_Flame_Atlas8x8 == null)
			    			__uri_Flame_Atlas8x8 = new Uri("resdb:///afb75ec8c4349c9ca46abc80fb04d4de656476b63f0d60a468dbc7c4c524d753.png");
			    		return __uri_Flame_Atlas8x8;
			    	}
			    }
		}

		public static partial class Specific
		{
			/// <summary>
			/// MacroFlare and MacroFlareGradient are separate entries despite the shared stem. Each
			/// has its own field, and reading one first has no effect on the other.
			/// </summary>
			private static Uri __uri_MacroFlare;

			    public static Uri MacroFlare
			    {
			    	get
			    	{
			    		if (__uri_MacroFlare == null)
			    			__uri_MacroFlare = new Uri("resdb:///6f0d275d3702481474086a5dbbc45ce25ce9f383a29b36e11aa943ce0da33a84.png");
			    		return __uri_MacroFlare;
			    	}
			    }
			/// <summary>
			/// Built on first read from its own literal, independent of MacroFlare above.
			/// </summary>
			private static Uri __uri_MacroFlareGradient;

			    public static Uri MacroFlareGradient
			    {
			    	get
			    	{
			    		if (__uri_MacroFlareGradient == null)
			    			__uri_MacroFlareGradient = new Uri("resdb:///6b6d164082484616f844a9e323413f547b3372cc9a6785ec135ad17ec1779b4f.png");
			    		return __uri_MacroFlareGradient;
			    	}
			    }
			private static Uri __uri_Snowflake;
		}
	}
}
}
