public static partial class OfficialAssets {
	public static partial class Common {

		public static partial class Particles {

			public static partial class Specific {
				/// <summary>
				/// Reads the backing field and returns it when it is non-null; when it is still
				/// null the `??` branch builds a Uri from the constant string, stores it in that
				/// field and returns the stored value. Later reads then skip parsing and return the
				/// same instance. There is no lock. Two threads that hit the first read together
				/// may each build their own Uri; the last store wins, and both results compare
				/// equal.
				/// </summary>
				public static global::System.Uri Snowflake => __uri_Snowflake ?? (__uri_Snowflake = new global::System.Uri(uriString: "resdb:///dd9e0d22985fca593b68eeef7ef5f7f23fe50a93b5e4d4cb818912c695629e3d.png"));
			}
		}

		/// <summary>
		/// Unlike Particles and Specific, this class is not declared partial. Every sound entry has
		/// to be written inside this body, because a second declaration elsewhere would not
		/// compile.
		/// </summary>
		public static class Sound_Effect {
			/// <summary>
			/// A static reference field starts out null, and the getter treats null as "not built
			/// yet". Only the getter below assigns it, so once set it keeps its value for the life
			/// of the process.
			/// </summary>
			private static global::System.Uri __uri_Bloating;
			/// <summary>
			/// The extension at the end of the string (.wav here, .png, .brson or .tga elsewhere)
			/// is the only place the kind of asset shows up; System.Uri does not check it. The
			/// triple slash after the scheme leaves the authority empty, so the whole asset name
			/// sits in the path.
			/// </summary>
			public static global::System.Uri Bloating => __uri_Bloating ?? (__uri_Bloating = new global::System.Uri(uriString: "resdb:///143b98187fcd01fa0f85614557afd83fe05347815d6042ea04e336248ccfdec8.wav"));
			private static global::System.Uri __uri_Explosion;
			/// <summary>
			/// Each property must read and write its own field. If a copied line kept
			/// `__uri_Bloating` here, whichever of Bloating or Explosion was read first would fill
			/// that field, and the other property would then return the wrong asset.
			/// </summary>
			public static global::System.Uri Explosion => __uri_Explosion ?? (__uri_Explosion = new global::System.Uri(uriString: "resdb:///295e5ea65ad66e74273a851927ed22a3d73f6f75cf1daa86c938f23dc46b0be5.wav"));
		}
	}

	public static partial class DeviceModels {
		/// <summary>
		/// This entry sits directly in DeviceModels rather than in a per-device nested class, so it
		/// is reached as OfficialAssets.DeviceModels.GenericTracker.
		/// </summary>
		private static global::System.Uri __uri_GenericTracker;
		/// <summary>
		/// If the Uri constructor threw, say UriFormatException for a malformed literal, the
		/// exception would leave the getter before the assignment. The field would stay null and
		/// every later read would try the parse again and throw again, because the string never
		/// changes.
		/// </summary>
		public static global::System.Uri GenericTracker => __uri_GenericTracker ?? (__uri_GenericTracker = new global::System.Uri(uriString: "resdb:///c3c4e76a1729c90f04f36c3ba7fbbe8bff4000f8c26b56e180fb928839dae560.brson"));

		/// <summary>
		/// Groups two nested classes whose members mostly mirror each other. They share BODY,
		/// GRASP, MENU, SELECT, THUMBSTICK_PRESS, baked_mesh0, controller and texture_0 to
		/// texture_3, but the first class has X and Y where the second has A and B. Code that looks
		/// members up by name has to allow for that difference.
		/// </summary>
		public static class HP_Reverb {

