/*
 * Hands out font resource locations as Uri values, with one read-only static property for each
 * Noto Serif style. Each property points at a .ttf file under the resdb scheme whose name is a
 * long hexadecimal string. Every property follows the same pattern: a private static field starts
 * null, and the getter builds the Uri from a fixed string literal the first time it finds that
 * field null. The getter stores the new Uri and returns the stored object on every later read.
 * Nothing runs until a property is read, and no property depends on another, so they can be read
 * in any order. The four nested static partial classes only group the properties under the path
 * OfficialAssets.Graphics.Fonts.Noto_Serif.
 */
using System;


public static partial class OfficialAssets
{
  public static partial class Graphics
  {
    public static partial class Fonts
    {
      public static partial class Noto_Serif
      {
        /// <summary>
        /// Backing cache for NotoSerif_Black. It is null until that getter first runs, and then it
        /// holds the one Uri every later read returns. Each field below plays the same role for the
        /// property with the matching suffix, and being static, each is shared by every caller for
        /// the life of the program.
        /// </summary>
        private static Uri __uri_NotoSerif_Black;
        private static Uri __uri_NotoSerif_BlackItalic;
        private static Uri __uri_NotoSerif_Bold;
        private static Uri __uri_NotoSerif_BoldItalic;
        private static Uri __uri_NotoSerif_Condensed;
        private static Uri __uri_NotoSerif_CondensedBlack;
        private static Uri __uri_NotoSerif_CondensedBlackItalic;
        private static Uri __uri_NotoSerif_CondensedBold;
        private static Uri __uri_NotoSerif_CondensedBoldItalic;
        private static Uri __uri_NotoSerif_CondensedExtraBold;
        private static Uri __uri_NotoSerif_CondensedExtraBoldItalic;
        private static Uri __uri_NotoSerif_CondensedExtraLight;
        private static Uri __uri_NotoSerif_CondensedExtraLightItalic;
        private static Uri __uri_NotoSerif_CondensedItalic;
        private static Uri __uri_NotoSerif_CondensedLight;
        private static Uri __uri_NotoSerif_CondensedLightItalic;
        private static Uri __uri_NotoSerif_CondensedMedium;
        private static Uri __uri_NotoSerif_CondensedMediumItalic;
        private static Uri __uri_NotoSerif_CondensedSemiBold;
        private static Uri __uri_NotoSerif_CondensedSemiBoldItalic;
        private static Uri __uri_NotoSerif_CondensedThin;
        private static Uri __uri_NotoSerif_CondensedThinItalic;
        private static Uri __uri_NotoSerif_ExtraBold;
        private static Uri __uri_NotoSerif_ExtraBoldItalic;
        private static Uri __uri_NotoSerif_ExtraCondensed;
        private static Uri __uri_NotoSerif_ExtraCondensedBlack;
        private static Uri __uri_NotoSerif_ExtraCondensedBlackItalic;
        private static Uri __uri_NotoSerif_ExtraCondensedBold;
        private static Uri __uri_NotoSerif_ExtraCondensedBoldItalic;
        private static Uri __uri_NotoSerif_ExtraCondensedExtraBold;
        private static Uri __uri_NotoSerif_ExtraCondensedExtraBoldItalic;
        private static Uri __uri_NotoSerif_ExtraCondensedExtraLight;
        private static Uri __uri_NotoSerif_ExtraCondensedExtraLightItalic;
        private static Uri __uri_NotoSerif_ExtraCondensedItalic;
        private static Uri __uri_NotoSerif_ExtraCondensedLight;
        private static Uri __uri_NotoSerif_ExtraCondensedLightItalic;
        private static Uri __uri_NotoSerif_ExtraCondensedMedium;
        private static Uri __uri_NotoSerif_ExtraCondensedMediumItalic;
        private static Uri __uri_NotoSerif_ExtraCondensedSemiBold;
        private static Uri __uri_NotoSerif_ExtraCondensedSemiBoldItalic;
        private static Uri __uri_NotoSerif_ExtraCondensedThin;
        private static Uri __uri_NotoSerif_ExtraCondensedThinItalic;
        private static Uri __uri_NotoSerif_ExtraLight;
        private static Uri __uri_NotoSerif_ExtraLightItalic;
        private static Uri __uri_NotoSerif_Italic;
        private static Uri __uri_NotoSerif_Light;
        private static Uri __uri_NotoSerif_LightItalic;
        private static Uri __uri_NotoSerif_Medium;
        private static Uri __uri_NotoSerif_MediumItalic;
        /// <summary>
        /// Cache for the Regular style. Like its neighbours, it starts null and stays null until
        /// the matching getter is read.
        /// </summary>
        private static Uri __uri_NotoSerif_Regular;
        private static Uri __uri_NotoSerif_SemiBold;
        private static Uri __uri_NotoSerif_SemiBoldItalic;
        private static Uri __uri_NotoSerif_SemiCondensed;
        private static Uri __uri_NotoSerif_SemiCondensedBlack;
        private static Uri __uri_NotoSerif_SemiCondensedBlackItalic;
        private static Uri __uri_NotoSerif_SemiCondensedBold;
        private static Uri __uri_NotoSerif_SemiCondensedBoldItalic;
        private static Uri __uri_NotoSerif_SemiCondensedExtraBold;
        private static Uri __uri_NotoSerif_SemiCondensedExtraBoldItalic;
        private static Uri __uri_NotoSerif_SemiCondensedExtraLight;
        private static Uri __uri_NotoSerif_SemiCondensedExtraLightItalic;
        private static Uri __uri_NotoSerif_SemiCondensedItalic;
        private static Uri __uri_NotoSerif_SemiCondensedLight;
        private static Uri __uri_NotoSerif_SemiCondensedLightItalic;
        private static Uri __uri_NotoSerif_SemiCondensedMedium;
        private static Uri __uri_NotoSerif_SemiCondensedMediumItalic;
        private static Uri __uri_NotoSerif_SemiCondensedSemiBold;
        private static Uri __uri_NotoSerif_SemiCondensedSemiBoldItalic;
        private static Uri __uri_NotoSerif_SemiCondensedThin;
        private static Uri __uri_NotoSerif_SemiCondensedThinItalic;
        private static Uri __uri_NotoSerif_Thin;
        private static Uri __uri_NotoSerif_ThinItalic;
        /// <summary>
        /// The CJKjp fields follow the same shape as the fields above: private, static, of type Uri
        /// and null at start.
        /// </summary>
        private static Uri __uri_NotoSerifCJKjp_Black;
        private static Uri __uri_NotoSerifCJKjp_Bold;
        private static Uri __uri_NotoSerifCJKjp_ExtraLight;
        private static Uri __uri_NotoSerifCJKjp_Light;
        private static Uri __uri_NotoSerifCJKjp_Medium;
        private static Uri __uri_NotoSerifCJKjp_Regular;
        private static Uri __uri_NotoSerifCJKjp_SemiBold;

