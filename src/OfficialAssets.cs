#pragma warning disable 1591

    public static partial class OfficialAssets
    {
        public static partial class Graphics
        {
            public static partial class Badges
            {
                /// <summary>
                /// The first read finds __uri_Blueberry null, builds the Uri and stores it. Every
                /// later read skips the branch and returns that stored object, so two reads compare
                /// equal even by reference.
                /// </summary>
                public static System.Uri Blueberry { get {
                    // The null test is the only record of whether the Uri exists. There is no
                    // lock, so two threads making the first read together may each build a Uri,
                    // and the later store wins; both objects hold the same address text.
                    if (__uri_Blueberry == null) 
                    	{ __uri_Blueberry = new System.Uri("resdb:///b1eb93861c2ab23510f3c525c2bbc69be5371a1715e80cd1880e8c771ac8bbf1.png"); }
                    // Returns the stored reference rather than a fresh Uri, so every caller after
                    // the first read shares one instance of this property.
                    return __uri_Blueberry;
                } }
                /// <summary>
                /// Bonfire has its own field and address, so reading it neither needs nor triggers
                /// the creation of any other property's Uri.
                /// </summary>
                public static System.Uri Bonfire { get {
                    // If the Uri constructor threw inside this branch, the assignment would not
                    // happen and the field would stay null. The next read would then try again
                    // rather than return a half-built value.
                    if (__uri_Bonfire == null) 
                    	{ __uri_Bonfire = new System.Uri("resdb:///e829026c8bc2d7e0b98da11757289f9ec85261cd1d97c8863e353246204fbce9.png"); }
                    return __uri_Bonfire;
                } }
                /// <summary>
                /// The three slashes after the scheme leave the authority empty, so System.Uri
                /// parses this as scheme resdb with no host and a path made of a slash and the .png
                /// file name.
                /// </summary>
                public static System.Uri Business { get {
                    if (__uri_Business == null) 
                    	{ __uri_Business = new System.Uri("resdb:///14ec2fa4cf5d679c2e172b6237c3b4c89c11ae9db2be2179f939b07adf0e1f8b.png"); }
                    return __uri_Business;
                } }
                /// <summary>
                /// With only a getter and a private field, callers cannot replace the address
                /// Cheese returns. Pointing it elsewhere means editing the string literal inside
                /// this getter.
                /// </summary>
                public static System.Uri Cheese { get {
                    if (__uri_Cheese == null) 
                    	{ __uri_Cheese = new System.Uri("resdb:///ffffc0c5aa41b79d2a414d04145a90df88b5afe2971d46f0be35675d460c0bce.png"); }
                    return __uri_Cheese;
                } }
                /// <summary>
                /// The literal is an absolute URI with its own scheme, so it is parsed without any
                /// base address. A string lacking a scheme would make the constructor throw
                /// UriFormatException on the first read.
                /// </summary>
                public static System.Uri ColorVisionDeficiency { get {
                    if (__uri_ColorVisionDeficiency == null) 
                    	{ __uri_ColorVisionDeficiency = new System.Uri("resdb:///1498ea5e6302e86ad4cf2d6f1626a9e8469d5a57410a42837da1f88a8aa80c40.png"); }
                    return __uri_ColorVisionDeficiency;
                } }
                /// <summary>
                /// Content returns a System.Uri object, not text. Code that needs the address as a
                /// string reads it from the Uri, for example through ToString or OriginalString.
                /// </summary>
                public static System.Uri Content { get {
                    if (__uri_Content == null) 
                    	{ __uri_Content = new System.Uri("resdb:///1f9b44d863c1179e2debf12549dbac1254325368170a32fb57eab93d5a21db3b.png"); }
                    return __uri_Content;
                } }
                /// <summary>
                /// After the first read, each call costs one null comparison and one field load, so
                /// callers can read DawnSpire repeatedly without keeping their own copy.
                /// </summary>
                public static System.Uri DawnSpire { get {
                    if (__uri_DawnSpire == null) 
                    	{ __uri_DawnSpire = new System.Uri("resdb:///af48a3afdf433f3f33ea532028a9a7ccf82f2504231a27edf0593b33814c3899.png"); }
                    return __uri_DawnSpire;
                } }
                /// <summary>
                /// Durian here and Fruit.durian further down are different members with different
                /// fields and address strings. They differ only in casing and nesting, so choosing
                /// the wrong one returns the other address without any error.
                /// </summary>
                public static System.Uri Durian { get {
                    if (__uri_Durian == null) 
                    	{ __uri_Durian = new System.Uri("resdb:///1c62e8c224af005c9293bc636dd3e93e8f6d2aba202287cf40cbcfe1259129d4.png"); }
                    return __uri_Durian;
                } }
                /// <summary>
                /// Engineering is built only when this getter runs; reading any other badge
                /// property creates nothing for it.
                /// </summary>
                public static System.Uri Engineering { get {
                    if (__uri_Engineering == null) 
                    	{ __uri_Engineering = new System.Uri("resdb:///f030bbc72bf61cbdcaa7f706a09c1dc62b2e33b3c74095f6c8b6cfb68bb821ce.png"); }
                    return __uri_Engineering;
                } }
                /// <summary>
                /// Festa3 and Festa3_Participant are independent: reading one leaves the other's
                /// field null, and their address strings differ.
                /// </summary>
                public static System.Uri Festa3 { get {
                    if (__uri_Festa3 == null) 
                    	{ __uri_Festa3 = new System.Uri("resdb:///8f329d39f0f6c4778afe7dd1f2c85461cfd0c57a79ebdbe648cfb5de797261b1.png"); }
                    return __uri_Festa3;
                } }
                public static System.Uri Festa3_Participant { get {
                    if (__uri_Festa3_Participant == null) 
                    	{ __uri_Festa3_Participant = new System.Uri("resdb:///db19e650645cc15516a4e95f02253e3aefd7bd2a9ffeb838d95a08d9eb4334f1.png"); }
                    return __uri_Festa3_Participant;
                } }
                /// <summary>
                /// Festa4 pairs with Festa4_Participant the same way the Festa3 pair does: two
                /// fields and two addresses, each built only when its own getter runs.
                /// </summary>
                public static System.Uri Festa4 { get {
                    if (__uri_Festa4 == null) 
                    	{ __uri_Festa4 = new System.Uri("resdb:///23f645e2084a43d7c96fb1fd7cb9f732faa66baa703ac128f3796c974e3f5bb8.png"); }
                    return __uri_Festa4;
                } }
                public static System.Uri Festa4_Participant { get {
                    if (__uri_Festa4_Participant == null) 
                    	{ __uri_Festa4_Participant = new System.Uri("resdb:///b3e14476da9ee56a2bfd618e3281b7314999797ba654eabb0588852ee1ef04aa.png"); }
                    return __uri_Festa4_Participant;
                } }
                /// <summary>
                /// Firework and Flame are unrelated neighbours in alphabetical order, and each
                /// getter touches only its own field.
                /// </summary>
                public static System.Uri Firework { get {
                    if (__uri_Firework == null) 
                    	{ __uri_Firework = new System.Uri("resdb:///aed9b3fadec212ed91eb5c0ff81d2ec9e9ba017ea3ab58587c8c654d5405d43e.png"); }
                    return __uri_Firework;
                } }
                public static System.Uri Flame { get {
                    if (__uri_Flame == null) 
                    	{ __uri_Flame = new System.Uri("resdb:///8dec49b9f77d631607223dd0dd9f47817a7f34b508e9f4a2c97a601b9e36103f.png"); }
                    return __uri_Flame;
                } }
                /// <summary>
                /// The field is returned only after it has been assigned, so even the very first
                /// read of Headless yields a non-null Uri.
                /// </summary>
                public static System.Uri Headless { get {
                    if (__uri_Headless == null) 
                    	{ __uri_Headless = new System.Uri("resdb:///2352f95409ee80e7a12d6ccb0e253aee2794673d2bd0db83fb5e4d4ea6eb17a2.png"); }
                    return __uri_Headless;
                } }
                /// <summary>
                /// HearingImpaired, like ColorVisionDeficiency, SpeechImpaired and VisionImpaired,
                /// is a plain lazily built Uri. These getters share no state, so none can affect
                /// another's result.
                /// </summary>
                public static System.Uri HearingImpaired { get {
                    if (__uri_HearingImpaired == null) 
                    	{ __uri_HearingImpaired = new System.Uri("resdb:///b079a1bc258fd2bf2e56eefd88a0a1af04c47fe3dfed090fedfe04da523cab42.png"); }
                    return __uri_HearingImpaired;
                } }
                public static System.Uri Host { get {
                    if (__uri_Host == null) 
                    	{ __uri_Host = new System.Uri("resdb:///cef8313f2418512a52c718a505c8882684dfa6556bdf2af1da655d3e6a0f878e.png"); }
                    return __uri_Host;
                } }
                /// <summary>
                /// The underscore is part of the member name HTC_Vive as written. C# names are
                /// case-sensitive, so callers must use this exact spelling.
                /// </summary>
                public static System.Uri HTC_Vive { get {
                    if (__uri_HTC_Vive == null) 
                    	{ __uri_HTC_Vive = new System.Uri("resdb:///f92c0a3e31882b8075081dfa2d0f4d3403b89422ccebf75acaf6cb8947f51175.png"); }
                    return __uri_HTC_Vive;
                } }
                public static System.Uri Leaf { get {
                    if (__uri_Leaf == null) 
                    	{ __uri_Leaf = new System.Uri("resdb:///f134abcc4ca73dd4b3528a301d1023332c7abc6688fbf56f828777be9ad1975b.png"); }
                    return __uri_Leaf;
                } }
                /// <summary>
                /// Linux follows the shared pattern: its field starts null and is filled on the
                /// first read of this property.
                /// </summary>
                public static System.Uri Linux { get {
                    if (__uri_Linux == null) 
                    	{ __uri_Linux = new System.Uri("resdb:///0a1ffbeb7be0b7378dd22e9e03696d826a2a19441aba7a2f541fa46a634726bc.png"); }
                    return __uri_Linux;
                } }
                public static System.Uri Mango { get {
                    if (__uri_Mango == null) 
                    	{ __uri_Mango = new System.Uri("resdb:///77cae650f07d32a36b31d1af896bc666eecbfdba5c37aecb869c982b2678ebda.png"); }
                    return __uri_Mango;
                } }
                /// <summary>
                /// Mentor, Moderator and Supporter are separate entries with separate fields, so
                /// reading one creates no Uri for the others.
                /// </summary>
                public static System.Uri Mentor { get {
                    if (__uri_Mentor == null) 
                    	{ __uri_Mentor = new System.Uri("resdb:///b765be132f8ddce120665b531ce8874fd2034529103ca72b0de9dfa896dfc9fc.png"); }
                    return __uri_Mentor;
                } }
                public static System.Uri Mobile { get {
                    if (__uri_Mobile == null) 
                    	{ __uri_Mobile = new System.Uri("resdb:///8d5159ddf47538624b3e39c820607da8af81ac962db2a8898cbc7204f2cd91e0.png"); }
                    return __uri_Mobile;
                } }
                public static System.Uri Moderator { get {
                    if (__uri_Moderator == null) 
                    	{ __uri_Moderator = new System.Uri("resdb:///43b2368b3779c9413d24ba77ec9a9e00fce4d16e021e386941cde3247bdd1aa5.png"); }
                    return __uri_Moderator;
                } }
                /// <summary>
                /// Orange, Mango and Blueberry at this level are distinct from the lowercase orange
                /// and blueberry in Fruit, which use different addresses. The class a caller names
                /// decides which address it gets.
                /// </summary>
                public static System.Uri Orange { get {
                    if (__uri_Orange == null) 
                    	{ __uri_Orange = new System.Uri("resdb:///54d578102c1b23cfd3d99aa7afeea5e8e3dfb20466ca8ae6ee29d6ef69d2f564.png"); }
                    return __uri_Orange;
                } }
                public static System.Uri Patreon { get {
                    if (__uri_Patreon == null) 
                    	{ __uri_Patreon = new System.Uri("resdb:///1489377b6ab624f50ff7aa1a8651ead76c85792dc395f8bca1e2d3459bdb6c76.png"); }
                    return __uri_Patreon;
                } }
                /// <summary>
                /// Placeholder is an ordinary entry with its own address. No getter falls back to
                /// it when its own construction fails, because each getter stands alone.
                /// </summary>
                public static System.Uri Placeholder { get {
                    if (__uri_Placeholder == null) 
                    	{ __uri_Placeholder = new System.Uri("resdb:///16b5eaaadb41d37866ba12c7aa9003af34026d1a563b6842fca55fd184305c42.png"); }
                    return __uri_Placeholder;
                } }
                /// <summary>
                /// potato is the only member at this level spelled in lowercase. C# is
                /// case-sensitive, so Badges.Potato does not refer to it and would not compile.
                /// </summary>
                public static System.Uri potato { get {
                    if (__uri_potato == null) 
                    	{ __uri_potato = new System.Uri("resdb:///adf9ba7eee98dfa36e8fcf4130f2d6e60d353566c9f315c0f28a000dd06cad2c.png"); }
                    return __uri_potato;
                } }
                /// <summary>
                /// QC is used as it stands; like the others, it returns the same Uri instance on
                /// every read after the first.
                /// </summary>
                public static System.Uri QC { get {
                    if (__uri_QC == null) 
                    	{ __uri_QC = new System.Uri("resdb:///52940c40dd705c51885db505d5678e93413bfdcbe0651154a5874d209705ec6a.png"); }
                    return __uri_QC;
                } }
                public static System.Uri Snowflake { get {
                    if (__uri_Snowflake == null) 
                    	{ __uri_Snowflake = new System.Uri("resdb:///36a607c8b4c0f26624300d55462892ceb0999dcfc17e4fd7abebbf66f5a7af78.png"); }
                    return __uri_Snowflake;
                } }
                /// <summary>
                /// Spark and Sparks below differ by one trailing letter and point at different
                /// addresses. A slip between them still compiles and silently returns the other
                /// image.
                /// </summary>
                public static System.Uri Spark { get {
                    if (__uri_Spark == null) 
                    	{ __uri_Spark = new System.Uri("resdb:///758f482be4799543d4399ca3602dd15e1cccc8895d681730fe3a8be2d10e1e40.png"); }
                    return __uri_Spark;
                } }
                public static System.Uri Sparks { get {
                    if (__uri_Sparks == null) 
                    	{ __uri_Sparks = new System.Uri("resdb:///cf16abe8895eec461d9fe87aeb2553613f9721d543c235663d99c0c689373e44.png"); }
                    return __uri_Sparks;
                } }
                public static System.Uri SpeechImpaired { get {
                    if (__uri_SpeechImpaired == null) 
                    	{ __uri_SpeechImpaired = new System.Uri("resdb:///89dcd8ab20fe52f799309e01b4a64a4f055bb864dd68ae52bce4382c0d1ea3b7.png"); }
                    return __uri_SpeechImpaired;
                } }
                public static System.Uri Supporter { get {
                    if (__uri_Supporter == null) 
                    	{ __uri_Supporter = new System.Uri("resdb:///ef12d18cf37c0255ccae7ca1bf8d2856ed2d9d10f364ffd33cf1782a3143f0fc.png"); }
                    return __uri_Supporter;
                } }
                /// <summary>
                /// Team and TeamStriped are separate entries: reading TeamStriped does not build
                /// Team's Uri, and reading Team does not build TeamStriped's.
                /// </summary>
                public static System.Uri Team { get {
                    if (__uri_Team == null) 
                    	{ __uri_Team = new System.Uri("resdb:///da11582c477cfd9afd957268c72961cca4130f64bea8440e381840425c898078.png"); }
                    return __uri_Team;
                } }
                public static System.Uri TeamStriped { get {
                    if (__uri_TeamStriped == null) 
                    	{ __uri_TeamStriped = new System.Uri("resdb:///fe3018816741cff0f3ba4578eb6e8be60d02ca829588983006ae3f45712cf82e.png"); }
                    return __uri_TeamStriped;
                } }
                public static System.Uri Translator { get {
                    if (__uri_Translator == null) 
                    	{ __uri_Translator = new System.Uri("resdb:///76152d6d2f7e125620ae7138c66a8d0408ebed45580bea727c6a673b325f2311.png"); }
                    return __uri_Translator;
                } }
                /// <summary>
                /// The digits belong only to the member name. At run time the getter uses no date
                /// or number, just its fixed address literal.
                /// </summary>
                public static System.Uri UniFesta2023 { get {
                    if (__uri_UniFesta2023 == null) 
                    	{ __uri_UniFesta2023 = new System.Uri("resdb:///fa88adba5c5c3910052ec801852ed56138ac606b45e66a5f4f51a02af032166e.png"); }
                    return __uri_UniFesta2023;
                } }
                /// <summary>
                /// VFE22, like UniFesta2023, is a fixed address whose name carries digits; the
                /// getter does no computation beyond the null check and construction.
                /// </summary>
                public static System.Uri VFE22 { get {
                    if (__uri_VFE22 == null) 
                    	{ __uri_VFE22 = new System.Uri("resdb:///d9654f19b527972427b4793fdfbad8abb680a1f159dd2e80ce1b35cf27590237.png"); }
                    return __uri_VFE22;
                } }
                /// <summary>
                /// VisionImpaired is the last direct badge getter. The nested classes that follow
                /// group further entries under Badges using the same caching pattern.
                /// </summary>
                public static System.Uri VisionImpaired { get {
                    if (__uri_VisionImpaired == null) 
                    	{ __uri_VisionImpaired = new System.Uri("resdb:///b4e2da97dd3ccc2d49da3bb3adbb7f3fe575d133537dce5aea931e7a75c25926.png"); }
                    return __uri_VisionImpaired;
                } }
                /// <summary>
                /// Groups the fruit entries in a nested static class reached as Badges.Fruit. Every
                /// property here has a lowercase name and uses the same build-on-first-read pattern
                /// as the badge getters above.
                /// </summary>
                public static class Fruit
                {
                    /// <summary>
                    /// These are private backing fields, one per property in this class, each null
                    /// until its getter first runs. No member of this class assigns null back, so
                    /// once a Uri is built it stays cached for as long as the class's static state
                    /// lasts.
                    /// </summary>
                    private static System.Uri __uri_apple;
                    private static System.Uri __uri_avocado;
                    private static System.Uri __uri_banana;
                    private static System.Uri __uri_basket;
                    private static System.Uri __uri_blackberry;
                    private static System.Uri __uri_blueberry;
                    private static System.Uri __uri_carambola;
                    private static System.Uri __uri_cherry;
                    private static System.Uri __uri_coconut;
                    private static System.Uri __uri_dragonfruit;
                    private static System.Uri __uri_durian;
                    private static System.Uri __uri_grape;
                    private static System.Uri __uri_kiwano;
                    private static System.Uri __uri_kiwi;
                    private static System.Uri __uri_lemon;
                    private static System.Uri __uri_mangosteen;
                    private static System.Uri __uri_orange;
                    private static System.Uri __uri_peach;
                    private static System.Uri __uri_pear;
                    private static System.Uri __uri_pineapple;
                    private static System.Uri __uri_plum;
                    private static System.Uri __uri_pomegranate;
                    private static System.Uri __uri_rambutan;
                    private static System.Uri __uri_raspberry;
                    private static System.Uri __uri_strawberry;
                    private static System.Uri __uri_tomato;
                    private static System.Uri __uri_watermelon;
                    /// <summary>
                    /// apple is built on first read and reused afterwards, and like every sibling
                    /// it touches only its own field.
                    /// </summary>
                    public static System.Uri apple { get {
                        if (__uri_apple == null) 
                        	{ __uri_apple = new System.Uri("resdb:///5752c2d8db5021e7dd34d9fc49546f63fce4ab862a9f192383e95d44fe585a9f.png"); }
                        return __uri_apple;
                    } }
                    public static System.Uri avocado { get {
                        if (__uri_avocado == null) 
                        	{ __uri_avocado = new System.Uri("resdb:///a33833273b285b5dc2e9355a36cbc1ed5acab0701f3da2d03a1d33882c7b2901.png"); }
                        return __uri_avocado;
                    } }
                    /// <summary>
                    /// banana's getter does not depend on apple or avocado having been read first;
                    /// reads in any order give the same addresses.
                    /// </summary>
                    public static System.Uri banana { get {
                        if (__uri_banana == null) 
                        	{ __uri_banana = new System.Uri("resdb:///d4261726f7267a65511e62b0a8167c996a1726bfca6f75bc68293055c370e250.png"); }
                        return __uri_banana;
                    } }
                    /// <summary>
                    /// basket sits alphabetically among the fruit entries and is created and cached
                    /// in exactly the same way.
                    /// </summary>
                    public static System.Uri basket { get {
                        if (__uri_basket == null) 
                        	{ __uri_basket = new System.Uri("resdb:///2bd223dc891fa200aaa055be454ef2306c22284d11c383db581d3397b86059dc.png"); }
                        return __uri_basket;
                    } }
                    public static System.Uri blackberry { get {
                        if (__uri_blackberry == null) 
                        	{ __uri_blackberry = new System.Uri("resdb:///5a1513fefc92e62d0a4567f94229718e749e2c99939bbaf67d03154e55dae6c9.png"); }
                        return __uri_blackberry;
                    } }
                    /// <summary>
                    /// Fruit.blueberry differs from Badges.Blueberry by case and by nesting, and
                    /// its address string is different, so the two are not interchangeable.
                    /// </summary>
                    public static System.Uri blueberry { get {
                        if (__uri_blueberry == null) 
                        	{ __uri_blueberry = new System.Uri("resdb:///db910f986cbcf1d8fa8f427b473aa1a7bf1714742337103097f4653132e27d2f.png"); }
                        return __uri_blueberry;
                    } }
                    public static System.Uri carambola { get {
                        if (__uri_carambola == null) 
                        	{ __uri_carambola = new System.Uri("resdb:///cc8431b3f41775f97fe59aa5cc31d6620033d560f7748a6797709c60fbc10ba3.png"); }
                        return __uri_carambola;
                    } }
                    public static System.Uri cherry { get {
                        if (__uri_cherry == null) 
                        	{ __uri_cherry = new System.Uri("resdb:///857658f9b30a9ceb2a0bd4bcfcb75a8f3879c80f513f1c5d8216a975428b2e96.png"); }
                        return __uri_cherry;
                    } }
                    public static System.Uri coconut { get {
                        if (__uri_coconut == null) 
                        	{ __uri_coconut = new System.Uri("resdb:///46b2963df28bafd57adafd3186b0a517338df7676c349a2074e8638b9b204b12.png"); }
                        return __uri_coconut;
                    } }
                    public static System.Uri dragonfruit { get {
                        if (__uri_dragonfruit == null) 
                        	{ __uri_dragonfruit = new System.Uri("resdb:///7c2a622cf93d0687457b2cb7e132353c3a2c83184155804e97fe9e666cddb3d5.png"); }
                        return __uri_dragonfruit;
                    } }
                    /// <summary>
                    /// durian's address differs from Badges.Durian's, so which one a caller gets
                    /// depends only on whether they name Fruit.
                    /// </summary>
                    public static System.Uri durian { get {
                        if (__uri_durian == null) 
                        	{ __uri_durian = new System.Uri("resdb:///77203751e13c8fbe347a6653109642e2572bf873098dbcfddcd13df7347070b9.png"); }
                        return __uri_durian;
                    } }
                    public static System.Uri grape { get {
                        if (__uri_grape == null) 
                        	{ __uri_grape = new System.Uri("resdb:///d8cfa090b6a3435b1c62ec0fd4ac504bbe8f8962049849c771c1c4d3c6a913ac.png"); }
                        return __uri_grape;
                    } }
                    /// <summary>
                    /// kiwano and kiwi below share a prefix but are separate entries with separate
                    /// fields and addresses.
                    /// </summary>
                    public static System.Uri kiwano { get {
                        if (__uri_kiwano == null) 
                        	{ __uri_kiwano = new System.Uri("resdb:///cadef89be2c1168395fbe4b0bfdd1605d913e1eeaf7f70f416297fe4d57ade6a.png"); }
                        return __uri_kiwano;
                    } }
                    public static System.Uri kiwi { get {
                        if (__uri_kiwi == null) 
                        	{ __uri_kiwi = new System.Uri("resdb:///9997d3c0c77fac68f6bdcf540a6595c1b2d2f90d55ed756363019543c273a095.png"); }
                        return __uri_kiwi;
                    } }
                    public static System.Uri lemon { get {
                        if (__uri_lemon == null) 
                        	{ __uri_lemon = new System.Uri("resdb:///d9e61d89a310ba778793a2825d1a05ea1402bc204db1bd2842820bd9488c0a5c.png"); }
                        return __uri_lemon;
                    } }
                    public static System.Uri mangosteen { get {
                        if (__uri_mangosteen == null) 
                        	{ __uri_mangosteen = new System.Uri("resdb:///8af55726928b476ee12dbee7a9aea361d3c64487914c1298b5a47bad46461f29.png"); }
                        return __uri_mangosteen;
                    } }
                    /// <summary>
                    /// Fruit.orange is distinct from Badges.Orange: it has a separate field, a
                    /// separate literal and a lowercase name.
                    /// </summary>
                    public static System.Uri orange { get {
                        if (__uri_orange == null) 
                        	{ __uri_orange = new System.Uri("resdb:///41edf1b639bca50aac0e43e7d3cc2633e40db797138a72cc1544f353f11e0875.png"); }
                        return __uri_orange;
                    } }
                    public static System.Uri peach { get {
                        if (__uri_peach == null) 
                        	{ __uri_peach = new System.Uri("resdb:///148e448adfea645755665078841c3bc9be67539f248f52c5a3ade54629686f08.png"); }
                        return __uri_peach;
                    } }
                    public static System.Uri pear { get {
                        if (__uri_pear == null) 
                        	{ __uri_pear = new System.Uri("resdb:///639f03da2fb3a2555dedc0488bb3fb7cc680ebb90890a61dfb63dd63c724c532.png"); }
                        return __uri_pear;
                    } }
                    /// <summary>
                    /// pineapple is built the first time it is read; a failed construction leaves
                    /// its field null, so the next read retries.
                    /// </summary>
                    public static System.Uri pineapple { get {
                        if (__uri_pineapple == null) 
                        	{ __uri_pineapple = new System.Uri("resdb:///bebc609d6d59c7715537378e525592e6ec45472ec6a4f25bf4a996dc473eb408.png"); }
                        return __uri_pineapple;
                    } }
                    public static System.Uri plum { get {
                        if (__uri_plum == null) 
                        	{ __uri_plum = new System.Uri("resdb:///fbccb3e1fdd437d26a5ec7eac93dfcd28a8952c640a88daa389e8c7b7c2506fd.png"); }
                        return __uri_plum;
                    } }
                    public static System.Uri pomegranate { get {
                        if (__uri_pomegranate == null) 
                        	{ __uri_pomegranate = new System.Uri("resdb:///bc4f0589ebfa2becc8ea5ccb8cc7bc01a4a77e9d7e65b9c3a2ec62f9225ece63.png"); }
                        return __uri_pomegranate;
                    } }
                    public static System.Uri rambutan { get {
                        if (__uri_rambutan == null) 
                        	{ __uri_rambutan = new System.Uri("resdb:///b6203bd810e883d70185013343e1f3666f4f113ab9c444c4c95bf595b47f789a.png"); }
                        return __uri_rambutan;
                    } }
                    public static System.Uri raspberry { get {
                        if (__uri_raspberry == null) 
                        	{ __uri_raspberry = new System.Uri("resdb:///26ebd21d63174b052dc3bbc59081d1235133172534613b11809f701b1e2e3987.png"); }
                        return __uri_raspberry;
                    } }
                    public static System.Uri strawberry { get {
                        if (__uri_strawberry == null) 
                        	{ __uri_strawberry = new System.Uri("resdb:///fa6f784b56dce327de023ad721b3b3e536716db54aa7a02ff06f049118e79232.png"); }
                        return __uri_strawberry;
                    } }
                    /// <summary>
                    /// tomato is grouped in Fruit and handled exactly like the other members here.
                    /// </summary>
                    public static System.Uri tomato { get {
                        if (__uri_tomato == null) 
                        	{ __uri_tomato = new System.Uri("resdb:///d2a1aeb8c4f1610851226af328aa872674c8da3d0ce7ea0bd42bf032659c526e.png"); }
                        return __uri_tomato;
                    } }
                    /// <summary>
                    /// watermelon is the last entry in Fruit. As with the rest, a throwing
                    /// construction would leave __uri_watermelon null and the next read would build
                    /// it again.
                    /// </summary>
                    public static System.Uri watermelon { get {
                        if (__uri_watermelon == null) 
                        	{ __uri_watermelon = new System.Uri("resdb:///66b1d3476308429fd7abc01f3c1bd98640eed59cb897866d361ff50accf51860.png"); }
                        return __uri_watermelon;
                    } }
                }
                /// <summary>
                /// Holds two entries whose names start with Color_128_. Each has its own field, so
                /// the participation and winner Uris are created independently, on demand.
                /// </summary>
                public static class Halloween24
                {
                    private static System.Uri __uri_Color_128_HalloweenCostumeContestParticipation2024;
                    private static System.Uri __uri_Color_128_HalloweenCostumeContestWinner2024;
                    /// <summary>
                    /// Reading the participation entry builds only this Uri; the winner entry's
                    /// field stays null until its own getter runs.
                    /// </summary>
                    public static System.Uri Color_128_HalloweenCostumeContestParticipation2024 { get {
                        if (__uri_Color_128_HalloweenCostumeContestParticipation2024 == null) 
                        	{ __uri_Color_128_HalloweenCostumeContestParticipation2024 = new System.Uri("resdb:///f31448d1140a687cbc7917e0a169ebcd2d7ea477f6bbc8853f576c9e43053d5a.png"); }
                        return __uri_Color_128_HalloweenCostumeContestParticipation2024;
                    } }
                    /// <summary>
                    /// The winner entry has its own address literal and field, separate from the
                    /// participation entry above.
                    /// </summary>
                    public static System.Uri Color_128_HalloweenCostumeContestWinner2024 { get {
                        if (__uri_Color_128_HalloweenCostumeContestWinner2024 == null) 
                        	{ __uri_Color_128_HalloweenCostumeContestWinner2024 = new System.Uri("resdb:///ea3e4281b20e3250bb58d6e26505c6272d006714c4c78945367f146a97851a9c.png"); }
                        return __uri_Color_128_HalloweenCostumeContestWinner2024;
                    } }
                }
                /// <summary>
                /// A class holding one entry. C# forbids a member named the same as its enclosing
                /// type, and the trailing underscore on the property name keeps the two names
                /// different.
                /// </summary>
                public static class Halloween25
                {
                    private static System.Uri __uri_Halloween25_;
                    /// <summary>
                    /// Halloween25_ is read with the trailing underscore exactly as written; the
                    /// first read builds and stores the Uri.
                    /// </summary>
                    public static System.Uri Halloween25_ { get {
                        if (__uri_Halloween25_ == null) 
                        	{ __uri_Halloween25_ = new System.Uri("resdb:///f053c200862d16025f46ae9e4fcf7d42334f206e12adb032f34bcbf7fb1e1b61.png"); }
                        return __uri_Halloween25_;
                    } }
                }
                /// <summary>
                /// Another class holding one entry. Its property repeats the class name plus an
                /// underscore, since a member may not share its enclosing type's name.
                /// </summary>
                public static class JMOF25
                {
                    private static System.Uri __uri_JMOF25_;
                    /// <summary>
                    /// JMOF25_ builds its Uri on the first read and returns the stored object
                    /// afterwards.
                    /// </summary>
                    public static System.Uri JMOF25_ { get {
                        if (__uri_JMOF25_ == null) 
                        	{ __uri_JMOF25_ = new System.Uri("resdb:///057beb177e1519bb6cd0cf37e961117b9739e966ee5ab5b4b9415aa33eb71660.png"); }
                        return __uri_JMOF25_;
                    } }
                }
                public static partial class MMC
                {
                    /// <summary>
                    /// A C# identifier cannot start with a digit, so the leading underscore makes
                    /// _128px a legal class name. It holds twelve properties, each with its own
                    /// field.
                    /// </summary>
                    public static class _128px
                    {
                        /// <summary>
                        /// These are private backing fields for _128px, one per property below and
                        /// each null until first read. They are separate from the identically named
                        /// fields in Original because each class has its own static state.
                        /// </summary>
                        private static System.Uri __uri_Avatar_1st;
                        private static System.Uri __uri_Avatar_2nd;
                        private static System.Uri __uri_Avatar_3rd;
                        private static System.Uri __uri_Cow;
                        private static System.Uri __uri_Lips;
                        private static System.Uri __uri_Other_1st;
                        private static System.Uri __uri_Other_2nd;
                        private static System.Uri __uri_Other_3rd;
                        private static System.Uri __uri_Participation;
                        private static System.Uri __uri_World_1st;
                        private static System.Uri __uri_World_2nd;
                        private static System.Uri __uri_World_3rd;
                        /// <summary>
                        /// _128px.Avatar_1st has a different address from Original.Avatar_1st, so
                        /// the enclosing class decides which file a caller receives.
                        /// </summary>
                        public static System.Uri Avatar_1st { get {
                            if (__uri_Avatar_1st == null) 
                            	{ __uri_Avatar_1st = new System.Uri("resdb:///1e8d3ae6d159785d101396c2a7528d217af9b32a0d1023a9dd9c295269989138.png"); }
                            return __uri_Avatar_1st;
                        } }
                        public static System.Uri Avatar_2nd { get {
                            if (__uri_Avatar_2nd == null) 
                            	{ __uri_Avatar_2nd = new System.Uri("resdb:///c387b7df5f5591b1ded321406e6348e1bcd371e87a14380b14c2c62039b77f5a.png"); }
                            return __uri_Avatar_2nd;
                        } }
                        public static System.Uri Avatar_3rd { get {
                            if (__uri_Avatar_3rd == null) 
                            	{ __uri_Avatar_3rd = new System.Uri("resdb:///d37d9bb54c3f3e32b76d5b9486af18ca06c7da32b38f9ac3b7530dd27befad93.png"); }
                            return __uri_Avatar_3rd;
                        } }
                        /// <summary>
                        /// Cow and Lips are separate single entries with their own fields; reading
                        /// one creates nothing for the other.
                        /// </summary>
                        public static System.Uri Cow { get {
                            if (__uri_Cow == null) 
                            	{ __uri_Cow = new System.Uri("resdb:///e50f19c45f2f1721cf592df72ebb09f1e5edfa57774aa42a6e33caa22a3ce618.png"); }
                            return __uri_Cow;
                        } }
                        public static System.Uri Lips { get {
                            if (__uri_Lips == null) 
                            	{ __uri_Lips = new System.Uri("resdb:///12654a508df6a7898667ccc2ca70f935c40008ff2eb81ab8185508cca538d436.png"); }
                            return __uri_Lips;
                        } }
                        /// <summary>
                        /// Other_1st through Other_3rd are three independent getters with three
                        /// separate addresses; no ranking is computed, and each returns only its
                        /// fixed literal.
                        /// </summary>
                        public static System.Uri Other_1st { get {
                            if (__uri_Other_1st == null) 
                            	{ __uri_Other_1st = new System.Uri("resdb:///e5407b774a4d22555f1cfd02737432fdec36f43f383181ce01e6f4256ac05eab.png"); }
                            return __uri_Other_1st;
                        } }
                        public static System.Uri Other_2nd { get {
                            if (__uri_Other_2nd == null) 
                            	{ __uri_Other_2nd = new System.Uri("resdb:///35514974f19846c0c4fb9ad1d0313dc9110a0cf1546da6d4cf0e8c8a8b699bfc.png"); }
                            return __uri_Other_2nd;
                        } }
                        public static System.Uri Other_3rd { get {
                            if (__uri_Other_3rd == null) 
                            	{ __uri_Other_3rd = new System.Uri("resdb:///78ab203e527d4465375c245c2b314afae3e4690015d279a212cd5203cd509038.png"); }
                            return __uri_Other_3rd;
                        } }
                        /// <summary>
                        /// Participation is built on first read, like its siblings, and returned
                        /// unchanged on every later read.
                        /// </summary>
                        public static System.Uri Participation { get {
                            if (__uri_Participation == null) 
                            	{ __uri_Participation = new System.Uri("resdb:///a92e7d4fe39d70c5b60c7aacdd7ebaae9708f9bff7f7b3580166594361d9987d.png"); }
                            return __uri_Participation;
                        } }
                        /// <summary>
                        /// World_1st starts the third group of placed entries; like the Avatar and
                        /// Other groups, each place has its own field and literal.
                        /// </summary>
                        public static System.Uri World_1st { get {
                            if (__uri_World_1st == null) 
                            	{ __uri_World_1st = new System.Uri("resdb:///3a86cc9db93f2572000cdfa51854622f2174c02c098ab31ae4e735d6529c0688.png"); }
                            return __uri_World_1st;
                        } }
                        public static System.Uri World_2nd { get {
                            if (__uri_World_2nd == null) 
                            	{ __uri_World_2nd = new System.Uri("resdb:///10b17975a8907cab6cafa9a0e35ebf72e0a770ba55e2a66fca375ef19e03c13a.png"); }
                            return __uri_World_2nd;
                        } }
                        /// <summary>
                        /// World_3rd is the last getter in _128px; its field is filled on first
                        /// read and never consulted by any other property.
                        /// </summary>
                        public static System.Uri World_3rd { get {
                            if (__uri_World_3rd == null) 
                            	{ __uri_World_3rd = new System.Uri("resdb:///841fa2b451b4e43fe247914e3ea9352989d96ccd4cc58f2e916308dd3e196160.png"); }
                            return __uri_World_3rd;
                        } }
                    }
                    public static partial class Original
                    {
                        private static System.Uri __uri_Avatar_1st;
                        private static System.Uri __uri_Avatar_2nd;
                        private static System.Uri __uri_Avatar_3rd;
                        private static System.Uri __uri_Cow;
                        private static System.Uri __uri_Lips;
                        private static System.Uri __uri_Other_1st;
                        private static System.Uri __uri_Other_2nd;
                        private static System.Uri __uri_Other_3rd;
                        private static System.Uri __uri_Participation___Copy;
                        private static System.Uri __uri_Participation;
                        private static System.Uri __uri_World_1st;
                        private static System.Uri __uri_World_2nd;
                        private static System.Uri __uri_World_3rd;
                        /// <summary>
                        /// Original.Avatar_1st shares its name with _128px.Avatar_1st but has its
                        /// own field and a different address, so the enclosing class alone decides
                        /// which one is returned.
                        /// </summary>
                        public static System.Uri Avatar_1st { get {
                            if (__uri_Avatar_1st == null) 
                            	{ __uri_Avatar_1st = new System.Uri("resdb:///1ec0546b3f832437d5f8e363e2c48d9feefcd1894a834a4c1d9e2bc3ddd49831.png"); }
                            return __uri_Avatar_1st;
                        } }
                        /// <summary>
                        /// Original.Avatar_2nd is built and cached independently of the _128px
                        /// entry with the same name.
                        /// </summary>
                        public static System.Uri Avatar_2nd { get {
                            if (__uri_Avatar_2nd == null) 
                            	{ __uri_Avatar_2nd = new System.Uri("resdb:///11d69d8a708c83755cfa87e8f20e7dacf5663a5900935cc71693225059c0369f.png"); }
                            return __uri_Avatar_2nd;
                        } }
                        /// <summary>
                        /// Original.Avatar_3rd follows the same check, build, store and return
                        /// sequence, and its address differs from _128px.Avatar_3rd.
                        /// </summary>
                        public static System.Uri Avatar_3rd { get {
                            if (__uri_Avatar_3rd == null) 
                            	{ __uri_Avatar_3rd = new System.Uri("resdb:///1417e1a967136f01e19aab4d5fad1bec38fbc9ca38870eaadca973662f381368.png"); }
                            return __uri_Avatar_3rd;
                        } }
                    }
                }
            }
        }
    }

#pragma warning restore 1591