			/// <summary>
			/// The class name is kept exactly as it stands, digits and underscores included.
			/// Callers reach its members through that full name, for example
			/// OfficialAssets.DeviceModels.HP_Reverb.controller_1642_1118_1.BODY.
			/// </summary>
			public static class controller_1642_1118_1 {
				private static global::System.Uri __uri_baked_mesh0;
				/// <summary>
				/// Despite its name, this entry points to a .png file.
				/// </summary>
				public static global::System.Uri baked_mesh0 => __uri_baked_mesh0 ?? (__uri_baked_mesh0 = new global::System.Uri(uriString: "resdb:///dea640e4e81e9f10a65d130e68052f16a13184501707a8131792879b75a31e85.png"));
				private static global::System.Uri __uri_BODY;
				/// <summary>
				/// Identifiers here are upper case (BODY, GRASP, MENU), while the Knuckles classes
				/// use lower case (body, trigger). C# is case-sensitive, so callers must match each
				/// class's own casing exactly.
				/// </summary>
				public static global::System.Uri BODY => __uri_BODY ?? (__uri_BODY = new global::System.Uri(uriString: "resdb:///50a67035b4287c46b0c7deb620dcfb5cee8d45b13a29b42b51a0cd3bdb267b73.brson"));
				private static global::System.Uri __uri_controller;
				public static global::System.Uri controller => __uri_controller ?? (__uri_controller = new global::System.Uri(uriString: "resdb:///b4394a719b17044e66f55bc9c8d90731305eb8d2f64af885b459343e4f716d9b.brson"));
				private static global::System.Uri __uri_GRASP;
				public static global::System.Uri GRASP => __uri_GRASP ?? (__uri_GRASP = new global::System.Uri(uriString: "resdb:///e298b106cf8bedb9abc5709e7d4d2bf241042d08d7d83d16dcae78a5c6327336.brson"));
				private static global::System.Uri __uri_MENU;
				public static global::System.Uri MENU => __uri_MENU ?? (__uri_MENU = new global::System.Uri(uriString: "resdb:///4c06d4318a52a1f65036c99f8e5e6e170ea48e8bdcd0bc2f130db88bf6eb12b9.brson"));
				private static global::System.Uri __uri_SELECT;
				public static global::System.Uri SELECT => __uri_SELECT ?? (__uri_SELECT = new global::System.Uri(uriString: "resdb:///49605343664ed2392fcf43e51dc2182e739c4d7e4bc5ea7c1f8f04723c5ff202.brson"));
				/// <summary>
				/// texture_0, texture_1 and texture_3 use the very same strings as the members of
				/// the same names in controller_1642_1118_2. Because each class has its own fields,
				/// each builds its own Uri: == and Equals report the two as equal, but
				/// ReferenceEquals is false.
				/// </summary>
				private static global::System.Uri __uri_texture_0;
				public static global::System.Uri texture_0 => __uri_texture_0 ?? (__uri_texture_0 = new global::System.Uri(uriString: "resdb:///ec2dc46443de18abac1b1a762d051fc20368996e7bd8b9fc6f3bcf7224a0b6c5.png"));
				private static global::System.Uri __uri_texture_1;
				public static global::System.Uri texture_1 => __uri_texture_1 ?? (__uri_texture_1 = new global::System.Uri(uriString: "resdb:///f6aee6ba21eebdc08c4e0c6814fe730830c0e4d121ec54d8e55a6f135b86ad19.png"));
				private static global::System.Uri __uri_texture_2;
				/// <summary>
				/// texture_2 is the one texture whose string differs between the two controller
				/// classes. This one and the one in controller_1642_1118_2 therefore point to
				/// different files.
				/// </summary>
				public static global::System.Uri texture_2 => __uri_texture_2 ?? (__uri_texture_2 = new global::System.Uri(uriString: "resdb:///4616df75069ce7eb0eaabe8935ac0c1ba320b618e482e14c5291785d917e05f3.png"));
				private static global::System.Uri __uri_texture_3;
				public static global::System.Uri texture_3 => __uri_texture_3 ?? (__uri_texture_3 = new global::System.Uri(uriString: "resdb:///8ea4a6caf61bf8ae8ca4d861b93551b4c35481be94daec74ddb464f7ec652951.png"));
				private static global::System.Uri __uri_THUMBSTICK_PRESS;
				public static global::System.Uri THUMBSTICK_PRESS => __uri_THUMBSTICK_PRESS ?? (__uri_THUMBSTICK_PRESS = new global::System.Uri(uriString: "resdb:///3249f7bfe0a2aa77bc3707481f937cab7bef2fb2f2558be796957a8dafc93384.brson"));
				private static global::System.Uri __uri_X;
				/// <summary>
				/// X and Y exist only in this class; the sibling class exposes A and B instead.
				/// </summary>
				public static global::System.Uri X => __uri_X ?? (__uri_X = new global::System.Uri(uriString: "resdb:///900b25f8585d0625dd1028b5740673fcdddce30e870372a64ed4aabf12fcbfc6.brson"));
				private static global::System.Uri __uri_Y;
				public static global::System.Uri Y => __uri_Y ?? (__uri_Y = new global::System.Uri(uriString: "resdb:///99a4dddd1e1ad74972a5163ec9b0cde18f98d0ef44f312cbb49609c4cbca7916.brson"));
			}