        /// <summary>
        /// Uri for the Black weight. The first read fills __uri_NotoSerif_Black, and every later
        /// read returns that same stored instance.
        /// </summary>
        public static Uri NotoSerif_Black
        {
          get
          {
            // The null test uses Uri's equality operator. A null field means this getter has not
            // stored a value yet, which is the state every field starts in.
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Black == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Black = new Uri("resdb:///48a01cff370b6784afd91af469da8635875a1cacd008b26b381834d9a8fd1b4d.ttf");
            // Once the field is set, this getter never rebuilds it, so later reads return the
            // object stored on the first call rather than a new equal one.
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Black;
          }
        }

        /// <summary>
        /// Uri for Black Italic, cached in __uri_NotoSerif_BlackItalic. Its literal differs from
        /// the upright Black one, so the two styles resolve to separate .ttf resources.
        /// </summary>
        public static Uri NotoSerif_BlackItalic
        {
          get
          {
            // If the literal could not be parsed, the Uri constructor would throw before the
            // assignment. The field would then stay null, and the next read would try again.
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_BlackItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_BlackItalic = new Uri("resdb:///f8e66ad06e3c3db4a29dfad711cadd0d7d51d5594b41038fda001dc8422d5081.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_BlackItalic;
          }
        }

        /// <summary>
        /// Uri for Bold. For example, the first read finds null and builds a Uri with scheme resdb,
        /// an empty authority and a path of a slash followed by the .ttf name. It stores that Uri
        /// and returns it, and a second read skips the constructor.
        /// </summary>
        public static Uri NotoSerif_Bold
        {
          get
          {
            // The test and the store are two separate steps with no lock. Two threads that both
            // see null may each build a Uri; both come from the same literal, and whichever store
            // lands last is kept.
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Bold == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Bold = new Uri("resdb:///5b7bbab29125b910034a760b75a54c3399f95a87f239dd8eacf8643fa5d02fe9.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Bold;
          }
        }

        /// <summary>
        /// Uri for Bold Italic, cached in __uri_NotoSerif_BoldItalic the first time it is read.
        /// </summary>
        public static Uri NotoSerif_BoldItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_BoldItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_BoldItalic = new Uri("resdb:///e748d51b861683e9153154e3b605cceec2a2bb415eeff68be7731a37ae9f3ee5.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_BoldItalic;
          }
        }

        /// <summary>
        /// Uri for the Condensed width at its default weight, with no weight word in the name. The
        /// first read fills __uri_NotoSerif_Condensed.
        /// </summary>
        public static Uri NotoSerif_Condensed
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Condensed == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Condensed = new Uri("resdb:///8d3d41bf3fad7bfb099a75b055cd4a4cc412eba7cd8654a5160aea435736824c.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Condensed;
          }
        }

