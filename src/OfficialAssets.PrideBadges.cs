using System;
using System.Runtime.CompilerServices;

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
                    public static partial class Color_1024
                    {
                        /// <summary>
                        /// Lazily supplies the Color_1024 Femboy badge address. The first read
                        /// builds the Uri and caches it in a private static field. Each later read
                        /// finds the field set, skips construction and returns the cached object.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Femboy
                        {
                            // The property has only this getter and no setter, so callers can read
                            // the address but cannot replace it through the property.
                            get
                            {
                                // A static reference field starts as null, so this test is true on
                                // the first read. Without the test, every read would allocate a
                                // new Uri that is equal in value but is a different object.
                                if (__uri_Color_1024_PrideFlag_Femboy == null) {
                                    // The string is constant, so parsing gives the same result on
                                    // each attempt. The field is assigned only after the
                                    // constructor returns, so if parsing threw, the field would
                                    // stay null and the next read would try again.
                                    __uri_Color_1024_PrideFlag_Femboy = new Uri("resdb:///17b67fd7b6890f542d4ab4a76b8534c1ec4b05c21ce771359e628e7a85c15b73.png");
                                }
                                // The check and the store are not locked. Two threads doing a
                                // first read at the same moment may each build a Uri, and the
                                // later store wins. Both Uris are equal under Uri.Equals, so
                                // callers should compare addresses by value rather than by
                                // reference.
                                return __uri_Color_1024_PrideFlag_Femboy;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Genderfluid badge address. It has its own backing field, so
                        /// reading this property never sets up any other badge's cache.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Genderfluid
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Genderfluid == null) {
                                    // Each property owns a distinct constant. When a getter is
                                    // copied to add a badge, its field name must be changed in the
                                    // test, the store and the return. If one is missed, the new
                                    // property would read or overwrite another badge's cache.
                                    __uri_Color_1024_PrideFlag_Genderfluid = new Uri("resdb:///729c433d5e752c14faf7b690d7598ac0bdb685d692faf4d80656d3daa450f89a.png");
                                }
                                // After the first read, this return is reached with only the null
                                // comparison before it, so repeated reads cost one field load and
                                // one compare.
                                return __uri_Color_1024_PrideFlag_Genderfluid;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Genderqueer badge address. Nothing in the getter checks that
                        /// the named PNG exists. The constructor only requires the text to parse as
                        /// a Uri.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Genderqueer
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Genderqueer == null) {
                                    // Uri instances are immutable, so handing the same cached
                                    // object to every caller means no caller can alter the address
                                    // another caller sees.
                                    __uri_Color_1024_PrideFlag_Genderqueer = new Uri("resdb:///e1da41b704efa997653922210e8d56bfe1fcf0fa922f3b948453b65cf8103312.png");
                                }
                                return __uri_Color_1024_PrideFlag_Genderqueer;
                            }
                        }
                        /// <summary>
                        /// Color_1024 address for this flag name. Like its neighbours, the result
                        /// depends only on its own constant string and its own cached field.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_GilbertBaker
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_GilbertBaker == null) {
                                    __uri_Color_1024_PrideFlag_GilbertBaker = new Uri("resdb:///5a63f098fe6ee6bf1290d8e05d752f6b7c68be7f3ff8b5f564f5e057b06fa925.png");
                                }
                                return __uri_Color_1024_PrideFlag_GilbertBaker;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Graysexual badge address, built once on first read and then
                        /// served from its field.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Graysexual
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Graysexual == null) {
                                    __uri_Color_1024_PrideFlag_Graysexual = new Uri("resdb:///481d283d6776618e76e8f920c9b85be8392420ff7b9cd3a99466e27c431b1813.png");
                                }
                                return __uri_Color_1024_PrideFlag_Graysexual;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Intersex_InclusiveProgress badge address. It is a separate
                        /// property, address and field from the plain Intersex property below.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Intersex_InclusiveProgress
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Intersex_InclusiveProgress == null) {
                                    __uri_Color_1024_PrideFlag_Intersex_InclusiveProgress = new Uri("resdb:///d2d51321e3fe19cdcb99a59f5eecf1bddedd2f8c007e2b3824198c6852d17100.png");
                                }
                                return __uri_Color_1024_PrideFlag_Intersex_InclusiveProgress;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Intersex badge address. Apart from the getter pattern, it
                        /// shares nothing with the Intersex_InclusiveProgress property above.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Intersex
                        {
                            get
                            {
                                // Example: the first read sees null here, parses the constant
                                // below and stores it. A second read sees a non-null field, so it
                                // jumps straight to the return with no parsing.
                                if (__uri_Color_1024_PrideFlag_Intersex == null) {
                                    __uri_Color_1024_PrideFlag_Intersex = new Uri("resdb:///90ffd62151dce1e92209f20b7d98d26d2e9b2cef2bbc5848126173b20fb156c5.png");
                                }
                                return __uri_Color_1024_PrideFlag_Intersex;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Lesbian badge address, created lazily like the others in this
                        /// group.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Lesbian
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Lesbian == null) {
                                    __uri_Color_1024_PrideFlag_Lesbian = new Uri("resdb:///c226ffbb80a284eb58b047c04042f4674b184a1aaf8862e13219b559e56bd79d.png");
                                }
                                return __uri_Color_1024_PrideFlag_Lesbian;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Nonbinary badge address. The returned Uri reports resdb as
                        /// its Scheme.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Nonbinary
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Nonbinary == null) {
                                    __uri_Color_1024_PrideFlag_Nonbinary = new Uri("resdb:///294edd7ecb7eb1122bb4d6cf403a3998746fbedef82399992be5e73003d0a77b.png");
                                }
                                return __uri_Color_1024_PrideFlag_Nonbinary;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Pansexual badge address, cached in its own static field after
                        /// the first read.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Pansexual
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Pansexual == null) {
                                    __uri_Color_1024_PrideFlag_Pansexual = new Uri("resdb:///d99e5874e06881be84db11d66faf5b061aac603a39955649735d746f928e70f1.png");
                                }
                                return __uri_Color_1024_PrideFlag_Pansexual;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Philadelphia badge address. It is a distinct property from
                        /// the Progress and Traditional ones, each with its own constant.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Philadelphia
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Philadelphia == null) {
                                    __uri_Color_1024_PrideFlag_Philadelphia = new Uri("resdb:///604aa7ea3d1c625ec3b4fc5953ed1b29fc4178b905730c9eca245cf29bc3b40d.png");
                                }
                                return __uri_Color_1024_PrideFlag_Philadelphia;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Polyamory badge address. This one and the Polysexual property
                        /// below differ only in name, field and constant.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Polyamory
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Polyamory == null) {
                                    __uri_Color_1024_PrideFlag_Polyamory = new Uri("resdb:///03f2f3e25117daeb2ad86ac5108db8b6d6a67e25bf75abb55180ad561891e2ec.png");
                                }
                                return __uri_Color_1024_PrideFlag_Polyamory;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Polysexual badge address, built on first access.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Polysexual
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Polysexual == null) {
                                    __uri_Color_1024_PrideFlag_Polysexual = new Uri("resdb:///11ecbe6a84478cf7c60522dde62e0d7218a24441962555c0046c1710e8148cf6.png");
                                }
                                return __uri_Color_1024_PrideFlag_Polysexual;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Progress badge address. Reading it does not set up the
                        /// Intersex_InclusiveProgress cache, which is a separate field.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Progress
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Progress == null) {
                                    __uri_Color_1024_PrideFlag_Progress = new Uri("resdb:///94825a1a9252263ba5fb5596691a84eaef81ca224e7a7237ad8dbe48f436ad97.png");
                                }
                                return __uri_Color_1024_PrideFlag_Progress;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Queer badge address. It is independent of the
                        /// QueerPeopleOfColor property that follows.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Queer
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Queer == null) {
                                    __uri_Color_1024_PrideFlag_Queer = new Uri("resdb:///8440e7808a20a21f84cae0559b2d7e50575f89d474b65b51cfa904abc4da5696.png");
                                }
                                return __uri_Color_1024_PrideFlag_Queer;
                            }
                        }
                        /// <summary>
                        /// Color_1024 QueerPeopleOfColor badge address, cached after the first
                        /// read.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_QueerPeopleOfColor
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_QueerPeopleOfColor == null) {
                                    __uri_Color_1024_PrideFlag_QueerPeopleOfColor = new Uri("resdb:///9cbb8732bb8b939915de018bc48daed1efb0b5743dfda2f3f7ebe275a6519aa9.png");
                                }
                                return __uri_Color_1024_PrideFlag_QueerPeopleOfColor;
                            }
                        }
                        /// <summary>
                        /// Color_1024 RelationshipAnarchy badge address, following the same check,
                        /// store and return steps.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_RelationshipAnarchy
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_RelationshipAnarchy == null) {
                                    __uri_Color_1024_PrideFlag_RelationshipAnarchy = new Uri("resdb:///099d05d96dbc90548a1a40be688c80198101d07222851d9f1994d34f46a7565e.png");
                                }
                                return __uri_Color_1024_PrideFlag_RelationshipAnarchy;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Sapphic badge address. The getter has no parameters, so its
                        /// result is fixed by the constant alone.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Sapphic
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Sapphic == null) {
                                    __uri_Color_1024_PrideFlag_Sapphic = new Uri("resdb:///ef95d52ad933ef675369347bae4abe379668140843d8f08e60e577b3f5878fce.png");
                                }
                                return __uri_Color_1024_PrideFlag_Sapphic;
                            }
                        }
                        /// <summary>
                        /// Color_1024 StraightAlly badge address, created on first use.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_StraightAlly
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_StraightAlly == null) {
                                    __uri_Color_1024_PrideFlag_StraightAlly = new Uri("resdb:///edb822817ded1127ea1ef4cd48d81b276bef4f0bf627b4c19a016039b3897866.png");
                                }
                                return __uri_Color_1024_PrideFlag_StraightAlly;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Tomboy badge address, cached in a static field shared by all
                        /// callers in the process.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Tomboy
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Tomboy == null) {
                                    __uri_Color_1024_PrideFlag_Tomboy = new Uri("resdb:///72458a40344f3776bc20738a8b8495d2d22501473bdfbf41cc72f9958c47199e.png");
                                }
                                return __uri_Color_1024_PrideFlag_Tomboy;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Traditional badge address, lazily built and then reused.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Traditional
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Traditional == null) {
                                    __uri_Color_1024_PrideFlag_Traditional = new Uri("resdb:///1148c00e0c84ecff51678191afb0804f9604a34f1cd9c6522b1a7e4f5a8b5a02.png");
                                }
                                return __uri_Color_1024_PrideFlag_Traditional;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Transfeminine badge address. It has its own field, separate
                        /// from the Transgender and Transmasculine caches.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Transfeminine
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Transfeminine == null) {
                                    __uri_Color_1024_PrideFlag_Transfeminine = new Uri("resdb:///0501d2e61df6d9759e1974ec437e1dcea00d3c1c3e6ed3f859a0db968c6c4c40.png");
                                }
                                return __uri_Color_1024_PrideFlag_Transfeminine;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Transgender badge address, set on the first read of this
                        /// property.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Transgender
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Transgender == null) {
                                    __uri_Color_1024_PrideFlag_Transgender = new Uri("resdb:///0bd37fbe207d54ce4d0da35ead01a518dd9d101a341f21c8bda9da92f76d4160.png");
                                }
                                return __uri_Color_1024_PrideFlag_Transgender;
                            }
                        }
                        /// <summary>
                        /// Color_1024 TransInclusiveGayMens badge address, created lazily like its
                        /// neighbours.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_TransInclusiveGayMens
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_TransInclusiveGayMens == null) {
                                    __uri_Color_1024_PrideFlag_TransInclusiveGayMens = new Uri("resdb:///4fba23bec149095cd4a6ba8332988080404a47738ddac376ef5476eb19d79ed8.png");
                                }
                                return __uri_Color_1024_PrideFlag_TransInclusiveGayMens;
                            }
                        }
                        /// <summary>
                        /// Color_1024 Transmasculine badge address. Its first read parses the
                        /// constant, and later reads return the stored Uri.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_Transmasculine
                        {
                            get
                            {
                                if (__uri_Color_1024_PrideFlag_Transmasculine == null) {
                                    __uri_Color_1024_PrideFlag_Transmasculine = new Uri("resdb:///313b3ee29039c020927821a41131df4ca46cec95507a3e65db57f96aea3ce2a7.png");
                                }
                                return __uri_Color_1024_PrideFlag_Transmasculine;
                            }
                        }
                        /// <summary>
                        /// Color_1024 TwoSpirit badge address, the last property in this group,
                        /// using the same pattern as the rest.
                        /// </summary>
                        public static Uri Color_1024_PrideFlag_TwoSpirit
                        {
                            get
                            {
                                // The test compares with null and does not check the stored
                                // value's content. Once any Uri is stored here, the constant below
                                // is not parsed again.
                                if (__uri_Color_1024_PrideFlag_TwoSpirit == null) {
                                    __uri_Color_1024_PrideFlag_TwoSpirit = new Uri("resdb:///4dd31b3333e5545fdc867b5aebb24a92d559e7f7a5bc8a4eb3ac20d266c8de88.png");
                                }
                                return __uri_Color_1024_PrideFlag_TwoSpirit;
                            }
                        }
                    }
                    public static partial class Color_128
                    {
                        /// <summary>
                        /// These are the caches for the Color_128 getters, one per badge name. By
                        /// the language default for static reference fields, each starts as null,
                        /// and each is filled by the getter with the matching suffix.
                        /// </summary>
                        private static Uri __uri_Color_128_PrideFlag_Abrosexual;
                        private static Uri __uri_Color_128_PrideFlag_Aegosexual;
                        private static Uri __uri_Color_128_PrideFlag_Agender;
                        private static Uri __uri_Color_128_PrideFlag_Altersex;
                        private static Uri __uri_Color_128_PrideFlag_Aroace;
                        private static Uri __uri_Color_128_PrideFlag_Aromantic;
                        private static Uri __uri_Color_128_PrideFlag_Asexual;
                        private static Uri __uri_Color_128_PrideFlag_Bear;
                        private static Uri __uri_Color_128_PrideFlag_Bigender;
                        private static Uri __uri_Color_128_PrideFlag_Bisexual;
                        private static Uri __uri_Color_128_PrideFlag_Demiboy;
                        private static Uri __uri_Color_128_PrideFlag_Demigender;
                        private static Uri __uri_Color_128_PrideFlag_Demigirl;
                        private static Uri __uri_Color_128_PrideFlag_Demisexual;
                        private static Uri __uri_Color_128_PrideFlag_Disability;
                        private static Uri __uri_Color_128_PrideFlag_Femboy;
                        private static Uri __uri_Color_128_PrideFlag_Genderfluid;
                        private static Uri __uri_Color_128_PrideFlag_Genderqueer;
                        private static Uri __uri_Color_128_PrideFlag_GilbertBaker;
                        private static Uri __uri_Color_128_PrideFlag_Graysexual;
                        /// <summary>
                        /// The Intersex_InclusiveProgress and Intersex caches are separate fields,
                        /// so reading one badge does not fill the other.
                        /// </summary>
                        private static Uri __uri_Color_128_PrideFlag_Intersex_InclusiveProgress;
                        private static Uri __uri_Color_128_PrideFlag_Intersex;
                        private static Uri __uri_Color_128_PrideFlag_Lesbian;
                        private static Uri __uri_Color_128_PrideFlag_Nonbinary;
                        private static Uri __uri_Color_128_PrideFlag_Pansexual;
                        private static Uri __uri_Color_128_PrideFlag_Philadelphia;
                        private static Uri __uri_Color_128_PrideFlag_Polyamory;
                        private static Uri __uri_Color_128_PrideFlag_Polysexual;
                        private static Uri __uri_Color_128_PrideFlag_Progress;
                        private static Uri __uri_Color_128_PrideFlag_Queer;
                        private static Uri __uri_Color_128_PrideFlag_QueerPeopleOfColor;
                        private static Uri __uri_Color_128_PrideFlag_RelationshipAnarchy;
                        private static Uri __uri_Color_128_PrideFlag_Sapphic;
                        private static Uri __uri_Color_128_PrideFlag_StraightAlly;
                        private static Uri __uri_Color_128_PrideFlag_Tomboy;
                        private static Uri __uri_Color_128_PrideFlag_Traditional;
                        private static Uri __uri_Color_128_PrideFlag_Transfeminine;
                        private static Uri __uri_Color_128_PrideFlag_Transgender;
                        private static Uri __uri_Color_128_PrideFlag_TransInclusiveGayMens;
                        private static Uri __uri_Color_128_PrideFlag_Transmasculine;
                        /// <summary>
                        /// This is the last cache field listed. A getter works only if its test,
                        /// store and return all name the field with its own badge suffix.
                        /// </summary>
                        private static Uri __uri_Color_128_PrideFlag_TwoSpirit;
                        /// <summary>
                        /// Color_128 Abrosexual badge address. Example: the first read finds the
                        /// field null, parses the constant and stores it. A second read finds it
                        /// set and returns that same object.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Abrosexual
                        {
                            // The getter is the only member of this property, so each read runs
                            // the null test below before returning.
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Abrosexual == null) {
                                    __uri_Color_128_PrideFlag_Abrosexual = new Uri("resdb:///84f47e56928099171e741060f4ad1257cd2fa0fffeb633bc184cb527a916b849.png");
                                }
                                return __uri_Color_128_PrideFlag_Abrosexual;
                            }
                        }
                        /// <summary>
                        /// Color_128 Aegosexual badge address, built from its constant on first
                        /// read and cached.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Aegosexual
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Aegosexual == null) {
                                    __uri_Color_128_PrideFlag_Aegosexual = new Uri("resdb:///769485d31a479c68498c5eca7da554b77da5a112732929deef8096301fe346f6.png");
                                }
                                return __uri_Color_128_PrideFlag_Aegosexual;
                            }
                        }
                        /// <summary>
                        /// Color_128 Agender badge address. Its constant differs from every other
                        /// property's, so each badge resolves to its own PNG path.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Agender
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Agender == null) {
                                    __uri_Color_128_PrideFlag_Agender = new Uri("resdb:///1f64ab9f3ffaf43723d444e2853ddd6658d7ae54f2ecb8b15b2614acc07e8982.png");
                                }
                                return __uri_Color_128_PrideFlag_Agender;
                            }
                        }
                        /// <summary>
                        /// Color_128 Altersex badge address, created lazily and reused from its
                        /// static field.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Altersex
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Altersex == null) {
                                    __uri_Color_128_PrideFlag_Altersex = new Uri("resdb:///fed2e4974f30680f96d5222094969f25cc29a097d5f7faf17d1fe30480ec58bb.png");
                                }
                                return __uri_Color_128_PrideFlag_Altersex;
                            }
                        }
                        /// <summary>
                        /// Color_128 Aroace badge address. It is separate from the Aromantic and
                        /// Asexual properties below, each with its own cache.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Aroace
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Aroace == null) {
                                    __uri_Color_128_PrideFlag_Aroace = new Uri("resdb:///570faae678b96aa12997cdc0a9e3de2206443eaf974e56fc01732bc67b7f3909.png");
                                }
                                return __uri_Color_128_PrideFlag_Aroace;
                            }
                        }
                        /// <summary>
                        /// Color_128 Aromantic badge address, cached after its first access.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Aromantic
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Aromantic == null) {
                                    __uri_Color_128_PrideFlag_Aromantic = new Uri("resdb:///26f95d03589d9ec8beafacc8311785b63f384c80957e70e6cc782e4b74db96b4.png");
                                }
                                return __uri_Color_128_PrideFlag_Aromantic;
                            }
                        }
                        /// <summary>
                        /// Color_128 Asexual badge address, following the same null test,
                        /// construction and return.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Asexual
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Asexual == null) {
                                    __uri_Color_128_PrideFlag_Asexual = new Uri("resdb:///09f8dfbd96c5c1cfef77e8d9ce61974d1f3d32c7e177eb8140dbffd975799514.png");
                                }
                                return __uri_Color_128_PrideFlag_Asexual;
                            }
                        }
                        /// <summary>
                        /// Color_128 Bear badge address, built once and then served from the field.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Bear
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Bear == null) {
                                    __uri_Color_128_PrideFlag_Bear = new Uri("resdb:///3abc011a32a4fd685cf58387371bae1253211ed8672799cb8cd5708cdc6560ea.png");
                                }
                                return __uri_Color_128_PrideFlag_Bear;
                            }
                        }
                        /// <summary>
                        /// Color_128 Bigender badge address. The constant is parsed only when the
                        /// field is still null.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Bigender
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Bigender == null) {
                                    __uri_Color_128_PrideFlag_Bigender = new Uri("resdb:///0002cd99d9dfcd5556ce47c9bda094cb6a6edd3e43d73af37d3a945c5105525f.png");
                                }
                                return __uri_Color_128_PrideFlag_Bigender;
                            }
                        }
                        /// <summary>
                        /// Color_128 Bisexual badge address, lazily created like the rest of this
                        /// group.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Bisexual
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Bisexual == null) {
                                    __uri_Color_128_PrideFlag_Bisexual = new Uri("resdb:///ad2a21831fddb84643b7d90701fd0cc23303de4ef4c3d95d2023b5eec0f7c4d6.png");
                                }
                                return __uri_Color_128_PrideFlag_Bisexual;
                            }
                        }
                        /// <summary>
                        /// Color_128 Demiboy badge address, with its own field separate from the
                        /// Demigender and Demigirl ones.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Demiboy
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Demiboy == null) {
                                    __uri_Color_128_PrideFlag_Demiboy = new Uri("resdb:///42dbc3843547ce845924b6d3d6facb9078450aca71e22a5d27776e63263db0d1.png");
                                }
                                return __uri_Color_128_PrideFlag_Demiboy;
                            }
                        }
                        /// <summary>
                        /// Color_128 Demigender badge address, set on first read.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Demigender
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Demigender == null) {
                                    __uri_Color_128_PrideFlag_Demigender = new Uri("resdb:///b4408c7294f6220c6965680e6d5093da5b7c0219ebf5d83340432e1c91460738.png");
                                }
                                return __uri_Color_128_PrideFlag_Demigender;
                            }
                        }
                        /// <summary>
                        /// Color_128 Demigirl badge address, cached in its static field for later
                        /// reads.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Demigirl
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Demigirl == null) {
                                    __uri_Color_128_PrideFlag_Demigirl = new Uri("resdb:///e1cb7e9ae3ae013aec92962608f5977ca155cd14cac5c69f2433a15b5cc25d48.png");
                                }
                                return __uri_Color_128_PrideFlag_Demigirl;
                            }
                        }
                        /// <summary>
                        /// Color_128 Demisexual badge address, built from its constant the first
                        /// time it is read.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Demisexual
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Demisexual == null) {
                                    __uri_Color_128_PrideFlag_Demisexual = new Uri("resdb:///5417465fc18d45602bcadf7ac054f967624bdd4eb149f488387dcb5a21e845cb.png");
                                }
                                return __uri_Color_128_PrideFlag_Demisexual;
                            }
                        }
                        /// <summary>
                        /// Color_128 Disability badge address. As in every getter here, a failed
                        /// parse would leave the field null rather than store a partial value.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Disability
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Disability == null) {
                                    __uri_Color_128_PrideFlag_Disability = new Uri("resdb:///0a79a288bc4c0abe3c916df08297716f2d892c5056e2858dffd8dcd24732d198.png");
                                }
                                return __uri_Color_128_PrideFlag_Disability;
                            }
                        }
                        /// <summary>
                        /// Color_128 Femboy badge address. It is a different property, field and
                        /// constant from the Color_1024 Femboy property, so the two groups never
                        /// share a cache.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Femboy
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Femboy == null) {
                                    __uri_Color_128_PrideFlag_Femboy = new Uri("resdb:///6e0923b93c1996ca2f518f16fd0622fdcd28ef85d684ceb9f62125e56c0d71c2.png");
                                }
                                return __uri_Color_128_PrideFlag_Femboy;
                            }
                        }
                        /// <summary>
                        /// Color_128 Genderfluid badge address, lazily created.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Genderfluid
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Genderfluid == null) {
                                    __uri_Color_128_PrideFlag_Genderfluid = new Uri("resdb:///c6072ca4c890419d899cbf8270cc5ab0bb1bef4b6728652d072298a252e3e486.png");
                                }
                                return __uri_Color_128_PrideFlag_Genderfluid;
                            }
                        }
                        /// <summary>
                        /// Color_128 Genderqueer badge address, served from its field after the
                        /// first read.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Genderqueer
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Genderqueer == null) {
                                    __uri_Color_128_PrideFlag_Genderqueer = new Uri("resdb:///0933e6ab6cbab751cbbc3718eb7d8e8a56ff3ba17130b482d32be0e095d1dd65.png");
                                }
                                return __uri_Color_128_PrideFlag_Genderqueer;
                            }
                        }
                        /// <summary>
                        /// Color_128 address for this flag name. It is cached independently of the
                        /// same-named Color_1024 property.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_GilbertBaker
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_GilbertBaker == null) {
                                    __uri_Color_128_PrideFlag_GilbertBaker = new Uri("resdb:///bc64016a8e11fac2d2b406f9bc5b9a0286ca6e2d26390cc51e342a38cb6b8548.png");
                                }
                                return __uri_Color_128_PrideFlag_GilbertBaker;
                            }
                        }
                        /// <summary>
                        /// Color_128 Graysexual badge address, built once on first access.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Graysexual
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Graysexual == null) {
                                    __uri_Color_128_PrideFlag_Graysexual = new Uri("resdb:///dc3b38d5aa52fb14b1e27e8d663d0634272616bf476c14cf216752e12fecfa10.png");
                                }
                                return __uri_Color_128_PrideFlag_Graysexual;
                            }
                        }
                        /// <summary>
                        /// Color_128 Intersex_InclusiveProgress badge address, with its own
                        /// constant and field.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Intersex_InclusiveProgress
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Intersex_InclusiveProgress == null) {
                                    __uri_Color_128_PrideFlag_Intersex_InclusiveProgress = new Uri("resdb:///6217e44581cdf6f57e4bf44e1e478f85c954abb2d9169db564a84f2ea6feece6.png");
                                }
                                return __uri_Color_128_PrideFlag_Intersex_InclusiveProgress;
                            }
                        }
                        /// <summary>
                        /// Color_128 Intersex badge address. Reading it leaves the
                        /// Intersex_InclusiveProgress cache untouched.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Intersex
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Intersex == null) {
                                    __uri_Color_128_PrideFlag_Intersex = new Uri("resdb:///cf6c42b4809ce54b0f3df08545c787a36bd5e397a6c4fa8248c05ad3a10253cf.png");
                                }
                                return __uri_Color_128_PrideFlag_Intersex;
                            }
                        }
                        /// <summary>
                        /// Color_128 Lesbian badge address, following the same lazy steps.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Lesbian
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Lesbian == null) {
                                    __uri_Color_128_PrideFlag_Lesbian = new Uri("resdb:///2e4ce52a0d1e0b58abc8740e2ee9a4e92464c4174fc3e8be49d7c6546fae9e2a.png");
                                }
                                return __uri_Color_128_PrideFlag_Lesbian;
                            }
                        }
                        /// <summary>
                        /// Color_128 Nonbinary badge address, parsed on first read and then reused.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Nonbinary
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Nonbinary == null) {
                                    __uri_Color_128_PrideFlag_Nonbinary = new Uri("resdb:///e44228f69b7e122b98143435885fee6c53627e87b93bc63d053c8ee6006e4c33.png");
                                }
                                return __uri_Color_128_PrideFlag_Nonbinary;
                            }
                        }
                        /// <summary>
                        /// Color_128 Pansexual badge address, stored in its static field once
                        /// built.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Pansexual
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Pansexual == null) {
                                    __uri_Color_128_PrideFlag_Pansexual = new Uri("resdb:///7e94e18d72cc9fe45060e3d39a301bd284c59543abe9a515bd4e9de20d9c9d03.png");
                                }
                                return __uri_Color_128_PrideFlag_Pansexual;
                            }
                        }
                        /// <summary>
                        /// Color_128 Philadelphia badge address, lazily created.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Philadelphia
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Philadelphia == null) {
                                    __uri_Color_128_PrideFlag_Philadelphia = new Uri("resdb:///c35c01aa97a09c0445e962d5c301cf50d35ce20a24914a43435918b0644601ab.png");
                                }
                                return __uri_Color_128_PrideFlag_Philadelphia;
                            }
                        }
                        /// <summary>
                        /// Color_128 Polyamory badge address, cached after the first read.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Polyamory
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Polyamory == null) {
                                    __uri_Color_128_PrideFlag_Polyamory = new Uri("resdb:///f7332e7d0af56e3a4ce1b97277bea05359beaf9efe0c8f56f49ef3b4cb58a006.png");
                                }
                                return __uri_Color_128_PrideFlag_Polyamory;
                            }
                        }
                        /// <summary>
                        /// Color_128 Polysexual badge address, independent of the Polyamory cache
                        /// above.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Polysexual
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Polysexual == null) {
                                    __uri_Color_128_PrideFlag_Polysexual = new Uri("resdb:///03e09d9ce7cfcf2d54d70fd7f860369691c42773f2dcaafa5bd33f0ade03e9e5.png");
                                }
                                return __uri_Color_128_PrideFlag_Polysexual;
                            }
                        }
                        /// <summary>
                        /// Color_128 Progress badge address, built from its constant when first
                        /// needed.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Progress
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Progress == null) {
                                    __uri_Color_128_PrideFlag_Progress = new Uri("resdb:///da63efc61772186d0181d369b397b51fc4126ffecdfac3e6d07a657e9ff34edb.png");
                                }
                                return __uri_Color_128_PrideFlag_Progress;
                            }
                        }
                        /// <summary>
                        /// Color_128 Queer badge address, separate from QueerPeopleOfColor.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Queer
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Queer == null) {
                                    __uri_Color_128_PrideFlag_Queer = new Uri("resdb:///f7410d263fa52dbe94763b8cd5a6e29dded37895dffdf83f420e7557cdc2cee0.png");
                                }
                                return __uri_Color_128_PrideFlag_Queer;
                            }
                        }
                        /// <summary>
                        /// Color_128 QueerPeopleOfColor badge address, cached on first use.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_QueerPeopleOfColor
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_QueerPeopleOfColor == null) {
                                    __uri_Color_128_PrideFlag_QueerPeopleOfColor = new Uri("resdb:///1602857489fca53a1ea7dd4349914184947e434f1143b4fbe8bf2aef0a9a3334.png");
                                }
                                return __uri_Color_128_PrideFlag_QueerPeopleOfColor;
                            }
                        }
                        /// <summary>
                        /// Color_128 RelationshipAnarchy badge address, lazily built and then
                        /// returned from its field.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_RelationshipAnarchy
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_RelationshipAnarchy == null) {
                                    __uri_Color_128_PrideFlag_RelationshipAnarchy = new Uri("resdb:///85ed685971b8ecf3eebc3b8e5df06b45c45bb967c4638a8375f693af4bc4f41c.png");
                                }
                                return __uri_Color_128_PrideFlag_RelationshipAnarchy;
                            }
                        }
                        /// <summary>
                        /// Color_128 Sapphic badge address, created once and reused.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_Sapphic
                        {
                            get
                            {
                                if (__uri_Color_128_PrideFlag_Sapphic == null) {
                                    __uri_Color_128_PrideFlag_Sapphic = new Uri("resdb:///8e1352a84c9e08eb2a0885800455fde9d2bae963140c6a6ccc6b35f1b56d8b4a.png");
                                }
                                return __uri_Color_128_PrideFlag_Sapphic;
                            }
                        }
                        /// <summary>
                        /// Color_128 StraightAlly badge address, the last property here. Like every
                        /// getter in this group, it depends only on its own field and constant.
                        /// </summary>
                        public static Uri Color_128_PrideFlag_StraightAlly
                        {
                            get
                            {
                                // The test runs on each read, so the result may be a Uri that
                                // another thread stored after this field was first found null.
                                // That Uri holds the same address by value.
                                if (__uri_Color_128_PrideFlag_StraightAlly == null) {
                                    __uri_Color_128_PrideFlag_StraightAlly = new Uri("resdb:///9013e041e2051e6f7494fb911f90f449e2dd3130a9307061383c201d2cde04a9.png");
                                }
                                return __uri_Color_128_PrideFlag_StraightAlly;
                            }
                        }
                    }
                }
            }
        }
    }
}