			/// <summary>
			/// Parallels controller_1642_1118_1 member for member, apart from A and B replacing X
			/// and Y. Every .brson string differs between the two classes, as do baked_mesh0 and
			/// texture_2.
			/// </summary>
			public static class controller_1642_1118_2 {
				private static global::System.Uri __uri_A;
				/// <summary>
				/// Members in every class are listed in case-insensitive alphabetical order, each
				/// field followed by its property. Putting new entries in that order keeps each
				/// field next to the property that uses it.
				/// </summary>
				public static global::System.Uri A => __uri_A ?? (__uri_A = new global::System.Uri(uriString: "resdb:///fca7da969c0183b1ddc5df2f66dca3b9f38e08f7d323a63eea34aae306a1079a.brson"));
				private static global::System.Uri __uri_B;
				public static global::System.Uri B => __uri_B ?? (__uri_B = new global::System.Uri(uriString: "resdb:///b0cc26f8ee0ea2b2e1af89a37316bffb3b1c15425f389e684f48f773ac1dfb4b.brson"));
				private static global::System.Uri __uri_baked_mesh0;
				public static global::System.Uri baked_mesh0 => __uri_baked_mesh0 ?? (__uri_baked_mesh0 = new global::System.Uri(uriString: "resdb:///91ac04a06ebc67ab759bb67d7b554ff91d859c754eb62d0cb0de8c5e20b3eb85.png"));
				private static global::System.Uri __uri_BODY;
				public static global::System.Uri BODY => __uri_BODY ?? (__uri_BODY = new global::System.Uri(uriString: "resdb:///f9cde03c4cab116eb31936b31313033607650372a191cd7f1ccfd06279b8880a.brson"));
				private static global::System.Uri __uri_controller;
				public static global::System.Uri controller => __uri_controller ?? (__uri_controller = new global::System.Uri(uriString: "resdb:///94d30fa17eff1b0d444a9d38f557831d80f6cd60768b88c45412dfb6d964127c.brson"));
				private static global::System.Uri __uri_GRASP;
				public static global::System.Uri GRASP => __uri_GRASP ?? (__uri_GRASP = new global::System.Uri(uriString: "resdb:///97250879ba6810cddafb5d4c80af0602d1fee647682f5a6dc9a5f1456930adec.brson"));
				private static global::System.Uri __uri_MENU;
				public static global::System.Uri MENU => __uri_MENU ?? (__uri_MENU = new global::System.Uri(uriString: "resdb:///feb768205a1bde489fd5f941f45609d6163a151c8256df204ad61035770ad477.brson"));
				private static global::System.Uri __uri_SELECT;
				public static global::System.Uri SELECT => __uri_SELECT ?? (__uri_SELECT = new global::System.Uri(uriString: "resdb:///63e566fdd3ca4cbc77aab2b9a18353bb3e49859f248d3af3be3f44d384d94868.brson"));
				private static global::System.Uri __uri_texture_0;
				/// <summary>
				/// Same string as texture_0 in controller_1642_1118_1. The two resulting Uri
				/// instances compare equal but are separate objects.
				/// </summary>
				public static global::System.Uri texture_0 => __uri_texture_0 ?? (__uri_texture_0 = new global::System.Uri(uriString: "resdb:///ec2dc46443de18abac1b1a762d051fc20368996e7bd8b9fc6f3bcf7224a0b6c5.png"));
				private static global::System.Uri __uri_texture_1;
				public static global::System.Uri texture_1 => __uri_texture_1 ?? (__uri_texture_1 = new global::System.Uri(uriString: "resdb:///f6aee6ba21eebdc08c4e0c6814fe730830c0e4d121ec54d8e55a6f135b86ad19.png"));
				private static global::System.Uri __uri_texture_2;
				/// <summary>
				/// This string differs from texture_2 in controller_1642_1118_1, unlike the other
				/// three textures, which match.
				/// </summary>
				public static global::System.Uri texture_2 => __uri_texture_2 ?? (__uri_texture_2 = new global::System.Uri(uriString: "resdb:///d8c38d308fa74f0cb455a6207e2be653d940fa7da7eea413d890bfe9474dd350.png"));
				private static global::System.Uri __uri_texture_3;
				public static global::System.Uri texture_3 => __uri_texture_3 ?? (__uri_texture_3 = new global::System.Uri(uriString: "resdb:///8ea4a6caf61bf8ae8ca4d861b93551b4c35481be94daec74ddb464f7ec652951.png"));
				private static global::System.Uri __uri_THUMBSTICK_PRESS;
				/// <summary>
				/// THUMBSTICK_PRESS uses a different string from the member of the same name in
				/// controller_1642_1118_1.
				/// </summary>
				public static global::System.Uri THUMBSTICK_PRESS => __uri_THUMBSTICK_PRESS ?? (__uri_THUMBSTICK_PRESS = new global::System.Uri(uriString: "resdb:///02fa75df1312a07415cc026f11514e0cd7f0a178ace7cbb88ac3bccb4767f05a.brson"));
			}
		}

