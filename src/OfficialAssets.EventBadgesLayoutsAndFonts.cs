/*
 * Maps named badge images, controller layout images, font files and two text files to fixed resdb
 * URIs, exposing each resource as a read-only static property inside nested static classes, so
 * callers reach one by its path, for example
 * OfficialAssets.Graphics.Fonts.Noto_Emoji.NotoEmoji_Bold. Every getter here follows one pattern:
 * it checks its own static Uri field for null, builds the Uri from a constant string on the first
 * read, stores it, and returns the stored object on that read and on every later one. Nothing is
 * built when the types load, so a resource that is never read never gets a Uri object. The
 * properties share no state with each other and need no call order, because each one depends only
 * on its own field.
 */
using System;
using Elements.Assets;
using Elements.Core;

public static partial class OfficialAssets
{
	public static partial class Graphics
	{
		public static partial class Badges
		{
			public static partial class Pride
			{
				public static partial class PNGs
				{
					public static partial class Color_128
					{
						/// <summary>
						/// The first read of this property builds a Uri from the constant resdb
						/// string and stores it in the backing field. Every later read skips
						/// construction and returns that stored object, so once the field is set,
						/// callers get the same reference each time.
						/// </summary>
						public static Uri Color_128_PrideFlag_Tomboy
						{
							get
							{
								// A null field is the only sign that the Uri has not been built
								// yet. Static reference fields start as null, so the first read
								// takes this branch without any initializer or separate flag.
								if (__uri_Color_128_PrideFlag_Tomboy == null)
								{
									// The Uri constructor raises UriFormatException for a string
									// it cannot parse. If that happened here, the assignment would
									// not run, the field would stay null, and the next read would
									// try again instead of returning a partly built value.
									__uri_Color_128_PrideFlag_Tomboy = new Uri("resdb:///b3cfa8c2a85eea1d4bbb5c05cafcf74506464531e2f20898cd29958cd75e05aa.png");
								}
								// The getter never returns null: either the field already held a
								// Uri, or the line above just assigned one. No lock guards the
								// check, so two threads reading for the first time at once could
								// each build an equal Uri, and the write that lands last is the
								// one kept.
								return __uri_Color_128_PrideFlag_Tomboy;
							}
						}

						/// <summary>
						/// Same lazy pattern as the property above. Its constant names a different
						/// .png resource, so the two properties never share a cached object.
						/// </summary>
						public static Uri Color_128_PrideFlag_Traditional
						{
							get
							{
								if (__uri_Color_128_PrideFlag_Traditional == null)
								{
									__uri_Color_128_PrideFlag_Traditional = new Uri("resdb:///ca45c4955f17898bafb08b2ed97daf59a93c3d432be1684820ba02fceecc492f.png");
								}
								return __uri_Color_128_PrideFlag_Traditional;
							}
						}

						/// <summary>
						/// Cached in its own backing field, apart from the other flag entries, so
						/// reading this property leaves the others unbuilt.
						/// </summary>
						public static Uri Color_128_PrideFlag_Transfeminine
						{
							get
							{
								if (__uri_Color_128_PrideFlag_Transfeminine == null)
								{
									__uri_Color_128_PrideFlag_Transfeminine = new Uri("resdb:///13dcfcd37ca50678c2a2760ccc7194dc9bae66046f4633367bb3c83472cecc2a.png");
								}
								return __uri_Color_128_PrideFlag_Transfeminine;
							}
						}

						/// <summary>
						/// The literal has three slashes after the scheme, so the resulting Uri has
						/// an empty authority and the resource name, extension included, as its
						/// path.
						/// </summary>
						public static Uri Color_128_PrideFlag_Transgender
						{
							get
							{
								if (__uri_Color_128_PrideFlag_Transgender == null)
								{
									__uri_Color_128_PrideFlag_Transgender = new Uri("resdb:///94eaec80c3726f6bed4f1b0dea4f01de2f359cb1ae47b12c317da229af43cee0.png");
								}
								return __uri_Color_128_PrideFlag_Transgender;
							}
						}

						/// <summary>
						/// What the getter returns depends only on the string literal below. The
						/// property name plays no part in building the Uri.
						/// </summary>
						public static Uri Color_128_PrideFlag_TransInclusiveGayMens
						{
							get
							{
								if (__uri_Color_128_PrideFlag_TransInclusiveGayMens == null)
								{
									__uri_Color_128_PrideFlag_TransInclusiveGayMens = new Uri("resdb:///4fc225ad2e049151827a88d5ea385bf2f67c881a7b7310c91ede94b8b43feb07.png");
								}
								return __uri_Color_128_PrideFlag_TransInclusiveGayMens;
							}
						}

						/// <summary>
						/// Like its neighbors, this entry ends in .png, which marks it as an image
						/// resource rather than a font or text file.
						/// </summary>
						public static Uri Color_128_PrideFlag_Transmasculine
						{
							get
							{
								if (__uri_Color_128_PrideFlag_Transmasculine == null)
								{
									__uri_Color_128_PrideFlag_Transmasculine = new Uri("resdb:///9675c4cce538300d7df6cbb340c4fd1d7db6bfd4bb861e8fb2e5e9aea800430c.png");
								}
								return __uri_Color_128_PrideFlag_Transmasculine;
							}
						}

