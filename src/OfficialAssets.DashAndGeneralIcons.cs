using System;
using FenrefenEngine;

/// <summary>
/// Static URI accessors for official assets
/// </summary>
public static partial class OfficialAssets
{
	/// <summary>
	/// Static URI accessors for assets in the "Graphics" official assets directory
	/// </summary>
	public static partial class Graphics
	{
		/// <summary>
		/// Static URI accessors for assets in the "Icons" official assets directory
		/// </summary>
		public static partial class Icons
		{
			/// <summary>
			/// Static URI accessors for assets in the "Dash" official assets directory
			/// </summary>
			public static partial class Dash
			{
				/// <summary>
				/// Will return the official asset URL for "ContentHub"
				/// </summary>
				public static Uri ContentHub
				{
					// Every getter below follows the same rule: build the Uri on first read, store
					// it, and hand back that same instance on every later read. Uri is immutable,
					// so callers may share it freely.
					get
					{
						// If the Uri constructor throws a UriFormatException, the field stays null
						// and the next read tries again with the same string.
						if (__uri_ContentHub is null)
						{
							__uri_ContentHub = new Uri("resdb:///acbe3feb62cd6f3ba650cee34c6a103d791d31c8e0146b514ea5ecf0816a3cfe.png");
						}
						return __uri_ContentHub;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "ExitApp"
				/// </summary>
				public static Uri ExitApp
				{
					get
					{
						if (__uri_ExitApp is null)
						{
							__uri_ExitApp = new Uri("resdb:///76242b804f96ab5ad4c695e77e298eec65858a108aaae1dcd3809deff9fcfbe5.png");
						}
						return __uri_ExitApp;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Folder"
				/// </summary>
				public static Uri Folder
				{
					get
					{
						if (__uri_Folder is null)
						{
							__uri_Folder = new Uri("resdb:///e48ed006073894e648c00122bc31790b2787b82681148a4de27533249bea84df.png");
						}
						return __uri_Folder;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "FreeformDashOff"
				/// </summary>
				public static Uri FreeformDashOff
				{
					get
					{
						if (__uri_FreeformDashOff is null)
						{
							__uri_FreeformDashOff = new Uri("resdb:///dd2a35728c31425be031963b77d29a9a17ecd016e1c87ac9ad8d4b4e16d8878e.png");
						}
						return __uri_FreeformDashOff;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "FreeformDashOn"
				/// </summary>
				public static Uri FreeformDashOn
				{
					get
					{
						if (__uri_FreeformDashOn is null)
						{
							__uri_FreeformDashOn = new Uri("resdb:///191f5943654b3aa442f1b25c44873ace89fcd47231a7f8e76b7765a77b0505a8.png");
						}
						return __uri_FreeformDashOn;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Friends"
				/// </summary>
				public static Uri Friends
				{
					get
					{
						if (__uri_Friends is null)
						{
							__uri_Friends = new Uri("resdb:///b85b37328912a738b840be86610de52e8be714feb50ccba97beaee8b82852c23.png");
						}
						return __uri_Friends;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "HamburgerMenu"
				/// </summary>
				public static Uri HamburgerMenu
				{
					get
					{
						if (__uri_HamburgerMenu is null)
						{
							__uri_HamburgerMenu = new Uri("resdb:///9526965439d26d5c37adf9f16b2b926d69183cdc0c57f82570eece96400494f9.png");
						}
						return __uri_HamburgerMenu;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Inventory"
				/// </summary>
				public static Uri Inventory
				{
					get
					{
						if (__uri_Inventory is null)
						{
							__uri_Inventory = new Uri("resdb:///7f021c6d027c5fefd3c04ab7e1da938737040de7353204d1de8dc8a55d212a4f.png");
						}
						return __uri_Inventory;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "LeaveWorld"
				/// </summary>
				public static Uri LeaveWorld
				{
					get
					{
						if (__uri_LeaveWorld is null)
						{
							__uri_LeaveWorld = new Uri("resdb:///595d6ba86f985e196727baa0d6dd9f7fd007f81fa5c089ba405406285739f5df.png");
						}
						return __uri_LeaveWorld;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Login"
				/// </summary>
				public static Uri Login
				{
					get
					{
						if (__uri_Login is null)
						{
							__uri_Login = new Uri("resdb:///607760ea7657627a8502f042358bedd605375a691ce97975581f5662328e3d4e.png");
						}
						return __uri_Login;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Logout"
				/// </summary>
				public static Uri Logout
				{
					get
					{
						if (__uri_Logout is null)
						{
							__uri_Logout = new Uri("resdb:///4ad3539f7c3421c273d5b0f9c519e50d0ed603384d8c9ad030b5225e0c9d95bc.png");
						}
						return __uri_Logout;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "MagnifyingGlass"
				/// </summary>
				public static Uri MagnifyingGlass
				{
					get
					{
						if (__uri_MagnifyingGlass is null)
						{
							__uri_MagnifyingGlass = new Uri("resdb:///7dc7fcf9e93cc0c3339404ef9dc4b6ac6b9baae5dc4f95f86141c8cf9e0112ec.png");
						}
						return __uri_MagnifyingGlass;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Migration"
				/// </summary>
				public static Uri Migration
				{
					get
					{
						if (__uri_Migration is null)
						{
							__uri_Migration = new Uri("resdb:///28a09c5420365502741bd5920b860877a2689d76a5abfc7e27c735727ca79c36.png");
						}
						return __uri_Migration;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Monitor"
				/// </summary>
				public static Uri Monitor
				{
					get
					{
						if (__uri_Monitor is null)
						{
							__uri_Monitor = new Uri("resdb:///770fe150fa7dea64f62580aad4bb44ceaee58d09c8272f7c1de38f03f49e7184.png");
						}
						return __uri_Monitor;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "MyWorlds"
				/// </summary>
				public static Uri MyWorlds
				{
					get
					{
						if (__uri_MyWorlds is null)
						{
							__uri_MyWorlds = new Uri("resdb:///a775330d7b1d26c4dbb5172bcb83e82075d8b9fe7baabb37bdef2621b730b263.png");
						}
						return __uri_MyWorlds;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "NameplatesAll"
				/// </summary>
				public static Uri NameplatesAll
				{
					get
					{
						if (__uri_NameplatesAll is null)
						{
							__uri_NameplatesAll = new Uri("resdb:///923861ba38511ec2be39a2e180833d841c6b48f3bd045e6cdbe7e1c82c53131d.png");
						}
						return __uri_NameplatesAll;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "NameplatesHide"
				/// </summary>
				public static Uri NameplatesHide
				{
					get
					{
						if (__uri_NameplatesHide is null)
						{
							__uri_NameplatesHide = new Uri("resdb:///a42dbcd2aa1691a6dcf2478842caa8474a41421f95019bdcf379164641d37566.png");
						}
						return __uri_NameplatesHide;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "NameplatesNonContacts"
				/// </summary>
				public static Uri NameplatesNonContacts
				{
					get
					{
						if (__uri_NameplatesNonContacts is null)
						{
							__uri_NameplatesNonContacts = new Uri("resdb:///da8f38b79459081f12dc2a6465da1f3ae6fbfe59af3e798b7840d084a86c0b44.png");
						}
						return __uri_NameplatesNonContacts;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "NavigationHub"
				/// </summary>
				public static Uri NavigationHub
				{
					get
					{
						if (__uri_NavigationHub is null)
						{
							__uri_NavigationHub = new Uri("resdb:///9532105e915a0a34d313c207e61814ffa79f736c272bad92594ba29bf5d3498c.png");
						}
						return __uri_NavigationHub;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "NewWorld"
				/// </summary>
				public static Uri NewWorld
				{
					get
					{
						if (__uri_NewWorld is null)
						{
							__uri_NewWorld = new Uri("resdb:///1056acc84ccda546f2e4a9f60557c327a2b96ec33c55f09f433780fa6fe9facf.png");
						}
						return __uri_NewWorld;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "OverwriteWorld"
				/// </summary>
				public static Uri OverwriteWorld
				{
					get
					{
						if (__uri_OverwriteWorld is null)
						{
							__uri_OverwriteWorld = new Uri("resdb:///8d55f0dbe3b59fd299ba66117cc4660c57b0d2e4b7cce143ffd32fc5644ef004.png");
						}
						return __uri_OverwriteWorld;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Profile"
				/// </summary>
				public static Uri Profile
				{
					get
					{
						if (__uri_Profile is null)
						{
							__uri_Profile = new Uri("resdb:///941dd24f516bb7ba1343c34541679421a64ca7115e886c762d0f138cbffc0a9b.png");
						}
						return __uri_Profile;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "SaveWorld"
				/// </summary>
				public static Uri SaveWorld
				{
					get
					{
						if (__uri_SaveWorld is null)
						{
							__uri_SaveWorld = new Uri("resdb:///2fd2a2670d9fb503b27b5755fd6eaf7cdb113846f23e1401aa505b62e09ac5ba.png");
						}
						return __uri_SaveWorld;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "SaveWorldAs"
				/// </summary>
				public static Uri SaveWorldAs
				{
					get
					{
						if (__uri_SaveWorldAs is null)
						{
							__uri_SaveWorldAs = new Uri("resdb:///e2dcf58d4891499a319523344f730256e5dc4c7c71cf972364daa648a36d84ef.png");
						}
						return __uri_SaveWorldAs;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "SaveWorldCopy"
				/// </summary>
				public static Uri SaveWorldCopy
				{
					get
					{
						if (__uri_SaveWorldCopy is null)
						{
							__uri_SaveWorldCopy = new Uri("resdb:///d17a00a533a7dd5283e944cec8fc04da625525ee4808b0a2dcf9bfd237d76615.png");
						}
						return __uri_SaveWorldCopy;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "SessionHost"
				/// </summary>
				public static Uri SessionHost
				{
					get
					{
						if (__uri_SessionHost is null)
						{
							__uri_SessionHost = new Uri("resdb:///cef8313f2418512a52c718a505c8882684dfa6556bdf2af1da655d3e6a0f878e.png");
						}
						return __uri_SessionHost;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "SessionMenu"
				/// </summary>
				public static Uri SessionMenu
				{
					get
					{
						if (__uri_SessionMenu is null)
						{
							__uri_SessionMenu = new Uri("resdb:///18b5c21760bcc91267994f75744b8e7acf3d78afb861dadf0643bcbafe3af9b8.png");
						}
						return __uri_SessionMenu;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "SessionSettings"
				/// </summary>
				public static Uri SessionSettings
				{
					get
					{
						if (__uri_SessionSettings is null)
						{
							__uri_SessionSettings = new Uri("resdb:///96916ca826b972d22ad4f20cbd5750568ed15ccd9369a15493914ce8060ce725.png");
						}
						return __uri_SessionSettings;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Settings"
				/// </summary>
				public static Uri Settings
				{
					get
					{
						if (__uri_Settings is null)
						{
							__uri_Settings = new Uri("resdb:///69c7df5a9a448af6d085281c324edec9476dad3f8b383639ff4329e973bd5ea1.png");
						}
						return __uri_Settings;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Tools"
				/// </summary>
				public static Uri Tools
				{
					get
					{
						if (__uri_Tools is null)
						{
							__uri_Tools = new Uri("resdb:///2566bc1d4016037d90367c1ab113c8f1501689980cf3d2536fdc8ccfb23ad5d0.png");
						}
						return __uri_Tools;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Tophat"
				/// </summary>
				public static Uri Tophat
				{
					get
					{
						if (__uri_Tophat is null)
						{
							__uri_Tophat = new Uri("resdb:///af819216b6bdd5f460501b7f91df4c15ca4978c7eefdb9e7bc9adbd0c7ed936d.png");
						}
						return __uri_Tophat;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "VivePuck"
				/// </summary>
				public static Uri VivePuck
				{
					get
					{
						if (__uri_VivePuck is null)
						{
							__uri_VivePuck = new Uri("resdb:///b1efd106273443c434fa89bfbe3327053466b167eccfde9e95214113c8158cfd.png");
						}
						return __uri_VivePuck;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "WorldBrowser"
				/// </summary>
				public static Uri WorldBrowser
				{
					get
					{
						if (__uri_WorldBrowser is null)
						{
							__uri_WorldBrowser = new Uri("resdb:///f84b373289d8ea0fd485f575185eed3a4a8964db5ecfc71024558568978031ab.png");
						}
						return __uri_WorldBrowser;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Worlds"
				/// </summary>
				public static Uri Worlds
				{
					get
					{
						if (__uri_Worlds is null)
						{
							__uri_Worlds = new Uri("resdb:///7791cf64df696b57fa641438e379303c6dffe27a3d0a04adc0b83d6ca0340e66.png");
						}
						return __uri_Worlds;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "WorldUploader"
				/// </summary>
				public static Uri WorldUploader
				{
					get
					{
						if (__uri_WorldUploader is null)
						{
							__uri_WorldUploader = new Uri("resdb:///ec548b691e76a44a627f7ebb0f4d0958b4e37cbb03c333080e80c307127fe328.png");
						}
						return __uri_WorldUploader;
					}
				}
				private static Uri __uri_ContentHub = null!;
				private static Uri __uri_ExitApp = null!;
				private static Uri __uri_Folder = null!;
				private static Uri __uri_FreeformDashOff = null!;
				private static Uri __uri_FreeformDashOn = null!;
				private static Uri __uri_Friends = null!;
				private static Uri __uri_HamburgerMenu = null!;
				private static Uri __uri_Inventory = null!;
				private static Uri __uri_LeaveWorld = null!;
				private static Uri __uri_Login = null!;
				private static Uri __uri_Logout = null!;
				private static Uri __uri_MagnifyingGlass = null!;
				private static Uri __uri_Migration = null!;
				private static Uri __uri_Monitor = null!;
				private static Uri __uri_MyWorlds = null!;
				private static Uri __uri_NameplatesAll = null!;
				private static Uri __uri_NameplatesHide = null!;
				private static Uri __uri_NameplatesNonContacts = null!;
				private static Uri __uri_NavigationHub = null!;
				private static Uri __uri_NewWorld = null!;
				private static Uri __uri_OverwriteWorld = null!;
				private static Uri __uri_Profile = null!;
				private static Uri __uri_SaveWorld = null!;
				private static Uri __uri_SaveWorldAs = null!;
				private static Uri __uri_SaveWorldCopy = null!;
				private static Uri __uri_SessionHost = null!;
				private static Uri __uri_SessionMenu = null!;
				private static Uri __uri_SessionSettings = null!;
				private static Uri __uri_Settings = null!;
				private static Uri __uri_Tools = null!;
				private static Uri __uri_Tophat = null!;
				private static Uri __uri_VivePuck = null!;
				private static Uri __uri_WorldBrowser = null!;
				private static Uri __uri_WorldUploader = null!;
				private static Uri __uri_Worlds = null!;
			}
			/// <summary>
			/// Static URI accessors for assets in the "General" official assets directory
			/// </summary>
			public static partial class General
			{
				/// <summary>
				/// Each field starts null; null! only quiets the nullable-reference warning. The
				/// matching getter fills the field on first read, so nothing is allocated for icons
				/// that are never asked for.
				/// </summary>
				private static Uri __uri_AudioPlayback = null!;
				private static Uri __uri_BoxClosed = null!;
				private static Uri __uri_BoxCross = null!;
				private static Uri __uri_BoxIn = null!;
				private static Uri __uri_BoxOut = null!;
				private static Uri __uri_BroadcastAudio = null!;
				private static Uri __uri_Cancel = null!;
				private static Uri __uri_CancelCircle = null!;
				private static Uri __uri_Chainlink = null!;
				private static Uri __uri_Closed_Book = null!;
				private static Uri __uri_ClosedBook = null!;
				private static Uri __uri_CreateAccount = null!;
				private static Uri __uri_Desktop = null!;
				private static Uri __uri_Duplicate = null!;
				private static Uri __uri_EditText = null!;
				private static Uri __uri_Eject = null!;
				private static Uri __uri_EnterAvatarAnchor = null!;
				private static Uri __uri_ExclamationPoint = null!;
				private static Uri __uri_ExitAvatarAnchor = null!;
				private static Uri __uri_ExportScreenshot = null!;
				private static Uri __uri_EyeDropper = null!;
				private static Uri __uri_FastForward = null!;
				private static Uri __uri_Fist = null!;
				private static Uri __uri_GreenPlus = null!;
				private static Uri __uri_HandDropping = null!;
				private static Uri __uri_HandInteract = null!;
				private static Uri __uri_Home = null!;
				private static Uri __uri_LightBluePlus = null!;
				private static Uri __uri_Loop = null!;
				private static Uri __uri_Minimize = null!;
				private static Uri __uri_Mirror = null!;
				private static Uri __uri_MuteAudio = null!;
				private static Uri __uri_NewCustom = null!;
				private static Uri __uri_Pause = null!;
				private static Uri __uri_Play = null!;
				private static Uri __uri_PlayThrough = null!;
				private static Uri __uri_QuestionMark = null!;
				private static Uri __uri_Redo = null!;
				private static Uri __uri_ResetScale = null!;
				private static Uri __uri_Save = null!;
				private static Uri __uri_SaveScreenshot = null!;
				private static Uri __uri_Seated = null!;
				private static Uri __uri_Send = null!;
				private static Uri __uri_Sparks = null!;
				private static Uri __uri_SpatializedAudio = null!;
				private static Uri __uri_StandardTools = null!;
				private static Uri __uri_Stop = null!;
				private static Uri __uri_Streaming = null!;
				private static Uri __uri_Teleporter = null!;
				private static Uri __uri_Undo = null!;
				private static Uri __uri_Unseated = null!;
				private static Uri __uri_VR_Headset = null!;
				/// <summary>
				/// Will return the official asset URL for "AudioPlayback"
				/// </summary>
				public static Uri AudioPlayback
				{
					// Same rule as in Dash: build once on first read, then return the cached
					// instance.
					get
					{
						if (__uri_AudioPlayback is null)
						{
							__uri_AudioPlayback = new Uri("resdb:///ac78cc2b1b50063d1b85eaa7ab70cc05ccf42dccc64f9ee28d5f4ceb2221baeb.png");
						}
						return __uri_AudioPlayback;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "BoxClosed"
				/// </summary>
				public static Uri BoxClosed
				{
					get
					{
						if (__uri_BoxClosed is null)
						{
							__uri_BoxClosed = new Uri("resdb:///fc8f9e433ef1a84af05bcb1e58391af5f7fe0326c8990a3edd6dec1b854cb379.png");
						}
						return __uri_BoxClosed;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "BoxCross"
				/// </summary>
				public static Uri BoxCross
				{
					get
					{
						if (__uri_BoxCross is null)
						{
							__uri_BoxCross = new Uri("resdb:///45f4da5219852acefc01fc0ccadf0e2bbcb8e8cd26242de5f42783a6727fa6bd.png");
						}
						return __uri_BoxCross;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "BoxIn"
				/// </summary>
				public static Uri BoxIn
				{
					get
					{
						if (__uri_BoxIn is null)
						{
							__uri_BoxIn = new Uri("resdb:///c1636c3accec1e8d53e931b44fa5b9429f8ccb79f299f6d14cdeac105737d2c9.png");
						}
						return __uri_BoxIn;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "BoxOut"
				/// </summary>
				public static Uri BoxOut
				{
					get
					{
						if (__uri_BoxOut is null)
						{
							__uri_BoxOut = new Uri("resdb:///1eb7bb68ac60ef7404a1289e8602fa4cb2636d84ecf7850897688c735fdf7240.png");
						}
						return __uri_BoxOut;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "BroadcastAudio"
				/// </summary>
				public static Uri BroadcastAudio
				{
					get
					{
						if (__uri_BroadcastAudio is null)
						{
							__uri_BroadcastAudio = new Uri("resdb:///239ca034c56d9ea394db3ef90fa9aeffa146a7a9b2c58a4be592f232bd696ff4.png");
						}
						return __uri_BroadcastAudio;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Cancel"
				/// </summary>
				public static Uri Cancel
				{
					get
					{
						if (__uri_Cancel is null)
						{
							__uri_Cancel = new Uri("resdb:///1f4e90f99d5bea0640c7e223549f9985a658c84e32dacca233b779d5a41cae49.png");
						}
						return __uri_Cancel;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "CancelCircle"
				/// </summary>
				public static Uri CancelCircle
				{
					get
					{
						if (__uri_CancelCircle is null)
						{
							__uri_CancelCircle = new Uri("resdb:///efeb8e2d6913cfd273647fa851b16ebac5846fa61acd84124cc5be35f8f00e10.png");
						}
						return __uri_CancelCircle;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Chainlink"
				/// </summary>
				public static Uri Chainlink
				{
					get
					{
						if (__uri_Chainlink is null)
						{
							__uri_Chainlink = new Uri("resdb:///90e588fae9339ec3f81e4710ac1bc081360116a680afcd026ee0f0038804fee8.png");
						}
						return __uri_Chainlink;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Closed Book"
				/// </summary>
				public static Uri Closed_Book
				{
					// C# identifiers cannot hold a space, so the asset named "Closed Book" is
					// exposed as Closed_Book. It points at a different file from ClosedBook below,
					// so the two are not interchangeable.
					get
					{
						if (__uri_Closed_Book is null)
						{
							__uri_Closed_Book = new Uri("resdb:///bb869e9430e5b643912cf94856e53b65d1091e0417ae7b6037acaefab50d1af4.png");
						}
						return __uri_Closed_Book;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "ClosedBook"
				/// </summary>
				public static Uri ClosedBook
				{
					// Separate asset from Closed_Book above, with its own resource string.
					get
					{
						if (__uri_ClosedBook is null)
						{
							__uri_ClosedBook = new Uri("resdb:///fa184e6abfe7fbd78e6d9a56cdd3a2b17e9833715c363b1e5d3e05a2f6ac874a.png");
						}
						return __uri_ClosedBook;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "CreateAccount"
				/// </summary>
				public static Uri CreateAccount
				{
					get
					{
						if (__uri_CreateAccount is null)
						{
							__uri_CreateAccount = new Uri("resdb:///61f45daffb340f4c99b8756092be378e182d2320f59bf81bb2b930cfb8697bd0.png");
						}
						return __uri_CreateAccount;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Desktop"
				/// </summary>
				public static Uri Desktop
				{
					get
					{
						if (__uri_Desktop is null)
						{
							__uri_Desktop = new Uri("resdb:///7ab3f9d23455c1d9589082830da4e36ca34ec1181b91172f8ddee16faad9c4a6.png");
						}
						return __uri_Desktop;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Duplicate"
				/// </summary>
				public static Uri Duplicate
				{
					get
					{
						if (__uri_Duplicate is null)
						{
							__uri_Duplicate = new Uri("resdb:///486f075702f15ffb6d7acc76497b0b98ef57c547574110edceb117c8aed5cfdd.png");
						}
						return __uri_Duplicate;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "EditText"
				/// </summary>
				public static Uri EditText
				{
					get
					{
						if (__uri_EditText is null)
						{
							__uri_EditText = new Uri("resdb:///ea72490fb5111dc93de1e4688b22571fafe95fe59d46b164d1b1802d537f89aa.png");
						}
						return __uri_EditText;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Eject"
				/// </summary>
				public static Uri Eject
				{
					get
					{
						if (__uri_Eject is null)
						{
							__uri_Eject = new Uri("resdb:///97237ab410da43e5b33931602282f080e3105a065aba98b502da22d590542c28.png");
						}
						return __uri_Eject;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "EnterAvatarAnchor"
				/// </summary>
				public static Uri EnterAvatarAnchor
				{
					// The string here is the same as the one used by Seated. The two properties
					// still cache separate Uri objects, so they compare equal by value but not by
					// reference.
					get
					{
						if (__uri_EnterAvatarAnchor is null)
						{
							__uri_EnterAvatarAnchor = new Uri("resdb:///7edadd3448b6c0d4326eb640a588352377afa401e295f8883d13318063bcb11f.png");
						}
						return __uri_EnterAvatarAnchor;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "ExclamationPoint"
				/// </summary>
				public static Uri ExclamationPoint
				{
					get
					{
						if (__uri_ExclamationPoint is null)
						{
							__uri_ExclamationPoint = new Uri("resdb:///075dfe7711229675bada7d7a41159816fbb64bc76ffe778ee01df9fd47ed5888.png");
						}
						return __uri_ExclamationPoint;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "ExitAvatarAnchor"
				/// </summary>
				public static Uri ExitAvatarAnchor
				{
					// The string here is the same as the one used by Unseated. It has its own
					// cached Uri, equal by value only.
					get
					{
						if (__uri_ExitAvatarAnchor is null)
						{
							__uri_ExitAvatarAnchor = new Uri("resdb:///e70e70728f9f606dbd7febd3cf5c6b145edc82f9ea38fa14ef1ba67063648e49.png");
						}
						return __uri_ExitAvatarAnchor;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "ExportScreenshot"
				/// </summary>
				public static Uri ExportScreenshot
				{
					get
					{
						if (__uri_ExportScreenshot is null)
						{
							__uri_ExportScreenshot = new Uri("resdb:///a9cf152fdc215b2435d37ef771172a0844d2f062bbcd631ae2f7c1dd5d7b3321.png");
						}
						return __uri_ExportScreenshot;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "EyeDropper"
				/// </summary>
				public static Uri EyeDropper
				{
					get
					{
						if (__uri_EyeDropper is null)
						{
							__uri_EyeDropper = new Uri("resdb:///b23583253ce48a36982528b33ec1bc48791b94147e6aafa948dc188c2bdfb100.png");
						}
						return __uri_EyeDropper;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "FastForward"
				/// </summary>
				public static Uri FastForward
				{
					get
					{
						if (__uri_FastForward is null)
						{
							__uri_FastForward = new Uri("resdb:///1596ad6bb3c82daaa14f5af5c9c8f2350227f434ccbb80d6bd535400bb7a19ba.png");
						}
						return __uri_FastForward;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Fist"
				/// </summary>
				public static Uri Fist
				{
					get
					{
						if (__uri_Fist is null)
						{
							__uri_Fist = new Uri("resdb:///967da50845efbff87f8515b6e3bec35274a5923234e40bb8f85b73bc05c67a6f.png");
						}
						return __uri_Fist;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "GreenPlus"
				/// </summary>
				public static Uri GreenPlus
				{
					get
					{
						if (__uri_GreenPlus is null)
						{
							__uri_GreenPlus = new Uri("resdb:///3437f61471870c653636eb7d50bb6c05c542555800a027234be8625d29e710e5.png");
						}
						return __uri_GreenPlus;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "HandDropping"
				/// </summary>
				public static Uri HandDropping
				{
					get
					{
						if (__uri_HandDropping is null)
						{
							__uri_HandDropping = new Uri("resdb:///982d44511601181446c891fd6d7350f3fd1acaebf5d6d7b2fa59869d517c6b57.png");
						}
						return __uri_HandDropping;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "HandInteract"
				/// </summary>
				public static Uri HandInteract
				{
					get
					{
						if (__uri_HandInteract is null)
						{
							__uri_HandInteract = new Uri("resdb:///bb9fee32d189e9d89e158c0471acece0f3bfb9d0f5efdd4f103a46bc82d9a928.png");
						}
						return __uri_HandInteract;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Home"
				/// </summary>
				public static Uri Home
				{
					get
					{
						if (__uri_Home is null)
						{
							__uri_Home = new Uri("resdb:///4874ad86179143afbac03b2e8bb79a7efe5b5db534aaae30f573000df938283c.png");
						}
						return __uri_Home;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "LightBluePlus"
				/// </summary>
				public static Uri LightBluePlus
				{
					get
					{
						if (__uri_LightBluePlus is null)
						{
							__uri_LightBluePlus = new Uri("resdb:///513eea29ec525e2996f825b69a290461e688c2cb80bec9f4749761f733497b4d.png");
						}
						return __uri_LightBluePlus;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Loop"
				/// </summary>
				public static Uri Loop
				{
					get
					{
						if (__uri_Loop is null)
						{
							__uri_Loop = new Uri("resdb:///32422c861a6f55ce1e0250d3dc35fd3973b47315c1422a9b571aeeef37cc7039.png");
						}
						return __uri_Loop;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Minimize"
				/// </summary>
				public static Uri Minimize
				{
					get
					{
						if (__uri_Minimize is null)
						{
							__uri_Minimize = new Uri("resdb:///58295b8a4f28c9d4dbd8f4a0af3f5c0b73c410be415aae6bd44ab74e39496946.png");
						}
						return __uri_Minimize;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Mirror"
				/// </summary>
				public static Uri Mirror
				{
					get
					{
						if (__uri_Mirror is null)
						{
							__uri_Mirror = new Uri("resdb:///150a6e79272a05d811067700331c616c887ae634c82ecb9cc168862ef41b8702.png");
						}
						return __uri_Mirror;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "MuteAudio"
				/// </summary>
				public static Uri MuteAudio
				{
					get
					{
						if (__uri_MuteAudio is null)
						{
							__uri_MuteAudio = new Uri("resdb:///7f83a7ab470eda6351deb95bce502f2e125f83e6eae43ab1adbebf32e379980b.png");
						}
						return __uri_MuteAudio;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "NewCustom"
				/// </summary>
				public static Uri NewCustom
				{
					get
					{
						if (__uri_NewCustom is null)
						{
							__uri_NewCustom = new Uri("resdb:///8ec92f1d3b451a85cc8828ba56df042c75d5a1cca6a502dbf9f4b8db9c5299aa.png");
						}
						return __uri_NewCustom;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Pause"
				/// </summary>
				public static Uri Pause
				{
					get
					{
						if (__uri_Pause is null)
						{
							__uri_Pause = new Uri("resdb:///b78114f3f1e6cd0f45b2e114dbdabe5d65fd65581ea50816e5e2bc9d23f90d0e.png");
						}
						return __uri_Pause;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Play"
				/// </summary>
				public static Uri Play
				{
					get
					{
						if (__uri_Play is null)
						{
							__uri_Play = new Uri("resdb:///32f109991e62754c64dae6db56500bc8a0086bcce3c45b0567732e4eb8a73028.png");
						}
						return __uri_Play;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "PlayThrough"
				/// </summary>
				public static Uri PlayThrough
				{
					get
					{
						if (__uri_PlayThrough is null)
						{
							__uri_PlayThrough = new Uri("resdb:///4f5857cd29cd4bf6039c23cdb3b775f45bc9fd9f546d4c97b46894e9fad3d30c.png");
						}
						return __uri_PlayThrough;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "QuestionMark"
				/// </summary>
				public static Uri QuestionMark
				{
					get
					{
						if (__uri_QuestionMark is null)
						{
							__uri_QuestionMark = new Uri("resdb:///723818ea2a6a0634b27c7db72c9be107e555c6dea5f115bc25d7e39866d062e1.png");
						}
						return __uri_QuestionMark;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Redo"
				/// </summary>
				public static Uri Redo
				{
					get
					{
						if (__uri_Redo is null)
						{
							__uri_Redo = new Uri("resdb:///dfa17a2f9b5246b7ffb64026ce51f1249a521f442893237cf93e0917ce519173.png");
						}
						return __uri_Redo;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "ResetScale"
				/// </summary>
				public static Uri ResetScale
				{
					get
					{
						if (__uri_ResetScale is null)
						{
							__uri_ResetScale = new Uri("resdb:///64347ca15e7871bff910caa20116e3d5cd7808d84d9a6aaa975635abb24339a7.png");
						}
						return __uri_ResetScale;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Save"
				/// </summary>
				public static Uri Save
				{
					get
					{
						if (__uri_Save is null)
						{
							__uri_Save = new Uri("resdb:///51b01599048cf73e628bd6f3509524fde9032a24bd4dafbf1f1a473e3e8a0c23.png");
						}
						return __uri_Save;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "SaveScreenshot"
				/// </summary>
				public static Uri SaveScreenshot
				{
					get
					{
						if (__uri_SaveScreenshot is null)
						{
							__uri_SaveScreenshot = new Uri("resdb:///253a5fec18648cba383d7e87a0845b2a4a493436a8a02d7a837b7f1137bfb63d.png");
						}
						return __uri_SaveScreenshot;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Seated"
				/// </summary>
				public static Uri Seated
				{
					// Shares its resource string with EnterAvatarAnchor. Changing one string does
					// not change the other.
					get
					{
						if (__uri_Seated is null)
						{
							__uri_Seated = new Uri("resdb:///7edadd3448b6c0d4326eb640a588352377afa401e295f8883d13318063bcb11f.png");
						}
						return __uri_Seated;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Send"
				/// </summary>
				public static Uri Send
				{
					get
					{
						if (__uri_Send is null)
						{
							__uri_Send = new Uri("resdb:///cba4a2a54c5afd4743e24f4559447c77e40f35c9153b621495daf0ffbab7a402.png");
						}
						return __uri_Send;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Sparks"
				/// </summary>
				public static Uri Sparks
				{
					get
					{
						if (__uri_Sparks is null)
						{
							__uri_Sparks = new Uri("resdb:///1d5feae4fab281ea1e8f784be46bea1969a1e4e52fd6bfcb668e4ef882da8b65.png");
						}
						return __uri_Sparks;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "SpatializedAudio"
				/// </summary>
				public static Uri SpatializedAudio
				{
					get
					{
						if (__uri_SpatializedAudio is null)
						{
							__uri_SpatializedAudio = new Uri("resdb:///0d92a0ab662f35923303414e59d7439acf60c77b6838979b8b1f309ab7d03006.png");
						}
						return __uri_SpatializedAudio;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "StandardTools"
				/// </summary>
				public static Uri StandardTools
				{
					get
					{
						if (__uri_StandardTools is null)
						{
							__uri_StandardTools = new Uri("resdb:///108792159c99c8f65a96a99cff58d93529a27d03c750827db1c7006b1b8b2efc.png");
						}
						return __uri_StandardTools;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Stop"
				/// </summary>
				public static Uri Stop
				{
					get
					{
						if (__uri_Stop is null)
						{
							__uri_Stop = new Uri("resdb:///8b59a766205b22f49982e4dbd371af4750757b6d43c55f667f4149f5fe5d3f1c.png");
						}
						return __uri_Stop;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Streaming"
				/// </summary>
				public static Uri Streaming
				{
					get
					{
						if (__uri_Streaming is null)
						{
							__uri_Streaming = new Uri("resdb:///8de03d75f783c60a52e297d3da8fcc69307e8615177be53700dd955892cc1a10.png");
						}
						return __uri_Streaming;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Teleporter"
				/// </summary>
				public static Uri Teleporter
				{
					get
					{
						if (__uri_Teleporter is null)
						{
							__uri_Teleporter = new Uri("resdb:///fd2ded306521fd308dde8780ce550b29dff8a8c0bfda27386fa8ab91607dcddd.png");
						}
						return __uri_Teleporter;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Undo"
				/// </summary>
				public static Uri Undo
				{
					get
					{
						if (__uri_Undo is null)
						{
							__uri_Undo = new Uri("resdb:///66a1939382fbc85ebbd3cc80b812b71bb00506c52ca94cced1d21e76fbe7ef1c.png");
						}
						return __uri_Undo;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "Unseated"
				/// </summary>
				public static Uri Unseated
				{
					get
					{
						// Shares its resource string with ExitAvatarAnchor. Each keeps its own
						// field, so the two stay independent if one is later repointed.
						if (__uri_Unseated is null)
						{
							__uri_Unseated = new Uri("resdb:///e70e70728f9f606dbd7febd3cf5c6b145edc82f9ea38fa14ef1ba67063648e49.png");
						}
						return __uri_Unseated;
					}
				}
				/// <summary>
				/// Will return the official asset URL for "VR_Headset"
				/// </summary>
				public static Uri VR_Headset
				{
					get
					{
						if (__uri_VR_Headset is null)
						{
							__uri_VR_Headset = new Uri("resdb:///36de583a6ebdd696813704a3bcfeb210a85fe6290c70c49860254941feee5001.png");
						}
						return __uri_VR_Headset;
					}
				}
			}
		}
	}
}
