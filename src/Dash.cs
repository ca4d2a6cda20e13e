/*
 * Gives code a set of icon image locations as static Uri properties under
 * OfficialAssets.Graphics.Icons.Dash. Each property has its own private static field, which starts
 * as null. The first read of the property builds a Uri from a constant resdb string ending in .png
 * and stores it in that field, and later reads return the stored object. The properties share no
 * state and do not call one another, so they can be read in any order. A property that is never
 * read never builds its Uri.
 */
using System;
using FenrefenEngine;

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Icons
		{
			/// <summary>
			/// Dash is declared static and not partial, so all of its members must sit in this one
			/// declaration. The enclosing OfficialAssets, Graphics and Icons classes are partial
			/// and collect nested classes from several files, as _3rd_Party also does under Icons.
			/// Because the class is static, no instance is created and no setup call is needed
			/// before any getter is read.
			/// </summary>
			public static class Dash
			{
				/// <summary>
				/// Holds the cached Uri for Armature. It is null until the first read of Armature,
				/// and since it is private to Dash, only the Armature getter assigns it.
				/// </summary>
				private static Uri __uri_Armature;

				/// <summary>
				/// This property has only a getter, so callers cannot replace the Uri. The single
				/// writer of the field is the body below.
				/// </summary>
				public static Uri Armature { 
					get {
						// The cached reference serves as the "already built" flag, so no separate
						// boolean is kept. Once the field is non-null, the literal is not parsed
						// again.
						if (__uri_Armature == null)
						{
							// The literal has the scheme resdb, an empty authority (the three
							// slashes) and one path segment with a .png extension. new Uri parses
							// it as an absolute URI and throws UriFormatException if the text is
							// malformed. A bad edit to any literal therefore shows up only when
							// that property is first read, not when the program starts.
							__uri_Armature = new Uri("resdb:///bdb4676a222fdfcdc5c2d8797fc79934a00f56020c62f50b04687cb756e36bcd.png");
						}
						// Returns the cached reference, so after the first successful read every
						// caller gets the same Uri object. Comparisons by reference and by value
						// both match.
						return __uri_Armature;
					}
				}

				/// <summary>
				/// Camera and each icon below repeat the Armature pattern: one private field paired
				/// with one getter. Adding an icon means adding both, with a new name in each. If a
				/// getter checked or assigned another icon's field, two properties would share one
				/// cache, and both would return whichever Uri was stored first.
				/// </summary>
				private static Uri __uri_Camera;

				public static Uri Camera { 
					get {
						if (__uri_Camera == null)
						{
							// Only the hexadecimal path segment differs between icons. The scheme,
							// the empty authority and the .png extension are the same in every
							// literal in Dash.
							__uri_Camera = new Uri("resdb:///102097c55e2055274ad55df6f2177645c77af7c9338b04b29db2f602965600fa.png");
						}
						return __uri_Camera;
					}
				}

				private static Uri __uri_Checkmark;

				public static Uri Checkmark { 
					get {
						if (__uri_Checkmark == null)
						{
							// If the Uri constructor throws here, the assignment never happens and
							// the field stays null. The exception reaches the caller of Checkmark,
							// and the next read attempts the construction again.
							__uri_Checkmark = new Uri("resdb:///50988ecba26eaa669a3cc957088c71dd7d3e2b35074e02a5f23cbd42d4a607f0.png");
						}
						return __uri_Checkmark;
					}
				}

				private static Uri __uri_CloseWorld;

				public static Uri CloseWorld { 
					get {
						if (__uri_CloseWorld == null)
						{
							__uri_CloseWorld = new Uri("resdb:///21381de6f99a08e30d4f186ef40b57f79c3a59e51d58ed8b764221f4dc33ad22.png");
						}
						return __uri_CloseWorld;
					}
				}

				private static Uri __uri_CloudHome;

				public static Uri CloudHome { 
					get {
						if (__uri_CloudHome == null)
						{
							__uri_CloudHome = new Uri("resdb:///0d753e8efa0b7e3716ae64bc6f2f99004b3beb21dabfedf6d4069d8a393a043e.png");
						}
						return __uri_CloudHome;
					}
				}

				private static Uri __uri_Contacts;

				public static Uri Contacts { 
					get {
						if (__uri_Contacts == null)
						{
							__uri_Contacts = new Uri("resdb:///a8048967b38b53e076ec79810cdbcd442c0142f32b3d0a12299d463eb7fcec05.png");
						}
						return __uri_Contacts;
					}
				}

				private static Uri __uri_ContentHub;

				public static Uri ContentHub { 
					get {
						if (__uri_ContentHub == null)
						{
							__uri_ContentHub = new Uri("resdb:///72bb6a8674f7ab9a8fb545c4da35ac07fe4ce55573a2a05b99bfadab901ff516.png");
						}
						return __uri_ContentHub;
					}
				}

				private static Uri __uri_ExitApp;

				public static Uri ExitApp { 
					get {
						if (__uri_ExitApp == null)
						{
							__uri_ExitApp = new Uri("resdb:///812a8539b20eeb413fb75341d87083c0b655afe3d1329b7d0289f9523e60c842.png");
						}
						return __uri_ExitApp;
					}
				}

				private static Uri __uri_Folder;

				public static Uri Folder { 
					get {
						if (__uri_Folder == null)
						{
							__uri_Folder = new Uri("resdb:///487fba0e6fefee5c8eba82467971db8e5a86f7e760b7de51ee590d0bba8e7e0b.png");
						}
						return __uri_Folder;
					}
				}

				/// <summary>
				/// FreeformDashOff and FreeformDashOn have separate fields and literals. Reading
				/// one never builds or changes the other.
				/// </summary>
				private static Uri __uri_FreeformDashOff;

				public static Uri FreeformDashOff { 
					get {
						if (__uri_FreeformDashOff == null)
						{
							__uri_FreeformDashOff = new Uri("resdb:///2e7c67baebab7efc8620721b3ba83037817a3386c2509be74a7d61c5ed60d90b.png");
						}
						return __uri_FreeformDashOff;
					}
				}

				private static Uri __uri_FreeformDashOn;

				public static Uri FreeformDashOn { 
					get {
						if (__uri_FreeformDashOn == null)
						{
							__uri_FreeformDashOn = new Uri("resdb:///c9638d38b6859ba6c50e8049beef7042ed7660e85f814fb34e9173ec832423ec.png");
						}
						return __uri_FreeformDashOn;
					}
				}

				private static Uri __uri_Friends;

				public static Uri Friends { 
					get {
						if (__uri_Friends == null)
						{
							__uri_Friends = new Uri("resdb:///6131159ec7de8e5a130d0c4a0f5416d37a14a5b91fdd4c1bab93d854b554d153.png");
						}
						return __uri_Friends;
					}
				}

				private static Uri __uri_HamburgerMenu;

				public static Uri HamburgerMenu { 
					get {
						if (__uri_HamburgerMenu == null)
						{
							// The cached value is a Uri, not the image itself. Loading the
							// resource the URI names is left to whatever code receives it.
							__uri_HamburgerMenu = new Uri("resdb:///4664bc88eb10787e20ae2d12cc7b88935503019e4ef22d18b889dbe9e990f9bf.png");
						}
						return __uri_HamburgerMenu;
					}
				}

				private static Uri __uri_Inventory;

				public static Uri Inventory { 
					get {
						if (__uri_Inventory == null)
						{
							__uri_Inventory = new Uri("resdb:///0590b8240d3c5b5e3754afad997bc719e6314e7b0129d263f5cf36b19749c3ef.png");
						}
						return __uri_Inventory;
					}
				}

				private static Uri __uri_LeaveWorld;

				public static Uri LeaveWorld { 
					get {
						if (__uri_LeaveWorld == null)
						{
							__uri_LeaveWorld = new Uri("resdb:///49a4b2f45fe621e2d17d795f78dbca0e936cf03fb7f0c27e4e7f5ffe22dfd2a4.png");
						}
						return __uri_LeaveWorld;
					}
				}

				private static Uri __uri_Login;

				public static Uri Login { 
					get {
						if (__uri_Login == null)
						{
							__uri_Login = new Uri("resdb:///a8182ed1c8b22f00c7ccba0d5dbe3498397d6a665ba328e445adec44ed7b1afb.png");
						}
						return __uri_Login;
					}
				}

				private static Uri __uri_Logout;

				public static Uri Logout { 
					get {
						if (__uri_Logout == null)
						{
							__uri_Logout = new Uri("resdb:///daaf517a2d93c3640af7e66d763485b82da5cc3be093ee2b5b9c3cc18d7bc1fe.png");
						}
						return __uri_Logout;
					}
				}

				private static Uri __uri_MagnifyingGlass;

				public static Uri MagnifyingGlass { 
					get {
						if (__uri_MagnifyingGlass == null)
						{
							__uri_MagnifyingGlass = new Uri("resdb:///5a14f966d877e9105593fba29c676f311e63d503470705a081741cfe4fd69e6e.png");
						}
						return __uri_MagnifyingGlass;
					}
				}

				private static Uri __uri_Migration;

				public static Uri Migration { 
					get {
						if (__uri_Migration == null)
						{
							__uri_Migration = new Uri("resdb:///de8bae99f2fd097e4ec01b40584b6d75f7af050b4a3a982dbbd1dd65779b60d1.png");
						}
						return __uri_Migration;
					}
				}

				private static Uri __uri_Monitor;

				public static Uri Monitor { 
					get {
						if (__uri_Monitor == null)
						{
							__uri_Monitor = new Uri("resdb:///92bc0e54c91859fc54c2f8c7ab481500627b009539e7d17f1e878549c78db1cb.png");
						}
						return __uri_Monitor;
					}
				}

				private static Uri __uri_MyWorlds;

				public static Uri MyWorlds { 
					get {
						if (__uri_MyWorlds == null)
						{
							__uri_MyWorlds = new Uri("resdb:///fc1e8d8fa900b5af5916d56a09ed86db67eaf5efc8b7db3fdf264ccdcfcaa96a.png");
						}
						return __uri_MyWorlds;
					}
				}

				/// <summary>
				/// NameplatesAll, NameplatesHide and NameplatesNonContacts each hold a complete
				/// literal of their own. None is derived from another, so changing one location
				/// leaves the other two untouched.
				/// </summary>
				private static Uri __uri_NameplatesAll;

				public static Uri NameplatesAll { 
					get {
						if (__uri_NameplatesAll == null)
						{
							__uri_NameplatesAll = new Uri("resdb:///a19e273ec79fde18cc62a40b747f7dea0b3af4ec8ccbc675019daa257b468ead.png");
						}
						return __uri_NameplatesAll;
					}
				}

				private static Uri __uri_NameplatesHide;

				public static Uri NameplatesHide { 
					get {
						if (__uri_NameplatesHide == null)
						{
							__uri_NameplatesHide = new Uri("resdb:///dc795e8ead71b1fd65a3fce1540310f709d86038e0bf3ac9d26762f527763334.png");
						}
						return __uri_NameplatesHide;
					}
				}

				private static Uri __uri_NameplatesNonContacts;

				public static Uri NameplatesNonContacts { 
					get {
						if (__uri_NameplatesNonContacts == null)
						{
							__uri_NameplatesNonContacts = new Uri("resdb:///3cdca2b50640d769688127668c628e4c733ecde0fb6a17f0ebd8b722415f1377.png");
						}
						return __uri_NameplatesNonContacts;
					}
				}

				private static Uri __uri_NavigationHub;

				public static Uri NavigationHub { 
					get {
						if (__uri_NavigationHub == null)
						{
							__uri_NavigationHub = new Uri("resdb:///8b725c85dbaf4c388baa639a4f271f7c5e6cd75c2068e800f7506094f2ffa667.png");
						}
						return __uri_NavigationHub;
					}
				}

				private static Uri __uri_NewWorld;

				public static Uri NewWorld { 
					get {
						if (__uri_NewWorld == null)
						{
							__uri_NewWorld = new Uri("resdb:///8f377a1e2992d581540c09e7f9180a30a8d048603296ff66c58da68b323330f6.png");
						}
						return __uri_NewWorld;
					}
				}

				private static Uri __uri_OverwriteWorld;

				public static Uri OverwriteWorld { 
					get {
						if (__uri_OverwriteWorld == null)
						{
							__uri_OverwriteWorld = new Uri("resdb:///a7493ac8bb1cd89ff8bde659a7dffc83efa9b15571160f4ca2b1243c445b36a6.png");
						}
						return __uri_OverwriteWorld;
					}
				}

				private static Uri __uri_Profile;

				public static Uri Profile { 
					get {
						if (__uri_Profile == null)
						{
							__uri_Profile = new Uri("resdb:///d680330c39b01d66e9baf696b8203eb74d96a434d7598eaff9c3d4dccf8b7bbf.png");
						}
						return __uri_Profile;
					}
				}

				/// <summary>
				/// SaveWorld, SaveWorldAs and SaveWorldCopy are three independent properties. Their
				/// similar names do not link their fields, so each builds its Uri on its own first
				/// read.
				/// </summary>
				private static Uri __uri_SaveWorld;

				public static Uri SaveWorld { 
					get {
						if (__uri_SaveWorld == null)
						{
							__uri_SaveWorld = new Uri("resdb:///6080f2e6e21daa6e1a78d5dd9dc65aaf5552a0b962b5aebd26725c986cebd724.png");
						}
						return __uri_SaveWorld;
					}
				}

				private static Uri __uri_SaveWorldAs;

				public static Uri SaveWorldAs { 
					get {
						if (__uri_SaveWorldAs == null)
						{
							__uri_SaveWorldAs = new Uri("resdb:///3ce78d0558b66214976e90abc4d43e67f70ca00a2ebe91a36d0b77f6a0b9b6ab.png");
						}
						return __uri_SaveWorldAs;
					}
				}

				private static Uri __uri_SaveWorldCopy;

				public static Uri SaveWorldCopy { 
					get {
						if (__uri_SaveWorldCopy == null)
						{
							__uri_SaveWorldCopy = new Uri("resdb:///60a95d91a3b0be09b75e647691b37a52ea3a9483df6745efa65d0d86598074f5.png");
						}
						return __uri_SaveWorldCopy;
					}
				}

				private static Uri __uri_SessionHost;

				public static Uri SessionHost { 
					get {
						if (__uri_SessionHost == null)
						{
							__uri_SessionHost = new Uri("resdb:///3cce2db5115a3f331bfd3dcad84d0cc6ebe596a96269ec1f71103cfbd5e35b46.png");
						}
						return __uri_SessionHost;
					}
				}

				private static Uri __uri_SessionMenu;

				public static Uri SessionMenu { 
					get {
						if (__uri_SessionMenu == null)
						{
							__uri_SessionMenu = new Uri("resdb:///f12fd359e80d5a7ee2e33fc6cd10048dfbd60d188333f061d47f10f5c99706af.png");
						}
						return __uri_SessionMenu;
					}
				}

				private static Uri __uri_SessionSettings;

				public static Uri SessionSettings { 
					get {
						if (__uri_SessionSettings == null)
						{
							__uri_SessionSettings = new Uri("resdb:///1087cd8ecbca40a2b0c4c3e18f41728da5e3991120fcc3f0d74081e440c12a62.png");
						}
						return __uri_SessionSettings;
					}
				}

				private static Uri __uri_Settings;

				/// <summary>
				/// Settings and SessionSettings are distinct members. Giving two members of Dash
				/// the same name would fail to compile rather than make them share a cache.
				/// </summary>
				public static Uri Settings { 
					get {
						if (__uri_Settings == null)
						{
							__uri_Settings = new Uri("resdb:///252c5b8e2900e53f27145ff27ed6376d5d3c804afa58c053608abe35bf150e0c.png");
						}
						return __uri_Settings;
					}
				}

				private static Uri __uri_Tools;

				public static Uri Tools { 
					get {
						if (__uri_Tools == null)
						{
							__uri_Tools = new Uri("resdb:///0ca0546e15583f9fba4908c3c59fcfbaa593c7a3b187f10e3bb07aa91f02546d.png");
						}
						return __uri_Tools;
					}
				}

				private static Uri __uri_Tophat;

				public static Uri Tophat { 
					get {
						if (__uri_Tophat == null)
						{
							__uri_Tophat = new Uri("resdb:///f987c7583b95fc165bb8f0fd9d1048c8634c03b685dd9dd0a830af82296fe3c4.png");
						}
						return __uri_Tophat;
					}
				}

				private static Uri __uri_VivePuck;

				public static Uri VivePuck { 
					get {
						if (__uri_VivePuck == null)
						{
							__uri_VivePuck = new Uri("resdb:///fb02949dee80da1fd8e3ec47b95441c53e1ef40f1ed927b3e84df7e6b075774c.png");
						}
						return __uri_VivePuck;
					}
				}

				private static Uri __uri_WorldBrowser;

				public static Uri WorldBrowser { 
					get {
						if (__uri_WorldBrowser == null)
						{
							__uri_WorldBrowser = new Uri("resdb:///804eef8fe6d9258cf5c7f3cd534a5e3bf88b10b73ae42c21ed010faf2a442bb6.png");
						}
						return __uri_WorldBrowser;
					}
				}

				private static Uri __uri_Worlds;

				public static Uri Worlds { 
					get {
						if (__uri_Worlds == null)
						{
							__uri_Worlds = new Uri("resdb:///cc080ecd080b64320901bfc9780d4e28bc48a562961fe83569c96bd15fda9d09.png");
						}
						return __uri_Worlds;
					}
				}

				/// <summary>
				/// WorldUploader is the last entry. Since no field has an initializer and no getter
				/// depends on another, a new icon can go anywhere in the class without changing the
				/// results of existing properties.
				/// </summary>
				private static Uri __uri_WorldUploader;

				public static Uri WorldUploader { 
					get {
						if (__uri_WorldUploader == null)
						{
							__uri_WorldUploader = new Uri("resdb:///99d9687fd691f3ed4e766ff46917169ea51a4022e7c1c5e256b02e6c878d4ec3.png");
						}
						return __uri_WorldUploader;
					}
				}

			}
		}
	}
}
