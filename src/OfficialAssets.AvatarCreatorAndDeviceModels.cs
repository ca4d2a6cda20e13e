using System;
 
 
 
 
public static partial class OfficialAssets { 
    public static partial class Graphics {
        /// <summary>
        /// Avatar_Creator is a plain static class, not partial, so its six cache fields and six
        /// getters make up the whole class. It has no static constructor and no field initializers,
        /// so loading the type creates no Uri objects; each one appears only when its own property
        /// is first read.
        /// </summary>
        public static class Avatar_Creator {
            /// <summary>
            /// Cache slot behind LeftFoot. It starts null and only the LeftFoot getter writes it.
            /// After a successful first read it keeps that Uri for the life of the process. The
            /// five slots below follow the same one-field-per-property rule.
            /// </summary>
            private static System.Uri __uri_LeftFoot;
            private static System.Uri __uri_LeftHand;
            /// <summary>
            /// Backs MenuReference, the single .png entry in this class; the other five slots back
            /// .brson entries. The field type is the same either way because the getter stores only
            /// the parsed location, not the resource contents.
            /// </summary>
            private static System.Uri __uri_MenuReference;
            private static System.Uri __uri_Pelvis;
            private static System.Uri __uri_RightFoot;
            private static System.Uri __uri_RightHand;
            /// <summary><code>
            /// resdb:///6bb9f710ce28d14dae0868d44a4e77a33e566b5617f700570ce62d3ee8f03632.brson
            /// </code></summary>
            public static System.Uri LeftFoot { get {
                // The string is parsed only while the slot is still null. If System.Uri rejects it
                // and throws UriFormatException, the assignment never happens and the slot stays
                // null. The next read then repeats the parse and throws again instead of returning
                // a half-built value.
                if (__uri_LeftFoot == null) __uri_LeftFoot = new System.Uri("resdb:///6bb9f710ce28d14dae0868d44a4e77a33e566b5617f700570ce62d3ee8f03632.brson");
                // Returns the stored object rather than a fresh one. After the first read, every
                // later LeftFoot read yields the same reference, so callers may keep it or compare
                // it by reference.
                return __uri_LeftFoot; } }
            /// <summary><code>
            /// resdb:///7bad0a8fee0591c914ebbe30d7c13c4859493abd4f13cc741deca5cd7400006e.brson
            /// </code></summary>
            public static System.Uri LeftHand { get {
                if (__uri_LeftHand == null) __uri_LeftHand = new System.Uri("resdb:///7bad0a8fee0591c914ebbe30d7c13c4859493abd4f13cc741deca5cd7400006e.brson");
                return __uri_LeftHand; } }
            /// <summary><code>
            /// resdb:///efc955a9b0fdeb819ff68c7d980daef3b6d3a26218d64e239d668a10df70da66.png
            /// </code></summary>
            public static System.Uri MenuReference { get {
                // The string ends in .png rather than .brson. The getter neither inspects nor
                // checks the extension; any string that System.Uri accepts as an absolute URI
                // would be cached and returned the same way.
                if (__uri_MenuReference == null) __uri_MenuReference = new System.Uri("resdb:///efc955a9b0fdeb819ff68c7d980daef3b6d3a26218d64e239d668a10df70da66.png");
                return __uri_MenuReference; } }
            /// <summary><code>
            /// resdb:///fa81fefc8dba779b8c791f4d72cbe7c7c31617d1bbc6715e8f322a680b9b403a.brson
            /// </code></summary>
            public static System.Uri Pelvis { get {
                // Reading Pelvis does not touch the LeftFoot, LeftHand or other slots. The six
                // properties can therefore be read in any order, and none depends on another
                // having run first.
                if (__uri_Pelvis == null) __uri_Pelvis = new System.Uri("resdb:///fa81fefc8dba779b8c791f4d72cbe7c7c31617d1bbc6715e8f322a680b9b403a.brson");
                return __uri_Pelvis; } }
            /// <summary><code>
            /// resdb:///8e257d2e3086ca08ba82ac5fc70e4c8c47596e066ecac74c67c7e6f7f7bea7f5.brson
            /// </code></summary>
            public static System.Uri RightFoot { get {
                // RightFoot and LeftFoot hold different strings, so the left and right variants
                // here are distinct locations rather than one resource reached by two names.
                if (__uri_RightFoot == null) __uri_RightFoot = new System.Uri("resdb:///8e257d2e3086ca08ba82ac5fc70e4c8c47596e066ecac74c67c7e6f7f7bea7f5.brson");
                return __uri_RightFoot; } }
            /// <summary><code>
            /// resdb:///d24ead4aa0649099e8344268d59a28da7249b6eff51f7b9c537ca62d58ca49b7.brson
            /// </code></summary>
            public static System.Uri RightHand { get {
                // Like the rest of this class, RightHand has no setter, so callers can only read
                // the value. Changing the location means editing the string literal here and the
                // summary comment above it together, since the summary repeats the same text.
                if (__uri_RightHand == null) __uri_RightHand = new System.Uri("resdb:///d24ead4aa0649099e8344268d59a28da7249b6eff51f7b9c537ca62d58ca49b7.brson");
                return __uri_RightHand; } }
        }
    }
}
 
