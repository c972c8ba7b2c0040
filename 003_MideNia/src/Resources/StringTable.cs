/*
 * Serves every settings path, XML name, XPath and address the add-in uses from one byte array. The
 * static constructor transforms each byte in place once. Each getter decodes a fixed slice as
 * UTF-8 on first call and keeps the string in its own CachedStrings slot. Slices lie end to end,
 * and each starts where the previous one ends: slot 0 is bytes 0–30, slot 1 starts at 31, and the
 * last slot ends at byte 484.
 */
using System.Runtime.InteropServices;
namespace Resources
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// Mutated in place by the static constructor, so its contents here differ from what Decode
        /// reads. Changing a string means re-encoding it at its byte positions and shifting the
        /// offsets of every later slot.
        /// </summary>
        internal static byte[] EncodedBytes = { 233, 145, 244, 232, 233, 240, 248, 194, 205, 207, 211, 253, 150, 248, 247, 192, 206, 207, 209, 215, 217, 204, 224, 240, 243, 250, 254, 159, 238, 250, 248, 230, 239, 255, 252, 224, 224, 232, 255, 200, 240, 241, 239, 243, 195, 245, 246, 234, 232, 187, 234, 252, 255, 251, 245, 243, 245, 179, 200, 220, 218, 173, 180, 193, 139, 137, 183, 167, 143, 130, 137, 185, 135, 142, 144, 190, 215, 210, 165, 162, 165, 191, 151, 151, 159, 139, 153, 185, 157, 157, 145, 133, 147, 215, 210, 255, 153, 190, 184, 185, 161, 189, 184, 140, 133, 156, 132, 174, 168, 166, 176, 160, 244, 152, 183, 180, 179, 190, 178, 185, 149, 188, 240, 165, 185, 247, 163, 162, 93, 5, 100, 76, 90, 92, 110, 100, 111, 87, 79, 70, 67, 83, 76, 64, 72, 21, 91, 86, 83, 31, 120, 82, 92, 82, 68, 84, 22, 71, 85, 82, 111, 43, 124, 102, 46, 124, 121, 125, 114, 108, 114, 117, 38, 115, 108, 96, 58, 127, 125, 111, 123, 115, 115, 109, 127, 118, 126, 101, 54, 120, 114, 53, 12, 25, 13, 12, 78, 27, 3, 2, 14, 16, 65, 2, 92, 59, 37, 34, 37, 47, 23, 22, 18, 12, 32, 60, 53, 44, 50, 4, 2, 3, 27, 27, 14, 36, 38, 40, 58, 42, 19, 29, 42, 55, 52, 49, 53, 125, 107, 106, 45, 44, 47, 119, 50, 58, 40, 46, 48, 58, 61, 37, 57, 48, 49, 33, 194, 206, 218, 135, 205, 192, 193, 130, 214, 204, 207, 205, 213, 137, 204, 209, 215, 215, 249, 254, 158, 235, 211, 210, 222, 192, 144, 253, 223, 213, 198, 212, 248, 242, 168, 228, 231, 252, 255, 228, 236, 228, 208, 224, 232, 226, 232, 182, 219, 255, 252, 180, 215, 241, 239, 217, 253, 253, 241, 229, 243, 255, 224, 225, 154, 152, 210, 198, 193, 131, 137, 153, 145, 129, 137, 140, 146, 136, 131, 128, 142, 147, 157, 139, 208, 156, 147, 144, 221, 151, 159, 159, 151, 131, 145, 219, 162, 191, 165, 165, 141, 245, 144, 140, 133, 156, 148, 174, 169, 171, 183, 153, 234, 132, 139, 188, 170, 171, 181, 179, 181, 160, 140, 133, 151, 155, 152, 140, 117, 5, 112, 100, 98, 110, 66, 76, 78, 90, 84, 72, 69, 84, 107, 75, 11, 21, 8, 108, 106, 121, 17, 5, 118, 82, 68, 80, 123, 88, 90, 65, 98, 70, 103, 103, 122, 103, 83, 67, 119, 110, 98, 100, 116, 83, 107, 106, 118, 79, 119, 118, 114, 64, 82, 124, 127, 118, 83, 126, 99, 121, 96, 36, 46, 10, 28, 8, 65, 34, 3, 3, 22, 11, 79, 44, 9, 9, 16, 13, 37, 53, 13, 20, 28, 26, 14, 41, 29, 28, 28, 94, 34, 24, 27, 25, 21, 5, 41, 36, 43 };
        /// <summary>
        /// One slot per getter, indexes 0–31; null means that slot has not been decoded yet.
        /// </summary>
        internal static string[] CachedStrings = new string[32];

        /// <summary>
        /// The runtime runs this once, before the first access to any static member, so every
        /// getter sees transformed bytes. Running it twice would undo it, since XOR is its own
        /// inverse.
        /// </summary>
        static StringTable()
        {
            for (int index = 0; index < EncodedBytes.Length; index++)
            {
                // The mask depends on the index, so the same character yields different stored
                // bytes at different positions.
                EncodedBytes[index] = (byte)(EncodedBytes[index] ^ index ^ 170);
            }
        }

        /// <summary>
        /// Offset and length count bytes, not characters. Decoding takes no lock, so concurrent
        /// first calls may both decode and store equal strings.
        /// </summary>
        private static string Decode(int slot, int offset, int length)
        {
            string decoded = System.Text.Encoding.UTF8.GetString(EncodedBytes, offset, length);
            CachedStrings[slot] = decoded;
            return decoded;
        }
        public static string GetMainSettingsPath()
        {
            // The ?? returns the cached string after the first call, so each slot is decoded at
            // most once per successful store.
            return CachedStrings[0] ?? Decode(0, 0, 31);
        }
        public static string GetRootElementName()
        {
            return CachedStrings[1] ?? Decode(1, 31, 8);
        }
        public static string GetErrorTitle()
        {
            return CachedStrings[2] ?? Decode(2, 39, 5);
        }
        public static string GetErrorMessagePrefix()
        {
            return CachedStrings[3] ?? Decode(3, 44, 19);
        }
        public static string GetTabNameKey()
        {
            return CachedStrings[4] ?? Decode(4, 63, 8);
        }
        public static string GetDefaultPanelName()
        {
            return CachedStrings[5] ?? Decode(5, 71, 7);
        }
        public static string GetButtonName()
        {
            return CachedStrings[6] ?? Decode(6, 78, 9);
        }
        public static string GetButtonText()
        {
            return CachedStrings[7] ?? Decode(7, 87, 16);
        }
        public static string GetButtonClassName()
        {
            return CachedStrings[8] ?? Decode(8, 103, 17);
        }
        public static string GetButtonToolTip()
        {
            return CachedStrings[9] ?? Decode(9, 120, 83);
        }
        public static string GetButtonImage()
        {
            return CachedStrings[10] ?? Decode(10, 203, 29);
        }
        public static string GetHelpUrl()
        {
            return CachedStrings[11] ?? Decode(11, 232, 42);
        }
        public static string GetLibraryMissing()
        {
            return CachedStrings[12] ?? Decode(12, 274, 24);
        }
        public static string GetPanelKey()
        {
            return CachedStrings[13] ?? Decode(13, 298, 6);
        }
        public static string GetSourceTabId()
        {
            return CachedStrings[14] ?? Decode(14, 304, 7);
        }
        public static string GetToolName()
        {
            return CachedStrings[15] ?? Decode(15, 311, 6);
        }
        public static string GetDonationUrl()
        {
            return CachedStrings[16] ?? Decode(16, 317, 39);
        }
        public static string GetLogFilePrefix()
        {
            return CachedStrings[17] ?? Decode(17, 356, 29);
        }
        public static string GetLogFileSuffix()
        {
            return CachedStrings[18] ?? Decode(18, 385, 4);
        }
        public static string GetAnalyticsKey()
        {
            return CachedStrings[19] ?? Decode(19, 389, 9);
        }
        public static string GetAnalyticsOn()
        {
            return CachedStrings[20] ?? Decode(20, 398, 2);
        }
        public static string GetXmlVersion()
        {
            return CachedStrings[21] ?? Decode(21, 400, 3);
        }
        public static string GetXmlEncoding()
        {
            return CachedStrings[22] ?? Decode(22, 403, 5);
        }
        public static string GetLogRootName()
        {
            return CachedStrings[23] ?? Decode(23, 408, 4);
        }
        public static string GetMonthElementName()
        {
            return CachedStrings[24] ?? Decode(24, 412, 5);
        }
        public static string GetMonthNumberElementName()
        {
            return CachedStrings[25] ?? Decode(25, 417, 12);
        }
        public static string GetToolElementName()
        {
            return CachedStrings[26] ?? Decode(26, 429, 4);
        }
        public static string GetToolNameElementName()
        {
            return CachedStrings[27] ?? Decode(27, 433, 9);
        }
        public static string GetCountElementName()
        {
            return CachedStrings[28] ?? Decode(28, 442, 5);
        }
        public static string GetDefaultCount()
        {
            // A one-byte slice, so this value must be a single-byte UTF-8 character.
            return CachedStrings[29] ?? Decode(29, 447, 1);
        }
        public static string GetMonthNumberXPath()
        {
            return CachedStrings[30] ?? Decode(30, 448, 23);
        }
        public static string GetToolNameXPath()
        {
            // Final slice: 471 + 14 = 485 bytes used in total.
            return CachedStrings[31] ?? Decode(31, 471, 14);
        }
    }
}
