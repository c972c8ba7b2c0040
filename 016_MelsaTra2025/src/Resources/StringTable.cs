/*
 * Holds a set of strings as one byte array that the static constructor transforms in place. Each
 * string is handed out by an accessor that decodes its slice as UTF-8 the first time it is asked
 * for and caches the result. Every accessor names a fixed cache slot, a byte offset and a byte
 * length. The slices lie end to end: each offset equals the previous offset plus its length, from
 * 0 up to byte 588, across 32 slots numbered 0 to 31.
 */
using System.Text;

namespace Resources
{
    class StringTable
    {
        /// <summary>
        /// Holds the transformed bytes once the static constructor has run. Every slice that Decode
        /// reads comes from this array.
        /// </summary>
        internal static byte[] EncodedData;
        /// <summary>
        /// One slot per accessor, indexed by the accessor's first argument. Null means the string
        /// has not been decoded yet, so the array must stay at least as long as the highest slot
        /// index plus one.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Reads length bytes starting at offset, stores the resulting string in the given slot,
        /// and returns it. Lengths count UTF-8 bytes, not characters, so a multi-byte character
        /// uses more than one. There is no locking. Two threads may both decode the same slot, but
        /// they write equal strings.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            string value = Encoding.UTF8.GetString(EncodedData, offset, length);
            CachedStrings[index] = value;
            return value;
        }

        /// <summary>
        /// Every accessor returns the cached string when its slot is set and decodes it otherwise.
        /// For example, slot 1 starts at offset 31, which is slot 0's offset 0 plus its length 31.
        /// Adding a string means appending its bytes to the array and using offset 588 in a new
        /// slot.
        /// </summary>
        public static string ConfigFilePath() { return CachedStrings[0] ?? Decode(0, 0, 31); }
        public static string RootElementName() { return CachedStrings[1] ?? Decode(1, 31, 8); }
        public static string ErrorDialogTitle() { return CachedStrings[2] ?? Decode(2, 39, 5); }
        public static string ErrorMessagePrefix() { return CachedStrings[3] ?? Decode(3, 44, 19); }
        public static string TargetTabKey() { return CachedStrings[4] ?? Decode(4, 63, 8); }
        public static string DefaultPanelName() { return CachedStrings[5] ?? Decode(5, 71, 7); }
        public static string ButtonName() { return CachedStrings[6] ?? Decode(6, 78, 27); }
        public static string ButtonText() { return CachedStrings[7] ?? Decode(7, 105, 21); }
        public static string ButtonClassName() { return CachedStrings[8] ?? Decode(8, 126, 35); }
        public static string ButtonToolTip() { return CachedStrings[9] ?? Decode(9, 161, 85); }
        public static string ButtonImage() { return CachedStrings[10] ?? Decode(10, 246, 39); }
        public static string HelpUrl() { return CachedStrings[11] ?? Decode(11, 285, 42); }
        public static string LibraryMissing() { return CachedStrings[12] ?? Decode(12, 327, 24); }
        public static string TargetPanelKey() { return CachedStrings[13] ?? Decode(13, 351, 6); }
        public static string SourceTabId() { return CachedStrings[14] ?? Decode(14, 357, 7); }
        public static string TrackedFeatureName() { return CachedStrings[15] ?? Decode(15, 364, 34); }
        public static string BrowserPath() { return CachedStrings[16] ?? Decode(16, 398, 61); }
        public static string TallyPathPrefix() { return CachedStrings[17] ?? Decode(17, 459, 29); }
        public static string TallyPathSuffix() { return CachedStrings[18] ?? Decode(18, 488, 4); }
        public static string AnalyticsKey() { return CachedStrings[19] ?? Decode(19, 492, 9); }
        public static string AnalyticsOn() { return CachedStrings[20] ?? Decode(20, 501, 2); }
        public static string XmlVersion() { return CachedStrings[21] ?? Decode(21, 503, 3); }
        public static string XmlEncoding() { return CachedStrings[22] ?? Decode(22, 506, 5); }
        public static string UsageRootElement() { return CachedStrings[23] ?? Decode(23, 511, 4); }
        public static string MonthEntry() { return CachedStrings[24] ?? Decode(24, 515, 5); }
        public static string MonthValue() { return CachedStrings[25] ?? Decode(25, 520, 12); }
        public static string ToolEntry() { return CachedStrings[26] ?? Decode(26, 532, 4); }
        public static string ToolNameElement() { return CachedStrings[27] ?? Decode(27, 536, 9); }
        public static string UsageCount() { return CachedStrings[28] ?? Decode(28, 545, 5); }
        public static string InitialCount() { return CachedStrings[29] ?? Decode(29, 550, 1); }
        public static string MonthEntriesPath() { return CachedStrings[30] ?? Decode(30, 551, 23); }
        public static string ToolNamePath() { return CachedStrings[31] ?? Decode(31, 574, 14); }

