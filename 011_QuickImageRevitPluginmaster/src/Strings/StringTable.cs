/*
 * Supplies the add-in's fixed texts from one byte array: file paths, XML element names and XPath
 * expressions, dialog texts and setting keys. The static constructor transforms the array in place
 * once, XORing each byte with its own index and 0xAA. Each accessor returns its cached string, or
 * on first use has Decode turn a fixed UTF-8 slice into a string and store it in DecodedCache. An
 * accessor's cache index, offset and byte count are hard-coded together, so slices and slots must
 * stay in step when entries are added or changed.
 */
using System.Text;

namespace Strings
{
    internal class StringTable
    {
        /// <summary>
        /// Offsets in every accessor index into this array once the static constructor has
        /// transformed it.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// A null slot means not yet decoded. The ?? in each accessor relies on this to call Decode
        /// only once per slot.
        /// </summary>
        internal static string[] DecodedCache;

        /// <summary>
        /// count is a number of bytes, not characters, so a slice holding multi-byte UTF-8
        /// characters yields a shorter string. The result is stored at index before it is returned,
        /// so later calls skip decoding.
        /// </summary>
        private static string Decode(int index, int offset, int count)
        {
            string text = Encoding.UTF8.GetString(EncodedBytes, offset, count);
            DecodedCache[index] = text;
            return text;
        }

        public static string ConfigFilePath()
        {
            // Slice 0 starts at offset 0 and is 31 bytes long. Each later accessor starts where
            // the previous one ended, e.g. RootElementName at 0 + 31 = 31 and ErrorTitle at 31 + 8
            // = 39, so changing one count shifts every later offset. App.ReadConfig and
            // UsageLogger both load this path.
            return DecodedCache[0] ?? Decode(0, 0, 31);
        }

        public static string RootElementName()
        {
            // The root element name used by App.ReadConfig, by Quickimage's settings read and by
            // UsageLogger's config read.
            return DecodedCache[1] ?? Decode(1, 31, 8);
        }

        public static string ErrorTitle()
        {
            return DecodedCache[2] ?? Decode(2, 39, 5);
        }

        public static string ReadErrorPrefix()
        {
            return DecodedCache[3] ?? Decode(3, 44, 19);
        }

        public static string TargetTabSettingKey()
        {
            // Key that App passes to ReadConfig for the receiving tab. PanelNameSettingKey at
            // index 13 supplies the receiving panel's name.
            return DecodedCache[4] ?? Decode(4, 63, 8);
        }

        public static string DefaultPanelName()
        {
            // Initial value of App.PanelName, the automation name MovePanel looks for in the
            // source tab.
            return DecodedCache[5] ?? Decode(5, 71, 7);
        }

        public static string ButtonName()
        {
            return DecodedCache[6] ?? Decode(6, 78, 14);
        }

        public static string ButtonText()
        {
            return DecodedCache[7] ?? Decode(7, 92, 11);
        }

        public static string ButtonClassName()
        {
            return DecodedCache[8] ?? Decode(8, 103, 22);
        }

        public static string ButtonToolTip()
        {
            return DecodedCache[9] ?? Decode(9, 125, 46);
        }

        public static string ButtonImage()
        {
            return DecodedCache[10] ?? Decode(10, 171, 33);
        }

        public static string HelpUrl()
        {
            return DecodedCache[11] ?? Decode(11, 204, 42);
        }

        public static string LibraryMissing()
        {
            return DecodedCache[12] ?? Decode(12, 246, 24);
        }

        public static string PanelNameSettingKey()
        {
            return DecodedCache[13] ?? Decode(13, 270, 6);
        }

        public static string SourceTabId()
        {
            // Id of the tab where MovePanel searches for the panel to move, compared ignoring
            // case.
            return DecodedCache[14] ?? Decode(14, 276, 7);
        }

        public static string ProductName()
        {
            // Tool name that Execute passes to UsageLogger. The tally stores it and matches it
            // within each month.
            return DecodedCache[15] ?? Decode(15, 283, 11);
        }

        public static string ImageFileExtension()
        {
            // Used both for the random temp file name and for the extension applied to
            // Quickimage's export path before the file is opened.
            return DecodedCache[16] ?? Decode(16, 294, 3);
        }

        public static string ExportViewName()
        {
            return DecodedCache[17] ?? Decode(17, 297, 3);
        }

        public static string ImageFileSearchPattern()
        {
            return DecodedCache[18] ?? Decode(18, 300, 3);
        }

        public static string TransactionName()
        {
            // Name of the transaction that Quickimage rolls back after exporting.
            return DecodedCache[19] ?? Decode(19, 303, 12);
        }