						/// <summary>
						/// Last entry of this group. The getter only ever writes a non-null value
						/// to its field, so once a read succeeds, the cached Uri stays for the rest
						/// of the process.
						/// </summary>
						public static Uri Color_128_PrideFlag_TwoSpirit
						{
							get
							{
								if (__uri_Color_128_PrideFlag_TwoSpirit == null)
								{
									__uri_Color_128_PrideFlag_TwoSpirit = new Uri("resdb:///8a7de000cfaa3edaa78b3266c31e2e33aec37ba3f2c5eb7c89ab106becae46b8.png");
								}
								return __uri_Color_128_PrideFlag_TwoSpirit;
							}
						}
					}
				}
			}

			/// <summary>
			/// Groups three event badge images under one class. Each private field below backs
			/// exactly one property and is written only by that property's getter.
			/// </summary>
			public static class UniFesta
			{
				/// <summary>
				/// Holds the cached Uri for UniFesta2024_Ambassador and stays null until that
				/// property is first read.
				/// </summary>
				private static Uri __uri_UniFesta2024_Ambassador;

				private static Uri __uri_UniFesta2024_Participant;

				private static Uri __uri_UniFesta2026;

				/// <summary>
				/// Builds its Uri on the first read and returns the cached one afterward. The
				/// Participant and UniFesta2026 entries use separate fields, so reading this one
				/// does not build them.
				/// </summary>
				public static Uri UniFesta2024_Ambassador
				{
					get
					{
						if (__uri_UniFesta2024_Ambassador == null)
						{
							__uri_UniFesta2024_Ambassador = new Uri("resdb:///b50d3e85bee612408dd17afc58a2b99f3785599984dc796bbf82d35889eca483.png");
						}
						return __uri_UniFesta2024_Ambassador;
					}
				}

				/// <summary>
				/// Separate from the Ambassador entry, with its own string and field, although both
				/// share the 2024 prefix.
				/// </summary>
				public static Uri UniFesta2024_Participant
				{
					get
					{
						if (__uri_UniFesta2024_Participant == null)
						{
							__uri_UniFesta2024_Participant = new Uri("resdb:///0a2665175e528c1887bff6b63c2729a64cdf37a7ffedef2784feba41af1999be.png");
						}
						return __uri_UniFesta2024_Participant;
					}
				}

				/// <summary>
				/// This property and the two 2024 properties hold three different resource strings
				/// and return three distinct Uri objects.
				/// </summary>
				public static Uri UniFesta2026
				{
					get
					{
						if (__uri_UniFesta2026 == null)
						{
							__uri_UniFesta2026 = new Uri("resdb:///c50be45ec730de80723054dc0488eef6897e81a1c05363c11cc0c5c52689774e.png");
						}
						return __uri_UniFesta2026;
					}
				}
			}

			/// <summary>
			/// Holds a single badge image exposed through VBLFC_. The trailing underscore keeps the
			/// property name from matching the class name, which C# does not allow for a member.
			/// </summary>
			public static class VBLFC
			{
				/// <summary>
				/// Backing field for VBLFC_; it stays null until the first read of that property.
				/// </summary>
				private static Uri __uri_VBLFC_;

				/// <summary>
				/// Same null-check-then-build getter as the other badges, returning a .png resdb
				/// URI.
				/// </summary>
				public static Uri VBLFC_
				{
					get
					{
						if (__uri_VBLFC_ == null)
						{
							__uri_VBLFC_ = new Uri("resdb:///a3a9380f5e4b97b686dbc64e30fd7eae6ff325eb00eba785c1646df5d451431f.png");
						}
						return __uri_VBLFC_;
					}
				}
			}

			/// <summary>
			/// Single-entry badge class whose property follows the same null-check-then-build
			/// pattern.
			/// </summary>
			public static class VKet
			{
				private static Uri __uri_VKet2024_Participant;

				/// <summary>
				/// Returns the cached Uri after the first successful read; before that, the read
				/// builds it from the literal below.
				/// </summary>
				public static Uri VKet2024_Participant
				{
					get
					{
						if (__uri_VKet2024_Participant == null)
						{
							__uri_VKet2024_Participant = new Uri("resdb:///c5c2029730efdf65b1eeed61dcc40103b16d10c2c42b76226593dd77b8dd193e.png");
						}
						return __uri_VKet2024_Participant;
					}
				}
			}

			/// <summary>
			/// Two badge images, each with its own cached field; neither getter touches the other
			/// getter's field.
			/// </summary>
			public static class Weaverse
			{
				private static Uri __uri_LBECompetition25;

				private static Uri __uri_NASAChallenge25;