        /// <summary>
        /// Uri for Condensed Black. The getter reads and writes only
        /// __uri_NotoSerif_CondensedBlack, so reading it leaves every other style's cache
        /// untouched.
        /// </summary>
        public static Uri NotoSerif_CondensedBlack
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedBlack == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedBlack = new Uri("resdb:///163c5b451964292f9c62258f1af756813754081c3a8e825b9802e18c59c8519c.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedBlack;
          }
        }

        /// <summary>
        /// Uri for Condensed Black Italic. It is built once from its literal and then served from
        /// __uri_NotoSerif_CondensedBlackItalic.
        /// </summary>
        public static Uri NotoSerif_CondensedBlackItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedBlackItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedBlackItalic = new Uri("resdb:///e2a1c06f0e85a4a83016f427d84739a3d2b025e27453f93d9d1bbe491924b465.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedBlackItalic;
          }
        }

        /// <summary>
        /// Uri for Condensed Bold, cached in __uri_NotoSerif_CondensedBold. A null field triggers
        /// construction, and anything else is returned as is.
        /// </summary>
        public static Uri NotoSerif_CondensedBold
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedBold == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedBold = new Uri("resdb:///0abf90f0a70df1ff53eb5cc73a0b05abaa9b24ed518ead324c5aa9ec0ec72797.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedBold;
          }
        }