        public static string TimestampDateSeparator()
        {
            // Indices 20 to 25 are short slices used in Quickimage's timestamp cleanup. Index 25
            // has a count of zero, so index 26 begins at the same offset, 324.
            return DecodedCache[20] ?? Decode(20, 315, 1);
        }

        public static string TimestampReplacement()
        {
            return DecodedCache[21] ?? Decode(21, 316, 1);
        }

        public static string TimestampSpace()
        {
            return DecodedCache[22] ?? Decode(22, 317, 1);
        }

        public static string TimestampTimeSeparator()
        {
            return DecodedCache[23] ?? Decode(23, 318, 1);
        }

        public static string TimestampLocalKind()
        {
            return DecodedCache[24] ?? Decode(24, 319, 5);
        }

        public static string TimestampEmpty()
        {
            return DecodedCache[25] ?? Decode(25, 324, 0);
        }

        public static string SettingsFilePath()
        {
            // Settings file that Quickimage loads for the output folder. It is a separate slice
            // from ConfigFilePath.
            return DecodedCache[26] ?? Decode(26, 324, 38);
        }

        public static string FolderSettingKey()
        {
            return DecodedCache[27] ?? Decode(27, 362, 8);
        }

        public static string DesktopKeyword()
        {
            // Compared with the lower-cased folder setting in Quickimage.
            return DecodedCache[28] ?? Decode(28, 370, 7);
        }

        public static string FileNotFoundMessagePrefix()
        {
            return DecodedCache[29] ?? Decode(29, 377, 40);
        }

        public static string ExceptionMessagePrefix()
        {
            return DecodedCache[30] ?? Decode(30, 417, 19);
        }

        public static string UsageLogPathPrefix()
        {
            // UsageLogPathPrefix and UsageLogPathSuffix wrap the Revit user name to form the tally
            // file path.
            return DecodedCache[31] ?? Decode(31, 436, 29);
        }

        public static string UsageLogPathSuffix()
        {
            return DecodedCache[32] ?? Decode(32, 465, 4);
        }

        public static string UsageEnabledSettingKey()
        {
            return DecodedCache[33] ?? Decode(33, 469, 9);
        }

        public static string UsageEnabledValue()
        {
            // The exact text, compared case-sensitively, that the config's usage setting must
            // equal for UsageLogger to record anything.
            return DecodedCache[34] ?? Decode(34, 478, 2);
        }

        public static string XmlVersion()
        {
            // XmlVersion and XmlEncoding feed the declaration written when a new tally file is
            // created.
            return DecodedCache[35] ?? Decode(35, 480, 3);
        }

        public static string XmlEncoding()
        {
            return DecodedCache[36] ?? Decode(36, 483, 5);
        }

        public static string UsageRootElement()
        {
            // Indices 37 to 42 name the tally's elements. The root holds months; a month holds a
            // month number and tools; a tool holds a tool name and a count.
            return DecodedCache[37] ?? Decode(37, 488, 4);
        }

        public static string UsageMonthElement()
        {
            return DecodedCache[38] ?? Decode(38, 492, 5);
        }

        public static string UsageMonthNumberElement()
        {
            return DecodedCache[39] ?? Decode(39, 497, 12);
        }

        public static string UsageToolElement()
        {
            return DecodedCache[40] ?? Decode(40, 509, 4);
        }

        public static string UsageToolNameElement()
        {
            return DecodedCache[41] ?? Decode(41, 513, 9);
        }

        public static string UsageCountElement()
        {
            return DecodedCache[42] ?? Decode(42, 522, 5);
        }

        public static string UsageInitialValue()
        {
            // Count written for a tool's first use in a month. UsageLogger later parses counts
            // with int.Parse, so this must be an integer string.
            return DecodedCache[43] ?? Decode(43, 527, 1);
        }

        public static string UsageMonthNumberXPath()
        {
            // Selects month-number elements across the whole tally. UsageToolNameXPath is instead
            // evaluated relative to one month element to reach that month's tool names.
            return DecodedCache[44] ?? Decode(44, 528, 23);
        }

        public static string UsageToolNameXPath()
        {
            return DecodedCache[45] ?? Decode(45, 551, 14);
        }