				/// <summary>
				/// Lazily builds the LBECompetition25 badge Uri and keeps it in
				/// __uri_LBECompetition25.
				/// </summary>
				public static Uri LBECompetition25
				{
					get
					{
						if (__uri_LBECompetition25 == null)
						{
							__uri_LBECompetition25 = new Uri("resdb:///eaf36b29d1c728a91ed8c22ec7735b2b9f42804c6d19699ac1cf054fd08b61e8.png");
						}
						return __uri_LBECompetition25;
					}
				}

				/// <summary>
				/// Independent of LBECompetition25: it has its own field and its own literal, and
				/// it is built only when this property is read.
				/// </summary>
				public static Uri NASAChallenge25
				{
					get
					{
						if (__uri_NASAChallenge25 == null)
						{
							__uri_NASAChallenge25 = new Uri("resdb:///a33a965c7e06072bdbc9eb6c61c83ca0a8a438d3493ff76067d7256ea6bc2526.png");
						}
						return __uri_NASAChallenge25;
					}
				}
			}
		}

		/// <summary>
		/// Ten layout images, one per name. Each image is backed by a private field declared first
		/// and exposed by a getter whose name is the field name without the __uri_ prefix.
		/// </summary>
		public static class Controller_Layouts
		{
			/// <summary>
			/// These fields start null, and each one is filled at most once by its getter's first
			/// successful read.
			/// </summary>
			private static Uri __uri_Cosmos;

			private static Uri __uri_Index;

			private static Uri __uri_Quest2;

			private static Uri __uri_RiftCV1;

			private static Uri __uri_RiftS;

			private static Uri __uri_Screen;

			private static Uri __uri_Screen_LEGACY;

			private static Uri __uri_Vive;

			private static Uri __uri_WMR;

			private static Uri __uri_WMR2;

			/// <summary>
			/// Returns the .png resdb URI for the Cosmos layout, building it only on the first
			/// read.
			/// </summary>
			public static Uri Cosmos
			{
				get
				{
					if (__uri_Cosmos == null)
					{
						__uri_Cosmos = new Uri("resdb:///931bbe4f0d506311638bae5e31109ee2e733312b5d7c7ee3cddffbbca3d35143.png");
					}
					return __uri_Cosmos;
				}
			}

			/// <summary>
			/// Index is an ordinary static property name here, not an indexer, so callers read it
			/// as Controller_Layouts.Index.
			/// </summary>
			public static Uri Index
			{
				get
				{
					if (__uri_Index == null)
					{
						__uri_Index = new Uri("resdb:///93062db592b8666cb38c6abe57c285c90d081df8d82c79504f9a54d8d9be26a2.png");
					}
					return __uri_Index;
				}
			}

			/// <summary>
			/// Same lazy caching as the other layout entries; the Uri is built only on the first
			/// read.
			/// </summary>
			public static Uri Quest2
			{
				get
				{
					if (__uri_Quest2 == null)
					{
						__uri_Quest2 = new Uri("resdb:///ae1bf7625bb5bc51e46f23bfb87dddb20998fc22cb879ef714919320e6fcf52d.png");
					}
					return __uri_Quest2;
				}
			}

			/// <summary>
			/// RiftCV1 and RiftS below are separate entries with different strings and separate
			/// caches.
			/// </summary>
			public static Uri RiftCV1
			{
				get
				{
					if (__uri_RiftCV1 == null)
					{
						__uri_RiftCV1 = new Uri("resdb:///2491fcd309c6a7d7ab543db2ce1fcf58b19dc10166533a34014998cb101fe75d.png");
					}
					return __uri_RiftCV1;
				}
			}

			public static Uri RiftS
			{
				get
				{
					if (__uri_RiftS == null)
					{
						__uri_RiftS = new Uri("resdb:///e0da891706a1fa97d085bc6c2a2e0b958bf16b006b7ec1c8302281fc09629cb4.png");
					}
					return __uri_RiftS;
				}
			}

			/// <summary>
			/// Screen and Screen_LEGACY hold different resource strings, so choosing one or the
			/// other gives a different image, and neither getter falls back to the other.
			/// </summary>
			public static Uri Screen
			{
				get
				{
					if (__uri_Screen == null)
					{
						__uri_Screen = new Uri("resdb:///4d0975d5591a077c4ee5377c64742fa64f39c72b339bba5decf8ff7d490871bf.png");
					}
					return __uri_Screen;
				}
			}

			/// <summary>
			/// Same pattern as Screen but with its own field, so reading one never fills the
			/// other's cache.
			/// </summary>
			public static Uri Screen_LEGACY
			{
				get
				{
					if (__uri_Screen_LEGACY == null)
					{
						__uri_Screen_LEGACY = new Uri("resdb:///3dad3ab345047cde76ec7fffb84a1118beede7c5c72554a3db80b741be2d9777.png");
					}
					return __uri_Screen_LEGACY;
				}
			}

			/// <summary>
			/// Builds the Vive layout Uri on the first read and returns the stored object
			/// afterward.
			/// </summary>
			public static Uri Vive
			{
				get
				{
					if (__uri_Vive == null)
					{
						__uri_Vive = new Uri("resdb:///703be0313305b0ed5bc52c0b1bb55cf49f6dd8921f108f93dc29d2981c3eed97.png");
					}
					return __uri_Vive;
				}
			}

