public static partial class OfficialAssets
{
    public static partial class Graphics
    {
        public static partial class Icons
        {
            /// <summary>
            /// Gizmo icons for edit, rotate, scale, translate, parent selection and the global or
            /// local transform switch. Every member follows the same lazy property plus backing
            /// field pattern.
            /// </summary>
            public static partial class Gizmo
            {
                /// <summary>
                /// Each property builds its Uri on the first read and stores it in the matching
                /// nullable field, so later reads return the same instance without parsing again.
                /// The string is parsed only at that first read, so a malformed link would throw
                /// UriFormatException there rather than when the class loads. If two threads make
                /// the first read at once, each may build its own Uri and the field keeps whichever
                /// is written last. Both describe the same link, so callers should compare by value
                /// rather than by reference.
                /// </summary>
                public static System.Uri EditAsset => __uri_EditAsset ??= new("resdb:///34c232f1565efe546ac591c925aa7e94f56da719f92b054376071b0da743f7e5.png");
                /// <summary>
                /// This is the backing store for EditAsset. It stays null until the first read.
                /// Nothing else in the class assigns it, so once it is set it is never cleared or
                /// replaced.
                /// </summary>
                private static System.Uri? __uri_EditAsset;

                /// <summary>
                /// RotationMode reads only its own field, so building it never parses or touches
                /// the other Gizmo links.
                /// </summary>
                public static System.Uri RotationMode => __uri_RotationMode ??= new("resdb:///4ded94ec025d6fbafd71f55d7d2071a3101c9f151e7240d62f6c36aa98919b69.png");
                /// <summary>
                /// The field is private, so no code outside Gizmo can reset this cache or put a
                /// different Uri in it.
                /// </summary>
                private static System.Uri? __uri_RotationMode;

                /// <summary>
                /// The getter has no setter, so the resdb link it returns can change only by
                /// editing this literal.
                /// </summary>
                public static System.Uri ScalingMode => __uri_ScalingMode ??= new("resdb:///bbdefff0c1f29d9f952737c1de65d4e95d762edd76f86f85a9ec8dfeb2574472.png");
                /// <summary>
                /// The ? marks the field nullable while the getter returns a non-null Uri, since
                /// ??= always leaves a value behind.
                /// </summary>
                private static System.Uri? __uri_ScalingMode;

                /// <summary>
                /// ??= evaluates the new(...) on its right only while the field is null, and it
                /// yields the stored value either way.
                /// </summary>
                public static System.Uri SelectParent => __uri_SelectParent ??= new("resdb:///c56629d3b18eb6f226786c7255f9e497ab4e70bf1c3174e8912f1f74bc326575.png");
                /// <summary>
                /// The field is paired with SelectParent only by the name written in the getter; a
                /// renamed property still compiles if it keeps this field.
                /// </summary>
                private static System.Uri? __uri_SelectParent;

                /// <summary>
                /// The target-typed new builds a System.Uri because the property is declared with
                /// that type.
                /// </summary>
                public static System.Uri TransformGlobal => __uri_TransformGlobal ??= new("resdb:///3e5c818e7b0225447b43db0578e46cd69c04e18ce9b6f932f1f8b36c30166c1a.png");
                /// <summary>
                /// Because the field is static, one cached Uri serves every caller of
                /// TransformGlobal.
                /// </summary>
                private static System.Uri? __uri_TransformGlobal;

                /// <summary>
                /// TransformLocal and TransformGlobal are two separate links, each cached
                /// independently of the other.
                /// </summary>
                public static System.Uri TransformLocal => __uri_TransformLocal ??= new("resdb:///ca11274e1e10faa636ba66d0820d52b08813365ba1769a2bc9475ff4ae9e768e.png");
                private static System.Uri? __uri_TransformLocal;

                /// <summary>
                /// Uri instances are immutable, so handing the same cached object to every caller
                /// lets none of them change what the others see.
                /// </summary>
                public static System.Uri TranslateMode => __uri_TranslateMode ??= new("resdb:///21875ac80318b32689cbb477038f30bf6412020c312aa880fb366d2e979f7a2f.png");
                private static System.Uri? __uri_TranslateMode;
            }

