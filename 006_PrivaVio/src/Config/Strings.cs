/*
 * Holds one byte table that the static constructor restores in place, and a set of accessors that
 * each turn a fixed slice of it into a string. On its first call, an accessor passes its own cache
 * index, byte offset and length to Decode, which reads that slice as UTF-8 and stores the result
 * in CachedStrings. Later calls return the cached string. The slices sit end to end in index
 * order, so every accessor's offset is the previous offset plus the previous length. The static
 * constructor runs before any accessor, so the bytes are restored and the cache is allocated by
 * the first read.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Config
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class Strings
    {
        /// <summary>
        /// Restored bytes that all accessors slice into. The slices run contiguously from offset 0
        /// up to 527, which is the last slice's 513 + 14.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// One slot per accessor, indexed 0 to 36. A null slot means that string has not been
        /// decoded yet.
        /// </summary>
        internal static string[] CachedStrings;
        /// <summary>
        /// The caller must keep index below 37 and offset + length within EncodedBytes. GetString
        /// throws ArgumentOutOfRangeException for a slice outside the array, and the cache write
        /// throws IndexOutOfRangeException for an index of 37 or more.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            CachedStrings[index] = value;
            return value;
        }

        /// <summary>
        /// The ?? operator decodes only while the slot is still null. If two threads both see null,
        /// both decode the same bytes and store equal strings, so the result is the same either
        /// way.
        /// </summary>
        public static string ConfigFilePath() => CachedStrings[0] ?? Decode(0, 0, 31);

        /// <summary>
        /// Starts at 31 because the previous slice covers offsets 0 to 30.
        /// </summary>
        public static string SettingsRoot() => CachedStrings[1] ?? Decode(1, 31, 8);

        public static string ErrorDialogTitle() => CachedStrings[2] ?? Decode(2, 39, 5);

        public static string ErrorMessagePrefix() => CachedStrings[3] ?? Decode(3, 44, 19);

        public static string TargetTabIdKey() => CachedStrings[4] ?? Decode(4, 63, 8);

        public static string SourcePanelName() => CachedStrings[5] ?? Decode(5, 71, 6);

        public static string ButtonName() => CachedStrings[6] ?? Decode(6, 77, 13);

        public static string ButtonText() => CachedStrings[7] ?? Decode(7, 90, 15);

        public static string ButtonClassName() => CachedStrings[8] ?? Decode(8, 105, 21);

        public static string ButtonToolTip() => CachedStrings[9] ?? Decode(9, 126, 40);

        public static string ButtonImagePath() => CachedStrings[10] ?? Decode(10, 166, 34);

        public static string HelpUrl() => CachedStrings[11] ?? Decode(11, 200, 42);

        public static string LibraryMissingMessage() => CachedStrings[12] ?? Decode(12, 242, 24);

        public static string TargetPanelKey() => CachedStrings[13] ?? Decode(13, 266, 6);

        public static string SourceTabId() => CachedStrings[14] ?? Decode(14, 272, 7);

        public static string ToolName() => CachedStrings[15] ?? Decode(15, 279, 15);

        public static string PlaceholderAddress() => CachedStrings[16] ?? Decode(16, 294, 18);

        public static string NoAddressMessage() => CachedStrings[17] ?? Decode(17, 312, 33);

        public static string MapSearchUrl() => CachedStrings[18] ?? Decode(18, 345, 48);

        /// <summary>
        /// A one-byte UTF-8 slice always decodes to a single ASCII character.
        /// </summary>
        public static string Space() => CachedStrings[19] ?? Decode(19, 393, 1);

        public static string EncodedSpace() => CachedStrings[20] ?? Decode(20, 394, 3);

        public static string LineBreak() => CachedStrings[21] ?? Decode(21, 397, 1);

        public static string LogFilePrefix() => CachedStrings[22] ?? Decode(22, 398, 29);

        public static string LogFileSuffix() => CachedStrings[23] ?? Decode(23, 427, 4);

        public static string AnalyticsKey() => CachedStrings[24] ?? Decode(24, 431, 9);

        public static string AnalyticsOn() => CachedStrings[25] ?? Decode(25, 440, 2);

        public static string XmlVersionValue() => CachedStrings[26] ?? Decode(26, 442, 3);

        public static string XmlEncodingValue() => CachedStrings[27] ?? Decode(27, 445, 5);

        public static string RootNodeName() => CachedStrings[28] ?? Decode(28, 450, 4);

        public static string MonthNodeName() => CachedStrings[29] ?? Decode(29, 454, 5);

        public static string MonthNumberNodeName() => CachedStrings[30] ?? Decode(30, 459, 12);

        public static string ToolNodeName() => CachedStrings[31] ?? Decode(31, 471, 4);

        public static string ToolNameNodeName() => CachedStrings[32] ?? Decode(32, 475, 9);

        public static string CountNodeName() => CachedStrings[33] ?? Decode(33, 484, 5);

        public static string InitialCountText() => CachedStrings[34] ?? Decode(34, 489, 1);

        public static string MonthNumberXPath() => CachedStrings[35] ?? Decode(35, 490, 23);

        public static string ToolNameXPath() => CachedStrings[36] ?? Decode(36, 513, 14);

        /// <summary>
        /// Runs once per application domain, before the first use of any static member. No accessor
        /// can therefore see unrestored bytes or a null cache array.
        /// </summary>
        static Strings()
        {
            CachedStrings = new string[37];
            EncodedBytes = new byte[] { 233, 145, 244, 232, 233, 240, 248, 194, 205, 207, 211, 253, 150, 248, 247, 192, 206, 207, 209, 215, 217, 204, 224, 240, 243, 250, 254, 159, 238, 250, 248, 230, 239, 255, 252, 224, 224, 232, 255, 200, 240, 241, 239, 243, 195, 245, 246, 234, 232, 187, 234, 252, 255, 251, 245, 243, 245, 179, 200, 220, 218, 173, 180, 193, 139, 137, 183, 167, 143, 130, 137, 185, 135, 142, 144, 190, 211, 166, 163, 186, 188, 151, 151, 150, 154, 160, 177, 156, 130, 128, 182, 180, 187, 182, 254, 179, 166, 164, 167, 173, 238, 130, 173, 189, 177, 130, 135, 158, 128, 171, 171, 170, 190, 132, 149, 184, 174, 172, 242, 158, 189, 190, 189, 176, 184, 179, 130, 188, 79, 92, 8, 111, 107, 98, 109, 13, 100, 79, 79, 78, 66, 7, 105, 68, 74, 72, 24, 95, 81, 77, 28, 77, 64, 92, 90, 84, 85, 67, 20, 84, 110, 111, 122, 108, 125, 124, 111, 55, 94, 66, 71, 94, 82, 104, 107, 105, 105, 71, 89, 94, 65, 93, 105, 105, 102, 124, 126, 78, 80, 123, 123, 122, 14, 75, 37, 8, 30, 28, 51, 61, 10, 23, 20, 17, 21, 93, 75, 74, 13, 12, 15, 87, 18, 26, 8, 14, 16, 26, 29, 5, 25, 16, 17, 1, 34, 46, 58, 103, 45, 32, 33, 98, 54, 44, 47, 45, 53, 105, 44, 49, 55, 55, 25, 30, 126, 11, 51, 50, 62, 32, 112, 29, 63, 53, 38, 52, 216, 210, 136, 196, 199, 220, 223, 196, 204, 196, 240, 192, 200, 194, 200, 148, 251, 223, 220, 148, 247, 209, 207, 251, 247, 254, 241, 145, 240, 219, 219, 218, 238, 171, 197, 232, 254, 252, 201, 227, 246, 230, 242, 161, 231, 227, 224, 247, 255, 232, 235, 185, 246, 250, 238, 248, 194, 225, 255, 251, 243, 244, 224, 181, 139, 143, 140, 155, 139, 156, 159, 205, 138, 130, 147, 193, 136, 136, 144, 197, 152, 158, 157, 151, 222, 140, 153, 137, 211, 155, 132, 133, 134, 132, 206, 218, 229, 166, 187, 170, 224, 169, 169, 160, 163, 237, 167, 174, 176, 232, 180, 170, 168, 175, 185, 181, 241, 172, 185, 188, 160, 176, 184, 238, 151, 179, 176, 167, 79, 88, 91, 120, 91, 74, 94, 84, 31, 3, 5, 19, 22, 45, 103, 31, 102, 122, 127, 102, 106, 80, 83, 81, 65, 111, 0, 110, 101, 82, 64, 65, 99, 101, 111, 122, 82, 91, 77, 65, 78, 90, 95, 47, 94, 74, 72, 68, 116, 122, 116, 96, 106, 118, 127, 110, 93, 125, 33, 63, 38, 66, 64, 83, 71, 83, 44, 8, 26, 14, 33, 2, 12, 23, 8, 44, 9, 9, 16, 13, 37, 53, 13, 20, 28, 26, 14, 41, 29, 28, 28, 37, 25, 24, 24, 42, 4, 42, 37, 44, 13, 32, 57, 35, 54, 114, 4, 32, 50, 38, 107, 8, 53, 53, 44, 49, 113, 18, 51, 51, 38, 59, 15, 31, 35, 58, 54, 48, 216, 255, 199, 198, 194, 128, 248, 194, 205, 207, 255, 239, 199, 202, 193 };
            for (int i = 0; i < EncodedBytes.Length; i++)
            {
                // The XOR with the index produces an int, and the cast keeps only its low 8 bits.
                // For index 300, only 300 mod 256 = 44 affects the byte. Because XOR undoes
                // itself, applying this loop a second time would bring back the stored values.
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 0xAA);
            }
        }
    }
}