			/// <summary>
			/// WMR and WMR2 are separate entries with separate caches and different literals.
			/// </summary>
			public static Uri WMR
			{
				get
				{
					if (__uri_WMR == null)
					{
						__uri_WMR = new Uri("resdb:///cb87b77141a8a94f53fbbacd6a1d6772d1f1b15f74f699bc67e517f96b276cf5.png");
					}
					return __uri_WMR;
				}
			}

			/// <summary>
			/// Last layout entry; like the rest, it never returns null once the constructor has
			/// succeeded.
			/// </summary>
			public static Uri WMR2
			{
				get
				{
					if (__uri_WMR2 == null)
					{
						__uri_WMR2 = new Uri("resdb:///3b6406f0fb2f39ea97717cf4900af3061afc3aaaecc049a94dadbef556fa54ff.png");
					}
					return __uri_WMR2;
				}
			}
		}

		public static partial class Fonts
		{
			/// <summary>
			/// Five .ttf font files, one per weight name, each getter caching its Uri in the
			/// matching private field.
			/// </summary>
			public static class Noto_Emoji
			{
				private static Uri __uri_NotoEmoji_Bold;

				private static Uri __uri_NotoEmoji_Light;

				private static Uri __uri_NotoEmoji_Medium;

				private static Uri __uri_NotoEmoji_Regular;

				private static Uri __uri_NotoEmoji_SemiBold;

				/// <summary>
				/// Builds the Bold font Uri on the first read. Reading any other weight in this
				/// class leaves this field untouched.
				/// </summary>
				public static Uri NotoEmoji_Bold
				{
					get
					{
						if (__uri_NotoEmoji_Bold == null)
						{
							__uri_NotoEmoji_Bold = new Uri("resdb:///d04bc7eb6512c5ee012a0c4ef479bbd86aaa92f6a9ce2cae3433af54b77504ac.ttf");
						}
						return __uri_NotoEmoji_Bold;
					}
				}

				public static Uri NotoEmoji_Light
				{
					get
					{
						if (__uri_NotoEmoji_Light == null)
						{
							__uri_NotoEmoji_Light = new Uri("resdb:///63b7173dc1d3d30be7f370be76a1159ddb64444e40fa88d7c28e22da573d6a7e.ttf");
						}
						return __uri_NotoEmoji_Light;
					}
				}

				public static Uri NotoEmoji_Medium
				{
					get
					{
						if (__uri_NotoEmoji_Medium == null)
						{
							__uri_NotoEmoji_Medium = new Uri("resdb:///575bc0aa43e620a0c440a07010c30f3b3b70148bd89679162040bfda08fe3856.ttf");
						}
						return __uri_NotoEmoji_Medium;
					}
				}

				public static Uri NotoEmoji_Regular
				{
					get
					{
						if (__uri_NotoEmoji_Regular == null)
						{
							__uri_NotoEmoji_Regular = new Uri("resdb:///cd07743a4c93d8da929afdd28c1d368f11da478a1093146a13610081c2a58440.ttf");
						}
						return __uri_NotoEmoji_Regular;
					}
				}

				/// <summary>
				/// The returned path ends in .ttf, as it does for every weight in this class.
				/// </summary>
				public static Uri NotoEmoji_SemiBold
				{
					get
					{
						if (__uri_NotoEmoji_SemiBold == null)
						{
							__uri_NotoEmoji_SemiBold = new Uri("resdb:///f24d5e4e57277c3a7553ca534880fea69c65b44e533142ebf5b5246a5e9a1e2c.ttf");
						}
						return __uri_NotoEmoji_SemiBold;
					}
				}
			}

			/// <summary>
			/// One .ttf entry. The class name and the property name differ, so callers write
			/// Fonts.Noto_Math.NotoSansMath_Regular.
			/// </summary>
			public static class Noto_Math
			{
				private static Uri __uri_NotoSansMath_Regular;

				/// <summary>
				/// Lazily builds and caches the single math font Uri.
				/// </summary>
				public static Uri NotoSansMath_Regular
				{
					get
					{
						if (__uri_NotoSansMath_Regular == null)
						{
							__uri_NotoSansMath_Regular = new Uri("resdb:///b4a1dfdbfa13b4755e5eac20cb25c1d17ed5a745ceb89639595e8cf45a2b1e07.ttf");
						}
						return __uri_NotoSansMath_Regular;
					}
				}
			}

			public static partial class Noto_Mono
			{
				/// <summary>
				/// Backing fields for the Noto_Mono class. The group mixes .ttf, .otf and .txt
				/// resources, so callers cannot assume every entry here is a font.
				/// </summary>
				private static Uri __uri_NotoMono_Regular;

				private static Uri __uri_NotoSansMono_VariableFont_wdth_wght;

				private static Uri __uri_NotoSansMonoCJKjp_Bold;

				private static Uri __uri_NotoSansMonoCJKjp_Regular;