        /// <summary>
        /// Runs once, before the first use of any static member. It allocates 46 cache slots, one
        /// for each accessor index from 0 to 45, and transforms EncodedBytes in place. The XOR is
        /// its own inverse, so running it a second time would restore the original bytes.
        /// </summary>
        static StringTable()
        {
            DecodedCache = new string[46];
            EncodedBytes = new byte[] { 233, 145, 244, 232, 233, 240, 248, 194, 205, 207, 211, 253, 150, 248, 247, 192, 206, 207, 209, 215, 217, 204, 224, 240, 243, 250, 254, 159, 238, 250, 248, 230, 239, 255, 252, 224, 224, 232, 255, 200, 240, 241, 239, 243, 195, 245, 246, 234, 232, 187, 234, 252, 255, 251, 245, 243, 245, 179, 200, 220, 218, 173, 180, 193, 139, 137, 183, 167, 143, 130, 137, 185, 135, 142, 144, 190, 215, 209, 165, 162, 165, 170, 141, 144, 157, 148, 163, 180, 159, 146, 151, 148, 167, 130, 157, 150, 161, 193, 129, 164, 175, 168, 169, 140, 133, 156, 145, 180, 175, 164, 175, 154, 147, 182, 185, 190, 187, 241, 159, 178, 191, 190, 177, 191, 178, 132, 181, 163, 79, 11, 75, 92, 92, 93, 73, 67, 86, 3, 86, 72, 67, 80, 4, 81, 85, 27, 89, 25, 110, 113, 123, 29, 84, 90, 92, 84, 22, 88, 90, 21, 126, 99, 109, 41, 106, 106, 127, 102, 118, 108, 112, 98, 60, 91, 69, 66, 69, 79, 119, 118, 114, 108, 64, 92, 85, 76, 82, 100, 98, 99, 123, 123, 59, 30, 1, 10, 5, 38, 1, 12, 5, 6, 63, 49, 14, 19, 16, 21, 9, 65, 87, 86, 9, 8, 11, 83, 30, 22, 4, 2, 20, 30, 25, 1, 37, 44, 45, 61, 38, 42, 62, 99, 33, 44, 45, 110, 50, 40, 43, 41, 41, 117, 48, 45, 51, 51, 29, 26, 114, 7, 63, 62, 58, 36, 116, 25, 195, 201, 218, 200, 220, 214, 140, 192, 203, 208, 211, 200, 200, 192, 244, 196, 212, 222, 212, 136, 255, 219, 216, 144, 251, 221, 195, 224, 195, 222, 215, 222, 170, 194, 229, 232, 233, 234, 252, 227, 229, 247, 237, 241, 172, 169, 174, 192, 226, 235, 247, 235, 234, 191, 213, 240, 243, 244, 245, 190, 187, 183, 174, 217, 133, 136, 137, 133, 173, 213, 176, 172, 165, 188, 180, 142, 137, 139, 151, 185, 202, 164, 171, 156, 138, 139, 149, 147, 149, 128, 172, 160, 163, 190, 183, 190, 149, 130, 133, 136, 137, 138, 226, 149, 143, 143, 140, 174, 165, 166, 176, 172, 181, 181, 188, 188, 173, 180, 168, 178, 162, 154, 189, 176, 177, 178, 244, 166, 75, 93, 77, 9, 66, 64, 79, 76, 86, 74, 79, 79, 6, 73, 75, 81, 26, 93, 87, 76, 80, 91, 29, 55, 56, 119, 85, 69, 87, 94, 88, 70, 48, 74, 102, 41, 107, 125, 126, 98, 112, 35, 111, 98, 101, 114, 118, 119, 127, 127, 34, 57, 93, 37, 64, 92, 85, 76, 68, 126, 121, 123, 103, 73, 90, 52, 59, 12, 26, 27, 5, 3, 5, 16, 60, 53, 39, 43, 40, 60, 37, 85, 32, 52, 50, 62, 18, 28, 30, 10, 4, 24, 21, 4, 59, 27, 123, 101, 120, 28, 26, 9, 97, 117, 6, 34, 52, 32, 11, 40, 42, 49, 50, 22, 55, 55, 42, 55, 3, 19, 39, 62, 50, 52, 36, 3, 59, 58, 198, 255, 199, 198, 194, 240, 226, 204, 207, 198, 227, 206, 211, 201, 208, 148, 254, 218, 204, 216, 145, 242, 211, 211, 198, 219, 159, 252, 217, 217, 192, 221, 213, 197, 253, 228, 236, 234, 254, 217, 237, 236, 236, 174, 210, 232, 235, 233, 197, 213, 249, 244, 251 };
            for (int i = 0; i < EncodedBytes.Length; i++)
            {
                // Both the position i and 0xAA are mixed in, so one stored value gives different
                // results at different positions. The byte cast keeps only the low 8 bits, so
                // positions 256 apart use the same index mask.
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 0xAA);
            }
        }
    }
}