            /// <summary>
            /// Inspector icons. Duplicate here is a different link from Item.Duplicate, so the two
            /// are not interchangeable even though the names match.
            /// </summary>
            public static partial class Inspector
            {
                public static System.Uri AddChild => __uri_AddChild ??= new("resdb:///0f827887d101d31ba468b8cb89779b78783b39338e19f0a84035927a5d64ceb2.png");
                /// <summary>
                /// The field is named __uri_AddChild after the property; the leading underscores
                /// keep the cache apart from the public name.
                /// </summary>
                private static System.Uri? __uri_AddChild;

                /// <summary>
                /// Close reads and writes only __uri_Close, so its first read costs one parse no
                /// matter how many other icons were already used.
                /// </summary>
                public static System.Uri Close => __uri_Close ??= new("resdb:///1f4e90f99d5bea0640c7e223549f9985a658c84e32dacca233b779d5a41cae49.png");
                private static System.Uri? __uri_Close;

                /// <summary>
                /// Destroy and DestroyPreservingAssets are separate links with separate caches.
                /// </summary>
                public static System.Uri Destroy => __uri_Destroy ??= new("resdb:///2ced9965ffa463f231551ce482ccca875d452e3596883876d42a4944e638e118.png");
                private static System.Uri? __uri_Destroy;

                /// <summary>
                /// Reading DestroyPreservingAssets never fills the Destroy cache, even though one
                /// name begins with the other.
                /// </summary>
                public static System.Uri DestroyPreservingAssets => __uri_DestroyPreservingAssets ??= new("resdb:///f6ebd9cbdc9f1998993625ab9932c0fcf098b3021c0b51af8d4eed25b6d12e91.png");
                private static System.Uri? __uri_DestroyPreservingAssets;

                public static System.Uri Duplicate => __uri_Duplicate ??= new("resdb:///2d04e2e4ade14b0414d8190e55aba6380773394c6e6546e96d16fb7b74eb27ad.png");
                private static System.Uri? __uri_Duplicate;

                /// <summary>
                /// The expression-bodied getter runs the ??= on every read; after the first read,
                /// that is just a null check on the field.
                /// </summary>
                public static System.Uri Help => __uri_Help ??= new("resdb:///723818ea2a6a0634b27c7db72c9be107e555c6dea5f115bc25d7e39866d062e1.png");
                private static System.Uri? __uri_Help;

                /// <summary>
                /// The full path to this link is
                /// OfficialAssets.Graphics.Icons.Inspector.InsertParent.
                /// </summary>
                public static System.Uri InsertParent => __uri_InsertParent ??= new("resdb:///e9fd7704d618615080fa070edc693c5aa13b467846d4fee63576d532b265370a.png");
                private static System.Uri? __uri_InsertParent;

                /// <summary>
                /// ObjectRoot, RootUp and SetRoot are three distinct links, each parsed on its own
                /// first read.
                /// </summary>
                public static System.Uri ObjectRoot => __uri_ObjectRoot ??= new("resdb:///3213dcb0cb4471adb8fe5c920e306a46c44ef319c222fb6d80b9d23e553f6661.png");
                private static System.Uri? __uri_ObjectRoot;

                /// <summary>
                /// Pin is parsed only when it is first read, so icons that are never used never
                /// cost a Uri allocation.
                /// </summary>
                public static System.Uri Pin => __uri_Pin ??= new("resdb:///e20ee64c91dcd4809d175a16418f9380f3c37c961d4db86368b7c78329b254db.png");
                private static System.Uri? __uri_Pin;

                /// <summary>
                /// RootUp stores its Uri in __uri_RootUp and in no other field.
                /// </summary>
                public static System.Uri RootUp => __uri_RootUp ??= new("resdb:///6428ac2e96d1fcb43a2cbdcc66bee208aebb3009f2a6b7cef9d54410dd8b6b6b.png");
                private static System.Uri? __uri_RootUp;