				private static Uri __uri_OFL;

				private static Uri __uri_README;

				/// <summary>
				/// Returns a .ttf resdb URI, cached after the first read.
				/// </summary>
				public static Uri NotoMono_Regular
				{
					get
					{
						if (__uri_NotoMono_Regular == null)
						{
							__uri_NotoMono_Regular = new Uri("resdb:///41fd7ccc82375e2a1e47f0cc2c941c14d7c99ba2f57cf69c9f738d07fb257686.ttf");
						}
						return __uri_NotoMono_Regular;
					}
				}

				/// <summary>
				/// A single .ttf entry whose name is kept as it stands. It has its own field apart
				/// from the fixed-weight files in the nested classes below.
				/// </summary>
				public static Uri NotoSansMono_VariableFont_wdth_wght
				{
					get
					{
						if (__uri_NotoSansMono_VariableFont_wdth_wght == null)
						{
							__uri_NotoSansMono_VariableFont_wdth_wght = new Uri("resdb:///29b7b880d5689d5e9fcf2468ced7181465975ecc539e650f0cb504789a0a69ac.ttf");
						}
						return __uri_NotoSansMono_VariableFont_wdth_wght;
					}
				}

				/// <summary>
				/// The returned URI ends in .otf, unlike the .ttf entries around it, so code that
				/// inspects the extension will see a different file type for this pair.
				/// </summary>
				public static Uri NotoSansMonoCJKjp_Bold
				{
					get
					{
						if (__uri_NotoSansMonoCJKjp_Bold == null)
						{
							__uri_NotoSansMonoCJKjp_Bold = new Uri("resdb:///206addf6fada3766e9fee5d03e51d3be3e683a2e730cf6baec5460ce4c3c18dc.otf");
						}
						return __uri_NotoSansMonoCJKjp_Bold;
					}
				}

				/// <summary>
				/// Regular counterpart of the .otf entry above, with its own field and literal.
				/// </summary>
				public static Uri NotoSansMonoCJKjp_Regular
				{
					get
					{
						if (__uri_NotoSansMonoCJKjp_Regular == null)
						{
							__uri_NotoSansMonoCJKjp_Regular = new Uri("resdb:///4b97c72f9e7d5ebaa83ece66968908027dd30c3e54f468ead74731ab0508bf45.otf");
						}
						return __uri_NotoSansMonoCJKjp_Regular;
					}
				}

				/// <summary>
				/// Points to a .txt resource, not a font. It sits among the font entries in the
				/// same class but returns a text file.
				/// </summary>
				public static Uri OFL
				{
					get
					{
						if (__uri_OFL == null)
						{
							__uri_OFL = new Uri("resdb:///f980083077881cf69be49d860e64a9ada3f0e97407f52058fa8f6fe599ab6a23.txt");
						}
						return __uri_OFL;
					}
				}

				/// <summary>
				/// The second .txt entry in this class, built and cached like the font getters.
				/// </summary>
				public static Uri README
				{
					get
					{
						if (__uri_README == null)
						{
							__uri_README = new Uri("resdb:///6769e4ccaccd9b2c6d9e2dc0d3fed88dbb84253386004b6d07b6c85e6542f75a.txt");
						}
						return __uri_README;
					}
				}

				public static partial class @static
				{
					public static class NotoSansMono
					{
						private static Uri __uri_NotoSansMono_Black;

						private static Uri __uri_NotoSansMono_Bold;

						private static Uri __uri_NotoSansMono_ExtraBold;

						private static Uri __uri_NotoSansMono_ExtraLight;

						private static Uri __uri_NotoSansMono_Light;

						private static Uri __uri_NotoSansMono_Medium;

						private static Uri __uri_NotoSansMono_Regular;

						private static Uri __uri_NotoSansMono_SemiBold;

						private static Uri __uri_NotoSansMono_Thin;

						/// <summary>
						/// Builds the Black weight Uri on the first read; later reads return the
						/// stored object.
						/// </summary>
						public static Uri NotoSansMono_Black
						{
							get
							{
								if (__uri_NotoSansMono_Black == null)
								{
									__uri_NotoSansMono_Black = new Uri("resdb:///4a13a48a18b538d33dc6bc2dcced8d84e65c4f51a5e6ded6083177b5af95f770.ttf");
								}
								return __uri_NotoSansMono_Black;
							}
						}

						public static Uri NotoSansMono_Bold
						{
							get
							{
								if (__uri_NotoSansMono_Bold == null)
								{
									__uri_NotoSansMono_Bold = new Uri("resdb:///7cd191407a87a1d4d825618be9b89e7f6e4712ad0c2ee286abd170093791baa6.ttf");
								}
								return __uri_NotoSansMono_Bold;
							}
						}

						public static Uri NotoSansMono_ExtraBold
						{
							get
							{
								if (__uri_NotoSansMono_ExtraBold == null)
								{
									__uri_NotoSansMono_ExtraBold = new Uri("resdb:///c0b21c318dd89e7b2feb2ae1348018e9e0d673d1a64d23c075cc941f5a81e8f7.ttf");
								}
								return __uri_NotoSansMono_ExtraBold;
							}
						}

