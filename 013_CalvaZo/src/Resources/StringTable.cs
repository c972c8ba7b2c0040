/*
 * Provides every fixed string the add-in uses, such as config path and keys, XML element names,
 * XPath expressions and the program path, from one byte array. The static constructor decodes the
 * array in place once. Each getter then returns a cached string or decodes its byte range as UTF-8
 * on first use, storing the result in its own slot. The byte ranges are laid end to end: each
 * getter's offset equals the previous getter's offset plus its length, so the config path covers
 * bytes 0–30 and the config root name starts at 31.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Resources
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// After the static constructor runs, this holds decoded UTF-8 bytes. The getters read it
        /// only through DecodeString.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// There is one slot per getter, with 32 in all, indexed by the first argument each getter
        /// passes. A null slot means the string has not been decoded yet.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Offset and length count bytes, not characters, so a range containing multi-byte UTF-8
        /// characters yields a shorter string. The result is stored at index so that later calls
        /// skip decoding.
        /// </summary>
        private static string DecodeString(int index, int offset, int length)
        {
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            CachedStrings[index] = value;
            return value;
        }

        /// <summary>
        /// Each getter follows the same pattern: it returns the cached slot if set, otherwise it
        /// decodes. Editing one range means shifting every later offset and keeping the slot
        /// indexes distinct.
        /// </summary>
        public static string GetConfigPath()
        {
            return CachedStrings[0] ?? DecodeString(0, 0, 31);
        }

        public static string GetConfigRootName()
        {
            return CachedStrings[1] ?? DecodeString(1, 31, 8);
        }

        public static string GetErrorTitle()
        {
            return CachedStrings[2] ?? DecodeString(2, 39, 5);
        }

        public static string GetErrorPrefix()
        {
            return CachedStrings[3] ?? DecodeString(3, 44, 19);
        }

        /// <summary>
        /// Read by App through GetSetting as the name of the child element that holds the target
        /// tab name. GetPanelKey plays the same role for the target panel.
        /// </summary>
        public static string GetTabNameKey()
        {
            return CachedStrings[4] ?? DecodeString(4, 63, 8);
        }

        public static string GetPanelName()
        {
            return CachedStrings[5] ?? DecodeString(5, 71, 7);
        }

        public static string GetButtonName()
        {
            return CachedStrings[6] ?? DecodeString(6, 78, 26);
        }

        public static string GetButtonText()
        {
            return CachedStrings[7] ?? DecodeString(7, 104, 16);
        }

        public static string GetButtonClassName()
        {
            return CachedStrings[8] ?? DecodeString(8, 120, 34);
        }

        public static string GetButtonToolTip()
        {
            return CachedStrings[9] ?? DecodeString(9, 154, 71);
        }

        public static string GetButtonImage()
        {
            return CachedStrings[10] ?? DecodeString(10, 225, 38);
        }

        public static string GetHelpUrl()
        {
            return CachedStrings[11] ?? DecodeString(11, 263, 42);
        }

        public static string GetLibraryMissing()
        {
            return CachedStrings[12] ?? DecodeString(12, 305, 24);
        }

        public static string GetPanelKey()
        {
            return CachedStrings[13] ?? DecodeString(13, 329, 6);
        }

        /// <summary>
        /// Compared case-insensitively against RibbonTab.Id to locate the tab holding the add-in's
        /// own panel.
        /// </summary>
        public static string GetSourceTabId()
        {
            return CachedStrings[14] ?? DecodeString(14, 335, 7);
        }

        public static string GetProductName()
        {
            return CachedStrings[15] ?? DecodeString(15, 342, 16);
        }

        public static string GetProgramPath()
        {
            return CachedStrings[16] ?? DecodeString(16, 358, 52);
        }

        public static string GetLogFilePrefix()
        {
            return CachedStrings[17] ?? DecodeString(17, 410, 29);
        }

        public static string GetLogFileSuffix()
        {
            return CachedStrings[18] ?? DecodeString(18, 439, 4);
        }

        public static string GetAnalyticsKey()
        {
            return CachedStrings[19] ?? DecodeString(19, 443, 9);
        }

        /// <summary>
        /// UsageTracker writes the log only when the analytics setting's InnerText equals this
        /// string exactly.
        /// </summary>
        public static string GetAnalyticsOn()
        {
            return CachedStrings[20] ?? DecodeString(20, 452, 2);
        }

        public static string GetXmlVersion()
        {
            return CachedStrings[21] ?? DecodeString(21, 454, 3);
        }

        public static string GetXmlEncoding()
        {
            return CachedStrings[22] ?? DecodeString(22, 457, 5);
        }

        /// <summary>
        /// UsageTracker uses this string both as the new log's root element name and as the XPath
        /// that selects that root when choosing where to insert a tool.
        /// </summary>
        public static string GetLogRootElementName()
        {
            return CachedStrings[23] ?? DecodeString(23, 462, 4);
        }

        public static string GetMonthElementName()
        {
            return CachedStrings[24] ?? DecodeString(24, 466, 5);
        }

        public static string GetMonthNumberElementName()
        {
            return CachedStrings[25] ?? DecodeString(25, 471, 12);
        }

        public static string GetToolElementName()
        {
            return CachedStrings[26] ?? DecodeString(26, 483, 4);
        }

        public static string GetToolNameElementName()
        {
            return CachedStrings[27] ?? DecodeString(27, 487, 9);
        }

        public static string GetCountElementName()
        {
            return CachedStrings[28] ?? DecodeString(28, 496, 5);
        }

        /// <summary>
        /// This one-byte string becomes the count text for every new tool entry. UsageTracker later
        /// int.Parses it, so it must stay an integer literal.
        /// </summary>
        public static string GetInitialCountValue()
        {
            return CachedStrings[29] ?? DecodeString(29, 501, 1);
        }

        /// <summary>
        /// UsageTracker evaluates this from the document node to gather month-number elements.
        /// GetToolNameXPath is evaluated relative to a month element.
        /// </summary>
        public static string GetMonthNumberXPath()
        {
            return CachedStrings[30] ?? DecodeString(30, 502, 23);
        }

        public static string GetToolNameXPath()
        {
            return CachedStrings[31] ?? DecodeString(31, 525, 14);
        }

        static StringTable()
        {
            // The cache must be allocated before any getter runs. Because a static constructor
            // runs before the first member access, the getters can index the cache without
            // checking for null.
            CachedStrings = new string[32];
            EncodedBytes = new byte[] { 233, 145, 244, 232, 233, 240, 248, 194, 205, 207, 211, 253, 150, 248, 247, 192, 206, 207, 209, 215, 217, 204, 224, 240, 243, 250, 254, 159, 238, 250, 248, 230, 239, 255, 252, 224, 224, 232, 255, 200, 240, 241, 239, 243, 195, 245, 246, 234, 232, 187, 234, 252, 255, 251, 245, 243, 245, 179, 200, 220, 218, 173, 180, 193, 139, 137, 183, 167, 143, 130, 137, 185, 135, 142, 144, 190, 215, 215, 165, 162, 165, 168, 155, 152, 146, 154, 163, 190, 147, 159, 147, 132, 154, 150, 128, 154, 184, 148, 152, 165, 187, 168, 165, 163, 145, 160, 161, 173, 163, 205, 135, 164, 182, 184, 173, 181, 191, 171, 179, 175, 147, 148, 143, 130, 181, 182, 184, 176, 117, 104, 73, 69, 77, 90, 64, 76, 86, 76, 82, 126, 118, 75, 81, 66, 83, 85, 22, 122, 81, 82, 81, 92, 92, 87, 115, 94, 88, 65, 81, 71, 126, 43, 100, 108, 96, 104, 120, 101, 34, 103, 105, 108, 99, 105, 119, 108, 117, 117, 56, 127, 108, 112, 113, 61, 115, 112, 100, 100, 119, 123, 52, 102, 3, 17, 13, 73, 26, 0, 76, 29, 3, 19, 5, 19, 70, 20, 20, 4, 25, 30, 88, 24, 16, 27, 92, 11, 27, 16, 21, 81, 0, 18, 6, 6, 43, 40, 114, 21, 15, 8, 19, 25, 45, 44, 44, 50, 26, 6, 3, 26, 24, 46, 44, 45, 49, 49, 15, 62, 51, 63, 53, 18, 55, 59, 55, 32, 198, 202, 220, 198, 220, 240, 252, 197, 214, 215, 208, 210, 156, 136, 139, 210, 205, 204, 150, 213, 219, 203, 207, 223, 219, 222, 196, 222, 209, 210, 192, 221, 239, 249, 166, 234, 225, 226, 163, 249, 237, 236, 236, 242, 168, 239, 240, 232, 246, 218, 223, 185, 202, 240, 243, 241, 225, 179, 220, 248, 244, 229, 245, 231, 147, 203, 133, 128, 157, 156, 133, 131, 133, 179, 129, 143, 131, 139, 213, 164, 158, 159, 213, 176, 144, 140, 175, 158, 147, 159, 149, 209, 181, 150, 152, 150, 191, 167, 169, 189, 161, 189, 143, 247, 158, 130, 135, 158, 146, 168, 171, 169, 169, 135, 139, 186, 191, 179, 185, 130, 145, 178, 188, 178, 163, 187, 181, 161, 69, 89, 116, 104, 105, 112, 127, 78, 67, 79, 69, 126, 101, 70, 72, 70, 79, 87, 89, 77, 81, 77, 18, 88, 74, 86, 115, 11, 106, 118, 115, 106, 94, 100, 103, 101, 125, 83, 60, 82, 81, 102, 116, 117, 111, 105, 99, 118, 70, 79, 89, 85, 82, 70, 67, 51, 74, 94, 92, 80, 120, 118, 120, 108, 30, 2, 11, 26, 33, 1, 93, 67, 82, 54, 52, 39, 75, 95, 32, 4, 14, 26, 53, 22, 16, 11, 20, 48, 29, 29, 4, 25, 41, 57, 1, 24, 40, 46, 58, 29, 33, 32, 32, 25, 45, 44, 44, 30, 8, 38, 41, 32, 25, 52, 45, 55, 42, 110, 24, 60, 38, 50, 127, 28, 57, 57, 32, 61, 133, 230, 199, 199, 218, 199, 243, 227, 215, 206, 194, 196, 212, 243, 203, 202, 214, 148, 236, 214, 209, 211, 227, 243, 211, 222, 213 };
            for (int i = 0; i < EncodedBytes.Length; i++)
            {
                // Each byte is XORed with its own index and with 170. For example, the byte at
                // index 5 is XORed with 5 and with 170. Applying the same operation twice restores
                // the input, and the offsets above refer to the decoded bytes.
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170);
            }
        }
    }
}