public static partial class OfficialAssets { 
    public static partial class Graphics {
        public static partial class Badges {
            /// <summary>
            /// Lazily filled cache slots for the badge Uris, each null until its matching getter
            /// first writes it. Each slot name is the double-underscore uri prefix plus the
            /// property name, so Festa3 and Festa3_Participant, or Spark and Sparks, are separate
            /// fields with separate caches.
            /// </summary>
            private static System.Uri __uri_Anorak;
            private static System.Uri __uri_Baguette;
            private static System.Uri __uri_Blueberry;
            private static System.Uri __uri_Bonfire;
            private static System.Uri __uri_Business;
            private static System.Uri __uri_Cheese;
            private static System.Uri __uri_ColorVisionDeficiency;
            private static System.Uri __uri_Content;
            private static System.Uri __uri_DawnSpire;
            private static System.Uri __uri_Durian;
            private static System.Uri __uri_Engineering;
            private static System.Uri __uri_Festa3;
            private static System.Uri __uri_Festa3_Participant;
            private static System.Uri __uri_Festa4;
            private static System.Uri __uri_Festa4_Participant;
            private static System.Uri __uri_Firework;
            private static System.Uri __uri_Flame;
            private static System.Uri __uri_Headless;
            private static System.Uri __uri_HearingImpaired;
            private static System.Uri __uri_Host;
            private static System.Uri __uri_HTC_Vive;
            private static System.Uri __uri_Leaf;
            private static System.Uri __uri_Linux;
            private static System.Uri __uri_Mango;
            private static System.Uri __uri_Mentor;
            private static System.Uri __uri_Mobile;
            private static System.Uri __uri_Moderator;
            private static System.Uri __uri_Orange;
            private static System.Uri __uri_Patreon;
            private static System.Uri __uri_Placeholder;
            /// <summary>
            /// The lowercase spelling matters because C# identifiers are case-sensitive. A getter
            /// must name exactly __uri_potato to use this slot; a reference spelled __uri_Potato
            /// would not bind to this field.
            /// </summary>
            private static System.Uri __uri_potato;
            private static System.Uri __uri_QC;
            private static System.Uri __uri_Snowflake;
            private static System.Uri __uri_Spark;
            private static System.Uri __uri_Sparks;
            private static System.Uri __uri_SpeechImpaired;
            private static System.Uri __uri_Supporter;
            private static System.Uri __uri_Team;
            private static System.Uri __uri_TeamStriped;
            private static System.Uri __uri_Translator;
            private static System.Uri __uri_UniFesta2023;
            private static System.Uri __uri_VFE22;
            private static System.Uri __uri_VisionImpaired;
            /// <summary><code>
            /// resdb:///47ac222cc0c432732281d367b197ae399e1d1184d7adb36274a071c79c570472.png
            /// </code></summary>
            public static System.Uri Anorak { get {
                // Anorak parses its .png string on first read and stores it in its own slot; later
                // reads skip the constructor and return that stored object.
                if (__uri_Anorak == null) __uri_Anorak = new System.Uri("resdb:///47ac222cc0c432732281d367b197ae399e1d1184d7adb36274a071c79c570472.png");
                return __uri_Anorak; } }
            /// <summary><code>
            /// resdb:///1e836cc2cdf38f588aac629aa51e3ad5ac8db5b22ee4a3247e7e10a6826ea482.png
            /// </code></summary>
            public static System.Uri Baguette { get {
                // Baguette uses its own slot, so reading Anorak first neither fills nor affects
                // this one. The two badges cache independently and can be read in either order.
                if (__uri_Baguette == null) __uri_Baguette = new System.Uri("resdb:///1e836cc2cdf38f588aac629aa51e3ad5ac8db5b22ee4a3247e7e10a6826ea482.png");
                return __uri_Baguette; } }
        }
    }
}
 