						/// <summary>
						/// ExtraLight and Light below are separate entries with separate strings.
						/// </summary>
						public static Uri NotoSansMono_ExtraLight
						{
							get
							{
								if (__uri_NotoSansMono_ExtraLight == null)
								{
									__uri_NotoSansMono_ExtraLight = new Uri("resdb:///8473c4a528eb3bf28f699c174be1588909cb552ad72c10692f58e10f8565f1f2.ttf");
								}
								return __uri_NotoSansMono_ExtraLight;
							}
						}

						public static Uri NotoSansMono_Light
						{
							get
							{
								if (__uri_NotoSansMono_Light == null)
								{
									__uri_NotoSansMono_Light = new Uri("resdb:///e295a0c9e22ece218c5e9bea2ffe583f0f877d96d7fafab52b69c6bff6b1038d.ttf");
								}
								return __uri_NotoSansMono_Light;
							}
						}

						public static Uri NotoSansMono_Medium
						{
							get
							{
								if (__uri_NotoSansMono_Medium == null)
								{
									__uri_NotoSansMono_Medium = new Uri("resdb:///d74011a848c6a078034f68cab7e7a845e1b09e180381f1db9014b563cee02314.ttf");
								}
								return __uri_NotoSansMono_Medium;
							}
						}

						/// <summary>
						/// The Regular weight of this class is distinct from NotoMono_Regular in
						/// the parent class; the two have different literals and fields.
						/// </summary>
						public static Uri NotoSansMono_Regular
						{
							get
							{
								if (__uri_NotoSansMono_Regular == null)
								{
									__uri_NotoSansMono_Regular = new Uri("resdb:///97b31969bfe7ebf894c12afdf6a5dcb6e87e64114697782802fe933e693eacd8.ttf");
								}
								return __uri_NotoSansMono_Regular;
							}
						}

						public static Uri NotoSansMono_SemiBold
						{
							get
							{
								if (__uri_NotoSansMono_SemiBold == null)
								{
									__uri_NotoSansMono_SemiBold = new Uri("resdb:///a838a1af974bceeb1da479111f919891e77119cbb91012e68d1a698c9678d951.ttf");
								}
								return __uri_NotoSansMono_SemiBold;
							}
						}

						/// <summary>
						/// Last weight of this class; the same null check guards construction.
						/// </summary>
						public static Uri NotoSansMono_Thin
						{
							get
							{
								if (__uri_NotoSansMono_Thin == null)
								{
									__uri_NotoSansMono_Thin = new Uri("resdb:///e958ee83938e0c92cbd677b97a31cf5e018985a3a165f18bb026d0aeaa3cfba1.ttf");
								}
								return __uri_NotoSansMono_Thin;
							}
						}
					}

					/// <summary>
					/// Uses the same nine weight names as NotoSansMono, but each name carries
					/// _Condensed and each string is different, so a Bold from here and a Bold from
					/// NotoSansMono are distinct Uri values.
					/// </summary>
					public static class NotoSansMono_Condensed
					{
						private static Uri __uri_NotoSansMono_Condensed_Black;

						private static Uri __uri_NotoSansMono_Condensed_Bold;

						private static Uri __uri_NotoSansMono_Condensed_ExtraBold;

						private static Uri __uri_NotoSansMono_Condensed_ExtraLight;

						private static Uri __uri_NotoSansMono_Condensed_Light;

						private static Uri __uri_NotoSansMono_Condensed_Medium;

						private static Uri __uri_NotoSansMono_Condensed_Regular;

						private static Uri __uri_NotoSansMono_Condensed_SemiBold;

						private static Uri __uri_NotoSansMono_Condensed_Thin;

						/// <summary>
						/// Builds and caches the Condensed Black Uri on the first read.
						/// </summary>
						public static Uri NotoSansMono_Condensed_Black
						{
							get
							{
								if (__uri_NotoSansMono_Condensed_Black == null)
								{
									__uri_NotoSansMono_Condensed_Black = new Uri("resdb:///d31e983ab3f4c924a1ae090bce8958d7881163fc8972395a403c7ef1dd483399.ttf");
								}
								return __uri_NotoSansMono_Condensed_Black;
							}
						}

						public static Uri NotoSansMono_Condensed_Bold
						{
							get
							{
								if (__uri_NotoSansMono_Condensed_Bold == null)
								{
									__uri_NotoSansMono_Condensed_Bold = new Uri("resdb:///61a095026d779947ca80ed62719116902e7fdda4c82b93fd435f82d043156c89.ttf");
								}
								return __uri_NotoSansMono_Condensed_Bold;
							}
						}

						public static Uri NotoSansMono_Condensed_ExtraBold
						{
							get
							{
								if (__uri_NotoSansMono_Condensed_ExtraBold == null)
								{
									__uri_NotoSansMono_Condensed_ExtraBold = new Uri("resdb:///ec6f48ff915826ddd558d8ed51ef626dd17b0813f250b1935a5f718b01527b6f.ttf");
								}
								return __uri_NotoSansMono_Condensed_ExtraBold;
							}
						}