		/// <summary>
		/// Holds a left and a right class with matching member sets. Besides the strings, the names
		/// differ only in the led_ and status_ suffixes and in the entries named after each class.
		/// </summary>
		public static class Knuckles {

			/// <summary>
			/// Every property here is lower case with underscores, unlike the upper-case names in
			/// the controller classes above.
			/// </summary>
			public static class valve_controller_knu_1_0_left {
				private static global::System.Uri __uri_body;
				public static global::System.Uri body => __uri_body ?? (__uri_body = new global::System.Uri(uriString: "resdb:///865620bf8575f5728a976542ca9c0e928c8a8ac409b048c0b3946df6df1b38de.brson"));
				private static global::System.Uri __uri_button_a;
				public static global::System.Uri button_a => __uri_button_a ?? (__uri_button_a = new global::System.Uri(uriString: "resdb:///d40c832e62ed58eb7c41524d4b6bba5d57ddfdbe271ba50100c64b26f2c9a6eb.brson"));
				private static global::System.Uri __uri_button_b;
				public static global::System.Uri button_b => __uri_button_b ?? (__uri_button_b = new global::System.Uri(uriString: "resdb:///1e24109c32f93a0d02695752e86835f7fbdfca140bf7f5196120217c384898c4.brson"));
				private static global::System.Uri __uri_button_system;
				public static global::System.Uri button_system => __uri_button_system ?? (__uri_button_system = new global::System.Uri(uriString: "resdb:///dec7b1905105a20a4f7380058849ace4babcc156c4fde5bcb5df150efa9c7d43.brson"));
				private static global::System.Uri __uri_gripsqueeze;
				public static global::System.Uri gripsqueeze => __uri_gripsqueeze ?? (__uri_gripsqueeze = new global::System.Uri(uriString: "resdb:///483462c1d44b4ad6e0c69aa287d2fc9ba499ba45631a115f14ef1ad99601806c.brson"));
				private static global::System.Uri __uri_led_left;
				public static global::System.Uri led_left => __uri_led_left ?? (__uri_led_left = new global::System.Uri(uriString: "resdb:///1685ebdd63eddd3601508003476ee34e3252be01893d6e93284dc65bde24e071.brson"));
				private static global::System.Uri __uri_status_left;
				public static global::System.Uri status_left => __uri_status_left ?? (__uri_status_left = new global::System.Uri(uriString: "resdb:///174c70cfb99c38bc9b91dd9efc0d1d90f3a60fab81a9cf55120e1f5d10fb9391.brson"));
				private static global::System.Uri __uri_status_left_1;
				/// <summary>
				/// status_left_1 and status_right_1 in the sibling class share one identical
				/// string. Each still caches its own Uri, so the two are equal in value but are not
				/// the same object.
				/// </summary>
				public static global::System.Uri status_left_1 => __uri_status_left_1 ?? (__uri_status_left_1 = new global::System.Uri(uriString: "resdb:///f55a0531711c564935aef03bcf7cd6aac1b4c096e3355e65607af2d9853b0f2d.png"));
				private static global::System.Uri __uri_thumbstick;
				public static global::System.Uri thumbstick => __uri_thumbstick ?? (__uri_thumbstick = new global::System.Uri(uriString: "resdb:///37aa9078cd86980c2df550157596c599d3893a6e59df4c78b018fcee82f8c0ff.brson"));
				private static global::System.Uri __uri_trackpad;
				public static global::System.Uri trackpad => __uri_trackpad ?? (__uri_trackpad = new global::System.Uri(uriString: "resdb:///c90f7fd8eddb6f74972d8b850c590d670d6abbd1986916e262e64b3a35be3952.brson"));
				private static global::System.Uri __uri_trackpad_scroll_cut;
				public static global::System.Uri trackpad_scroll_cut => __uri_trackpad_scroll_cut ?? (__uri_trackpad_scroll_cut = new global::System.Uri(uriString: "resdb:///bb9327fc3fa32b466a25e76fdc04a6794d4a2538dc3fe9411906f7eee7e349e9.brson"));
				private static global::System.Uri __uri_trackpad_scroll_wheel;
				public static global::System.Uri trackpad_scroll_wheel => __uri_trackpad_scroll_wheel ?? (__uri_trackpad_scroll_wheel = new global::System.Uri(uriString: "resdb:///6b2688aa4d531d971b398072efec03363127f636732708ab64f7a5d8384a83d4.brson"));
				private static global::System.Uri __uri_trackpad_touch;
				public static global::System.Uri trackpad_touch => __uri_trackpad_touch ?? (__uri_trackpad_touch = new global::System.Uri(uriString: "resdb:///e303ef7f7929a50fb99cbe3e284b625781448ab3a70bb4602bbbf7fd26ac7d80.brson"));
				private static global::System.Uri __uri_trigger;
				public static global::System.Uri trigger => __uri_trigger ?? (__uri_trigger = new global::System.Uri(uriString: "resdb:///8abd86c840abde7a9056165e4d6a15a75c9ef29731b58aef941db46a085f9831.brson"));
				private static global::System.Uri __uri_valve_controller_knu_1_0_left_;
				/// <summary>
				/// The trailing underscore is required. C# rejects a member whose name equals its
				/// enclosing type (error CS0542), so without the underscore this property could not
				/// sit inside valve_controller_knu_1_0_left.
				/// </summary>
				public static global::System.Uri valve_controller_knu_1_0_left_ => __uri_valve_controller_knu_1_0_left_ ?? (__uri_valve_controller_knu_1_0_left_ = new global::System.Uri(uriString: "resdb:///1072bdcbe90ea0ef2fd8f21c0363359ed1b8a83e63e49fd6fa3444b52912ad60.brson"));
				private static global::System.Uri __uri_valve_controller_knu_1_0_left_diff;
				/// <summary>
				/// The _diff and _spec entries are .png files, while the same kind of suffixes in
				/// the Pico classes below point to .tga files.
				/// </summary>
				public static global::System.Uri valve_controller_knu_1_0_left_diff => __uri_valve_controller_knu_1_0_left_diff ?? (__uri_valve_controller_knu_1_0_left_diff = new global::System.Uri(uriString: "resdb:///ede54e1d1198a154b67ab4c115d010941d488e0a199d18dfc4050e1ce4db61d1.png"));
				private static global::System.Uri __uri_valve_controller_knu_1_0_left_spec;
				public static global::System.Uri valve_controller_knu_1_0_left_spec => __uri_valve_controller_knu_1_0_left_spec ?? (__uri_valve_controller_knu_1_0_left_spec = new global::System.Uri(uriString: "resdb:///0d8c38f7ca7506edac62e13c9ec73f01b151c12ea20e1a2c1f93f74f00cf87b2.png"));
				private static global::System.Uri __uri_valve_controller_knu_1_0_left_thumbnail;
				public static global::System.Uri valve_controller_knu_1_0_left_thumbnail => __uri_valve_controller_knu_1_0_left_thumbnail ?? (__uri_valve_controller_knu_1_0_left_thumbnail = new global::System.Uri(uriString: "resdb:///4037c8b0899e35657b2fa7a726d2c4ac4f6273a866998296d376393a48018b58.png"));
			}