                /// <summary>
                /// Since these classes are partial, another part of Inspector could not add a
                /// second SetRoot without a compile error.
                /// </summary>
                public static System.Uri SetRoot => __uri_SetRoot ??= new("resdb:///712fdf655825c22a40fb2b689e373d95fc74e504d8ef7b1b3a8cd9fa42dcd2cc.png");
                private static System.Uri? __uri_SetRoot;
            }

            /// <summary>
            /// Item selection icons. The field names match those in other nested classes, which is
            /// allowed because each nested static class has its own scope.
            /// </summary>
            public static partial class Item
            {
                /// <summary>
                /// Item.Add is unrelated to Inspector.AddChild; each has its own literal and field.
                /// </summary>
                public static System.Uri Add => __uri_Add ??= new("resdb:///db0530f75ebcfd3640919c3431a1cf4b1ccbd965b5e7fbc9b520a24bd7fa798d.png");
                private static System.Uri? __uri_Add;

                /// <summary>
                /// Deselect, DestroySelect, MultiSelect and Selection are four separate links with
                /// four separate caches.
                /// </summary>
                public static System.Uri Deselect => __uri_Deselect ??= new("resdb:///fc7c396072abaf8a8d151d2f2d0a6a8fefa4b3a44079f0f7967b5d36c50771b2.png");
                private static System.Uri? __uri_Deselect;

                /// <summary>
                /// A caller wanting DestroySelect must name it exactly; none of the Item properties
                /// falls back to another's link.
                /// </summary>
                public static System.Uri DestroySelect => __uri_DestroySelect ??= new("resdb:///a14e8dac5cff42228fbea573a155868f471e069c1b064a89e9fb58871ae96163.png");
                private static System.Uri? __uri_DestroySelect;

                /// <summary>
                /// This is separate from Inspector.Duplicate, with its own backing field and its
                /// own link.
                /// </summary>
                public static System.Uri Duplicate => __uri_Duplicate ??= new("resdb:///519f4420c97b86939d74b1c3e0d27b4152ff44c745275dbac7864e51a92857d9.png");
                private static System.Uri? __uri_Duplicate;

                /// <summary>
                /// Nothing checks that the link resolves to an existing asset; the getter only
                /// parses the string into a Uri.
                /// </summary>
                public static System.Uri MultiSelect => __uri_MultiSelect ??= new("resdb:///133201222a31ffec7075f367936f00841d9de7d78ea01898608482e5566e1053.png");
                private static System.Uri? __uri_MultiSelect;

                /// <summary>
                /// Selection's field is named by the same rule as the rest, the __uri_ prefix plus
                /// the property name.
                /// </summary>
                public static System.Uri Selection => __uri_Selection ??= new("resdb:///a479a85f3986f89c71cf896a61c20b110d9cc812364f68bab91a0ee10128b912.png");
                private static System.Uri? __uri_Selection;
            }

            /// <summary>
            /// Pointer cursor icons for plain, grab, grab hover, interact, slider and typing
            /// states.
            /// </summary>
            public static partial class Laser
            {
                /// <summary>
                /// Cursor is the base entry; the grab, grab hover, interact, slider and typing
                /// cursors that follow each have their own link.
                /// </summary>
                public static System.Uri Cursor => __uri_Cursor ??= new("resdb:///03e8ecc79ad8e442b065b47026033dc00de813851b5a797279a66be885442ca6.png");
                private static System.Uri? __uri_Cursor;

                /// <summary>
                /// GrabCursor and GrabHoverCursor are distinct links, read through distinct fields.
                /// </summary>
                public static System.Uri GrabCursor => __uri_GrabCursor ??= new("resdb:///1cda82ac86a7717f7c8e0563face9bd2463512de05660ea3707128170be76e20.png");
                private static System.Uri? __uri_GrabCursor;

                public static System.Uri GrabHoverCursor => __uri_GrabHoverCursor ??= new("resdb:///eae6bd163d2090da48e68aebe2846b988b3985a0c6044a559c2593d18d15411a.png");
                private static System.Uri? __uri_GrabHoverCursor;

                /// <summary>
                /// A caller switching cursors reads a different property for each state, and every
                /// read after the first returns the cached Uri.
                /// </summary>
                public static System.Uri InteractCursor => __uri_InteractCursor ??= new("resdb:///f9988902b2859f43364d768069c7dbab8431f88e9b5f0ffa6637164debea63c2.png");
                private static System.Uri? __uri_InteractCursor;