						public static Uri NotoSansMono_Condensed_ExtraLight
						{
							get
							{
								if (__uri_NotoSansMono_Condensed_ExtraLight == null)
								{
									__uri_NotoSansMono_Condensed_ExtraLight = new Uri("resdb:///d3f813f09ee22a1d2fee5a95dd89fa6a1d003c1f8ec316f9b9844d22ec563a37.ttf");
								}
								return __uri_NotoSansMono_Condensed_ExtraLight;
							}
						}

						public static Uri NotoSansMono_Condensed_Light
						{
							get
							{
								if (__uri_NotoSansMono_Condensed_Light == null)
								{
									__uri_NotoSansMono_Condensed_Light = new Uri("resdb:///9021a3fcd16d77d842095b0a31e21080c1a1d84ad25e62f81b39ec41c5eb5fd7.ttf");
								}
								return __uri_NotoSansMono_Condensed_Light;
							}
						}

						public static Uri NotoSansMono_Condensed_Medium
						{
							get
							{
								if (__uri_NotoSansMono_Condensed_Medium == null)
								{
									__uri_NotoSansMono_Condensed_Medium = new Uri("resdb:///89f68b22dae4cedf4bb1f8c94603566772c7bf5afca320fe8aa0dc7d2a4c8179.ttf");
								}
								return __uri_NotoSansMono_Condensed_Medium;
							}
						}

						/// <summary>
						/// Regular weight of the Condensed width, built lazily like its siblings.
						/// </summary>
						public static Uri NotoSansMono_Condensed_Regular
						{
							get
							{
								if (__uri_NotoSansMono_Condensed_Regular == null)
								{
									__uri_NotoSansMono_Condensed_Regular = new Uri("resdb:///78414888e52164ca6ae87440059e95dc8e35beaf3c611f7e4a0f578456a58980.ttf");
								}
								return __uri_NotoSansMono_Condensed_Regular;
							}
						}

						public static Uri NotoSansMono_Condensed_SemiBold
						{
							get
							{
								if (__uri_NotoSansMono_Condensed_SemiBold == null)
								{
									__uri_NotoSansMono_Condensed_SemiBold = new Uri("resdb:///42fb9b87aa40e55a908e80275318c1087bae7725fde22fd4c8c996abdbefa7e9.ttf");
								}
								return __uri_NotoSansMono_Condensed_SemiBold;
							}
						}

						public static Uri NotoSansMono_Condensed_Thin
						{
							get
							{
								if (__uri_NotoSansMono_Condensed_Thin == null)
								{
									__uri_NotoSansMono_Condensed_Thin = new Uri("resdb:///0a1b8b8398183d062ee712f053f4dc753c502dd0654b823ba3d6cbdc63290d80.ttf");
								}
								return __uri_NotoSansMono_Condensed_Thin;
							}
						}
					}

					/// <summary>
					/// Third width group, again with nine weights, each with its own field and its
					/// own .ttf literal.
					/// </summary>
					public static class NotoSansMono_ExtraCondensed
					{
						private static Uri __uri_NotoSansMono_ExtraCondensed_Black;

						private static Uri __uri_NotoSansMono_ExtraCondensed_Bold;

						private static Uri __uri_NotoSansMono_ExtraCondensed_ExtraBold;

						private static Uri __uri_NotoSansMono_ExtraCondensed_ExtraLight;

						private static Uri __uri_NotoSansMono_ExtraCondensed_Light;

						private static Uri __uri_NotoSansMono_ExtraCondensed_Medium;

						private static Uri __uri_NotoSansMono_ExtraCondensed_Regular;

						private static Uri __uri_NotoSansMono_ExtraCondensed_SemiBold;

						private static Uri __uri_NotoSansMono_ExtraCondensed_Thin;

						/// <summary>
						/// Builds the ExtraCondensed Black Uri only when this property is first
						/// read.
						/// </summary>
						public static Uri NotoSansMono_ExtraCondensed_Black
						{
							get
							{
								if (__uri_NotoSansMono_ExtraCondensed_Black == null)
								{
									__uri_NotoSansMono_ExtraCondensed_Black = new Uri("resdb:///96eebfa3a4cc7cf3fedb60e2bea091de08b1c79e7570ff0123313e5507f6266b.ttf");
								}
								return __uri_NotoSansMono_ExtraCondensed_Black;
							}
						}

						public static Uri NotoSansMono_ExtraCondensed_Bold
						{
							get
							{
								if (__uri_NotoSansMono_ExtraCondensed_Bold == null)
								{
									__uri_NotoSansMono_ExtraCondensed_Bold = new Uri("resdb:///0416279a94baea8ee8ae395e87c49a92e24f09eb7de7d3ff03bbdcac6c5cc1c4.ttf");
								}
								return __uri_NotoSansMono_ExtraCondensed_Bold;
							}
						}