        /// <summary>
        /// Runs once, before any accessor is first used, so Decode only ever sees transformed
        /// bytes. It allocates the cache and fills the array.
        /// </summary>
        static StringTable()
        {
            CachedStrings = new string[32];
            EncodedData = new byte[] { 233, 145, 244, 232, 233, 240, 248, 194, 205, 207, 211, 253, 150, 248, 247, 192, 206, 207, 209, 215, 217, 204, 224, 240, 243, 250, 254, 159, 238, 250, 248, 230, 239, 255, 252, 224, 224, 232, 255, 200, 240, 241, 239, 243, 195, 245, 246, 234, 232, 187, 234, 252, 255, 251, 245, 243, 245, 179, 200, 220, 218, 173, 180, 193, 139, 137, 183, 167, 143, 130, 137, 185, 135, 142, 144, 190, 212, 215, 165, 162, 165, 168, 140, 139, 139, 156, 136, 162, 161, 135, 156, 174, 187, 146, 128, 135, 163, 168, 151, 133, 161, 160, 167, 184, 178, 144, 180, 179, 179, 164, 176, 229, 137, 143, 148, 211, 159, 147, 136, 253, 158, 188, 191, 186, 163, 167, 149, 146, 117, 120, 92, 91, 91, 76, 88, 114, 113, 87, 76, 126, 107, 66, 80, 87, 83, 88, 103, 117, 81, 80, 87, 72, 66, 29, 115, 94, 91, 90, 85, 91, 110, 91, 125, 101, 98, 47, 121, 125, 34, 106, 110, 103, 105, 117, 105, 100, 110, 114, 119, 119, 62, 112, 114, 61, 115, 51, 99, 101, 100, 98, 119, 97, 31, 25, 9, 5, 78, 28, 24, 8, 7, 15, 64, 12, 3, 10, 6, 0, 8, 91, 30, 11, 17, 18, 92, 28, 28, 83, 31, 31, 26, 30, 26, 16, 106, 47, 41, 61, 47, 45, 45, 62, 39, 109, 96, 105, 7, 43, 48, 32, 40, 53, 57, 45, 59, 118, 63, 103, 14, 18, 23, 14, 2, 56, 59, 57, 217, 247, 233, 238, 241, 237, 217, 217, 214, 204, 206, 242, 210, 213, 209, 198, 206, 232, 236, 245, 225, 242, 217, 201, 192, 218, 211, 238, 230, 223, 192, 193, 250, 248, 178, 166, 161, 248, 251, 250, 172, 239, 229, 245, 245, 229, 237, 232, 238, 244, 255, 252, 234, 247, 249, 239, 188, 240, 255, 252, 185, 227, 251, 250, 134, 152, 198, 129, 154, 130, 128, 172, 165, 195, 180, 142, 137, 139, 151, 197, 182, 146, 154, 139, 159, 141, 133, 221, 159, 154, 131, 130, 159, 153, 147, 165, 171, 165, 173, 165, 255, 142, 168, 169, 239, 138, 174, 178, 149, 179, 182, 176, 185, 175, 173, 171, 191, 179, 252, 142, 166, 182, 181, 189, 246, 150, 184, 161, 79, 89, 70, 72, 90, 74, 12, 111, 80, 76, 87, 82, 67, 85, 103, 31, 102, 122, 127, 102, 106, 80, 83, 81, 65, 111, 99, 69, 68, 66, 87, 65, 89, 95, 68, 86, 67, 106, 120, 127, 107, 96, 92, 64, 65, 88, 87, 113, 104, 110, 123, 109, 65, 76, 72, 81, 77, 94, 117, 101, 100, 126, 119, 74, 40, 25, 7, 30, 29, 10, 30, 67, 7, 27, 5, 34, 92, 59, 37, 34, 37, 47, 23, 22, 18, 12, 32, 77, 45, 32, 21, 5, 2, 30, 26, 18, 57, 23, 28, 8, 2, 3, 21, 18, 108, 27, 13, 13, 7, 41, 37, 41, 35, 47, 49, 58, 45, 16, 50, 108, 124, 99, 5, 5, 16, 122, 108, 17, 203, 223, 201, 228, 193, 193, 216, 197, 239, 204, 206, 213, 206, 248, 234, 208, 215, 217, 221, 203, 234, 208, 211, 209, 230, 220, 223, 221, 233, 249, 213, 216, 239, 200, 231, 252, 224, 251, 189, 201, 227, 247, 225, 174, 203, 232, 234, 241, 242, 180, 213, 246, 240, 235, 244, 194, 220, 230, 253, 243, 243, 229, 192, 250, 133, 135, 199, 189, 129, 128, 128, 178, 172, 130, 141, 132 };
            // Each byte b at index i becomes b ^ i ^ 170. The cast to byte keeps only the low 8
            // bits, so index 256 acts like index 0. XOR undoes itself, so running the loop a
            // second time would restore the stored bytes. That is why it must run exactly once, as
            // a static constructor does.
            for (int i = 0; i < EncodedData.Length; i++)
            {
                EncodedData[i] = (byte)(EncodedData[i] ^ i ^ 170);
            }
        }
    }
}