public static partial class OfficialAssets { 
    public static partial class DeviceModels {
        public static partial class Pico_Neo {
            public static partial class pico_neo2_leftcontroller {
                /// <summary><code>
                /// resdb:///60fd3297927d4103d7188744d8d39e26ca66b766cc5edc156edb2e20693167b8.tga
                /// </code></summary>
                public static System.Uri left_controller_texture { get {
                    // left_controller_texture resolves to a .tga string. As elsewhere, the getter
                    // caches whatever absolute URI the string parses to, whatever the extension.
                    if (__uri_left_controller_texture == null) __uri_left_controller_texture = new System.Uri("resdb:///60fd3297927d4103d7188744d8d39e26ca66b766cc5edc156edb2e20693167b8.tga");
                    return __uri_left_controller_texture; } }
                /// <summary><code>
                /// resdb:///208e126eb63b181f2c94ff3ba48f56ec7fc25f8d17926e4fc8e757975c71ed2a.brson
                /// </code></summary>
                public static System.Uri left_grip { get {
                    // left_grip and the home, joystick, trigger, x and y button getters below each
                    // hold a distinct .brson string. Every control part of this controller
                    // therefore has its own location and its own cached Uri.
                    if (__uri_left_grip == null) __uri_left_grip = new System.Uri("resdb:///208e126eb63b181f2c94ff3ba48f56ec7fc25f8d17926e4fc8e757975c71ed2a.brson");
                    return __uri_left_grip; } }
                /// <summary><code>
                /// resdb:///3c7d6cc8607070835ffb3886cc524b780ca29a790b63aa776463375507858a28.brson
                /// </code></summary>
                public static System.Uri left_home_button { get {
                    if (__uri_left_home_button == null) __uri_left_home_button = new System.Uri("resdb:///3c7d6cc8607070835ffb3886cc524b780ca29a790b63aa776463375507858a28.brson");
                    return __uri_left_home_button; } }
                /// <summary><code>
                /// resdb:///dd605653dd0312d051a5e00a4e931d0893f7be6b6a733e7f91e50a5aadc922b5.brson
                /// </code></summary>
                public static System.Uri left_joystick { get {
                    if (__uri_left_joystick == null) __uri_left_joystick = new System.Uri("resdb:///dd605653dd0312d051a5e00a4e931d0893f7be6b6a733e7f91e50a5aadc922b5.brson");
                    return __uri_left_joystick; } }
                /// <summary><code>
                /// resdb:///08bc7cfb267a53b9751e26c854431a7806fd8e57a2a041f4d3c8df7342422e04.brson
                /// </code></summary>
                public static System.Uri left_trigger { get {
                    if (__uri_left_trigger == null) __uri_left_trigger = new System.Uri("resdb:///08bc7cfb267a53b9751e26c854431a7806fd8e57a2a041f4d3c8df7342422e04.brson");
                    return __uri_left_trigger; } }
                /// <summary><code>
                /// resdb:///a0800ca154d4f7cee32048102b653c0f4c38c13fed75294f24d4f1d2cb411ab5.brson
                /// </code></summary>
                public static System.Uri left_x_button { get {
                    if (__uri_left_x_button == null) __uri_left_x_button = new System.Uri("resdb:///a0800ca154d4f7cee32048102b653c0f4c38c13fed75294f24d4f1d2cb411ab5.brson");
                    return __uri_left_x_button; } }
                /// <summary><code>
                /// resdb:///6adc5263b74602987f9f442bf809ff4afcd54e84a040cf90cb2315dc2361bc99.brson
                /// </code></summary>
                public static System.Uri left_y_button { get {
                    if (__uri_left_y_button == null) __uri_left_y_button = new System.Uri("resdb:///6adc5263b74602987f9f442bf809ff4afcd54e84a040cf90cb2315dc2361bc99.brson");
                    return __uri_left_y_button; } }
                /// <summary><code>
                /// resdb:///99d58a5428369ed0f30bbbdf7a027238108edfc2c1b4f7b237b6912339f0c006.png
                /// </code></summary>
                public static System.Uri pico_controller_thumbnail { get {
                    // This string is identical to the one in pico_neo2_leftcontroller__1 below and
                    // in pico_neo2_rightcontroller.pico_controller_thumbnail. Each getter fills
                    // its own slot, so three separate Uri objects can exist for one location.
                    // Because Uri overrides Equals and ==, they compare equal by value, but
                    // ReferenceEquals between any two of them is false once all three have been
                    // read.
                    if (__uri_pico_controller_thumbnail == null) __uri_pico_controller_thumbnail = new System.Uri("resdb:///99d58a5428369ed0f30bbbdf7a027238108edfc2c1b4f7b237b6912339f0c006.png");
                    return __uri_pico_controller_thumbnail; } }
                /// <summary><code>
                /// resdb:///7e8c35a2b84bd4e33d36fb7d0ae20bcf5b2eb28532462fa50cfa99771293173b.png
                /// </code></summary>
                public static System.Uri pico_left_controller_thumbnail { get {
                    // pico_left_controller_thumbnail holds a different .png string from
                    // pico_controller_thumbnail, so the two thumbnail properties are not
                    // interchangeable even though both are images.
                    if (__uri_pico_left_controller_thumbnail == null) __uri_pico_left_controller_thumbnail = new System.Uri("resdb:///7e8c35a2b84bd4e33d36fb7d0ae20bcf5b2eb28532462fa50cfa99771293173b.png");
                    return __uri_pico_left_controller_thumbnail; } }
                /// <summary><code>
                /// resdb:///e09805f67a31eff9d67f06413d53987150fd38026574c1492b2cc1bd803924e3.brson
                /// </code></summary>
                public static System.Uri pico_neo2_leftcontroller_ { get {
                    // C# does not allow a member to share its enclosing type's name, so this
                    // property cannot be renamed to pico_neo2_leftcontroller without breaking the
                    // build. Its string is a .brson distinct from the part entries above.
                    if (__uri_pico_neo2_leftcontroller_ == null) __uri_pico_neo2_leftcontroller_ = new System.Uri("resdb:///e09805f67a31eff9d67f06413d53987150fd38026574c1492b2cc1bd803924e3.brson");
                    return __uri_pico_neo2_leftcontroller_; } }
                /// <summary><code>
                /// resdb:///99d58a5428369ed0f30bbbdf7a027238108edfc2c1b4f7b237b6912339f0c006.png
                /// </code></summary>
                public static System.Uri pico_neo2_leftcontroller__1 { get {
                    // This entry points at a .png rather than a .brson. Its string matches
                    // pico_controller_thumbnail above, so the two properties return Uris that are
                    // equal by value but cached separately.
                    if (__uri_pico_neo2_leftcontroller__1 == null) __uri_pico_neo2_leftcontroller__1 = new System.Uri("resdb:///99d58a5428369ed0f30bbbdf7a027238108edfc2c1b4f7b237b6912339f0c006.png");
                    return __uri_pico_neo2_leftcontroller__1; } }
            }
            /// <summary>
            /// Not partial, so this class's sixteen cache fields and sixteen getters are all here.
            /// Its member names overlap the left controller's in places, but the nested classes are
            /// separate types, so same-named slots such as the pico_controller_thumbnail cache
            /// never share a value.
            /// </summary>
            public static class pico_neo2_rightcontroller {
                /// <summary>
                /// One slot per getter in this class, matched by the name after the uri prefix.
                /// Each slot is written only by its own property, and only while it is still null.
                /// </summary>
                private static System.Uri __uri_controller_spec;
                private static System.Uri __uri_controller_texture;
                private static System.Uri __uri_pico_controller_thumbnail;
                private static System.Uri __uri_pico_neo2_rightcontroller_;
                private static System.Uri __uri_pico_right_controller_thumbnail;
                private static System.Uri __uri_right_app_button;
                private static System.Uri __uri_right_a_button;
                private static System.Uri __uri_right_body;
                private static System.Uri __uri_right_b_button;
                private static System.Uri __uri_right_controller_occ;
                private static System.Uri __uri_right_controller_spec;
                private static System.Uri __uri_right_controller_texture;
                private static System.Uri __uri_right_grip;
                private static System.Uri __uri_right_home_button;
                private static System.Uri __uri_right_joystick;
                private static System.Uri __uri_right_trigger;
                /// <summary><code>
                /// resdb:///ce3e07ee69d541584f042348af446972c5b2a3cdd8d4ae7fe5c8098600baa85c.png
                /// </code></summary>
                public static System.Uri controller_spec { get {
                    // controller_spec is a .png, while right_controller_spec further down is a
                    // .tga with a different string, so the two spec properties lead to different
                    // resources.
                    if (__uri_controller_spec == null) __uri_controller_spec = new System.Uri("resdb:///ce3e07ee69d541584f042348af446972c5b2a3cdd8d4ae7fe5c8098600baa85c.png");
                    return __uri_controller_spec; } }
                /// <summary><code>
                /// resdb:///874f64f3cf2a9821faada9205d34cb9052e0d2302940a5e9a6580755cf3f6468.png
                /// </code></summary>
                public static System.Uri controller_texture { get {
                    // Likewise, controller_texture and right_controller_texture hold different
                    // strings and extensions. Choosing between them picks a different file, not
                    // just a different name.
                    if (__uri_controller_texture == null) __uri_controller_texture = new System.Uri("resdb:///874f64f3cf2a9821faada9205d34cb9052e0d2302940a5e9a6580755cf3f6468.png");
                    return __uri_controller_texture; } }
                /// <summary><code>
                /// resdb:///99d58a5428369ed0f30bbbdf7a027238108edfc2c1b4f7b237b6912339f0c006.png
                /// </code></summary>
                public static System.Uri pico_controller_thumbnail { get {
                    // Same string as the left controller's pico_controller_thumbnail, but this
                    // class's own slot caches it. Left and right reads therefore yield equal Uris
                    // that are distinct objects.
                    if (__uri_pico_controller_thumbnail == null) __uri_pico_controller_thumbnail = new System.Uri("resdb:///99d58a5428369ed0f30bbbdf7a027238108edfc2c1b4f7b237b6912339f0c006.png");
                    return __uri_pico_controller_thumbnail; } }
                /// <summary><code>
                /// resdb:///e7cc71bacd92450e043c1e5fe05d6700615335f75f0d61294890f1db9b43949e.brson
                /// </code></summary>
                public static System.Uri pico_neo2_rightcontroller_ { get {
                    // The trailing underscore keeps this property's name apart from the enclosing
                    // class name, which C# rejects as a member name.
                    if (__uri_pico_neo2_rightcontroller_ == null) __uri_pico_neo2_rightcontroller_ = new System.Uri("resdb:///e7cc71bacd92450e043c1e5fe05d6700615335f75f0d61294890f1db9b43949e.brson");
                    return __uri_pico_neo2_rightcontroller_; } }
                /// <summary><code>
                /// resdb:///0051e96defa1e599f9564ea373b3ff7c85a64007e606d88a3b96701a92199135.png
                /// </code></summary>
                public static System.Uri pico_right_controller_thumbnail { get {
                    // pico_right_controller_thumbnail uses a different string from the shared
                    // pico_controller_thumbnail, giving this side its own image location.
                    if (__uri_pico_right_controller_thumbnail == null) __uri_pico_right_controller_thumbnail = new System.Uri("resdb:///0051e96defa1e599f9564ea373b3ff7c85a64007e606d88a3b96701a92199135.png");
                    return __uri_pico_right_controller_thumbnail; } }
                /// <summary><code>
                /// resdb:///a2cea3b559da21f89b3481d7397161fd346b9f1bdeea4c09be04bc39542a8eb5.brson
                /// </code></summary>
                public static System.Uri right_app_button { get {
                    if (__uri_right_app_button == null) __uri_right_app_button = new System.Uri("resdb:///a2cea3b559da21f89b3481d7397161fd346b9f1bdeea4c09be04bc39542a8eb5.brson");
                    return __uri_right_app_button; } }
                /// <summary><code>
                /// resdb:///c2b12c073dabef925055e384e6af7c0779f7f734ad885221f2bb67d3343b0ba3.brson
                /// </code></summary>
                public static System.Uri right_a_button { get {
                    // right_a_button is declared before right_body and right_b_button. The getters
                    // are independent, so their order in the file has no effect on behaviour.
                    if (__uri_right_a_button == null) __uri_right_a_button = new System.Uri("resdb:///c2b12c073dabef925055e384e6af7c0779f7f734ad885221f2bb67d3343b0ba3.brson");
                    return __uri_right_a_button; } }
                /// <summary><code>
                /// resdb:///fa0f83d39ba7b5c8fec761b4db3027467eaa93cfee2dcac48b6032fe0866c542.brson
                /// </code></summary>
                public static System.Uri right_body { get {
                    if (__uri_right_body == null) __uri_right_body = new System.Uri("resdb:///fa0f83d39ba7b5c8fec761b4db3027467eaa93cfee2dcac48b6032fe0866c542.brson");
                    return __uri_right_body; } }
                /// <summary><code>
                /// resdb:///816bb700558f3100c9dfc3453d507c42c0d21ed28c0fa177e0dd147f82899752.brson
                /// </code></summary>
                public static System.Uri right_b_button { get {
                    if (__uri_right_b_button == null) __uri_right_b_button = new System.Uri("resdb:///816bb700558f3100c9dfc3453d507c42c0d21ed28c0fa177e0dd147f82899752.brson");
                    return __uri_right_b_button; } }
                /// <summary><code>
                /// resdb:///bc7b802d3ea9e0886206ff3f1622571830c6fbe1b28114764fb8174e7fcdd97d.tga
                /// </code></summary>
                public static System.Uri right_controller_occ { get {
                    // right_controller_occ, right_controller_spec and right_controller_texture are
                    // the three .tga entries in this class. The getter treats them exactly like
                    // the .png and .brson strings.
                    if (__uri_right_controller_occ == null) __uri_right_controller_occ = new System.Uri("resdb:///bc7b802d3ea9e0886206ff3f1622571830c6fbe1b28114764fb8174e7fcdd97d.tga");
                    return __uri_right_controller_occ; } }
                /// <summary><code>
                /// resdb:///4eaa0d5026685533d43d33039eb906d554a23ef32774666a4cbdebc321647ae1.tga
                /// </code></summary>
                public static System.Uri right_controller_spec { get {
                    if (__uri_right_controller_spec == null) __uri_right_controller_spec = new System.Uri("resdb:///4eaa0d5026685533d43d33039eb906d554a23ef32774666a4cbdebc321647ae1.tga");
                    return __uri_right_controller_spec; } }
                /// <summary><code>
                /// resdb:///1487694ef428ab44d98416a22707f10deea66ec243e60d06b8afad08187032f5.tga
                /// </code></summary>
                public static System.Uri right_controller_texture { get {
                    if (__uri_right_controller_texture == null) __uri_right_controller_texture = new System.Uri("resdb:///1487694ef428ab44d98416a22707f10deea66ec243e60d06b8afad08187032f5.tga");
                    return __uri_right_controller_texture; } }
                /// <summary><code>
                /// resdb:///3dbb1ee65aa9a7704621046af43a9d13d88c08c70abd885a3b49203191a51fa5.brson
                /// </code></summary>
                public static System.Uri right_grip { get {
                    if (__uri_right_grip == null) __uri_right_grip = new System.Uri("resdb:///3dbb1ee65aa9a7704621046af43a9d13d88c08c70abd885a3b49203191a51fa5.brson");
                    return __uri_right_grip; } }
                /// <summary><code>
                /// resdb:///84c3706608b7f7f8b7f9c2675a9497a736b9fd9f90d1fb72776753dc997e75b0.brson
                /// </code></summary>
                public static System.Uri right_home_button { get {
                    if (__uri_right_home_button == null) __uri_right_home_button = new System.Uri("resdb:///84c3706608b7f7f8b7f9c2675a9497a736b9fd9f90d1fb72776753dc997e75b0.brson");
                    return __uri_right_home_button; } }
                /// <summary><code>
                /// resdb:///8bc91f921b29c99c6393ef01dd9b9f1e18f12c5329ce17a27c5e5d88484f55be.brson
                /// </code></summary>
                public static System.Uri right_joystick { get {
                    if (__uri_right_joystick == null) __uri_right_joystick = new System.Uri("resdb:///8bc91f921b29c99c6393ef01dd9b9f1e18f12c5329ce17a27c5e5d88484f55be.brson");
                    return __uri_right_joystick; } }
                /// <summary><code>
                /// resdb:///c9ad4cea677c181e484f2f500ad2d954054052dd5f0865f2f045c0cd77f640bf.brson
                /// </code></summary>
                public static System.Uri right_trigger { get {
                    // Last getter of the right controller. As with the others, the first read
                    // parses and stores, and every later read returns the stored Uri.
                    if (__uri_right_trigger == null) __uri_right_trigger = new System.Uri("resdb:///c9ad4cea677c181e484f2f500ad2d954054052dd5f0865f2f045c0cd77f640bf.brson");
                    return __uri_right_trigger; } }
            }
        }
        /// <summary>
        /// SteamVR sits directly under DeviceModels with no vendor layer in between. It is not
        /// partial, so its five slots and five getters are complete here.
        /// </summary>
        public static class SteamVR {
            private static System.Uri __uri_generic_hmd;
            private static System.Uri __uri_generic_hmd_1;
            private static System.Uri __uri_vr_tracker_vive_1_0;
            private static System.Uri __uri_vr_tracker_vive_1_0_diff;
            private static System.Uri __uri_vr_tracker_vive_1_0_spec;
            /// <summary><code>
            /// resdb:///568228c7c353f3da3b9d1822c2166fcd1c16910f97cd366fad3321bd63bfadc4.brson
            /// </code></summary>
            public static System.Uri generic_hmd { get {
                // generic_hmd points at a .brson, while generic_hmd_1 below points at a .tga with
                // a different string. The _1 suffix names a second, separate resource, not a copy.
                if (__uri_generic_hmd == null) __uri_generic_hmd = new System.Uri("resdb:///568228c7c353f3da3b9d1822c2166fcd1c16910f97cd366fad3321bd63bfadc4.brson");
                return __uri_generic_hmd; } }
            /// <summary><code>
            /// resdb:///218912b391e6a18459d42afeb83cbf4d5f9109384e8bceaad5b2582c15cf565b.tga
            /// </code></summary>
            public static System.Uri generic_hmd_1 { get {
                if (__uri_generic_hmd_1 == null) __uri_generic_hmd_1 = new System.Uri("resdb:///218912b391e6a18459d42afeb83cbf4d5f9109384e8bceaad5b2582c15cf565b.tga");
                return __uri_generic_hmd_1; } }
            /// <summary><code>
            /// resdb:///5c948e0a4a146e223672b553fcd3849d534b6f9da6819fc6e370a54973d02ed2.brson
            /// </code></summary>
            public static System.Uri vr_tracker_vive_1_0 { get {
                // vr_tracker_vive_1_0 is a .brson, and the _diff and _spec variants after it are
                // two .png strings. The three share a name prefix but have three distinct strings
                // and three separate cache slots.
                if (__uri_vr_tracker_vive_1_0 == null) __uri_vr_tracker_vive_1_0 = new System.Uri("resdb:///5c948e0a4a146e223672b553fcd3849d534b6f9da6819fc6e370a54973d02ed2.brson");
                return __uri_vr_tracker_vive_1_0; } }
            /// <summary><code>
            /// resdb:///792ba3faa6f5ae4eb70962dcd3fc3573f64cffa43cb16c915202d95c729b3016.png
            /// </code></summary>
            public static System.Uri vr_tracker_vive_1_0_diff { get {
                if (__uri_vr_tracker_vive_1_0_diff == null) __uri_vr_tracker_vive_1_0_diff = new System.Uri("resdb:///792ba3faa6f5ae4eb70962dcd3fc3573f64cffa43cb16c915202d95c729b3016.png");
                return __uri_vr_tracker_vive_1_0_diff; } }
            /// <summary><code>
            /// resdb:///8fd5e4e2cea46bbf1b438b029cc9ec16ba051503e5712de1575dc5d2a50e70d5.png
            /// </code></summary>
            public static System.Uri vr_tracker_vive_1_0_spec { get {
                if (__uri_vr_tracker_vive_1_0_spec == null) __uri_vr_tracker_vive_1_0_spec = new System.Uri("resdb:///8fd5e4e2cea46bbf1b438b029cc9ec16ba051503e5712de1575dc5d2a50e70d5.png");
                return __uri_vr_tracker_vive_1_0_spec; } }
        }
        /// <summary>
        /// Vive_Cosmos only groups the left and right controller classes and declares no members of
        /// its own.
        /// </summary>
        public static class Vive_Cosmos {
            /// <summary>
            /// Thirteen slots, one per getter below. Several names reappear in
            /// vive_cosmos_controller_right_v1, but each nested class has its own private copies,
            /// so filling the left side's slots leaves the right side's still null.
            /// </summary>
            public static class vive_cosmos_controller_left_v1 {
                private static System.Uri __uri_controller_cosmos_albedo;
                private static System.Uri __uri_controller_cosmos_specular;
                private static System.Uri __uri_L_body;
                private static System.Uri __uri_L_button_A;
                private static System.Uri __uri_L_button_B;
                private static System.Uri __uri_L_button_C;
                private static System.Uri __uri_L_button_L1;
                private static System.Uri __uri_L_button_L2;
                private static System.Uri __uri_L_grip;
                private static System.Uri __uri_L_joystick;
                private static System.Uri __uri_status;
                private static System.Uri __uri_status_1;
                private static System.Uri __uri_vive_cosmos_controller_left_v1_;
                /// <summary><code>
                /// resdb:///4ea3603daa70d792fa181d32d2020471f7b0f2e6c9eca2307593bb7948fe57f9.png
                /// </code></summary>
                public static System.Uri controller_cosmos_albedo { get {
                    // controller_cosmos_albedo and controller_cosmos_specular carry the same two
                    // .png strings in both Cosmos controller classes. Each class parses and caches
                    // its own copy on first read.
                    if (__uri_controller_cosmos_albedo == null) __uri_controller_cosmos_albedo = new System.Uri("resdb:///4ea3603daa70d792fa181d32d2020471f7b0f2e6c9eca2307593bb7948fe57f9.png");
                    return __uri_controller_cosmos_albedo; } }
                /// <summary><code>
                /// resdb:///b118a8a7687e2cbe6170d940434b168de456f99be3da2da9df4a5f21bf9e10b7.png
                /// </code></summary>
                public static System.Uri controller_cosmos_specular { get {
                    if (__uri_controller_cosmos_specular == null) __uri_controller_cosmos_specular = new System.Uri("resdb:///b118a8a7687e2cbe6170d940434b168de456f99be3da2da9df4a5f21bf9e10b7.png");
                    return __uri_controller_cosmos_specular; } }
                /// <summary><code>
                /// resdb:///859efb2a7bd34658a42c0a96952d66a5678a2ddabb1cc1f80858f6e422a771d0.brson
                /// </code></summary>
                public static System.Uri L_body { get {
                    // L_body and the L_button, L_grip and L_joystick getters after it each hold a
                    // distinct .brson string. None of them matches any of the right controller's
                    // R_ strings.
                    if (__uri_L_body == null) __uri_L_body = new System.Uri("resdb:///859efb2a7bd34658a42c0a96952d66a5678a2ddabb1cc1f80858f6e422a771d0.brson");
                    return __uri_L_body; } }
                /// <summary><code>
                /// resdb:///7ee2f52cc24b7490492b7173e6cedb4c723eeaff5516415136db943b21eee130.brson
                /// </code></summary>
                public static System.Uri L_button_A { get {
                    if (__uri_L_button_A == null) __uri_L_button_A = new System.Uri("resdb:///7ee2f52cc24b7490492b7173e6cedb4c723eeaff5516415136db943b21eee130.brson");
                    return __uri_L_button_A; } }
                /// <summary><code>
                /// resdb:///e7d64cfc749ef80c9f0bc475f86c6428a880f42cd15edf020463624f48552adf.brson
                /// </code></summary>
                public static System.Uri L_button_B { get {
                    if (__uri_L_button_B == null) __uri_L_button_B = new System.Uri("resdb:///e7d64cfc749ef80c9f0bc475f86c6428a880f42cd15edf020463624f48552adf.brson");
                    return __uri_L_button_B; } }
                /// <summary><code>
                /// resdb:///b6f2676476b07c7e37198aaa0c8c6a6bf3a5f9342454d025ea70b71785a8dd60.brson
                /// </code></summary>
                public static System.Uri L_button_C { get {
                    if (__uri_L_button_C == null) __uri_L_button_C = new System.Uri("resdb:///b6f2676476b07c7e37198aaa0c8c6a6bf3a5f9342454d025ea70b71785a8dd60.brson");
                    return __uri_L_button_C; } }
                /// <summary><code>
                /// resdb:///b9f0db1492def18a2f908f79b88e440724c082a33bbb803bf2627ab910b199de.brson
                /// </code></summary>
                public static System.Uri L_button_L1 { get {
                    if (__uri_L_button_L1 == null) __uri_L_button_L1 = new System.Uri("resdb:///b9f0db1492def18a2f908f79b88e440724c082a33bbb803bf2627ab910b199de.brson");
                    return __uri_L_button_L1; } }
                /// <summary><code>
                /// resdb:///0f04f728f7dc083f0df737a5c316ad0992e9836296779dad75cb291a000bbfb7.brson
                /// </code></summary>
                public static System.Uri L_button_L2 { get {
                    if (__uri_L_button_L2 == null) __uri_L_button_L2 = new System.Uri("resdb:///0f04f728f7dc083f0df737a5c316ad0992e9836296779dad75cb291a000bbfb7.brson");
                    return __uri_L_button_L2; } }
                /// <summary><code>
                /// resdb:///609325a86b50453609c2c62aa02c88644fe87dbf929044f40b28da2322397938.brson
                /// </code></summary>
                public static System.Uri L_grip { get {
                    if (__uri_L_grip == null) __uri_L_grip = new System.Uri("resdb:///609325a86b50453609c2c62aa02c88644fe87dbf929044f40b28da2322397938.brson");
                    return __uri_L_grip; } }
                /// <summary><code>
                /// resdb:///8d2796a8411f6eea1f98f877645e6ac434d6286a4eb94d68e6ad1b0411e8ac33.brson
                /// </code></summary>
                public static System.Uri L_joystick { get {
                    if (__uri_L_joystick == null) __uri_L_joystick = new System.Uri("resdb:///8d2796a8411f6eea1f98f877645e6ac434d6286a4eb94d68e6ad1b0411e8ac33.brson");
                    return __uri_L_joystick; } }
                /// <summary><code>
                /// resdb:///4084008a7ca954d31315aaec0716decc992bf812ae54b4b2355e5890911c1195.brson
                /// </code></summary>
                public static System.Uri status { get {
                    // status resolves to a .brson, while status_1 resolves to a .png. The _1
                    // suffix separates two different resources that share a base name.
                    if (__uri_status == null) __uri_status = new System.Uri("resdb:///4084008a7ca954d31315aaec0716decc992bf812ae54b4b2355e5890911c1195.brson");
                    return __uri_status; } }
                /// <summary><code>
                /// resdb:///7c66c2f634199a53c4ff6d53e3aa74746a59f8d98489c0a0fb8dd73466d8d0ea.png
                /// </code></summary>
                public static System.Uri status_1 { get {
                    // This status_1 string is identical to the right controller's status_1,
                    // whereas the two status strings differ between the sides.
                    if (__uri_status_1 == null) __uri_status_1 = new System.Uri("resdb:///7c66c2f634199a53c4ff6d53e3aa74746a59f8d98489c0a0fb8dd73466d8d0ea.png");
                    return __uri_status_1; } }
                /// <summary><code>
                /// resdb:///0a81c5578962ed3896a978e27fb879c7b4dbd69d81d412a61d8c44ff6aac6e58.brson
                /// </code></summary>
                public static System.Uri vive_cosmos_controller_left_v1_ { get {
                    // The trailing underscore keeps this property distinct from its enclosing
                    // class name, which C# does not allow as a member name. This .brson entry is
                    // separate from the L_ part entries above.
                    if (__uri_vive_cosmos_controller_left_v1_ == null) __uri_vive_cosmos_controller_left_v1_ = new System.Uri("resdb:///0a81c5578962ed3896a978e27fb879c7b4dbd69d81d412a61d8c44ff6aac6e58.brson");
                    return __uri_vive_cosmos_controller_left_v1_; } }
            }
            /// <summary>
            /// Mirrors the left Cosmos class, with R_ parts in place of L_ and R1 and R2 buttons in
            /// place of L1 and L2. All thirteen slots are private to this class.
            /// </summary>
            public static class vive_cosmos_controller_right_v1 {
                private static System.Uri __uri_controller_cosmos_albedo;
                private static System.Uri __uri_controller_cosmos_specular;
                private static System.Uri __uri_R_body;
                private static System.Uri __uri_R_button_A;
                private static System.Uri __uri_R_button_B;
                private static System.Uri __uri_R_button_C;
                private static System.Uri __uri_R_button_R1;
                private static System.Uri __uri_R_button_R2;
                private static System.Uri __uri_R_grip;
                private static System.Uri __uri_R_joystick;
                private static System.Uri __uri_status;
                private static System.Uri __uri_status_1;
                private static System.Uri __uri_vive_cosmos_controller_right_v1_;
                /// <summary><code>
                /// resdb:///4ea3603daa70d792fa181d32d2020471f7b0f2e6c9eca2307593bb7948fe57f9.png
                /// </code></summary>
                public static System.Uri controller_cosmos_albedo { get {
                    // Same string as the left side's controller_cosmos_albedo. The Uri returned
                    // here is equal by value to the left one but is a different object, held in
                    // this class's cache.
                    if (__uri_controller_cosmos_albedo == null) __uri_controller_cosmos_albedo = new System.Uri("resdb:///4ea3603daa70d792fa181d32d2020471f7b0f2e6c9eca2307593bb7948fe57f9.png");
                    return __uri_controller_cosmos_albedo; } }
                /// <summary><code>
                /// resdb:///b118a8a7687e2cbe6170d940434b168de456f99be3da2da9df4a5f21bf9e10b7.png
                /// </code></summary>
                public static System.Uri controller_cosmos_specular { get {
                    if (__uri_controller_cosmos_specular == null) __uri_controller_cosmos_specular = new System.Uri("resdb:///b118a8a7687e2cbe6170d940434b168de456f99be3da2da9df4a5f21bf9e10b7.png");
                    return __uri_controller_cosmos_specular; } }
                /// <summary><code>
                /// resdb:///e488378d5f9e269cd30e1745d22dde2e2f0b8e3eeab4900d98d7dfc6bad6ddf9.brson
                /// </code></summary>
                public static System.Uri R_body { get {
                    // R_body differs from L_body, and every R_ part string here likewise differs
                    // from its L_ counterpart.
                    if (__uri_R_body == null) __uri_R_body = new System.Uri("resdb:///e488378d5f9e269cd30e1745d22dde2e2f0b8e3eeab4900d98d7dfc6bad6ddf9.brson");
                    return __uri_R_body; } }
                /// <summary><code>
                /// resdb:///88733df628562557eff9ba4208975634d6ce353d6a1a6925678a33434cbc4cac.brson
                /// </code></summary>
                public static System.Uri R_button_A { get {
                    if (__uri_R_button_A == null) __uri_R_button_A = new System.Uri("resdb:///88733df628562557eff9ba4208975634d6ce353d6a1a6925678a33434cbc4cac.brson");
                    return __uri_R_button_A; } }
                /// <summary><code>
                /// resdb:///764d773a36ccf15ee6a9ab66927ca22ed1baf4a4d73fa56da9589386f436a4c9.brson
                /// </code></summary>
                public static System.Uri R_button_B { get {
                    if (__uri_R_button_B == null) __uri_R_button_B = new System.Uri("resdb:///764d773a36ccf15ee6a9ab66927ca22ed1baf4a4d73fa56da9589386f436a4c9.brson");
                    return __uri_R_button_B; } }
                /// <summary><code>
                /// resdb:///56b261ca6af700d021f14d45072c16b36d32529457de43857e7d9a8d138b40b4.brson
                /// </code></summary>
                public static System.Uri R_button_C { get {
                    if (__uri_R_button_C == null) __uri_R_button_C = new System.Uri("resdb:///56b261ca6af700d021f14d45072c16b36d32529457de43857e7d9a8d138b40b4.brson");
                    return __uri_R_button_C; } }
                /// <summary><code>
                /// resdb:///47adcf70a71ef4d452381df9e4656aab59804e1443c3696ccbc3496c386ea7c0.brson
                /// </code></summary>
                public static System.Uri R_button_R1 { get {
                    if (__uri_R_button_R1 == null) __uri_R_button_R1 = new System.Uri("resdb:///47adcf70a71ef4d452381df9e4656aab59804e1443c3696ccbc3496c386ea7c0.brson");
                    return __uri_R_button_R1; } }
                /// <summary><code>
                /// resdb:///5d8ee84ceee096c807e76b7b152f1353522b8ebbfab5d2c34bc056067a975a56.brson
                /// </code></summary>
                public static System.Uri R_button_R2 { get {
                    if (__uri_R_button_R2 == null) __uri_R_button_R2 = new System.Uri("resdb:///5d8ee84ceee096c807e76b7b152f1353522b8ebbfab5d2c34bc056067a975a56.brson");
                    return __uri_R_button_R2; } }
                /// <summary><code>
                /// resdb:///ebc451333e0febc79e176e50aeab6954e9931b7dc8ddba116386d9e88ab2e8f0.brson
                /// </code></summary>
                public static System.Uri R_grip { get {
                    if (__uri_R_grip == null) __uri_R_grip = new System.Uri("resdb:///ebc451333e0febc79e176e50aeab6954e9931b7dc8ddba116386d9e88ab2e8f0.brson");
                    return __uri_R_grip; } }
                /// <summary><code>
                /// resdb:///4e4c592a3f067607024c48aff5f81641a7a0abce5c860d8efbc50a810da8f742.brson
                /// </code></summary>
                public static System.Uri R_joystick { get {
                    if (__uri_R_joystick == null) __uri_R_joystick = new System.Uri("resdb:///4e4c592a3f067607024c48aff5f81641a7a0abce5c860d8efbc50a810da8f742.brson");
                    return __uri_R_joystick; } }
                /// <summary><code>
                /// resdb:///18d38b7be66e8801eba2207d0906041db0a7db82f849b4f48d314a2cdc58b56b.brson
                /// </code></summary>
                public static System.Uri status { get {
                    // Unlike status_1, this status string differs from the left controller's, so
                    // the status .brson is side-specific.
                    if (__uri_status == null) __uri_status = new System.Uri("resdb:///18d38b7be66e8801eba2207d0906041db0a7db82f849b4f48d314a2cdc58b56b.brson");
                    return __uri_status; } }
                /// <summary><code>
                /// resdb:///7c66c2f634199a53c4ff6d53e3aa74746a59f8d98489c0a0fb8dd73466d8d0ea.png
                /// </code></summary>
                public static System.Uri status_1 { get {
                    if (__uri_status_1 == null) __uri_status_1 = new System.Uri("resdb:///7c66c2f634199a53c4ff6d53e3aa74746a59f8d98489c0a0fb8dd73466d8d0ea.png");
                    return __uri_status_1; } }
                /// <summary><code>
                /// resdb:///9990b7791557f6ff316db4b042c3b1e79912765c9c869ecab8c5903ce62adb55.brson
                /// </code></summary>
                public static System.Uri vive_cosmos_controller_right_v1_ { get {
                    // The last Cosmos getter follows the same pattern: it parses once into its own
                    // slot, then returns that object on every later read.
                    if (__uri_vive_cosmos_controller_right_v1_ == null) __uri_vive_cosmos_controller_right_v1_ = new System.Uri("resdb:///9990b7791557f6ff316db4b042c3b1e79912765c9c869ecab8c5903ce62adb55.brson");
                    return __uri_vive_cosmos_controller_right_v1_; } }
            }
        }
        /// <summary>
        /// WindowsMR groups two controller classes with identical member names; callers tell them
        /// apart only by the class they go through.
        /// </summary>
        public static class WindowsMR {
            /// <summary>
            /// Four slots for four getters. None is shared with ControllerRight, even where the
            /// strings match.
            /// </summary>
            public static class ControllerLeft {
                private static System.Uri __uri_baked_mesh0;
                private static System.Uri __uri_controller;
                private static System.Uri __uri_texture_1;
                private static System.Uri __uri_texture_2;
                /// <summary><code>
                /// resdb:///99f1b0b031ce55d413cc87a750b06ce9b2940d85491e9fe730904c3000080c69.png
                /// </code></summary>
                public static System.Uri baked_mesh0 { get {
                    // baked_mesh0 resolves to a .png string. The getter does not relate a
                    // property's name to the type of file its string ends in.
                    if (__uri_baked_mesh0 == null) __uri_baked_mesh0 = new System.Uri("resdb:///99f1b0b031ce55d413cc87a750b06ce9b2940d85491e9fe730904c3000080c69.png");
                    return __uri_baked_mesh0; } }
                /// <summary><code>
                /// resdb:///da44d785d745cb587949f1b8b596c5a1dc5aeed182039615235f19e371f76b62.brson
                /// </code></summary>
                public static System.Uri controller { get {
                    // controller is the one ControllerLeft entry whose string differs from
                    // ControllerRight's. baked_mesh0, texture_1 and texture_2 carry the same
                    // strings on both sides.
                    if (__uri_controller == null) __uri_controller = new System.Uri("resdb:///da44d785d745cb587949f1b8b596c5a1dc5aeed182039615235f19e371f76b62.brson");
                    return __uri_controller; } }
                /// <summary><code>
                /// resdb:///1f4410e708bc68f38acc6094045983a4d30891cec6ce47a609a623bc5bb18819.png
                /// </code></summary>
                public static System.Uri texture_1 { get {
                    // texture_1 and texture_2 are two different .png strings, so the numeric
                    // suffix picks between two separate images.
                    if (__uri_texture_1 == null) __uri_texture_1 = new System.Uri("resdb:///1f4410e708bc68f38acc6094045983a4d30891cec6ce47a609a623bc5bb18819.png");
                    return __uri_texture_1; } }
                /// <summary><code>
                /// resdb:///ee3b42db613eccfcb14a950631a28934872cd32a8fc8913584e166abb65b10f5.png
                /// </code></summary>
                public static System.Uri texture_2 { get {
                    if (__uri_texture_2 == null) __uri_texture_2 = new System.Uri("resdb:///ee3b42db613eccfcb14a950631a28934872cd32a8fc8913584e166abb65b10f5.png");
                    return __uri_texture_2; } }
            }
            /// <summary>
            /// Same four member names as ControllerLeft. Reading ControllerRight.texture_1 after
            /// ControllerLeft.texture_1 parses the string again into this class's own slot rather
            /// than reusing the left class's object.
            /// </summary>
            public static class ControllerRight {
                private static System.Uri __uri_baked_mesh0;
                private static System.Uri __uri_controller;
                private static System.Uri __uri_texture_1;
                private static System.Uri __uri_texture_2;
                /// <summary><code>
                /// resdb:///99f1b0b031ce55d413cc87a750b06ce9b2940d85491e9fe730904c3000080c69.png
                /// </code></summary>
                public static System.Uri baked_mesh0 { get {
                    // Equal by value to ControllerLeft.baked_mesh0, since both getters parse the
                    // same string, yet cached separately.
                    if (__uri_baked_mesh0 == null) __uri_baked_mesh0 = new System.Uri("resdb:///99f1b0b031ce55d413cc87a750b06ce9b2940d85491e9fe730904c3000080c69.png");
                    return __uri_baked_mesh0; } }
                /// <summary><code>
                /// resdb:///8aefe619e8aafaf00d3e276e609f9d9b401afc54c266f46ecbb88ecce09f317c.brson
                /// </code></summary>
                public static System.Uri controller { get {
                    // This .brson string differs from ControllerLeft.controller, which makes this
                    // the only WindowsMR member that leads to a different resource per side.
                    if (__uri_controller == null) __uri_controller = new System.Uri("resdb:///8aefe619e8aafaf00d3e276e609f9d9b401afc54c266f46ecbb88ecce09f317c.brson");
                    return __uri_controller; } }
                /// <summary><code>
                /// resdb:///1f4410e708bc68f38acc6094045983a4d30891cec6ce47a609a623bc5bb18819.png
                /// </code></summary>
                public static System.Uri texture_1 { get {
                    if (__uri_texture_1 == null) __uri_texture_1 = new System.Uri("resdb:///1f4410e708bc68f38acc6094045983a4d30891cec6ce47a609a623bc5bb18819.png");
                    return __uri_texture_1; } }
                /// <summary><code>
                /// resdb:///ee3b42db613eccfcb14a950631a28934872cd32a8fc8913584e166abb65b10f5.png
                /// </code></summary>
                public static System.Uri texture_2 { get {
                    // Last getter in the catalog. Like every other property here it has no setter,
                    // so changing what it returns means editing both the literal and the summary
                    // above it.
                    if (__uri_texture_2 == null) __uri_texture_2 = new System.Uri("resdb:///ee3b42db613eccfcb14a950631a28934872cd32a8fc8913584e166abb65b10f5.png");
                    return __uri_texture_2; } }
            }
        }
    }
}