						public static Uri NotoSansMono_ExtraCondensed_ExtraBold
						{
							get
							{
								if (__uri_NotoSansMono_ExtraCondensed_ExtraBold == null)
								{
									__uri_NotoSansMono_ExtraCondensed_ExtraBold = new Uri("resdb:///8e2f7c63300e3c8ab05e4618f7108231336e533e3a01092ae78162bb238af8f6.ttf");
								}
								return __uri_NotoSansMono_ExtraCondensed_ExtraBold;
							}
						}

						public static Uri NotoSansMono_ExtraCondensed_ExtraLight
						{
							get
							{
								if (__uri_NotoSansMono_ExtraCondensed_ExtraLight == null)
								{
									__uri_NotoSansMono_ExtraCondensed_ExtraLight = new Uri("resdb:///ba506f07656aaff6e85ec1fab1cc78da015982165e42af86db1daff527a2da1f.ttf");
								}
								return __uri_NotoSansMono_ExtraCondensed_ExtraLight;
							}
						}

						public static Uri NotoSansMono_ExtraCondensed_Light
						{
							get
							{
								if (__uri_NotoSansMono_ExtraCondensed_Light == null)
								{
									__uri_NotoSansMono_ExtraCondensed_Light = new Uri("resdb:///a9dfb919b3e9be11acf72c5a4152cf8b8337530deae13a7f0d0b67c229a82993.ttf");
								}
								return __uri_NotoSansMono_ExtraCondensed_Light;
							}
						}

						public static Uri NotoSansMono_ExtraCondensed_Medium
						{
							get
							{
								if (__uri_NotoSansMono_ExtraCondensed_Medium == null)
								{
									__uri_NotoSansMono_ExtraCondensed_Medium = new Uri("resdb:///4593757aa02f5dd591eb0076398e13a80b62cd36aff50988b2e325766bdcfa10.ttf");
								}
								return __uri_NotoSansMono_ExtraCondensed_Medium;
							}
						}

						/// <summary>
						/// Regular weight of the ExtraCondensed width; the cached object is
						/// returned after the first read.
						/// </summary>
						public static Uri NotoSansMono_ExtraCondensed_Regular
						{
							get
							{
								if (__uri_NotoSansMono_ExtraCondensed_Regular == null)
								{
									__uri_NotoSansMono_ExtraCondensed_Regular = new Uri("resdb:///4036f3c686c3ef2adfc2ee1cb00b53563ac3865388894d0e115bc9a33b839721.ttf");
								}
								return __uri_NotoSansMono_ExtraCondensed_Regular;
							}
						}

						public static Uri NotoSansMono_ExtraCondensed_SemiBold
						{
							get
							{
								if (__uri_NotoSansMono_ExtraCondensed_SemiBold == null)
								{
									__uri_NotoSansMono_ExtraCondensed_SemiBold = new Uri("resdb:///b286f3f8b0c2d39e90c1db2312475af00ab44c676dd670e3ea4b09e2cebc3d80.ttf");
								}
								return __uri_NotoSansMono_ExtraCondensed_SemiBold;
							}
						}

						/// <summary>
						/// Last ExtraCondensed weight, following the same null-check-then-build
						/// steps.
						/// </summary>
						public static Uri NotoSansMono_ExtraCondensed_Thin
						{
							get
							{
								if (__uri_NotoSansMono_ExtraCondensed_Thin == null)
								{
									__uri_NotoSansMono_ExtraCondensed_Thin = new Uri("resdb:///40a54a52d0c566fd644797a3edbb50682fbc745079180895a7d7375314701a72.ttf");
								}
								return __uri_NotoSansMono_ExtraCondensed_Thin;
							}
						}
					}

					public static partial class NotoSansMono_SemiCondensed
					{
						private static Uri __uri_NotoSansMono_SemiCondensed_Black;

						private static Uri __uri_NotoSansMono_SemiCondensed_Bold;

						private static Uri __uri_NotoSansMono_SemiCondensed_ExtraBold;

						private static Uri __uri_NotoSansMono_SemiCondensed_ExtraLight;

						private static Uri __uri_NotoSansMono_SemiCondensed_Light;

						private static Uri __uri_NotoSansMono_SemiCondensed_Medium;

						private static Uri __uri_NotoSansMono_SemiCondensed_Regular;

						private static Uri __uri_NotoSansMono_SemiCondensed_SemiBold;

						private static Uri __uri_NotoSansMono_SemiCondensed_Thin;

						/// <summary>
						/// Builds and caches the Black entry of the SemiCondensed width on the
						/// first read and returns the same Uri afterward.
						/// </summary>
						public static Uri NotoSansMono_SemiCondensed_Black
						{
							get
							{
								if (__uri_NotoSansMono_SemiCondensed_Black == null)
								{
									__uri_NotoSansMono_SemiCondensed_Black = new Uri("resdb:///9e7d69e93f31d3461604dc982ae984f1146e3459fc6cf525e8411d671d30fdfc.ttf");
								}
								return __uri_NotoSansMono_SemiCondensed_Black;
							}
						}
					}
				}
			}
		}
	}
}