                /// <summary>
                /// The three slider cursors cover both axes, horizontal only and vertical only.
                /// Each is its own link, so picking the right one depends on the slider's axis.
                /// </summary>
                public static System.Uri SliderBothCursor => __uri_SliderBothCursor ??= new("resdb:///fd85e1fd4d47040543098d76cd88d524e463501f803af511a63b14a546a238f0.png");
                private static System.Uri? __uri_SliderBothCursor;

                /// <summary>
                /// SliderHorizontalCursor is built independently of SliderBothCursor and
                /// SliderVerticalCursor, so the three never share a cached instance.
                /// </summary>
                public static System.Uri SliderHorizontalCursor => __uri_SliderHorizontalCursor ??= new("resdb:///96553d4e8d21ac420d782cc29d5e9fe0c980b28efd1d9ca3a4a7b022837027e3.png");
                private static System.Uri? __uri_SliderHorizontalCursor;

                /// <summary>
                /// SliderVerticalCursor reads and writes only its own field.
                /// </summary>
                public static System.Uri SliderVerticalCursor => __uri_SliderVerticalCursor ??= new("resdb:///87f4b560ac24133217171e9770d8eb9e44ebca4d16fc7e6f34b4205c38a9ca48.png");
                private static System.Uri? __uri_SliderVerticalCursor;

                /// <summary>
                /// TypingCursor ends the Laser group; like the others, it returns a Uri whose
                /// scheme is resdb and whose path ends in .png.
                /// </summary>
                public static System.Uri TypingCursor => __uri_TypingCursor ??= new("resdb:///82fca87bc15bdb1ae85d1d3ef5b682f87a7629ed97ffb3f63ee47febb6281f20.png");
                private static System.Uri? __uri_TypingCursor;
            }

            /// <summary>
            /// Icons for the movement modes.
            /// </summary>
            public static partial class Locomotion
            {
                /// <summary>
                /// Each of the six locomotion icons, from Fly to ZeroG, is a separate link with its
                /// own cache.
                /// </summary>
                public static System.Uri Fly => __uri_Fly ??= new("resdb:///1af680cf49651bbc50e66a717c41fd065f32f06387159fc516f6b0e88045ced4.png");
                private static System.Uri? __uri_Fly;

                /// <summary>
                /// GrabWorld's link is parsed on its first read only, like the rest of this class.
                /// </summary>
                public static System.Uri GrabWorld => __uri_GrabWorld ??= new("resdb:///1e90c0d531f73361b7d9a3cf3314c61a0a0bfdb697d7687b81d59a43b0f1598e.png");
                private static System.Uri? __uri_GrabWorld;

                /// <summary>
                /// NoClip and Fly share no field, so reading one leaves the other unbuilt.
                /// </summary>
                public static System.Uri NoClip => __uri_NoClip ??= new("resdb:///514a5d0892700f71502cca59a15d62f62efdd7a7d1387678c6d0a72ac21c0901.png");
                private static System.Uri? __uri_NoClip;

                public static System.Uri Teleport => __uri_Teleport ??= new("resdb:///c0012a3bac25140519f485585f6a7ffdd54d778d3d1a6c6ad2adca3b145d3448.png");
                private static System.Uri? __uri_Teleport;

                /// <summary>
                /// Walk and Teleport are independent entries; changing one literal leaves the other
                /// link untouched.
                /// </summary>
                public static System.Uri Walk => __uri_Walk ??= new("resdb:///aa59b6b4382835cc9ca066a0ce040e8a0122160290ebd1bad3e678db1f82ac79.png");
                private static System.Uri? __uri_Walk;

                /// <summary>
                /// ZeroG ends the class, and its field is named __uri_ZeroG.
                /// </summary>
                public static System.Uri ZeroG => __uri_ZeroG ??= new("resdb:///6dce4f0ccbcadb89d8bd2094548d1994440c58146ee2f6236dcdacdb1c2a7537.png");
                private static System.Uri? __uri_ZeroG;
            }