			/// <summary>
			/// Mirrors valve_controller_knu_1_0_left, with led_right and status_right in place of
			/// led_left and status_left. Apart from status_right_1, every string here differs from
			/// its left counterpart.
			/// </summary>
			public static class valve_controller_knu_1_0_right {
				private static global::System.Uri __uri_body;
				public static global::System.Uri body => __uri_body ?? (__uri_body = new global::System.Uri(uriString: "resdb:///a622812ce8bbd5c6f69d8fd2c2e9d6031c01bbe33b1783a09c550d68c0eef581.brson"));
				private static global::System.Uri __uri_button_a;
				public static global::System.Uri button_a => __uri_button_a ?? (__uri_button_a = new global::System.Uri(uriString: "resdb:///c99a02aa3245c0c59bad65b5f3fc196c57c37ade3202041bc173ef09ab52265c.brson"));
				private static global::System.Uri __uri_button_b;
				public static global::System.Uri button_b => __uri_button_b ?? (__uri_button_b = new global::System.Uri(uriString: "resdb:///ce80b596bfc116d23c3280ef84cad0327da3a37cb8e2922d9c486ce1674eb731.brson"));
				private static global::System.Uri __uri_button_system;
				public static global::System.Uri button_system => __uri_button_system ?? (__uri_button_system = new global::System.Uri(uriString: "resdb:///cfce2f95ece3c34177fcc7ccfb45a18c34895de0a0315d3971bf9d5683283516.brson"));
				private static global::System.Uri __uri_gripsqueeze;
				public static global::System.Uri gripsqueeze => __uri_gripsqueeze ?? (__uri_gripsqueeze = new global::System.Uri(uriString: "resdb:///099d9fe751589d0635ec008fe6243cd5304223077eadc2e5dbcde98f528358df.brson"));
				private static global::System.Uri __uri_led_right;
				public static global::System.Uri led_right => __uri_led_right ?? (__uri_led_right = new global::System.Uri(uriString: "resdb:///28dbdf2ffb38991f7f9481d25c3758a9804e25df2dafc6dbc1dc177fb01e4edc.brson"));
				private static global::System.Uri __uri_status_right;
				public static global::System.Uri status_right => __uri_status_right ?? (__uri_status_right = new global::System.Uri(uriString: "resdb:///69609ce6b7b90928fd3b7547e87403da00b6e101a8a0aad1891fba4c7b27654e.brson"));
				private static global::System.Uri __uri_status_right_1;
				/// <summary>
				/// Same string as status_left_1 in the left class, so both properties resolve to
				/// equal Uris.
				/// </summary>
				public static global::System.Uri status_right_1 => __uri_status_right_1 ?? (__uri_status_right_1 = new global::System.Uri(uriString: "resdb:///f55a0531711c564935aef03bcf7cd6aac1b4c096e3355e65607af2d9853b0f2d.png"));
				private static global::System.Uri __uri_thumbstick;
				public static global::System.Uri thumbstick => __uri_thumbstick ?? (__uri_thumbstick = new global::System.Uri(uriString: "resdb:///eb81f7f67d90d663ce96437887e239281137985ade514b611d00327c3c3fa5ce.brson"));
				private static global::System.Uri __uri_trackpad;
				public static global::System.Uri trackpad => __uri_trackpad ?? (__uri_trackpad = new global::System.Uri(uriString: "resdb:///39dc0cc5303a8e4eae1e11ba1cd033305e5168a5ccbb11123e10300b8fb24889.brson"));
				private static global::System.Uri __uri_trackpad_scroll_cut;
				public static global::System.Uri trackpad_scroll_cut => __uri_trackpad_scroll_cut ?? (__uri_trackpad_scroll_cut = new global::System.Uri(uriString: "resdb:///514c9bab3c85d130965b478a4f6544292ab95d759e172eb663e408fc18b4b521.brson"));
				private static global::System.Uri __uri_trackpad_scroll_wheel;
				public static global::System.Uri trackpad_scroll_wheel => __uri_trackpad_scroll_wheel ?? (__uri_trackpad_scroll_wheel = new global::System.Uri(uriString: "resdb:///eb17c4123f3ec9568b6176124359925bd38b3fce685646bc930bd2c50906d014.brson"));
				private static global::System.Uri __uri_trackpad_touch;
				public static global::System.Uri trackpad_touch => __uri_trackpad_touch ?? (__uri_trackpad_touch = new global::System.Uri(uriString: "resdb:///5f19f76f25822bece2855d4d1fc57ef035fe2e3e41251cd6f17f723c2676dd68.brson"));
				private static global::System.Uri __uri_trigger;
				public static global::System.Uri trigger => __uri_trigger ?? (__uri_trigger = new global::System.Uri(uriString: "resdb:///cb7f01b820e53453b3bdaa4a8c4ed6cab0c57e23cff891c4c4b8716facf376d2.brson"));
				private static global::System.Uri __uri_valve_controller_knu_1_0_right_;
				/// <summary>
				/// As on the left side, the trailing underscore keeps this member's name from
				/// clashing with its enclosing class name.
				/// </summary>
				public static global::System.Uri valve_controller_knu_1_0_right_ => __uri_valve_controller_knu_1_0_right_ ?? (__uri_valve_controller_knu_1_0_right_ = new global::System.Uri(uriString: "resdb:///69b9baf80d2fd9a0e7555ce6da4050189aacb83395a678840ad74de36a824682.brson"));
				private static global::System.Uri __uri_valve_controller_knu_1_0_right_diff;
				public static global::System.Uri valve_controller_knu_1_0_right_diff => __uri_valve_controller_knu_1_0_right_diff ?? (__uri_valve_controller_knu_1_0_right_diff = new global::System.Uri(uriString: "resdb:///464a0bac9d49b6a6c441a75bd0cf0821c908af00696cde96342a1bf680df8fac.png"));
				private static global::System.Uri __uri_valve_controller_knu_1_0_right_spec;
				public static global::System.Uri valve_controller_knu_1_0_right_spec => __uri_valve_controller_knu_1_0_right_spec ?? (__uri_valve_controller_knu_1_0_right_spec = new global::System.Uri(uriString: "resdb:///f1fc3bf60fccef8bb2aa5cd72ef28b1a7d94a4f298938529041b47586c6b60e6.png"));
				private static global::System.Uri __uri_valve_controller_knu_1_0_right_thumbnail;
				public static global::System.Uri valve_controller_knu_1_0_right_thumbnail => __uri_valve_controller_knu_1_0_right_thumbnail ?? (__uri_valve_controller_knu_1_0_right_thumbnail = new global::System.Uri(uriString: "resdb:///10799b3b6c5ad458fa4e909ee4c1712d9c6b603d0a02e92172b383a2d46b799f.png"));
			}
		}

