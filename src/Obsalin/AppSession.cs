/*
 * Holds the working state of one run: its identity, search inputs, paging and scroll counters,
 * flags, a settings reference, the lists of targets, results, logs and ids, three counters, and a
 * UTC timestamp of the last data change. The constructor gives every member a defined start value,
 * so each list begins empty and not null and each counter begins at zero. Callers then read and
 * write the public properties directly, and SetData swaps the result and log lists together while
 * refreshing the timestamp. The class does no synchronization of its own, so callers must arrange
 * any ordering or exclusive access between threads. A separate group of static parameterless
 * methods each return a fixed string literal and share no state with the instance.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
    public class AppSession
    {
        /// <summary>
        /// Set only from the constructor argument and never validated, so a null or empty code is
        /// stored as given.
        /// </summary>
        public string Code { get; set; }
        public string Name { get; set; }
        public string LastProcess { get; set; }
        public string SearchKeyword { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// Starts at 10 in the constructor; nothing in this class checks it against the size of
        /// Targets or Results.
        /// </summary>
        public int TargetLimit { get; set; }
        public bool IsDebug { get; set; }
        public bool IsLoadImage { get; set; }
        /// <summary>
        /// Page and ScrollKe both start at 1 rather than 0, so code that steps them should treat 1
        /// as the first value.
        /// </summary>
        public int Page { get; set; }
        public int ScrollKe { get; set; }
        /// <summary>
        /// Both flags start false, and the class never changes them itself; whatever sets them must
        /// also clear them, or they stay set for the rest of the session.
        /// </summary>
        public bool IsProcessing { get; set; }
        public bool IsStopScroll { get; set; }
        /// <summary>
        /// Holds whatever the constructor received; this class never reads it, so a null value here
        /// only fails later in code that uses it.
        /// </summary>
        public AppSettings Cfg { get; set; }
        /// <summary>
        /// These five lists start empty from the constructor, but the public setters allow
        /// replacing them with null, so readers that skip the constructor's guarantee should check.
        /// </summary>
        public List<LeadTarget> Targets { get; set; }
        public List<Lead> Results { get; set; }
        public List<Log> Logs { get; set; }
        public List<string> ListIds { get; set; }
        public List<string> ListIdsStr { get; set; }
        /// <summary>
        /// Plain int counters starting at 0; in the default unchecked context, incrementing past
        /// int.MaxValue wraps to a negative number instead of throwing.
        /// </summary>
        public int JmlInsert { get; set; }
        public int JmlUpdate { get; set; }
        public int JmlIgnored { get; set; }
        /// <summary>
        /// Stored in UTC, so elapsed-time checks should compare it with DateTime.UtcNow and not
        /// DateTime.Now, or the local offset skews the result.
        /// </summary>
        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// Only code and name come from the caller; every other member gets a fixed default here,
        /// so two sessions built with the same arguments differ only in LastUpdate.
        /// </summary>
        public AppSession(string code, string name, AppSettings cfg)
        {
            Code                 = code;
            Name              = name;
            // Empty strings rather than null, so callers can use string members such as Length or
            // Contains on these three without a null check.
            LastProcess          = "";
            SearchKeyword        = "";
            Category             = "";
            // The default limit is 10, and the default page and scroll values of 1 follow from the
            // same constructor.
            TargetLimit          = 10;
            IsDebug              = false;
            IsLoadImage          = false;
            Page                 = 1;
            ScrollKe             = 1;
            IsProcessing         = false;
            IsStopScroll         = false;
            Cfg                  = cfg;
            // Each session gets its own new list instances, so adding to one session's Targets or
            // Logs never shows up in another session.
            Targets              = new List<LeadTarget>();
            Results              = new List<Lead>();
            Logs                 = new List<Log>();
            ListIds              = new List<string>();
            ListIdsStr           = new List<string>();
            JmlInsert            = 0;
            JmlUpdate            = 0;
            JmlIgnored           = 0;
            // Stamped last, after every other member is set, so it marks when the session finished
            // construction.
            LastUpdate  = DateTime.UtcNow;
        }

        /// <summary>
        /// Stores the two list references as given, with no copy and no null check: later changes
        /// the caller makes to those lists show up in the session, and the lists held before this
        /// call are no longer reachable from it.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results      = results;
            Logs         = logs;
            // Among the members here, only the constructor and this method refresh LastUpdate;
            // assigning Results or Logs through their setters leaves the timestamp unchanged.
            LastUpdate = DateTime.UtcNow;
        }

        /// <summary>
        /// Static and parameterless, so it can be called without any session; it reads no instance
        /// state and returns the same literal on every call.
        /// </summary>
        public static string ce701ee3acde72bacda21ed6c8061909() => "b49be69f5bda317f3b1ad132cdd5b536";

        /// <summary>
        /// Like the method above, each member of this group is a one-line expression body returning
        /// a constant literal; C# interns string literals, so repeated calls yield the same string
        /// instance.
        /// </summary>
        public static string ad1199064afd50135731414d38a2c017() => "c8e3d3c4220f01b3407b769284ff4bb1";

        public static string b47c0b3809ff711e5bb740a3d48e1b73() => "b09b0e0d7af61bbbce918c8bb71d7141";

        public static string b4496912d60046f37496611ed0be4120() => "c924f9e7ea81db1d94c71821ef039275";

        public static string cb9dce01f1e90389aa9bf139be8336d9() => "db5f816c523274f0ac4f5ddeeb5a0458";

        public static string bb65bbb06098f683b78fca26b2589e6d() => "b46c4a5d60e80d01cd25872cd5d48fc1";

        public static string bb8bc40b4238f6fc3138bd04edccb157() => "b4d0743540abba15417bbbe55af9dc23";

        public static string b95db8d4f973e6e5ed5e1c3bcc1fa314() => "b6aa48ee86bec47c2cce038bed30eb5f";

        public static string bf50b3123ce9172f5fad1331e11e7977() => "b5f99d1ba1a3ea283dc79087305ebea9";

        public static string b2fd0202e5797f9b0b5320713c22dc07() => "b8c2447db37a1718f478f72ed70a741e";

        public static string bebf2eed2828c544039e3b5bb13f918b() => "b07d693ab090cd39c8e2b2c46bb4efe0";

        public static string b34224c898e97d7c8c1fa89fcb1639b8() => "b04d6d2d5cb5963cebcf9962e2cc6e76";

        public static string b07e36d87869bba6838fe1bd88e9cc75() => "b61aa3fb32dba3be28e57d9944e1d9c7";

        public static string bb8d6e7aa7adfe786a71e6dbc9b8b8cd() => "c5884a6c6fb7ac7142ec49edc901d0cd";

        public static string c5269e7f58d6c64bb69e7072aa9de83c() => "ebe6e761b4ac76b8817f33c28ab1a657";

        public static string bcb40cb2b930004e88289e889f1bd699() => "ed9948b5769116e0095c2448eddc3390";

        public static string bbcab51fbbfe47a9e575badbacb5e57c() => "bb614b17e0b787f639cae910d9cb1444";

        public static string b171f5278b711210efefbfcbb1cb117a() => "b3a0c0c8d53bbdebbb305ba5d0a9b9b5";

        public static string be447adc1a76caeb1b47b0b80225eb08() => "b4b64853db30b394aa84081530e4f53b";

        public static string bbf504e0120b703db0bbb9102b464551() => "c64b526434ff1cc75916cfd5313746d9";

        public static string b90ba5bbcf8d1a6f31d0576ef8d0baca() => "b8ff8f5ace7d61afd74b958c7dbbd484";

        public static string d13376de2bc4474b01f1a83287ca2bc4() => "b62e73c56b2cdcbb2246f413adbf01fb";

        public static string b04c615ec5ac24b4f862b0a25552b1d7() => "b94895d533b668c6f69f9ba75abbbe50";

        public static string bd2b6a589e96e466c9be92d809c1e8e9() => "b1dab74548399bb04198cb2fde8909cb";

        public static string a22ef676236745f614cc63e5f8aaa76e() => "baeaa1542b90b1e01067dcc61b6fd8b7";

        public static string b0a7a12ea47b555ffeebf74e1f08bfb0() => "b2cfa5b275c2b16bd66a9d43a4821b4f";

        public static string b27cf0bf3cd02fcbebdf1aad63bc30bc() => "bd756dfeaa5007badd9a0d34bc5cfffe";

        public static string b64f1cdbe173fbf1fb68a4c3e79c9b8e() => "b379a741ce6efcd5da64babb1ffad36a";

        /// <summary>
        /// This group takes no input and touches nothing in the instance, so editing any of these
        /// literals changes only what callers of that one method receive.
        /// </summary>
        public static string b2203402fa7729310b73777c84e91fe8() => "f7c9b04bf425586108d6999b1abc74e8";

        public static string f59ec7536f3f9d0e08ce1efb18edd9a8() => "c420fe58d78722e36c922ff22d1b2d84";

        public static string e0586ccebc1fbf4073da45a5d9c4a9a0() => "ec03fb5aba75058c31f7e92d71e17a88";

        public static string b50be8ebced0a38f8108b2e2e888b00b() => "b5a54263546a2080ab7fc5eace269588";

        public static string a06e2d2a6164447fcb3aca27b61afd34() => "b7e2076b4041c40740d2ffc2bcbebbd1";

        public static string b9334e721bcd3101864d09e30fbbd34b() => "ba83440bb29c97061b88e49d17edbafb";

        public static string b40cbb1399f3e5a8c52c3b56a1bebba3() => "f90c515707ffdaf14178ea96b541f2d1";

        public static string b0e136c993e34810822d553c4f1e4d46() => "bd2b89e019b950ace86409baffbf7c77";

        public static string b56c08375bdd02e544d2add3d65dd76d() => "de756f20d746c3d46a53750194a0a847";

        public static string bb2fca7a3fb3902b9e01609101989dd9() => "bbd6db842d24be650e2b3623b0861cd6";

        public static string be7ef1acbb96697a14fa48ba262c1ceb() => "b0cbfd62b9433b1b9907a76b46f3ab64";

        public static string b1fad87b1fa9ba6bebb91a16eecceadd() => "fd33bc38ee45d02f1005dbed48bf1dac";

        public static string bf10f0fefedba80cb0be4bd7fbaec8f1() => "b0459439a3004fcfa88be2263451717d";

        public static string df6ce113e1c804856e5d4201c7a76554() => "b049248c2c9bfd03a1e581bdfa5e0e16";

        public static string d2a271bf80fe1588286c97a4fbab84cd() => "b111151190a2e4406fc511bab907b96e";

        public static string e1f124fbb6b5249721e9cc98535e8a3f() => "b7bd15053f2f9bcccf2e1d371b9b7b61";

        public static string a81472a8dff27caa9c048300e14baefd() => "afdaa94701b74dfc3684e01100ce1adf";

        public static string b1cbbead99a31422e9bddb2a26d3a5fc() => "cdc7f8e2886c31475d8f39c17a683d79";

        public static string befbe4bcfcd5bab72b8c4b21bb44fd97() => "f96c8308bf04576ba9e4f89f0ce1b399";

        public static string babd55bdb9ba20bad3a3b0e630f55096() => "b2417e4a3554dbbbb91cfe691ac4da64";

        public static string b8a1f5bf01b396fb2cbce2135c2a3611() => "bbe372ee004517aced8affbdb2760051";

        public static string ba888c69b1cead6d2ab94d2a00a6fbec() => "bd044cb257f4bf7c2d8fc0edba050184";

        public static string cf8df29aace20ffc5964182930b2ac8c() => "e7b4b10140338228e55d67a20683eaa9";

        public static string c268120ce3918b1264fe2c05143b5c4b() => "bd89af61f5e8265cabcb3856b1f3a35f";

        public static string bd0e77cf38b5c11d772219fa157dd7ef() => "d55b4ab6fe91cb1f342e7fbc14736d77";

        public static string bcfec0c4fb84f04f1bf71d681dee17ba() => "bd1d1a07ce215ab8d76e65e01101c20e";

        public static string b65b3d4c6cfe70ffec3699e6cca0aada() => "b800fe9032d99f7dcc870b8c63be28d5";

        public static string bb3b8eb7e0e3cdc4684273cb115782ce() => "b1e2e502dadd0431338bbee5226ca26a";

        public static string b1b078b44cc6c5fcc97410eff5bea6b9() => "bcae0cd55bfd092ea2bfaeae8aec15b0";

        public static string b13285bbe25381763ab94b85acff52bb() => "c77800df75377c45d377c6ccde001f90";

        public static string bfcbb7466ccb09bcddb51bfb3556f6b7() => "bb049c0892ac0c1479b4b12eb8124e8f";

        public static string bba7715584a7c26b8bc37eb56cfdd6ff() => "b8c4449268a7dca8a7737b76ba583e6e";

        /// <summary>
        /// Because these members are static, a different value cannot be set per session; every
        /// session in the process sees the same strings.
        /// </summary>
        public static string dd259c2c28bd83589835f6e81e35ece2() => "a46bfba74e680149ec4803bafd11c7f4";

        public static string f60d54f52a4013689e7d94c309edd93e() => "bb8d650809a39cbdeb67ddb8db0805a3";

        public static string b2bac48d9a95b87d8fcf5000bed522c8() => "bafec6a70a7bc4d2beb21bcff266b034";

        public static string bb44fc499b476771d7df9fbb5eb0ac14() => "a31bef8da491f0c5082e056d6ef4d9e2";

        public static string e32f831d4304629eb00dec693d3dd3bf() => "dcb84239dec6e6196aa2d8bde321c499";

        public static string b028a4871ee93cfbbf824abb94f32137() => "beb91ab759b90dbf2fb8b44b1a494f58";

        public static string b3640d6dc6d7e3441ca9fd7b1ad550b3() => "b30e38616c6e100353b8ebe8d43e2520";

        public static string b66c3096ce629bc3cc9129b67319cb1e() => "bcb3be05a820ca876de19fa1e147add1";

        public static string bd04389b37d39bbf3bf8c6be7de449ba() => "bfce6ff3bb36dbeabd4cb56b368796ce";

        public static string b7010318b506589fe7e3f0fb83b9c3cb() => "bb39b5a7ef723b8b38ae27bb90d1abc3";

        public static string d2ee55ef3c3f91531216fcf984a46ad2() => "b1bb3cc532169b670fda69bbb506d3a2";

        public static string ba5f55b4b80cb4395a35bf121ba1dffb() => "da735ee628eb65c0726ae60b95882238";

        public static string bef97d9b8ff7621ab3b9e82da1f23876() => "bb4b213f58dec32efa7b42bb137bf7bf";

        public static string b5ca81b6f8e8ea37b36c41bbcb2c7b8a() => "aea54234a7a6b900ff4cc15e9d199db6";

        public static string b1a5da7cc155ab8b1876bb61bd7ba64c() => "ca1eb6fe57dc8238c057ee6733326d4f";

        public static string da7f119753cac30979e38bcdff669ec1() => "b3b128eded6bbce5f8e0a7bb6f07b8a0";

        public static string efa35a023e5ef3c8dc55badbd876f3e1() => "bde3a4f99bd4c236b2b82af43b80340d";

        public static string d3793d78e6e530eb48c0fd833378cbad() => "b4f424d5d54fbbbf63d75e1947354ca4";

        public static string bbbf635e32dc493924d1bff16e52ce0a() => "b38ac9d1adb92b3f5c118c021f4e39f3";

        public static string bfab2727ffe79f1114cb5b12b7b171ff() => "b12efdbff507f0a079383de6db7c2329";

        public static string bebc6b021fbf68bac15c521ee9aef78e() => "c6ffb53ccd5e742131058d8b0d3b0abf";

        public static string cdc8773b0f1541ecfdbb5465a66f184d() => "e7d8fe72106fb9926966fe8d17fa33f9";

        public static string b58ab377948a873b60e5da0c858a0b88() => "b346d5be9bd6cdb00840cfd9887b9e5b";

        public static string b81dddb2bf798baa4630a73b44a37db6() => "b4bbbcc38fb2abb1bdb34938deeb0799";

        public static string bcb093b409bdb806bb46b8f9b24c9a0b() => "baeee740858a1c760e28e7b11b06bb02";

        public static string bb2be03b1bab1a54bbf2277ca2115dbf() => "bbbb16ac99f636dfac36a7c644732c88";

        public static string b67fb2b2a36dd6525c3d40744a92fcfb() => "d6abadc703c5d499063f3691b494fa63";

        public static string b18917d1035bab49c7f5e8bbb484091f() => "b4f588cd52eded8ff564562093fc2224";

        public static string a907fefa70b0ede36b5cbc1b50bfcc9a() => "c8b49b9e4917baa70d85ecd95d993bbd";

        public static string e1908a758c1ca0bec669dc77d89d2186() => "c0e8b54dcef5bb3f53cba22bacc12670";

        public static string b5bbb5aefd1be8a3f51ffa994dcea6f9() => "bedae0234956f23601cc593b4e37891b";

        /// <summary>
        /// The group ends here; no instance member of the class calls any of these static methods.
        /// </summary>
        public static string b1ff511a0c53a7e2e3ae055d74bd6459() => "ba845f99b6a57591e9314a595bd31882";
    }
}