            /// <summary>
            /// Icons for online status.
            /// </summary>
            public static partial class OnlineStatus
            {
                /// <summary>
                /// The four status icons, Away, Busy, Invisible and Online, each keep a separate
                /// cached Uri.
                /// </summary>
                public static System.Uri Away => __uri_Away ??= new("resdb:///305c0cecf38a32526f7880fc31191453338ff99eca810633a5d62f2fd62e9c19.png");
                private static System.Uri? __uri_Away;

                /// <summary>
                /// Busy's getter runs the same null check as the rest; after the first read, no
                /// parsing occurs.
                /// </summary>
                public static System.Uri Busy => __uri_Busy ??= new("resdb:///33ed2bd36a955f1b3fb233ee00de54d135aaaecd82dfda987c6c64685215017c.png");
                private static System.Uri? __uri_Busy;

                /// <summary>
                /// Invisible has its own link, distinct from every other status icon here.
                /// </summary>
                public static System.Uri Invisible => __uri_Invisible ??= new("resdb:///36153f0adf6a3058d9e864b4abaaa4b6407cc76321ce6e7de3ace9d70ee4d301.png");
                private static System.Uri? __uri_Invisible;

                public static System.Uri Online => __uri_Online ??= new("resdb:///4c5c78d537c830b05288793afd1af596a7a66732cc0c38fdec75434e3baedfa2.png");
                private static System.Uri? __uri_Online;
            }

            /// <summary>
            /// Visual scripting icons. Drive here is a different link from Tool.Drive.
            /// </summary>
            public static partial class ProtoFlux
            {
                /// <summary>
                /// Reference and Source, like Drive, are parsed only on their own first read.
                /// </summary>
                public static System.Uri Drive => __uri_Drive ??= new("resdb:///e922e76a52f2aed1e2654cafb80966ba1d51151ba4fee1d30ade6c3cfcdc01f9.png");
                private static System.Uri? __uri_Drive;

                /// <summary>
                /// Reference builds its Uri from the literal only while __uri_Reference is null.
                /// </summary>
                public static System.Uri Reference => __uri_Reference ??= new("resdb:///690d48faed2c2c08c691c68513ceb78ba9153e1539520093e0b769cc07da67db.png");
                private static System.Uri? __uri_Reference;

                public static System.Uri Source => __uri_Source ??= new("resdb:///9f8c026ec26641cabcc2b000a967631879dcf1855eb2775ddf0160da09d6a63f.png");
                private static System.Uri? __uri_Source;
            }

            /// <summary>
            /// Icons for session visibility.
            /// </summary>
            public static partial class SessionVisibility
            {
                /// <summary>
                /// The entries from Anyone through RegisteredUser are six separate links, each with
                /// its own backing field.
                /// </summary>
                public static System.Uri Anyone => __uri_Anyone ??= new("resdb:///3d69eb4d6b99127be3f1bfe414006236c34512cfb0113f91c38973091cb59acb.png");
                private static System.Uri? __uri_Anyone;

                /// <summary>
                /// Contacts and ContactsPlus are distinct links; the longer name does not reuse the
                /// shorter one's cache.
                /// </summary>
                public static System.Uri Contacts => __uri_Contacts ??= new("resdb:///014e44605715e8f2537c00268eb1d4ec779fb0dc794ac9cc6e00c1b086cdb19f.png");
                private static System.Uri? __uri_Contacts;

                /// <summary>
                /// ContactsPlus's field name repeats the property name exactly after the __uri_
                /// prefix.
                /// </summary>
                public static System.Uri ContactsPlus => __uri_ContactsPlus ??= new("resdb:///f6230deec236d497842ebab84a75c7e3a22d7016e4a80170b95fae1039aee40b.png");
                private static System.Uri? __uri_ContactsPlus;

                /// <summary>
                /// Invite here is one of the visibility icons, and it is built only when this
                /// property is read.
                /// </summary>
                public static System.Uri Invite => __uri_Invite ??= new("resdb:///91130f5c2156507b024a4a74a4cae8d3b193532654a570aa86bc4cc2f2ea6160.png");
                private static System.Uri? __uri_Invite;

