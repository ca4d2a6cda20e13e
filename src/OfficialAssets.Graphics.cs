/*
 * Provides a tree of nested static classes whose read-only properties each return a Uri for one
 * PNG, addressed with the resdb scheme and built from a fixed string literal. Every getter follows
 * the same lazy pattern. On first read it finds its private static field null, constructs the Uri,
 * stores it, and returns it. Later reads skip construction and return the stored object. The
 * nested classes only group these properties by path, hold no other state, and need no particular
 * call order.
 */
using System;


public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Icons
		{
			public static partial class Tool
			{
				/// <summary>
				/// The first read finds the backing field null, builds the Uri from the resdb
				/// literal and stores it. A second read skips the branch and returns that stored
				/// object, so both reads yield the same reference.
				/// </summary>
				public static Uri SetNotScalable
				{
					get
					{
						// Null is the only marker for "not built yet". The getter never stores
						// null itself, because the constructor call either returns an object or
						// throws.
						if (__uri_SetNotScalable == null)
						{
							// A malformed literal would make the Uri constructor throw
							// UriFormatException here, on the first read rather than when the type
							// loads. Since the field would stay null, every later read would retry
							// and throw again.
							__uri_SetNotScalable = new Uri("resdb:///9454f7f2d9dc1fcddc8862e2676ab96cf3b5dadec8d4773ecb3ec349b39519e5.png");
						}
						return __uri_SetNotScalable;
					}
				}

				/// <summary>
				/// This getter has its own backing field, so reading SetNotScalable never builds
				/// this Uri and reading this one never builds that one.
				/// </summary>
				public static Uri SetScalable
				{
					get
					{
						if (__uri_SetScalable == null)
						{
							__uri_SetScalable = new Uri("resdb:///8e9a24b7755103ce6efc77ad97df2ee35bc04a9e4a539d014a00934de83212dc.png");
						}
						return __uri_SetScalable;
					}
				}

				public static Uri ShadowsDouble
				{
					get
					{
						// The null check and the assignment are not locked. If two threads read
						// first at the same moment, each may build a Uri from the same literal and
						// the later store wins. Compare results with Equals rather than by
						// reference when threads may race.
						if (__uri_ShadowsDouble == null)
						{
							__uri_ShadowsDouble = new Uri("resdb:///56330a12db3490d29aacaec84ec4f7b68ac4f21ab3ee6023f431346052238646.png");
						}
						return __uri_ShadowsDouble;
					}
				}

				/// <summary>
				/// Under URI syntax the triple slash leaves an empty authority, so everything after
				/// it, ending in .png, forms the path of this absolute Uri.
				/// </summary>
				public static Uri ShadowsOnly
				{
					get
					{
						if (__uri_ShadowsOnly == null)
						{
							__uri_ShadowsOnly = new Uri("resdb:///0b26a8ed5f938021484e90d5cd212addd4637f5d49323bab0366386bf86c9d24.png");
						}
						return __uri_ShadowsOnly;
					}
				}

				/// <summary>
				/// Same pattern again: one allocation on the first read, none afterwards, and no
				/// dependence on the other Tool getters having been read.
				/// </summary>
				public static Uri SoftShadows
				{
					get
					{
						if (__uri_SoftShadows == null)
						{
							__uri_SoftShadows = new Uri("resdb:///e000ffc2214d06a2b00da5d60ac9c73668bc8431f808c355a415cec48dd54575.png");
						}
						return __uri_SoftShadows;
					}
				}

				public static Uri Spotlight
				{
					get
					{
						if (__uri_Spotlight == null)
						{
							__uri_Spotlight = new Uri("resdb:///480c45e411d11c98bc5b7884aeec7c62fa3503b62f547e2130001c2ef715a0af.png");
						}
						return __uri_Spotlight;
					}
				}

				/// <summary>
				/// Reading Sun before or after Spotlight gives the same results, since no getter
				/// reads another getter's field.
				/// </summary>
				public static Uri Sun
				{
					get
					{
						if (__uri_Sun == null)
						{
							__uri_Sun = new Uri("resdb:///464a54878c439685f53d44d95259d5f41aa94ee79d584d3a0cb28ef0471df2af.png");
						}
						return __uri_Sun;
					}
				}

				/// <summary>
				/// Once its literal parses, this getter, like the others in Tool, returns a
				/// non-null Uri on every read.
				/// </summary>
				public static Uri TwoPoints
				{
					get
					{
						if (__uri_TwoPoints == null)
						{
							__uri_TwoPoints = new Uri("resdb:///822e9c52ffa00ab5778e5eecd6c17721f6d5dcd378df7e41a5d95232f100196d.png");
						}
						return __uri_TwoPoints;
					}
				}
			}

			/// <summary>
			/// Holds five lazily built Uris: Broadcast, Mute, Normal, Shout and Whisper. Each pairs
			/// a private static field with a public getter, and no other member of the class
			/// touches those fields.
			/// </summary>
			public static class Voice
			{
				/// <summary>
				/// This is the backing cache for Broadcast. Being private, it can be filled only by
				/// the getter below, which keeps the stored value and the literal in step.
				/// </summary>
				private static Uri __uri_Broadcast;

				public static Uri Broadcast
				{
					get
					{
						if (__uri_Broadcast == null)
						{
							__uri_Broadcast = new Uri("resdb:///2e7a7fd99543964c9e7c0527e608cb13f98f753a6faffaf131c9a663ba37eea6.png");
						}
						return __uri_Broadcast;
					}
				}

				/// <summary>
				/// This field starts as null, the default for static reference fields, and that
				/// null is what sends the first Mute read into the construction branch.
				/// </summary>
				private static Uri __uri_Mute;

				public static Uri Mute
				{
					get
					{
						if (__uri_Mute == null)
						{
							__uri_Mute = new Uri("resdb:///a30deb8164232fe435c47623e8ba72e63219ab71c254cce04ff267bd5c29ec6d.png");
						}
						return __uri_Mute;
					}
				}

				private static Uri __uri_Normal;

				/// <summary>
				/// Example: reading Normal twice. The first call sees null, allocates and stores
				/// the Uri, and returns it. The second call sees a non-null field and returns the
				/// same object without allocating.
				/// </summary>
				public static Uri Normal
				{
					get
					{
						if (__uri_Normal == null)
						{
							__uri_Normal = new Uri("resdb:///4094594cd949e383bb6727b56e4f830fd1576e946d4a64f29cca1da464610245.png");
						}
						return __uri_Normal;
					}
				}

				private static Uri __uri_Shout;

				public static Uri Shout
				{
					get
					{
						if (__uri_Shout == null)
						{
							__uri_Shout = new Uri("resdb:///1a6204a13a7cc79c1375040c5935b02c0b943daa2b6a95cce0d5d257c14ca4bf.png");
						}
						return __uri_Shout;
					}
				}

				/// <summary>
				/// There is no initializer here, so the Whisper Uri is not created when the Voice
				/// class is first used, only when this property is read.
				/// </summary>
				private static Uri __uri_Whisper;

				public static Uri Whisper
				{
					get
					{
						if (__uri_Whisper == null)
						{
							__uri_Whisper = new Uri("resdb:///f382f6655419aacf5fb276bb5d842fb9c8d86c9f80c2d539da6d0bbf205fcb7a.png");
						}
						return __uri_Whisper;
					}
				}
			}

			/// <summary>
			/// Holds fifteen lazily built Uris, one private field per public getter, declared in
			/// alphabetical order of name. Because no field has an initializer, declaration order
			/// has no effect on behaviour, so new entries can go anywhere.
			/// </summary>
			public static class World_Categories
			{
				private static Uri __uri_ActiveSessions;

				public static Uri ActiveSessions
				{
					get
					{
						if (__uri_ActiveSessions == null)
						{
							__uri_ActiveSessions = new Uri("resdb:///6e0b42d8076441421af63cd1408ed39f82c420e6e65c3ab99c93cb2701050d58.png");
						}
						return __uri_ActiveSessions;
					}
				}

				private static Uri __uri_Art;

				public static Uri Art
				{
					get
					{
						if (__uri_Art == null)
						{
							__uri_Art = new Uri("resdb:///1f68bf027be7f266e510e1ad114c4a788a4a05dac79892dd3857e1967281eb6d.png");
						}
						return __uri_Art;
					}
				}

				private static Uri __uri_Avatars;

				/// <summary>
				/// Reading Avatars allocates only its own Uri. The other fourteen fields in this
				/// class stay null until their getters run.
				/// </summary>
				public static Uri Avatars
				{
					get
					{
						if (__uri_Avatars == null)
						{
							__uri_Avatars = new Uri("resdb:///2b1d673734fd99f4c6cad5fdf7843c6bc92acbeb36039dc1e6fbe3afab191588.png");
						}
						return __uri_Avatars;
					}
				}

				private static Uri __uri_ContactSessions;

				public static Uri ContactSessions
				{
					get
					{
						if (__uri_ContactSessions == null)
						{
							__uri_ContactSessions = new Uri("resdb:///b80eaca215bef15a93c44767f1c57ef75b2525d2d1f3258b50b76afda64d098f.png");
						}
						return __uri_ContactSessions;
					}
				}

				private static Uri __uri_Education;

				public static Uri Education
				{
					get
					{
						if (__uri_Education == null)
						{
							__uri_Education = new Uri("resdb:///068d77646a4611171d1ae62144c4c7c38f4ad6dd7bcf10ecc8abad2a7fd83e8b.png");
						}
						return __uri_Education;
					}
				}

				private static Uri __uri_Everything;

				/// <summary>
				/// Everything is an ordinary member name here. It returns one Uri like its siblings
				/// and does not combine or list the other categories.
				/// </summary>
				public static Uri Everything
				{
					get
					{
						if (__uri_Everything == null)
						{
							__uri_Everything = new Uri("resdb:///b63a4c943da2f57c1f744682161c98bd9ccc43840705d11bb4db5f6244586d07.png");
						}
						return __uri_Everything;
					}
				}

				private static Uri __uri_FeaturedRibbon;

				public static Uri FeaturedRibbon
				{
					get
					{
						if (__uri_FeaturedRibbon == null)
						{
							__uri_FeaturedRibbon = new Uri("resdb:///9e32f2132a1a4fdeffd37d43778f46b684c8b0a4001f2713750d12cb77fcf77e.png");
						}
						return __uri_FeaturedRibbon;
					}
				}

				private static Uri __uri_Games;

				public static Uri Games
				{
					get
					{
						if (__uri_Games == null)
						{
							__uri_Games = new Uri("resdb:///6fe9ec691226afd77becd99deb6925e207b0e139751f79a7b76efd99c15269c7.png");
						}
						return __uri_Games;
					}
				}

				private static Uri __uri_GroupWorlds;

				/// <summary>
				/// The getter returns the cached object directly, so a caller holding the result
				/// shares it with every other caller. Uri exposes no setters, which keeps that
				/// sharing harmless to the cache.
				/// </summary>
				public static Uri GroupWorlds
				{
					get
					{
						if (__uri_GroupWorlds == null)
						{
							__uri_GroupWorlds = new Uri("resdb:///b0bdbeda740cfc35287cb9828576659ca8d59cacc3acfa0c714834f4c50bd586.png");
						}
						return __uri_GroupWorlds;
					}
				}

				private static Uri __uri_HeadlessSessions;

				public static Uri HeadlessSessions
				{
					get
					{
						if (__uri_HeadlessSessions == null)
						{
							__uri_HeadlessSessions = new Uri("resdb:///2352f95409ee80e7a12d6ccb0e253aee2794673d2bd0db83fb5e4d4ea6eb17a2.png");
						}
						return __uri_HeadlessSessions;
					}
				}

				private static Uri __uri_MyWorlds;

				public static Uri MyWorlds
				{
					get
					{
						if (__uri_MyWorlds == null)
						{
							__uri_MyWorlds = new Uri("resdb:///63eee1b9ef30bba4874f7cf577cab52f6281ce9a63ad7012c74a84157c21183c.png");
						}
						return __uri_MyWorlds;
					}
				}

				private static Uri __uri_Published_Worlds;

				/// <summary>
				/// The underscore is part of the member name, so callers must write
				/// Published_Worlds exactly. The backing field repeats it after the __uri_ prefix.
				/// </summary>
				public static Uri Published_Worlds
				{
					get
					{
						if (__uri_Published_Worlds == null)
						{
							__uri_Published_Worlds = new Uri("resdb:///7791cf64df696b57fa641438e379303c6dffe27a3d0a04adc0b83d6ca0340e66.png");
						}
						return __uri_Published_Worlds;
					}
				}

				private static Uri __uri_Shuffle;

				public static Uri Shuffle
				{
					get
					{
						if (__uri_Shuffle == null)
						{
							__uri_Shuffle = new Uri("resdb:///53d6d6fdf628148b5e975b7f9fd30ba3fc306632ce549ebe934bd4ca8ac68e88.png");
						}
						return __uri_Shuffle;
					}
				}

				private static Uri __uri_Social;

				public static Uri Social
				{
					get
					{
						if (__uri_Social == null)
						{
							__uri_Social = new Uri("resdb:///c869081369793bb67f6bd10b1aca78a0ba4ebf8e14bd4bb9acca25a3b51843d3.png");
						}
						return __uri_Social;
					}
				}

				private static Uri __uri_Tutorials;

				/// <summary>
				/// Tutorials is the last getter in World_Categories and follows the same
				/// null-check, build, store, return sequence.
				/// </summary>
				public static Uri Tutorials
				{
					get
					{
						if (__uri_Tutorials == null)
						{
							__uri_Tutorials = new Uri("resdb:///320d4eff52a50db3af656a6cfc96124e470f76d6ea5e3b183e214fe7e03582b2.png");
						}
						return __uri_Tutorials;
					}
				}
			}
		}

		/// <summary>
		/// Holds three lazily built Uris: Empty, Grab and Interaction.
		/// </summary>
		public static class Laser
		{
			private static Uri __uri_Empty;

			/// <summary>
			/// Despite its name, Empty returns a fully built Uri like its siblings, never null and
			/// never an empty string.
			/// </summary>
			public static Uri Empty
			{
				get
				{
					if (__uri_Empty == null)
					{
						__uri_Empty = new Uri("resdb:///bb8ae0e25a2525e89009419677ece35404adedef51a678cb1f5f9d3ec3d6f6c8.png");
					}
					return __uri_Empty;
				}
			}

			private static Uri __uri_Grab;

			public static Uri Grab
			{
				get
				{
					if (__uri_Grab == null)
					{
						__uri_Grab = new Uri("resdb:///de6d2c744c43447cd207bcba99dbebdb12a83102923da15a566024f85f61e663.png");
					}
					return __uri_Grab;
				}
			}

			private static Uri __uri_Interaction;

			/// <summary>
			/// Interaction builds its Uri only on the first read. If the literal fails to parse,
			/// only this property is affected.
			/// </summary>
			public static Uri Interaction
			{
				get
				{
					if (__uri_Interaction == null)
					{
						__uri_Interaction = new Uri("resdb:///2799896747447b046ba0207161f77537facb5a318bd37a423ed1837cd71c1f8a.png");
					}
					return __uri_Interaction;
				}
			}
		}

		/// <summary>
		/// Two independent caches: reading AppLogomark does not create AppWordmark, and the reverse
		/// holds too.
		/// </summary>
		public static class Logos
		{
			private static Uri __uri_AppLogomark;

			public static Uri AppLogomark
			{
				get
				{
					if (__uri_AppLogomark == null)
					{
						__uri_AppLogomark = new Uri("resdb:///e303cca29394372c526399e45c16a66335712f89aa8741f3c63c21bed3d6bef6.png");
					}
					return __uri_AppLogomark;
				}
			}

			private static Uri __uri_AppWordmark;

			public static Uri AppWordmark
			{
				get
				{
					if (__uri_AppWordmark == null)
					{
						__uri_AppWordmark = new Uri("resdb:///b6e6da6fbdc6b66899e5f61fa9396c999567fcb6e84437d4e66b19f48e42d830.png");
					}
					return __uri_AppWordmark;
				}
			}
		}

		/// <summary>
		/// Holds thirteen lazily built Uris: Dark0 to Dark4, Light0 to Light4, and three unnumbered
		/// ones. The digit is part of each name and there is no indexer, so choosing a variant by
		/// number means choosing the property in code.
		/// </summary>
		public static class Patterns
		{
			private static Uri __uri_CircularPatternDark0;

			/// <summary>
			/// To pick one of the five dark variants from a runtime number, a caller has to map
			/// that number to one of these five properties itself. Nothing here does that mapping.
			/// </summary>
			public static Uri CircularPatternDark0
			{
				get
				{
					if (__uri_CircularPatternDark0 == null)
					{
						__uri_CircularPatternDark0 = new Uri("resdb:///d54b9c04ef6fd23f0e2b65d3e14fbe036fa8e2b922f336e74c9f115a933cb198.png");
					}
					return __uri_CircularPatternDark0;
				}
			}

			private static Uri __uri_CircularPatternDark1;

			public static Uri CircularPatternDark1
			{
				get
				{
					if (__uri_CircularPatternDark1 == null)
					{
						__uri_CircularPatternDark1 = new Uri("resdb:///3d4d054533a6362ecb557cf45736506b29dc2b695521e737eec7ff9f682b413a.png");
					}
					return __uri_CircularPatternDark1;
				}
			}

			private static Uri __uri_CircularPatternDark2;

			public static Uri CircularPatternDark2
			{
				get
				{
					if (__uri_CircularPatternDark2 == null)
					{
						__uri_CircularPatternDark2 = new Uri("resdb:///830bc42589b4067e117a18be8f82ddbb288c203ebbf635f69615d713a652d81b.png");
					}
					return __uri_CircularPatternDark2;
				}
			}

			private static Uri __uri_CircularPatternDark3;

			public static Uri CircularPatternDark3
			{
				get
				{
					if (__uri_CircularPatternDark3 == null)
					{
						__uri_CircularPatternDark3 = new Uri("resdb:///8dca2acf448162a0c4d4376b3c3d8478a6b2215028b17c9a5b873bf930967794.png");
					}
					return __uri_CircularPatternDark3;
				}
			}

			/// <summary>
			/// Dark4 is the highest dark number. A reference to a Dark5 has no matching member and
			/// fails at compile time rather than at run time.
			/// </summary>
			private static Uri __uri_CircularPatternDark4;

			public static Uri CircularPatternDark4
			{
				get
				{
					if (__uri_CircularPatternDark4 == null)
					{
						__uri_CircularPatternDark4 = new Uri("resdb:///fa29dd510654e9e3634689b4369c7508ddfcf72579b48244997a5fb2bc14edbc.png");
					}
					return __uri_CircularPatternDark4;
				}
			}

			private static Uri __uri_CircularPatternLight0;

			public static Uri CircularPatternLight0
			{
				get
				{
					if (__uri_CircularPatternLight0 == null)
					{
						__uri_CircularPatternLight0 = new Uri("resdb:///62deeae3d5ad82f3b24003f468cdb271922ad0303a1bc69e868dc76bcf58194b.png");
					}
					return __uri_CircularPatternLight0;
				}
			}

			private static Uri __uri_CircularPatternLight1;

			public static Uri CircularPatternLight1
			{
				get
				{
					if (__uri_CircularPatternLight1 == null)
					{
						__uri_CircularPatternLight1 = new Uri("resdb:///a37a0c0765dc3fdf527a8e7eed2da32188b6a619e25b88bea9017d87de204397.png");
					}
					return __uri_CircularPatternLight1;
				}
			}

			private static Uri __uri_CircularPatternLight2;

			public static Uri CircularPatternLight2
			{
				get
				{
					if (__uri_CircularPatternLight2 == null)
					{
						__uri_CircularPatternLight2 = new Uri("resdb:///c907648005e9677a4896deb9cab0c8b3285b52322e4123275b74d97a4499bb63.png");
					}
					return __uri_CircularPatternLight2;
				}
			}

			private static Uri __uri_CircularPatternLight3;

			public static Uri CircularPatternLight3
			{
				get
				{
					if (__uri_CircularPatternLight3 == null)
					{
						__uri_CircularPatternLight3 = new Uri("resdb:///81cf95b1da9cf2ae11b3257db6170b343578db08d4dd53e07774f2c67ec33edc.png");
					}
					return __uri_CircularPatternLight3;
				}
			}

			private static Uri __uri_CircularPatternLight4;

			/// <summary>
			/// Light4 mirrors Dark4 on the light side. The two share no field, so each builds its
			/// own Uri.
			/// </summary>
			public static Uri CircularPatternLight4
			{
				get
				{
					if (__uri_CircularPatternLight4 == null)
					{
						__uri_CircularPatternLight4 = new Uri("resdb:///4cc45ffa4f050d21c24a1a3c93ec0d728061895959af0dfeb550bd2c950f7e3a.png");
					}
					return __uri_CircularPatternLight4;
				}
			}

			private static Uri __uri_GrayGrid;

			/// <summary>
			/// GrayGrid is outside the numbered series and has no Dark or Light counterpart.
			/// </summary>
			public static Uri GrayGrid
			{
				get
				{
					if (__uri_GrayGrid == null)
					{
						__uri_GrayGrid = new Uri("resdb:///10fd9dbcca70df39462d2468390bede7e8c2c04427bd5c5831f7bcfe483314c1.png");
					}
					return __uri_GrayGrid;
				}
			}

			private static Uri __uri_LineGridCell_Transparent;

			/// <summary>
			/// LineGridCell_Transparent is a single member name. The underscore does not split it
			/// into a nested path.
			/// </summary>
			public static Uri LineGridCell_Transparent
			{
				get
				{
					if (__uri_LineGridCell_Transparent == null)
					{
						__uri_LineGridCell_Transparent = new Uri("resdb:///129bd74e95eaf7220bbf47eaf9fe076b2fda2503dce23b0875637f2a07877dfb.png");
					}
					return __uri_LineGridCell_Transparent;
				}
			}

			private static Uri __uri_WhiteBlackSplitHorizontal;

			/// <summary>
			/// WhiteBlackSplitHorizontal is the final getter in Patterns and follows the same lazy
			/// pattern.
			/// </summary>
			public static Uri WhiteBlackSplitHorizontal
			{
				get
				{
					if (__uri_WhiteBlackSplitHorizontal == null)
					{
						__uri_WhiteBlackSplitHorizontal = new Uri("resdb:///be4c6aa48eaaa523d78e89bcd3d9b46ce6e3f2dcefb6a1edbd6818292203d340.png");
					}
					return __uri_WhiteBlackSplitHorizontal;
				}
			}
		}

		/// <summary>
		/// Holds eleven lazily built Uris. Connector_ and Wire_ getters share the suffixes Dim1 to
		/// Dim4 and Flow, and Wire_Atlas has no Connector counterpart. Each getter has its own
		/// field, so matching suffixes share no state.
		/// </summary>
		public static class ProtoFlux
		{
			private static Uri __uri_Connector_Dim1;

			/// <summary>
			/// Reading Connector_Dim1 does not build Wire_Dim1. Callers that need both must read
			/// both properties.
			/// </summary>
			public static Uri Connector_Dim1
			{
				get
				{
					if (__uri_Connector_Dim1 == null)
					{
						__uri_Connector_Dim1 = new Uri("resdb:///2f44fedb375a1e292647491f78c860f139cbc26f559f68bdd0e8208183702a1e.png");
					}
					return __uri_Connector_Dim1;
				}
			}

			private static Uri __uri_Connector_Dim2;

			public static Uri Connector_Dim2
			{
				get
				{
					if (__uri_Connector_Dim2 == null)
					{
						__uri_Connector_Dim2 = new Uri("resdb:///0346ac435e82cc12be70acc82778cee0492541f891c5c4a47637d7de94382375.png");
					}
					return __uri_Connector_Dim2;
				}
			}

			private static Uri __uri_Connector_Dim3;

			public static Uri Connector_Dim3
			{
				get
				{
					if (__uri_Connector_Dim3 == null)
					{
						__uri_Connector_Dim3 = new Uri("resdb:///6e0db1bc94d054c8c0687805082eb139ab196a6d806e354cc66ca88b35b435c3.png");
					}
					return __uri_Connector_Dim3;
				}
			}

			private static Uri __uri_Connector_Dim4;

			public static Uri Connector_Dim4
			{
				get
				{
					if (__uri_Connector_Dim4 == null)
					{
						__uri_Connector_Dim4 = new Uri("resdb:///0dfc91b30b6f1d7698382f96d4b676bfe0591606cfd21dc1e66e94121d2de4c8.png");
					}
					return __uri_Connector_Dim4;
				}
			}

			private static Uri __uri_Connector_Flow;

			/// <summary>
			/// Connector_Flow completes the Connector_ group; the Wire_ getters follow.
			/// </summary>
			public static Uri Connector_Flow
			{
				get
				{
					if (__uri_Connector_Flow == null)
					{
						__uri_Connector_Flow = new Uri("resdb:///4f88c37c01e104f41c721d4885659566a32f996e6a37d8b738845bc3ddd9004c.png");
					}
					return __uri_Connector_Flow;
				}
			}

			private static Uri __uri_Wire_Atlas;

			/// <summary>
			/// Wire_Atlas is the only member here without a paired Connector_ getter.
			/// </summary>
			public static Uri Wire_Atlas
			{
				get
				{
					if (__uri_Wire_Atlas == null)
					{
						__uri_Wire_Atlas = new Uri("resdb:///6c89438e26e249556c7dbfe680a90c58268b4db9c62d67cc44d1c6879dbb9910.png");
					}
					return __uri_Wire_Atlas;
				}
			}

			private static Uri __uri_Wire_Dim1;

			public static Uri Wire_Dim1
			{
				get
				{
					if (__uri_Wire_Dim1 == null)
					{
						__uri_Wire_Dim1 = new Uri("resdb:///f6aceccff2ba7f9182a983db2c1f90c9f2f652563484af986b565c245077595e.png");
					}
					return __uri_Wire_Dim1;
				}
			}

			private static Uri __uri_Wire_Dim2;

			public static Uri Wire_Dim2
			{
				get
				{
					if (__uri_Wire_Dim2 == null)
					{
						__uri_Wire_Dim2 = new Uri("resdb:///adbb8e9df8b2b67754245c48dc7a1ff3faab3c797707df9ce821fa472d871640.png");
					}
					return __uri_Wire_Dim2;
				}
			}

			private static Uri __uri_Wire_Dim3;

			public static Uri Wire_Dim3
			{
				get
				{
					if (__uri_Wire_Dim3 == null)
					{
						__uri_Wire_Dim3 = new Uri("resdb:///e0c2c76805b0ea3353757a93f3bbfe0280bdb9bd25f63d5c06aa55d950bae5e9.png");
					}
					return __uri_Wire_Dim3;
				}
			}

			private static Uri __uri_Wire_Dim4;

			public static Uri Wire_Dim4
			{
				get
				{
					if (__uri_Wire_Dim4 == null)
					{
						__uri_Wire_Dim4 = new Uri("resdb:///f7cd5dccc071907d21677008b6504c4a4880f918706420615f09b41025e68587.png");
					}
					return __uri_Wire_Dim4;
				}
			}

			private static Uri __uri_Wire_Flow;

			/// <summary>
			/// Wire_Flow is the last ProtoFlux getter and builds its Uri only on its first read.
			/// </summary>
			public static Uri Wire_Flow
			{
				get
				{
					if (__uri_Wire_Flow == null)
					{
						__uri_Wire_Flow = new Uri("resdb:///b44dca2db218d6a18c32ae813a8077417417da17fe6eb7fd2b8ef3fd95879fc3.png");
					}
					return __uri_Wire_Flow;
				}
			}
		}

		/// <summary>
		/// Holds ten lazily built Uris: Audio, Controls, Devices, Graphics, Misc, Network, Privacy,
		/// Profile, Security and UserInterface.
		/// </summary>
		public static class Settings
		{
			private static Uri __uri_Audio;

			public static Uri Audio
			{
				get
				{
					if (__uri_Audio == null)
					{
						__uri_Audio = new Uri("resdb:///03edfcd5a66ce6de79064b372b8405f8069fa0bf837667b1ee9e89249300d459.png");
					}
					return __uri_Audio;
				}
			}

			private static Uri __uri_Controls;

			public static Uri Controls
			{
				get
				{
					if (__uri_Controls == null)
					{
						__uri_Controls = new Uri("resdb:///31c159d2fee848bb0b6206801a404d7d323276d27ed5f8d31e2286228c407692.png");
					}
					return __uri_Controls;
				}
			}

			private static Uri __uri_Devices;

			public static Uri Devices
			{
				get
				{
					if (__uri_Devices == null)
					{
						__uri_Devices = new Uri("resdb:///5fb4145093aa2366a0b3086cb71322ab34665cdeced465d94632730d3056d717.png");
					}
					return __uri_Devices;
				}
			}

			private static Uri __uri_Graphics;

			/// <summary>
			/// Inside Settings, the simple name Graphics resolves to this property rather than the
			/// enclosing Graphics class. Code in this scope that needs the outer class must write
			/// OfficialAssets.Graphics.
			/// </summary>
			public static Uri Graphics
			{
				get
				{
					if (__uri_Graphics == null)
					{
						__uri_Graphics = new Uri("resdb:///586657b5e72ebab4501b990eb4d651505f758fb738f49c4bc135c1dd45569478.png");
					}
					return __uri_Graphics;
				}
			}

			private static Uri __uri_Misc;

			public static Uri Misc
			{
				get
				{
					if (__uri_Misc == null)
					{
						__uri_Misc = new Uri("resdb:///b6b8879a15e22468d18a63c85ea7142a4b8edf44bd565f6e6db0a8d1a1123bce.png");
					}
					return __uri_Misc;
				}
			}

			private static Uri __uri_Network;

			/// <summary>
			/// Network has its own field, so reading it has no effect on any other Settings getter.
			/// </summary>
			public static Uri Network
			{
				get
				{
					if (__uri_Network == null)
					{
						__uri_Network = new Uri("resdb:///e262f0095305c7e00e010c450b623e240dbca526efd2c2af55844a59ca349b4d.png");
					}
					return __uri_Network;
				}
			}

			private static Uri __uri_Privacy;

			public static Uri Privacy
			{
				get
				{
					if (__uri_Privacy == null)
					{
						__uri_Privacy = new Uri("resdb:///352bea01a5e0fffbaadb1fe3bdd35d52c51e4aae392a7014e4a8624da9b97205.png");
					}
					return __uri_Privacy;
				}
			}

			private static Uri __uri_Profile;

			public static Uri Profile
			{
				get
				{
					if (__uri_Profile == null)
					{
						__uri_Profile = new Uri("resdb:///d888c885221b76b911faa1de9d247b8e7546376d3b8b8330ba6159e8574fc22e.png");
					}
					return __uri_Profile;
				}
			}

			private static Uri __uri_Security;

			public static Uri Security
			{
				get
				{
					if (__uri_Security == null)
					{
						__uri_Security = new Uri("resdb:///dc31fdbca305541a68019c4d90e593590a3f04cbd1ab93aa7105aa09dadd25b8.png");
					}
					return __uri_Security;
				}
			}

			private static Uri __uri_UserInterface;

			/// <summary>
			/// UserInterface is the final Settings getter, with the same build-once-then-return
			/// behaviour.
			/// </summary>
			public static Uri UserInterface
			{
				get
				{
					if (__uri_UserInterface == null)
					{
						__uri_UserInterface = new Uri("resdb:///34f011ba19338b1642835533cfa54d6fb99f57d44cd654eace01b27142d3b44b.png");
					}
					return __uri_UserInterface;
				}
			}
		}

		/// <summary>
		/// Contains a single lazily built Uri, T_SoftHardGrey_SR.
		/// </summary>
		public static class Shadow_Ramps
		{
			private static Uri __uri_T_SoftHardGrey_SR;

			/// <summary>
			/// The full access path is OfficialAssets.Graphics.Shadow_Ramps.T_SoftHardGrey_SR. The
			/// name is used exactly as declared, underscores included.
			/// </summary>
			public static Uri T_SoftHardGrey_SR
			{
				get
				{
					if (__uri_T_SoftHardGrey_SR == null)
					{
						__uri_T_SoftHardGrey_SR = new Uri("resdb:///a1c239f2684e536e32fbd9334bc29083294613f77f6921d1e1b3fe4b1dd1dde7.png");
					}
					return __uri_T_SoftHardGrey_SR;
				}
			}
		}

		/// <summary>
		/// Contains only the nested Icons class below, so its members are reached through one more
		/// level of nesting.
		/// </summary>
		public static class Third_Party
		{
			/// <summary>
			/// This Icons is a different class from Graphics.Icons above. Inside Third_Party the
			/// simple name Icons means this one, and code elsewhere under Graphics must qualify it
			/// as Third_Party.Icons to reach OBS, Streamlabs or Twitch.
			/// </summary>
			public static class Icons
			{
				private static Uri __uri_OBS;

				public static Uri OBS
				{
					get
					{
						if (__uri_OBS == null)
						{
							__uri_OBS = new Uri("resdb:///7471da05c84c9edb7e2180f6c1fe9e6aa72c0db074c2fa368cbe66df03446acf.png");
						}
						return __uri_OBS;
					}
				}

				private static Uri __uri_Streamlabs;

				/// <summary>
				/// Streamlabs is cached in its own field, so it is unaffected by whether OBS or
				/// Twitch has been read.
				/// </summary>
				public static Uri Streamlabs
				{
					get
					{
						if (__uri_Streamlabs == null)
						{
							__uri_Streamlabs = new Uri("resdb:///5cf5155fcae8d13ef93f4f84249b8e5c19895aea951d0cb9e90aa9e768de4e9a.png");
						}
						return __uri_Streamlabs;
					}
				}

				private static Uri __uri_Twitch;

				/// <summary>
				/// Twitch is the last of the three getters in Third_Party.Icons.
				/// </summary>
				public static Uri Twitch
				{
					get
					{
						if (__uri_Twitch == null)
						{
							__uri_Twitch = new Uri("resdb:///42b563d61e512b5355913566105e0db17c1be9552c7c6bba8a2f4405024c7f38.png");
						}
						return __uri_Twitch;
					}
				}
			}
		}

		/// <summary>
		/// Holds two lazily built Uris: AnonymousHeadset and CheckerGrid.
		/// </summary>
		public static class Thumbnails
		{
			private static Uri __uri_AnonymousHeadset;

			public static Uri AnonymousHeadset
			{
				get
				{
					if (__uri_AnonymousHeadset == null)
					{
						__uri_AnonymousHeadset = new Uri("resdb:///ed45a39d752c06d53943dbb294a457e7ab42ecfa4a56a74a98c3859be5dda345.png");
					}
					return __uri_AnonymousHeadset;
				}
			}

			private static Uri __uri_CheckerGrid;

			/// <summary>
			/// CheckerGrid here and GrayGrid in Patterns are unrelated members with separate fields
			/// and separate literals.
			/// </summary>
			public static Uri CheckerGrid
			{
				get
				{
					if (__uri_CheckerGrid == null)
					{
						__uri_CheckerGrid = new Uri("resdb:///eb3bf3aac1348609d056205e9ebb8de002a202d75f23bcc7baf664d0be297cd0.png");
					}
					return __uri_CheckerGrid;
				}
			}
		}

		public static partial class UI
		{
			public static partial class Circle
			{
				/// <summary>
				/// This is the backing cache for Circle_. Its name carries the trailing underscore
				/// of the property.
				/// </summary>
				private static Uri __uri_Circle_;

				/// <summary>
				/// C# forbids a member with the same name as its enclosing type, so a property
				/// called Circle inside class Circle would not compile. The trailing underscore
				/// makes it legal. Callers write OfficialAssets.Graphics.UI.Circle.Circle_.
				/// </summary>
				public static Uri Circle_
				{
					get
					{
						if (__uri_Circle_ == null)
						{
							__uri_Circle_ = new Uri("resdb:///3ee5c0335455c19970d877e2b80f7869539df43fccb8fc64b38e320fc44c154f.png");
						}
						return __uri_Circle_;
					}
				}

				public static partial class Black_Border
				{
					private static Uri __uri_Circle_10pc;

					/// <summary>
					/// Example path: OfficialAssets.Graphics.UI.Circle.Black_Border.Circle_10pc.
					/// The first read builds the Uri and later reads return it. These members carry
					/// no trailing underscore because their names differ from Black_Border.
					/// </summary>
					public static Uri Circle_10pc
					{
						get
						{
							if (__uri_Circle_10pc == null)
							{
								__uri_Circle_10pc = new Uri("resdb:///087812a7d96dea413ce42a5b14241749f009ff93bd8723557dd6939170d54b62.png");
							}
							return __uri_Circle_10pc;
						}
					}

					private static Uri __uri_Circle_5pc;

					public static Uri Circle_5pc
					{
						get
						{
							if (__uri_Circle_5pc == null)
							{
								__uri_Circle_5pc = new Uri("resdb:///330fa3f0dca1d4fecac1e1cb022fef677c2013e2b25646919d80516c0c2a6692.png");
							}
							return __uri_Circle_5pc;
						}
					}

					private static Uri __uri_Circle_Phi1_5;

					/// <summary>
					/// Circle_Phi1_5 is used exactly as written. The underscores are part of a
					/// single identifier.
					/// </summary>
					public static Uri Circle_Phi1_5
					{
						get
						{
							if (__uri_Circle_Phi1_5 == null)
							{
								__uri_Circle_Phi1_5 = new Uri("resdb:///df37052fb7340a7b48d6908e43c941f44a2abaed9c497efab811e98cda6a1cd7.png");
							}
							return __uri_Circle_Phi1_5;
						}
					}

					private static Uri __uri_Circle_Phi12;

					/// <summary>
					/// Circle_Phi12 and Circle_Phi1_5 are distinct members with separate fields, so
					/// reading one never initializes the other.
					/// </summary>
					public static Uri Circle_Phi12
					{
						get
						{
							if (__uri_Circle_Phi12 == null)
							{
								__uri_Circle_Phi12 = new Uri("resdb:///bbf49856dadd8fcede924155afe774b0c1a157ff2e73b610693c0bde79a2e64b.png");
							}
							return __uri_Circle_Phi12;
						}
					}

					private static Uri __uri_Circle_Phi2;

					public static Uri Circle_Phi2
					{
						get
						{
							if (__uri_Circle_Phi2 == null)
							{
								__uri_Circle_Phi2 = new Uri("resdb:///432d3c7da86146d2a724f1618a654f1e5b0a945c9729083083190acde13b7f11.png");
							}
							return __uri_Circle_Phi2;
						}
					}

					private static Uri __uri_Circle_Phi3;

					/// <summary>
					/// Circle_Phi3 is the last getter in the file. Like all the others it depends
					/// on no other member, so any getter can be added or removed without changing
					/// the rest.
					/// </summary>
					public static Uri Circle_Phi3
					{
						get
						{
							if (__uri_Circle_Phi3 == null)
							{
								__uri_Circle_Phi3 = new Uri("resdb:///b959056f262c9c8f8c1da42334cadc7c4158aab045713461187a066b625bbf4f.png");
							}
							return __uri_Circle_Phi3;
						}
					}
				}
			}
		}
	}
}