		/// <summary>
		/// A flat class in which each property is one asset, with left and right told apart by a
		/// name suffix rather than by separate nested classes as in Knuckles.
		/// </summary>
		public static class Oculus {
			private static global::System.Uri __uri_GearVrController;
			public static global::System.Uri GearVrController => __uri_GearVrController ?? (__uri_GearVrController = new global::System.Uri(uriString: "resdb:///0535f67d304b2d9b571bd1ef28b9ba98b66ef38e62473b1faf89c66656494a54.brson"));
			private static global::System.Uri __uri_OculusGoController;
			public static global::System.Uri OculusGoController => __uri_OculusGoController ?? (__uri_OculusGoController = new global::System.Uri(uriString: "resdb:///c8d4fb4f4349c3d0b164d8e15d4223046eb44fc204b89777e69a2191c54b87c5.brson"));
			private static global::System.Uri __uri_OculusQuestTouchControllerTexture;
			/// <summary>
			/// The only .png in this class; the other four point to .brson files.
			/// </summary>
			public static global::System.Uri OculusQuestTouchControllerTexture => __uri_OculusQuestTouchControllerTexture ?? (__uri_OculusQuestTouchControllerTexture = new global::System.Uri(uriString: "resdb:///a7220f7838ad0b05a2b4e0f5e0d6140bdb0b1ae6e7987f926698ea811dec0322.png"));
			private static global::System.Uri __uri_OculusTouchForQuestAndRiftS_Left;
			/// <summary>
			/// The left and right entries differ only in suffix and string. Each has its own field,
			/// so reading one never fills the other.
			/// </summary>
			public static global::System.Uri OculusTouchForQuestAndRiftS_Left => __uri_OculusTouchForQuestAndRiftS_Left ?? (__uri_OculusTouchForQuestAndRiftS_Left = new global::System.Uri(uriString: "resdb:///ee457e7aadec0711223f706612ee8087f4bf44a9fa72ea14ef27c4bfc187c9a2.brson"));
			private static global::System.Uri __uri_OculusTouchForQuestAndRiftS_Right;
			public static global::System.Uri OculusTouchForQuestAndRiftS_Right => __uri_OculusTouchForQuestAndRiftS_Right ?? (__uri_OculusTouchForQuestAndRiftS_Right = new global::System.Uri(uriString: "resdb:///2b20552bdacadd0bae210a95d16bfc63e3e6245289aa9d4436fff96f9dd8adfc.brson"));
		}

