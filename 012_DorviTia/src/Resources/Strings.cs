/*
 * Supplies the fixed texts the add-in uses, such as the settings path, XML element and XPath
 * names, dialog messages and prompts, from one byte table. The static constructor transforms the
 * whole table in place once, before any getter can run. Each getter then decodes its own slice as
 * UTF-8 on first use and keeps the text in StringCache, so later calls return the cached string.
 */
using System;
using System.Runtime.InteropServices;

namespace Resources
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class Strings
    {
        /// <summary>
        /// Slices lie end to end, each offset being the previous offset plus its count. The
        /// settings path takes 31 bytes from 0, so the root element name starts at 31 and the
        /// dialog title at 39. The bytes give readable text only after the static constructor has
        /// run.
        /// </summary>
        internal static byte[] EncodedBytes = new byte[] { 233, 145, 244, 232, 233, 240, 248, 194, 205, 207, 211, 253, 150, 248, 247, 192, 206, 207, 209, 215, 217, 204, 224, 240, 243, 250, 254, 159, 238, 250, 248, 230, 239, 255, 252, 224, 224, 232, 255, 200, 240, 241, 239, 243, 195, 245, 246, 234, 232, 187, 234, 252, 255, 251, 245, 243, 245, 179, 200, 220, 218, 173, 180, 193, 139, 137, 183, 167, 143, 130, 137, 185, 135, 142, 144, 190, 212, 212, 165, 162, 165, 169, 157, 151, 139, 146, 158, 152, 128, 161, 149, 159, 131, 154, 150, 144, 184, 193, 158, 160, 171, 184, 188, 162, 176, 183, 179, 128, 129, 152, 150, 160, 180, 174, 181, 187, 187, 173, 242, 158, 189, 190, 189, 176, 184, 179, 134, 176, 68, 94, 69, 75, 75, 93, 95, 13, 84, 74, 69, 86, 86, 72, 86, 81, 73, 88, 2, 101, 127, 120, 99, 105, 93, 92, 92, 66, 106, 118, 115, 106, 72, 126, 124, 125, 97, 97, 94, 104, 108, 118, 109, 99, 99, 117, 82, 108, 127, 108, 104, 118, 108, 107, 111, 66, 66, 123, 100, 101, 102, 100, 46, 58, 69, 28, 31, 30, 64, 3, 9, 25, 17, 1, 9, 12, 18, 8, 3, 0, 14, 19, 29, 11, 80, 28, 19, 16, 93, 7, 31, 30, 26, 4, 90, 29, 62, 38, 36, 8, 9, 111, 24, 34, 45, 47, 51, 97, 10, 46, 38, 55, 59, 41, 33, 121, 51, 54, 47, 46, 59, 61, 55, 1, 55, 57, 49, 57, 152, 234, 204, 205, 131, 230, 194, 222, 155, 146, 144, 243, 195, 201, 209, 200, 216, 222, 202, 153, 232, 214, 217, 202, 194, 220, 194, 197, 197, 227, 220, 208, 170, 234, 235, 253, 231, 249, 233, 173, 244, 234, 229, 246, 166, 234, 241, 246, 238, 187, 250, 252, 190, 254, 188, 206, 250, 246, 245, 229, 184, 210, 250, 225, 143, 153, 200, 154, 154, 142, 158, 153, 139, 141, 135, 193, 130, 130, 144, 132, 147, 151, 216, 151, 139, 146, 158, 152, 128, 201, 250, 217, 189, 146, 145, 133, 234, 184, 173, 165, 171, 172, 184, 164, 172, 164, 224, 183, 175, 162, 179, 181, 181, 169, 172, 170, 254, 170, 178, 180, 166, 243, 182, 184, 184, 190, 167, 189, 79, 79, 8, 91, 75, 65, 89, 64, 64, 70, 82, 72, 72, 64, 4, 68, 84, 95, 24, 77, 86, 90, 82, 29, 90, 90, 68, 17, 17, 114, 71, 86, 45, 34, 90, 108, 96, 122, 97, 111, 103, 113, 32, 69, 99, 115, 101, 108, 118, 59, 86, 108, 115, 125, 121, 111, 97, 34, 89, 127, 96, 118, 120, 124, 14, 75, 33, 7, 30, 26, 24, 62, 7, 15, 5, 2, 18, 71, 5, 69, 12, 18, 29, 14, 14, 16, 14, 9, 82, 7, 31, 81, 4, 18, 26, 0, 39, 41, 45, 59, 13, 117, 16, 12, 5, 28, 20, 46, 41, 43, 55, 25, 106, 4, 11, 60, 42, 43, 53, 51, 53, 32, 12, 5, 23, 27, 24, 12, 245, 133, 240, 228, 226, 238, 194, 204, 206, 218, 212, 200, 197, 212, 235, 203, 139, 149, 136, 236, 234, 249, 145, 133, 246, 210, 196, 208, 251, 216, 218, 193, 226, 198, 231, 231, 250, 231, 211, 195, 247, 238, 226, 228, 244, 211, 235, 234, 246, 207, 247, 246, 242, 192, 210, 252, 255, 246, 211, 254, 227, 249, 224, 209, 139, 159, 137, 198, 163, 128, 130, 153, 138, 204, 173, 142, 136, 147, 140, 186, 180, 142, 149, 155, 155, 141, 168, 146, 157, 159, 223, 165, 153, 152, 152, 170, 132, 170, 165, 172, 138, 170, 184, 172, 171, 175, 224, 143, 179, 170, 166, 160, 168 };
        /// <summary>
        /// One slot per getter, indexed 0 to 39; a null slot means that entry has not been decoded
        /// yet.
        /// </summary>
        internal static string[] StringCache = new string[40];

        /// <summary>
        /// Reads count bytes from offset as UTF-8 and stores the text in slot index before
        /// returning it. Later calls for that slot are served from the cache.
        /// </summary>
        private static String Decode(int index, int offset, int count)
        {
            string text = System.Text.Encoding.UTF8.GetString(EncodedBytes, offset, count);
            StringCache[index] = text;
            return text;
        }

        /// <summary>
        /// The pattern every getter follows: a cached value wins, otherwise the slice is decoded
        /// and cached.
        /// </summary>
        public static string GetConfigPath() => StringCache[0] ?? Decode(0, 0, 31);

        public static string GetRootElementName() => StringCache[1] ?? Decode(1, 31, 8);

        /// <summary>
        /// Shared by ReadXML's error dialog and Command's dialogs, so they show the same title.
        /// </summary>
        public static string GetDialogTitle() => StringCache[2] ?? Decode(2, 39, 5);

        public static string GetErrorPrefix() => StringCache[3] ?? Decode(3, 44, 19);

        public static string GetTargetTabKey() => StringCache[4] ?? Decode(4, 63, 8);

        public static string GetDefaultPanelName() => StringCache[5] ?? Decode(5, 71, 7);

        public static string GetButtonName() => StringCache[6] ?? Decode(6, 78, 11);

        public static string GetButtonText() => StringCache[7] ?? Decode(7, 89, 18);

        public static string GetButtonClassName() => StringCache[8] ?? Decode(8, 107, 19);

        public static string GetButtonToolTip() => StringCache[9] ?? Decode(9, 126, 19);

        public static string GetButtonImage() => StringCache[10] ?? Decode(10, 145, 40);

        public static string GetHelpUrl() => StringCache[11] ?? Decode(11, 185, 42);

        public static string GetLibraryMissing() => StringCache[12] ?? Decode(12, 227, 24);

        public static string GetTargetPanelKey() => StringCache[13] ?? Decode(13, 251, 6);

        public static string GetSourceTabId() => StringCache[14] ?? Decode(14, 257, 7);

        public static string GetEmptyText() => StringCache[15] ?? Decode(15, 264, 0);

        public static string GetSuffixMarker() => StringCache[16] ?? Decode(16, 264, 1);

        public static string GetSuffixReplacement() => StringCache[17] ?? Decode(17, 265, 2);

        /// <summary>
        /// Used as the logged tool name and as the transaction name in Command.
        /// </summary>
        public static string GetToolName() => StringCache[18] ?? Decode(18, 267, 18);

        public static string GetWrongViewMessage() => StringCache[19] ?? Decode(19, 285, 32);

        public static string GetInputPrompt() => StringCache[20] ?? Decode(20, 317, 101);

        public static string GetInputTitle() => StringCache[21] ?? Decode(21, 418, 23);

        /// <summary>
        /// One entry serves as the default text in Command's input box and as the starting count
        /// UsageLogger writes and later parses as an integer.
        /// </summary>
        public static string GetDefaultValue() => StringCache[22] ?? Decode(22, 441, 1);

        public static string GetEmptyInputMessage() => StringCache[23] ?? Decode(23, 442, 13);

        public static string GetPickPrompt() => StringCache[24] ?? Decode(24, 455, 29);

        public static string GetLogPathPrefix() => StringCache[25] ?? Decode(25, 484, 29);

        public static string GetLogPathSuffix() => StringCache[26] ?? Decode(26, 513, 4);

        public static string GetAnalyticsKey() => StringCache[27] ?? Decode(27, 517, 9);

        public static string GetAnalyticsOn() => StringCache[28] ?? Decode(28, 526, 2);

        public static string GetXmlVersion() => StringCache[29] ?? Decode(29, 528, 3);

        public static string GetXmlEncoding() => StringCache[30] ?? Decode(30, 531, 5);

        /// <summary>
        /// Used as the root element name of a new tally file and as the XPath UsageLogger starts
        /// from.
        /// </summary>
        public static string GetRootNodeName() => StringCache[31] ?? Decode(31, 536, 4);

        public static string GetMonthElementName() => StringCache[32] ?? Decode(32, 540, 5);

        public static string GetMonthNumberElementName() => StringCache[33] ?? Decode(33, 545, 12);

        public static string GetToolElementName() => StringCache[34] ?? Decode(34, 557, 4);

        public static string GetToolNameElementName() => StringCache[35] ?? Decode(35, 561, 9);

        public static string GetCountElementName() => StringCache[36] ?? Decode(36, 570, 5);

        public static string GetMonthNumberXPath() => StringCache[37] ?? Decode(37, 575, 23);

        public static string GetToolNameXPath() => StringCache[38] ?? Decode(38, 598, 14);

        /// <summary>
        /// Name of the viewport parameter Command reads to find which viewport already holds a
        /// number.
        /// </summary>
        public static string GetNumberParameterName() => StringCache[39] ?? Decode(39, 612, 13);

        /// <summary>
        /// Runs once, after the field initializers and before the first access to any member of
        /// Strings, so EncodedBytes is transformed before Decode ever reads it.
        /// </summary>
        static Strings()
        {
            for (int i = 0; i < EncodedBytes.Length; i++)
            {
                // Each byte is XORed with the low 8 bits of its position and with 170; running the
                // same step again would restore the stored table.
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170);
            }
        }
    }
}