                /// <summary>
                /// LAN keeps its capital letters in both the property and the __uri_LAN field.
                /// </summary>
                public static System.Uri LAN => __uri_LAN ??= new("resdb:///c6994c116693ed0830d4e844c46689a41c6247f5f4babc1f9de8f3bcc6451a0e.png");
                private static System.Uri? __uri_LAN;

                /// <summary>
                /// RegisteredUser ends the visibility icons; like the rest, it returns the cached
                /// instance after the first read.
                /// </summary>
                public static System.Uri RegisteredUser => __uri_RegisteredUser ??= new("resdb:///2640b40e65fcf8cbe018c34391029b87431b1c7c8ab924191887c81da50039c6.png");
                private static System.Uri? __uri_RegisteredUser;
            }

            public static partial class Tool
            {
                /// <summary>
                /// Tool holds the largest group, and every property pairs with a field named __uri_
                /// plus its own name.
                /// </summary>
                public static System.Uri AddMaterial => __uri_AddMaterial ??= new("resdb:///9795b9a0902056cd6bd9aac043e4054d052c29ffced0149ab7a970948d53e17b.png");
                private static System.Uri? __uri_AddMaterial;

                /// <summary>
                /// AreaMode, DragMode and RayMode are separate links, each cached apart.
                /// </summary>
                public static System.Uri AreaMode => __uri_AreaMode ??= new("resdb:///31cb08fe728783c564e9430fb789350a22da92f9df9a52dcec51eafb6596c612.png");
                private static System.Uri? __uri_AreaMode;

                /// <summary>
                /// ConvertMaterial, DuplicateMaterial and AddMaterial differ in link and field, so
                /// reading one builds none of the others.
                /// </summary>
                public static System.Uri ConvertMaterial => __uri_ConvertMaterial ??= new("resdb:///13a3e410ea66a97e5d809627f0c11ea3c1bf86950b2ab5ecd506268114e22602.png");
                private static System.Uri? __uri_ConvertMaterial;

                /// <summary>
                /// DisableLasers and EnableLasers are two separate links rather than one link used
                /// both ways.
                /// </summary>
                public static System.Uri DisableLasers => __uri_DisableLasers ??= new("resdb:///89fa1e565f1b1325fac92aeb219522f296ccd91a6ec9edd1e3c912748a07f6dc.png");
                private static System.Uri? __uri_DisableLasers;

                /// <summary>
                /// DontChangeShadows, HardShadows and NoShadows are separate links. The shadow
                /// modes below are listed by name only, with no mode implied by position.
                /// </summary>
                public static System.Uri DontChangeShadows => __uri_DontChangeShadows ??= new("resdb:///002207c0f0ba00577fb44f465bf6b84b19ff1deff7dff51bfb711f9749eb8946.png");
                private static System.Uri? __uri_DontChangeShadows;

                /// <summary>
                /// DragMode shares no state with RayMode or AreaMode.
                /// </summary>
                public static System.Uri DragMode => __uri_DragMode ??= new("resdb:///379ef7fa744440c7d91e240faffc40887c5975ca4e4a8fd8b95338fe26282050.png");
                private static System.Uri? __uri_DragMode;

                /// <summary>
                /// This is a different link from ProtoFlux.Drive. Only the enclosing class tells
                /// the two apart.
                /// </summary>
                public static System.Uri Drive => __uri_Drive ??= new("resdb:///2af989101f25b003f561bf1d25ee1967713e02836c7e16ea3d37a28dff29094c.png");
                private static System.Uri? __uri_Drive;

                /// <summary>
                /// DuplicateMaterial here has nothing to do with the Duplicate entries in Inspector
                /// and Item.
                /// </summary>
                public static System.Uri DuplicateMaterial => __uri_DuplicateMaterial ??= new("resdb:///b97e4ae2a974fb51e0047c848292856de104c810566685954c5607f61b56f985.png");
                private static System.Uri? __uri_DuplicateMaterial;

                /// <summary>
                /// EjectOrb's Uri is created once per fill of its field and then shared by every
                /// caller.
                /// </summary>
                public static System.Uri EjectOrb => __uri_EjectOrb ??= new("resdb:///7cdd5967c5c6051581e8ec81f532ae2f5dd8141fb906e4a47a78f00d64a34633.png");
                private static System.Uri? __uri_EjectOrb;