        /// <summary>
        /// Uri for Condensed Bold Italic. Like every getter here, it has no parameters and no side
        /// effect beyond filling its own field on the first read.
        /// </summary>
        public static Uri NotoSerif_CondensedBoldItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedBoldItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedBoldItalic = new Uri("resdb:///0879d513eca644452836c8174e6a4aa248fc2a3ba3d11d8c08b47f82bd58510b.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedBoldItalic;
          }
        }

        /// <summary>
        /// Uri for Condensed ExtraBold. The first read stores it in
        /// __uri_NotoSerif_CondensedExtraBold.
        /// </summary>
        public static Uri NotoSerif_CondensedExtraBold
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedExtraBold == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedExtraBold = new Uri("resdb:///6c69baba31097f79adb27c2f0c11ab7101c23afd777a135778285a6ba81da5ad.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedExtraBold;
          }
        }

        /// <summary>
        /// Uri for Condensed ExtraBold Italic, built lazily into
        /// __uri_NotoSerif_CondensedExtraBoldItalic.
        /// </summary>
        public static Uri NotoSerif_CondensedExtraBoldItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedExtraBoldItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedExtraBoldItalic = new Uri("resdb:///ee921782dbddec2542f417cca41f1e56ae4e439a82b7134590e31bf97f802c6b.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedExtraBoldItalic;
          }
        }

        /// <summary>
        /// Uri for Condensed ExtraLight. The name pairs a width word with a weight word, and the
        /// getter simply maps that pair to one fixed resdb literal.
        /// </summary>
        public static Uri NotoSerif_CondensedExtraLight
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedExtraLight == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedExtraLight = new Uri("resdb:///1dd34e2c140b174b9b960a51e2a8bb1f59480f31392892c05f22af25b25d6576.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedExtraLight;
          }
        }

        /// <summary>
        /// Uri for Condensed ExtraLight Italic, cached in __uri_NotoSerif_CondensedExtraLightItalic
        /// after the first read.
        /// </summary>
        public static Uri NotoSerif_CondensedExtraLightItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedExtraLightItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedExtraLightItalic = new Uri("resdb:///b50a35cd688f4a572e2076762cd521d8a7925b04f2102ea46306d9598a1bb80b.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedExtraLightItalic;
          }
        }

        /// <summary>
        /// Uri for Condensed Italic at the default weight. This is the slanted counterpart of
        /// NotoSerif_Condensed and has its own literal and field.
        /// </summary>
        public static Uri NotoSerif_CondensedItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedItalic = new Uri("resdb:///05a65706df3fb0b51c88999c27bdc6057596a3b24a1bbc11a9b6eb381265526b.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedItalic;
          }
        }

        /// <summary>
        /// Uri for Condensed Light. The first read constructs it, and later reads reuse
        /// __uri_NotoSerif_CondensedLight.
        /// </summary>
        public static Uri NotoSerif_CondensedLight
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedLight == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedLight = new Uri("resdb:///9e5175d8ba16e7c57adaf654ceb710a2cff184164deb7725f64fec1aa39fcc19.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedLight;
          }
        }

        /// <summary>
        /// Uri for Condensed Light Italic, cached in __uri_NotoSerif_CondensedLightItalic.
        /// </summary>
        public static Uri NotoSerif_CondensedLightItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedLightItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedLightItalic = new Uri("resdb:///2856c029156b4d4d12b17d20e9018570b8b426fedfba1588f5488f707f97959d.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedLightItalic;
          }
        }

        /// <summary>
        /// Uri for Condensed Medium. The stored value is never null after a successful first read,
        /// so callers need no null check.
        /// </summary>
        public static Uri NotoSerif_CondensedMedium
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedMedium == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedMedium = new Uri("resdb:///a9ea4c394856b653d1b8c296b0ad54d70533cad186be66a627cb242af4fa8937.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedMedium;
          }
        }

        /// <summary>
        /// Uri for Condensed Medium Italic, built once into __uri_NotoSerif_CondensedMediumItalic.
        /// </summary>
        public static Uri NotoSerif_CondensedMediumItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedMediumItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedMediumItalic = new Uri("resdb:///a38c4391883d551b80c34d2ee18a1b263b0c6a191474e50a1a07a5ea31a52721.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedMediumItalic;
          }
        }

        /// <summary>
        /// Uri for Condensed SemiBold. The getter follows the same null-check, build, store and
        /// return sequence as every property in this class.
        /// </summary>
        public static Uri NotoSerif_CondensedSemiBold
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedSemiBold == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedSemiBold = new Uri("resdb:///7d696baa19bc1e1f5c886aa1909ba959f0ca19680bd8cbfe8de1fc27c664b8f0.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedSemiBold;
          }
        }

        /// <summary>
        /// Uri for Condensed SemiBold Italic, cached in __uri_NotoSerif_CondensedSemiBoldItalic.
        /// </summary>
        public static Uri NotoSerif_CondensedSemiBoldItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedSemiBoldItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedSemiBoldItalic = new Uri("resdb:///8cb44bb240160b4233e984b45d5af2786bfbf26d8451b5ecb64e94dc507bf17c.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedSemiBoldItalic;
          }
        }

        /// <summary>
        /// Uri for Condensed Thin. The first read stores it, and each later read is just a field
        /// load and a comparison.
        /// </summary>
        public static Uri NotoSerif_CondensedThin
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedThin == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedThin = new Uri("resdb:///85a525940cb52c18849c06728e33e2aa171a60c78b91aeb151bc56bee2d74b15.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedThin;
          }
        }

        /// <summary>
        /// Uri for Condensed Thin Italic, built lazily into __uri_NotoSerif_CondensedThinItalic.
        /// </summary>
        public static Uri NotoSerif_CondensedThinItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedThinItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedThinItalic = new Uri("resdb:///37c8f4b26ae00f43213c65133c103fe64652e6c2f0f51271c5fd7200a609ea5c.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_CondensedThinItalic;
          }
        }

        /// <summary>
        /// Uri for ExtraBold at normal width. The name has no width word, unlike the Condensed,
        /// ExtraCondensed and SemiCondensed groups.
        /// </summary>
        public static Uri NotoSerif_ExtraBold
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraBold == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraBold = new Uri("resdb:///483eeb8326eb2c1db79053c3d51f6302091e62ad1a5e09a9fbf2327e645e15ce.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraBold;
          }
        }

        /// <summary>
        /// Uri for ExtraBold Italic at normal width, cached in __uri_NotoSerif_ExtraBoldItalic.
        /// </summary>
        public static Uri NotoSerif_ExtraBoldItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraBoldItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraBoldItalic = new Uri("resdb:///86a6fc5bed3103f70689c8bc18db90fe9c8d3c465cf85160dceaa24ba6d44ed7.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraBoldItalic;
          }
        }

        /// <summary>
        /// Uri for the ExtraCondensed width at its default weight. Its field,
        /// __uri_NotoSerif_ExtraCondensed, is separate from __uri_NotoSerif_Condensed, so the two
        /// never share a cached object.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensed
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensed == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensed = new Uri("resdb:///4ebf1d805df338ade435c95c0f4446cb2961d012d7966a4d1b4e13d8e2b13a8d.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensed;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed Black. The first read fills __uri_NotoSerif_ExtraCondensedBlack.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedBlack
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedBlack == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedBlack = new Uri("resdb:///f87edb7e827634bf450ef4bfbf6b9c3aa16b65f45ccc7e486c2e351f8b649fed.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedBlack;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed Black Italic. The getter builds it once from the literal and then
        /// returns the stored reference.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedBlackItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedBlackItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedBlackItalic = new Uri("resdb:///310c3a5acc5cdbede0effee4e7fb9301ae86e1e02558731cae8bbfb1dc78a95d.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedBlackItalic;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed Bold, cached in __uri_NotoSerif_ExtraCondensedBold.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedBold
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedBold == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedBold = new Uri("resdb:///f77f4956760b2d0325f3f2f6277658b157e9633e7a4539a138a5f9dc4173a083.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedBold;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed Bold Italic, cached in __uri_NotoSerif_ExtraCondensedBoldItalic
        /// after the first read.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedBoldItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedBoldItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedBoldItalic = new Uri("resdb:///5425248e330d6d75893444e58f2a428b19c7f87562ab7d29dfc031c7fd5d46ff.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedBoldItalic;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed ExtraBold. "Extra" appears twice in the name, once for width and
        /// once for weight, and the getter maps the whole name to one literal.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedExtraBold
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedExtraBold == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedExtraBold = new Uri("resdb:///8808ab998c2e4d1b1e6a207a271f415358af3369f15e6193428afb86e1df5761.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedExtraBold;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed ExtraBold Italic, built lazily into its own field.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedExtraBoldItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedExtraBoldItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedExtraBoldItalic = new Uri("resdb:///e9dcd8bba91444f30261bc8834a9080cb2d236e262de50cd7b3b7b626f55a0df.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedExtraBoldItalic;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed ExtraLight. The first read constructs it, and later reads return
        /// __uri_NotoSerif_ExtraCondensedExtraLight.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedExtraLight
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedExtraLight == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedExtraLight = new Uri("resdb:///37cb5fd2aaabf1f2671db7311399caacf35342aefb8c7f69d4d79974f7e682a4.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedExtraLight;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed ExtraLight Italic, cached in
        /// __uri_NotoSerif_ExtraCondensedExtraLightItalic.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedExtraLightItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedExtraLightItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedExtraLightItalic = new Uri("resdb:///7e7283cf89dac097017c52a5245396eee862c7937a0e4a4b2d37de32ad05ae58.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedExtraLightItalic;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed Italic at the default weight. It is built once and then served
        /// from its field.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedItalic = new Uri("resdb:///6336acb504420760cb8b29489019b2180c92d0ae179fdd797c3112c9380afcdd.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedItalic;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed Light, cached in __uri_NotoSerif_ExtraCondensedLight.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedLight
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedLight == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedLight = new Uri("resdb:///9a3279a53ba1d35214d86e2da0c2bbd1d6505f27b791e0382717178288e53a70.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedLight;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed Light Italic. The value is built on the first read, not when the
        /// class is first used, because the fields have no initializers.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedLightItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedLightItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedLightItalic = new Uri("resdb:///903ffb67ad6e6cf8fd069a7cfb226e8fc808fd252ffe0d1fce9942ec9e31abec.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedLightItalic;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed Medium, cached in __uri_NotoSerif_ExtraCondensedMedium.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedMedium
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedMedium == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedMedium = new Uri("resdb:///47e97766ef498a219a11170866d1eb23c9ccc70bb16a7cdcadb9b5f9e3f0111a.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedMedium;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed Medium Italic, built lazily into its own field.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedMediumItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedMediumItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedMediumItalic = new Uri("resdb:///2ea3395b9bd505ca6446b1444c3dc48739fcfcbef2b20fcf68bb450f9f6fbc7e.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedMediumItalic;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed SemiBold. The first read fills
        /// __uri_NotoSerif_ExtraCondensedSemiBold.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedSemiBold
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedSemiBold == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedSemiBold = new Uri("resdb:///69392007d52938f18806a835aafdd87b1857fea1cb1123d5aaadaea075555cc1.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedSemiBold;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed SemiBold Italic, cached after the first read.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedSemiBoldItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedSemiBoldItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedSemiBoldItalic = new Uri("resdb:///f13defffe4d1c627290c1860a92a2e1bb1215fc2d7e5287ab79b630e1cc13904.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedSemiBoldItalic;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed Thin. Reading it affects no other property, since it touches only
        /// __uri_NotoSerif_ExtraCondensedThin.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedThin
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedThin == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedThin = new Uri("resdb:///fbbe97530e3d05b9dfac8b848f12c2b5edc666d31274badeca21aa7fd906ca35.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedThin;
          }
        }

        /// <summary>
        /// Uri for ExtraCondensed Thin Italic, built once into
        /// __uri_NotoSerif_ExtraCondensedThinItalic.
        /// </summary>
        public static Uri NotoSerif_ExtraCondensedThinItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedThinItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedThinItalic = new Uri("resdb:///18c13dccba631b6a768ae107848aea9d250b5ac8b416e8010184dd2b97c55518.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraCondensedThinItalic;
          }
        }

        /// <summary>
        /// Uri for ExtraLight at normal width, cached in __uri_NotoSerif_ExtraLight.
        /// </summary>
        public static Uri NotoSerif_ExtraLight
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraLight == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraLight = new Uri("resdb:///56b6a298769d672989e1f9a8446b3e26fcd2fd3990cad149e02dc519395de8d1.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraLight;
          }
        }

        /// <summary>
        /// Uri for ExtraLight Italic at normal width. The first read constructs it, and later reads
        /// reuse the stored object.
        /// </summary>
        public static Uri NotoSerif_ExtraLightItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraLightItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraLightItalic = new Uri("resdb:///3ca039b7b8a6f8d30b0fc5ef4a729c97ffae410d855a0c0f01955c003ea4b931.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_ExtraLightItalic;
          }
        }

        /// <summary>
        /// Uri for Italic at normal width and default weight. It is the slanted partner of
        /// NotoSerif_Regular, with its own literal.
        /// </summary>
        public static Uri NotoSerif_Italic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Italic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Italic = new Uri("resdb:///31203c6e97ee90c2595f3381dc34337acfaa50e19d168eb29762891937add260.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Italic;
          }
        }

        /// <summary>
        /// Uri for Light at normal width, cached in __uri_NotoSerif_Light.
        /// </summary>
        public static Uri NotoSerif_Light
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Light == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Light = new Uri("resdb:///ed7ba27c736889d9424c1476e4a77b7e973ba9a82fc81bfd118fef58ca3bf661.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Light;
          }
        }

        /// <summary>
        /// Uri for Light Italic, built lazily into __uri_NotoSerif_LightItalic.
        /// </summary>
        public static Uri NotoSerif_LightItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_LightItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_LightItalic = new Uri("resdb:///02aa8f3986ef6c15191060de2f00d138ac53d723962a53364f6503c4b9268b5d.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_LightItalic;
          }
        }

        /// <summary>
        /// Uri for Medium at normal width. The first read fills __uri_NotoSerif_Medium.
        /// </summary>
        public static Uri NotoSerif_Medium
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Medium == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Medium = new Uri("resdb:///5ceaee45a47d37f9f35cb6026b527b6081fa54d850619cec6d193ec990225e1f.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Medium;
          }
        }

        /// <summary>
        /// Uri for Medium Italic, cached in __uri_NotoSerif_MediumItalic after the first read.
        /// </summary>
        public static Uri NotoSerif_MediumItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_MediumItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_MediumItalic = new Uri("resdb:///6761fa80695c79f307ad255e7f1d391eab43e1ae5452e9d76547280fefedb70d.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_MediumItalic;
          }
        }

        /// <summary>
        /// Uri for the Regular style, with normal width, default weight and upright slant. It
        /// follows the same lazy build-and-store sequence as every other getter.
        /// </summary>
        public static Uri NotoSerif_Regular
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Regular == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Regular = new Uri("resdb:///0fa6d56e4d826f72c1bc6c287b43fa1ae85b4369339f989cfa5bdf1595f22673.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_Regular;
          }
        }

        /// <summary>
        /// Uri for SemiBold at normal width, cached in __uri_NotoSerif_SemiBold.
        /// </summary>
        public static Uri NotoSerif_SemiBold
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiBold == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiBold = new Uri("resdb:///0e3d1263701e1e05b68a1f755302fc9e3e60d54dcc67c342832ffad3335e33a3.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiBold;
          }
        }

        /// <summary>
        /// Uri for SemiBold Italic. The first read constructs it, and later reads return
        /// __uri_NotoSerif_SemiBoldItalic.
        /// </summary>
        public static Uri NotoSerif_SemiBoldItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiBoldItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiBoldItalic = new Uri("resdb:///48e67b38805e8e7dbe7c994563b3438367498269aa52bc02fbc498518c96c553.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiBoldItalic;
          }
        }

        /// <summary>
        /// Uri for the SemiCondensed width at its default weight. Its cache is separate from the
        /// Condensed and ExtraCondensed fields.
        /// </summary>
        public static Uri NotoSerif_SemiCondensed
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiCondensed == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiCondensed = new Uri("resdb:///ccc5301a1f9ed528c3afbaf3ef5dc71293cbd0d24fe1cba1df18ac4ca20ff2d0.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiCondensed;
          }
        }

        /// <summary>
        /// Uri for SemiCondensed Black, cached in __uri_NotoSerif_SemiCondensedBlack.
        /// </summary>
        public static Uri NotoSerif_SemiCondensedBlack
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiCondensedBlack == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiCondensedBlack = new Uri("resdb:///86c6a6efe47d0d0b1eb11c4e805c20cb89375048cd7ebb19d2435c819d3af094.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiCondensedBlack;
          }
        }

        /// <summary>
        /// Uri for SemiCondensed Black Italic, built once from its literal into its own field.
        /// </summary>
        public static Uri NotoSerif_SemiCondensedBlackItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiCondensedBlackItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiCondensedBlackItalic = new Uri("resdb:///ee871d49652ded5125e591ca3afa40071016023f165a3acf627fc17a0215c31f.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiCondensedBlackItalic;
          }
        }

        /// <summary>
        /// Uri for SemiCondensed Bold. The first read fills __uri_NotoSerif_SemiCondensedBold, and
        /// later reads skip the constructor.
        /// </summary>
        public static Uri NotoSerif_SemiCondensedBold
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiCondensedBold == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiCondensedBold = new Uri("resdb:///d31211ba5be2b0f6845fa5ab673ca039da96a543e2c00743971d64aec10ad869.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiCondensedBold;
          }
        }

        /// <summary>
        /// Uri for SemiCondensed Bold Italic. Like every property above, it returns the cached
        /// instance after its first successful read.
        /// </summary>
        public static Uri NotoSerif_SemiCondensedBoldItalic
        {
          get
          {
            if (OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiCondensedBoldItalic == (Uri) null)
              OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiCondensedBoldItalic = new Uri("resdb:///a804d5cfd0efb4ad30dc70778b4a29b78fd87cc8ae64d546341d8638ec319e58.ttf");
            return OfficialAssets.Graphics.Fonts.Noto_Serif.__uri_NotoSerif_SemiCondensedBoldItalic;
          }
        }
      }
    }
  }
}