		public static partial class Pico_Neo {

			public static partial class pico_neo2_leftcontroller {
				/// <summary>
				/// Pico_Neo and this class are declared partial, so other declarations may add
				/// members to the same type. Any member added that way must not reuse a field or
				/// property name declared here, because all parts compile into one class.
				/// </summary>
				private static global::System.Uri __uri_left_app_button;
				/// <summary>
				/// Every member carries a left_ prefix even though the enclosing class is already
				/// left-specific, so names read as left_body rather than body.
				/// </summary>
				public static global::System.Uri left_app_button => __uri_left_app_button ?? (__uri_left_app_button = new global::System.Uri(uriString: "resdb:///34a38e2b4a1d0079d67ed5ded4cf6d3ffc615460fa154eec375b4ff83c9ebc19.brson"));
				private static global::System.Uri __uri_left_body;
				public static global::System.Uri left_body => __uri_left_body ?? (__uri_left_body = new global::System.Uri(uriString: "resdb:///1ba96eb47f2fbf8b0525a5c6b20bd9f2591a9171e42d5e125084afc7970a9b9a.brson"));
				private static global::System.Uri __uri_left_controller;
				public static global::System.Uri left_controller => __uri_left_controller ?? (__uri_left_controller = new global::System.Uri(uriString: "resdb:///0a8a1a7d642c31c90aff14eb014f418704c6cebafa9089259e498efc333d6941.brson"));
				private static global::System.Uri __uri_left_controller_occ;
				/// <summary>
				/// Points to a .tga file rather than .png. The Uri holds only the path, so whatever
				/// loads it has to handle that format.
				/// </summary>
				public static global::System.Uri left_controller_occ => __uri_left_controller_occ ?? (__uri_left_controller_occ = new global::System.Uri(uriString: "resdb:///488e708810871a4dd5fd79ed62eabfcfb8d335081af395d745fc0e3e13a0dadc.tga"));
				private static global::System.Uri __uri_left_controller_spec;
				/// <summary>
				/// Same .tga extension as left_controller_occ; the two entries differ only in their
				/// hash-named file.
				/// </summary>
				public static global::System.Uri left_controller_spec => __uri_left_controller_spec ?? (__uri_left_controller_spec = new global::System.Uri(uriString: "resdb:///3760ad97e8d7a75ef524d72242199cc323039e4ec990ce72d64f19e7bcc35e6d.tga"));
				private static global::System.Uri __uri_left_controller_texture;
				private static global::System.Uri __uri_left_grip;
				private static global::System.Uri __uri_left_home_button;
				private static global::System.Uri __uri_left_joystick;
				private static global::System.Uri __uri_left_trigger;
				private static global::System.Uri __uri_left_x_button;
				private static global::System.Uri __uri_left_y_button;
				private static global::System.Uri __uri_pico_controller_thumbnail;
				private static global::System.Uri __uri_pico_left_controller_thumbnail;
				private static global::System.Uri __uri_pico_neo2_leftcontroller_;
				private static global::System.Uri __uri_pico_neo2_leftcontroller__1;
			}
		}
	}
}