                /// <summary>
                /// EnableLasers and DisableLasers can both be cached at once, since each writes
                /// only its own field.
                /// </summary>
                public static System.Uri EnableLasers => __uri_EnableLasers ??= new("resdb:///658dba1d32f3a7502b92e5710af287e430d66b1b69034d653e5a3c6b8c294bf1.png");
                private static System.Uri? __uri_EnableLasers;

                /// <summary>
                /// EnterSeat and ExitSeat each have their own link and backing field.
                /// </summary>
                public static System.Uri EnterSeat => __uri_EnterSeat ??= new("resdb:///0388bc9bfedd0152f30388f0bddff802233739ac389024f1f1a8a0160dc5c30d.png");
                private static System.Uri? __uri_EnterSeat;

                public static System.Uri ExitSeat => __uri_ExitSeat ??= new("resdb:///33f1a6209b00ce38412df77524b200079a228aaadf6f47815ec4491cf597bf60.png");
                private static System.Uri? __uri_ExitSeat;

                /// <summary>
                /// HardShadows is one of the named shadow links, and its field is filled only by
                /// its own getter.
                /// </summary>
                public static System.Uri HardShadows => __uri_HardShadows ??= new("resdb:///333e88c20ce7969fc3e15202d9645b581d79d3cb06d4ddfe83281a3e2ffa868d.png");
                private static System.Uri? __uri_HardShadows;

                /// <summary>
                /// InspectorPanel in Tool and the Inspector class are unrelated; this is a single
                /// link.
                /// </summary>
                public static System.Uri InspectorPanel => __uri_InspectorPanel ??= new("resdb:///871f970db8fca71e430b80b48e6ea3a131ae122b65095d1d6eb77c921f01de83.png");
                private static System.Uri? __uri_InspectorPanel;

                /// <summary>
                /// LockScale is independent of the scalable fields declared at the end of the
                /// class.
                /// </summary>
                public static System.Uri LockScale => __uri_LockScale ??= new("resdb:///a909ca93188319312d44be90a0795f7b09d9fa4d79f725b57199b172310ae3d5.png");
                private static System.Uri? __uri_LockScale;

                /// <summary>
                /// Material, MaterialObject, MaterialPanel and MaterialScene are four separate
                /// links despite sharing a prefix.
                /// </summary>
                public static System.Uri Material => __uri_Material ??= new("resdb:///9ad86a703399c2291e1f5dac314080714187e54462d5975c6cdebf4d08e4bfc0.png");
                private static System.Uri? __uri_Material;

                /// <summary>
                /// MaterialObject is parsed on demand, and its literal is only touched inside its
                /// getter.
                /// </summary>
                public static System.Uri MaterialObject => __uri_MaterialObject ??= new("resdb:///8ab04921a8ec43c6d19b76b39695cd7718f5b4371f716d054b240a45b13a9647.png");
                private static System.Uri? __uri_MaterialObject;

                public static System.Uri MaterialPanel => __uri_MaterialPanel ??= new("resdb:///da61e7c4721ffd9e93fac891c991816e65c4044e0e03468b42fc512fd61beeb3.png");
                private static System.Uri? __uri_MaterialPanel;

                /// <summary>
                /// MaterialScene has its own field, so reading it leaves MaterialObject's cache as
                /// it was.
                /// </summary>
                public static System.Uri MaterialScene => __uri_MaterialScene ??= new("resdb:///00c81eca35b13023f221f30dc8a27b2f5f33ae32b0ccb782bc00a57503388a10.png");
                private static System.Uri? __uri_MaterialScene;

                /// <summary>
                /// MeasureInObjectSpace and MeasureInWorldSpace are separate links, each parsed on
                /// its own first read.
                /// </summary>
                public static System.Uri MeasureInObjectSpace => __uri_MeasureInObjectSpace ??= new("resdb:///5518458ba3bcb0a7ec48ae0aa6c05b04828284b9674e33559afaaa6f353c41d2.png");
                private static System.Uri? __uri_MeasureInObjectSpace;

