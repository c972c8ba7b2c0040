/*
 * Supplies every text value used elsewhere, such as the settings path, XML element names, prompts
 * and log file parts, from one byte table. The static constructor transforms the table in place
 * once. After that, each getter returns its slot in CachedStrings, or calls Decode with a fixed
 * slot, byte offset and byte length, so each string is decoded at most once per slot fill.
 */
using System.Runtime.InteropServices;

namespace Support
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    class ResourceStrings
    {
        /// <summary>
        /// Holds the transformed table once the static constructor has run. Segments are read as
        /// UTF-8, so each length counts bytes, not characters.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// One slot per getter, indices 0 to 32; a null slot means that string has not been decoded
        /// yet.
        /// </summary>
        internal static string[] CachedStrings;
        /// <summary>
        /// Reads length bytes starting at offset as UTF-8, stores the result in the given slot so
        /// later calls skip decoding, and returns it. A range outside EncodedBytes throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        static string Decode(int index, int offset, int length)
        {
            string value = System.Text.Encoding.UTF8.GetString(EncodedBytes, offset, length);
            CachedStrings[index] = value;
            return value;
        }
        /// <summary>
        /// Segments are contiguous, with each offset equal to the previous offset plus its length.
        /// The path uses bytes 0 to 30 and the root element name starts at 31, so changing one
        /// length means shifting every later offset and the table itself.
        /// </summary>
        public static string GetConfigPath()
        { return CachedStrings[0] ?? Decode(0, 0, 31); }
        public static string GetRootElementName()
        { return CachedStrings[1] ?? Decode(1, 31, 8); }
        public static string GetDialogTitle()
        { return CachedStrings[2] ?? Decode(2, 39, 5); }
        public static string GetErrorPrefix()
        { return CachedStrings[3] ?? Decode(3, 44, 19); }
        public static string GetTargetTabElement()
        { return CachedStrings[4] ?? Decode(4, 63, 8); }
        public static string GetPanelName()
        { return CachedStrings[5] ?? Decode(5, 71, 6); }
        public static string GetButtonName()
        { return CachedStrings[6] ?? Decode(6, 77, 23); }
        public static string GetButtonText()
        { return CachedStrings[7] ?? Decode(7, 100, 20); }
        public static string GetButtonClassName()
        { return CachedStrings[8] ?? Decode(8, 120, 31); }
        public static string GetButtonToolTip()
        { return CachedStrings[9] ?? Decode(9, 151, 61); }
        public static string GetButtonImage()
        { return CachedStrings[10] ?? Decode(10, 212, 41); }
        public static string GetHelpUrl()
        { return CachedStrings[11] ?? Decode(11, 253, 42); }
        public static string GetLibraryMissing()
        { return CachedStrings[12] ?? Decode(12, 295, 24); }
        public static string GetTargetPanelElement()
        { return CachedStrings[13] ?? Decode(13, 319, 6); }
        public static string GetSourceTabId()
        { return CachedStrings[14] ?? Decode(14, 325, 7); }
        /// <summary>
        /// Slots and offsets rise together: this one reads 20 bytes from 332 and ends just before
        /// GetPickPrompt's segment at 352.
        /// </summary>
        public static string GetToolName()
        { return CachedStrings[15] ?? Decode(15, 332, 20); }
        public static string GetPickPrompt()
        { return CachedStrings[16] ?? Decode(16, 352, 20); }
        public static string GetPickManyPrompt()
        { return CachedStrings[17] ?? Decode(17, 372, 26); }
        public static string GetLogFilePrefix()
        { return CachedStrings[18] ?? Decode(18, 398, 29); }
        public static string GetLogFileExtension()
        { return CachedStrings[19] ?? Decode(19, 427, 4); }
        public static string GetAnalyticsKey()
        { return CachedStrings[20] ?? Decode(20, 431, 9); }
        public static string GetAnalyticsOn()
        { return CachedStrings[21] ?? Decode(21, 440, 2); }
        public static string GetXmlVersion()
        { return CachedStrings[22] ?? Decode(22, 442, 3); }
        public static string GetXmlEncoding()
        { return CachedStrings[23] ?? Decode(23, 445, 5); }
        public static string GetLogRootElementName()
        { return CachedStrings[24] ?? Decode(24, 450, 4); }
        public static string GetMonthElementName()
        { return CachedStrings[25] ?? Decode(25, 454, 5); }
        public static string GetMonthNumberElementName()
        { return CachedStrings[26] ?? Decode(26, 459, 12); }
        public static string GetToolElementName()
        { return CachedStrings[27] ?? Decode(27, 471, 4); }
        public static string GetToolNameElementName()
        { return CachedStrings[28] ?? Decode(28, 475, 9); }
        public static string GetCountElementName()
        { return CachedStrings[29] ?? Decode(29, 484, 5); }
        public static string GetInitialCountText()
        { return CachedStrings[30] ?? Decode(30, 489, 1); }
        public static string GetMonthNumberXPath()
        { return CachedStrings[31] ?? Decode(31, 490, 23); }
        /// <summary>
        /// The last segment ends at byte 527 (513 plus 14), which must stay within the table's
        /// length.
        /// </summary>
        public static string GetToolNameXPath()
        { return CachedStrings[32] ?? Decode(32, 513, 14); }
        /// <summary>
        /// Allocates exactly 33 cache slots, one per getter, before any getter can run, because a
        /// static constructor completes before the first access to a static member.
        /// </summary>
        static ResourceStrings()
        { CachedStrings = new string[33]; EncodedBytes = new byte[] { 233, 145, 244, 232, 233, 240, 248, 194, 205, 207, 211, 253, 150, 248, 247, 192, 206, 207, 209, 215, 217, 204, 224, 240, 243, 250, 254, 159, 238, 250, 248, 230, 239, 255, 252, 224, 224, 232, 255, 200, 240, 241, 239, 243, 195, 245, 246, 234, 232, 187, 234, 252, 255, 251, 245, 243, 245, 179, 200, 220, 218, 173, 180, 193, 139, 137, 183, 167, 143, 130, 137, 185, 135, 142, 144, 190, 209, 166, 163, 186, 183, 154, 140, 154, 150, 160, 168, 152, 138, 135, 175, 176, 154, 158, 147, 155, 167, 174, 166, 189, 131, 174, 184, 174, 170, 227, 148, 164, 190, 179, 206, 132, 182, 178, 191, 183, 179, 186, 178, 169, 147, 148, 143, 156, 183, 163, 183, 189, 117, 127, 77, 81, 90, 112, 109, 65, 75, 68, 78, 76, 67, 73, 80, 11, 121, 84, 85, 84, 95, 81, 88, 112, 83, 71, 83, 89, 22, 67, 81, 77, 126, 43, 96, 102, 124, 102, 118, 98, 108, 119, 97, 109, 38, 102, 104, 108, 125, 117, 117, 124, 112, 107, 60, 59, 50, 127, 117, 112, 114, 114, 102, 53, 11, 31, 28, 8, 13, 7, 1, 8, 12, 23, 64, 13, 9, 4, 5, 17, 19, 20, 22, 10, 29, 69, 32, 60, 53, 44, 36, 30, 25, 27, 7, 41, 11, 12, 23, 11, 59, 59, 56, 34, 44, 14, 33, 53, 37, 47, 16, 32, 34, 47, 25, 53, 55, 56, 50, 48, 55, 61, 36, 14, 6, 63, 32, 33, 218, 216, 146, 134, 129, 216, 219, 218, 140, 207, 197, 213, 213, 197, 205, 200, 206, 212, 223, 220, 202, 215, 217, 207, 156, 208, 223, 220, 153, 195, 219, 218, 230, 248, 166, 225, 250, 226, 224, 204, 197, 163, 212, 238, 233, 235, 247, 165, 214, 242, 250, 235, 255, 237, 229, 189, 255, 250, 227, 226, 255, 249, 243, 197, 139, 133, 141, 133, 223, 174, 136, 137, 207, 170, 142, 146, 171, 134, 144, 134, 146, 219, 172, 156, 134, 139, 220, 188, 158, 154, 151, 159, 155, 146, 154, 129, 153, 174, 164, 172, 173, 187, 236, 190, 173, 182, 178, 162, 163, 231, 171, 167, 176, 190, 187, 173, 141, 186, 176, 184, 177, 167, 240, 181, 179, 164, 160, 188, 68, 74, 92, 64, 65, 65, 12, 66, 64, 73, 69, 66, 82, 84, 103, 31, 102, 122, 127, 102, 106, 80, 83, 81, 65, 111, 0, 110, 101, 82, 64, 65, 99, 101, 111, 122, 82, 91, 77, 65, 78, 90, 95, 47, 94, 74, 72, 68, 116, 122, 116, 96, 106, 118, 127, 110, 93, 125, 33, 63, 38, 66, 64, 83, 71, 83, 44, 8, 26, 14, 33, 2, 12, 23, 8, 44, 9, 9, 16, 13, 37, 53, 13, 20, 28, 26, 14, 41, 29, 28, 28, 37, 25, 24, 24, 42, 4, 42, 37, 44, 13, 32, 57, 35, 54, 114, 4, 32, 50, 38, 107, 8, 53, 53, 44, 49, 113, 18, 51, 51, 38, 59, 15, 31, 35, 58, 54, 48, 216, 255, 199, 198, 194, 128, 248, 194, 205, 207, 255, 239, 199, 202, 193 };
            // Each byte is XORed with its own index and with 170, and the cast keeps only the low
            // eight bits of the index, so index 256 acts like 0. Because the index is part of the
            // key, bytes must stay at their positions: inserting one byte changes the decoding of
            // everything after it.
            for (int i = 0; i < EncodedBytes.Length; i++)
            { EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170); } }
    }
}