                /// <summary>
                /// MeasureInWorldSpace returns its own cached link, never the object-space one.
                /// </summary>
                public static System.Uri MeasureInWorldSpace => __uri_MeasureInWorldSpace ??= new("resdb:///654b1174f52402a74b7014f6af641539c2ffa68e14af997c1d04b7260fc94dbe.png");
                private static System.Uri? __uri_MeasureInWorldSpace;

                /// <summary>
                /// MeshPanel, NodePanel, InspectorPanel and MaterialPanel each keep a separate
                /// cached Uri.
                /// </summary>
                public static System.Uri MeshPanel => __uri_MeshPanel ??= new("resdb:///4324086331099a441ab7522e592a86c602f3170412bc162f43aeea9429e92492.png");
                private static System.Uri? __uri_MeshPanel;

                /// <summary>
                /// The underscore in MeterTip_Ray is part of the name. The backing field is named
                /// by adding the __uri_ prefix to the property name as it stands.
                /// </summary>
                public static System.Uri MeterTip_Ray => __uri_MeterTip_Ray ??= new("resdb:///da1b78c65fbc1e0ca3d7203e6be39aecf78404f96c3e87b0650fc90bf080aaaa.png");
                private static System.Uri? __uri_MeterTip_Ray;

                /// <summary>
                /// MultiplePoints, PerpendicularRay and the rest are independent, and their order
                /// within the class has no effect on which link a property returns.
                /// </summary>
                public static System.Uri MultiplePoints => __uri_MultiplePoints ??= new("resdb:///2efdd9e2e2fbd5790a6631c75c7533f93b387975f3edcace7e1a02430e8a20b0.png");
                private static System.Uri? __uri_MultiplePoints;

                /// <summary>
                /// NodePanel's link is held in __uri_NodePanel once it has been read.
                /// </summary>
                public static System.Uri NodePanel => __uri_NodePanel ??= new("resdb:///2c8b57b8c8999bf16c8068867985eeda90ac12505f8082f21e36e939173a78c4.png");
                private static System.Uri? __uri_NodePanel;

                public static System.Uri NoShadows => __uri_NoShadows ??= new("resdb:///660229fb477c8855deab807fb7415d579a468947e0828d7402efcd0ce2685ac6.png");
                private static System.Uri? __uri_NoShadows;

                /// <summary>
                /// PerpendicularRay is independent of RayMode and RayMode2.
                /// </summary>
                public static System.Uri PerpendicularRay => __uri_PerpendicularRay ??= new("resdb:///12a46235788086f9ce7d641f1226f69c3abbf5339a9706ee83fcea542a9d5469.png");
                private static System.Uri? __uri_PerpendicularRay;

                /// <summary>
                /// PointLight is built only on demand, like every other Tool icon.
                /// </summary>
                public static System.Uri PointLight => __uri_PointLight ??= new("resdb:///a20c037b94ffd6d54da5a0d30fdf92990a35e698dcde9f3eb1b5d401ae6ca2e6.png");
                private static System.Uri? __uri_PointLight;

                public static System.Uri RayMode => __uri_RayMode ??= new("resdb:///6c31e015f75f64ce2387464afeb20c4dfa72f30627111b5ad829a9cb81412568.png");
                private static System.Uri? __uri_RayMode;

                /// <summary>
                /// RayMode2 is a separate link from RayMode, with its own backing field.
                /// </summary>
                public static System.Uri RayMode2 => __uri_RayMode2 ??= new("resdb:///bd2952c43df860f032522c9a2dfceaf8ec7bfccc272bc9a44c1d9b3e10a3347f.png");
                private static System.Uri? __uri_RayMode2;

                private static System.Uri? __uri_SetNotScalable;
                private static System.Uri? __uri_SetScalable;
                private static System.Uri? __uri_ShadowsDouble;
                private static System.Uri? __uri_ShadowsOnly;
                private static System.Uri? __uri_SoftShadows;
                private static System.Uri? __uri_Spotlight;
                private static System.Uri? __uri_Sun;
                private static System.Uri? __uri_TwoPoints;
            }
        }
    }
}
