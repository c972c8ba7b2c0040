/*
 * Supplies the fixed strings used by App, Command and UsageCounter from one byte table. The static
 * constructor transforms the table in place once, before any getter can run. Each getter then
 * converts its own fixed slice from UTF-8 and caches the result in its slot of DecodedStrings. The
 * 32 slices sit back to back from offset 0 to 505, the table's full length, so changing one
 * string's byte length means shifting every later offset.
 */
using System;
using System.Text;

namespace Resources
{
    [System.Runtime.InteropServices.StructLayout(
        System.Runtime.InteropServices.LayoutKind.Auto,
        CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class StringResources
    {
        /// <summary>
        /// Holds the stored bytes for all 32 strings, 505 in total. Only after the static
        /// constructor has run does the array hold the UTF-8 text the getters slice, so these bytes
        /// cannot be edited as plain text.
        /// </summary>
        internal static global::System.Byte[] EncryptedBytes = new global::System.Byte[]
        {
            0xE9, 0x91, 0xF4, 0xE8, 0xE9, 0xF0, 0xF8, 0xC2, 0xCD, 0xCF, 0xD3, 0xFD, 0x96, 0xF8, 0xF7, 0xC0,
            0xCE, 0xCF, 0xD1, 0xD7, 0xD9, 0xCC, 0xE0, 0xF0, 0xF3, 0xFA, 0xFE, 0x9F, 0xEE, 0xFA, 0xF8, 0xE6,
            0xEF, 0xFF, 0xFC, 0xE0, 0xE0, 0xE8, 0xFF, 0xC8, 0xF0, 0xF1, 0xEF, 0xF3, 0xC3, 0xF5, 0xF6, 0xEA,
            0xE8, 0xBB, 0xEA, 0xFC, 0xFF, 0xFB, 0xF5, 0xF3, 0xF5, 0xB3, 0xC8, 0xDC, 0xDA, 0xAD, 0xB4, 0xC1,
            0x8B, 0x89, 0xB7, 0xA7, 0x8F, 0x82, 0x89, 0xB9, 0x87, 0x8E, 0x90, 0xBE, 0xD7, 0xDF, 0xA5, 0xA2,
            0xA5, 0xAD, 0x91, 0x9D, 0x9B, 0x90, 0xA3, 0xB0, 0x93, 0x9D, 0x85, 0x90, 0x9A, 0xA1, 0x9D, 0x91,
            0xAF, 0xA4, 0xC2, 0x84, 0xAF, 0xA1, 0xB9, 0xAC, 0xAE, 0x82, 0x87, 0x9E, 0x90, 0xAE, 0xA0, 0xA0,
            0xB5, 0x84, 0x95, 0xB8, 0xB0, 0xAA, 0xBD, 0xB1, 0xFC, 0x90, 0xBF, 0xBC, 0xBB, 0xB6, 0xBA, 0xB1,
            0x65, 0x5B, 0x4D, 0x47, 0x0E, 0x56, 0x43, 0x58, 0x56, 0x56, 0x42, 0x44, 0x06, 0x57, 0x48, 0x44,
            0x43, 0x57, 0x51, 0x4A, 0x4A, 0x1F, 0x4B, 0x54, 0x46, 0x5B, 0x10, 0x50, 0x58, 0x17, 0x5D, 0x5B,
            0x2A, 0x6F, 0x6D, 0x79, 0x7A, 0x67, 0x2C, 0x7B, 0x6B, 0x67, 0x65, 0x6E, 0x26, 0x6A, 0x65, 0x6B,
            0x6F, 0x7A, 0x74, 0x7A, 0x24, 0x43, 0x5D, 0x5A, 0x4D, 0x47, 0x7F, 0x7E, 0x7A, 0x64, 0x48, 0x54,
            0x2D, 0x34, 0x2A, 0x1C, 0x1A, 0x1B, 0x03, 0x03, 0x34, 0x0A, 0x04, 0x04, 0x09, 0x2A, 0x05, 0x0B,
            0x0F, 0x1A, 0x14, 0x26, 0x2E, 0x17, 0x08, 0x09, 0x02, 0x00, 0x4A, 0x5E, 0x59, 0x00, 0x03, 0x02,
            0x64, 0x27, 0x2D, 0x3D, 0x3D, 0x2D, 0x25, 0x20, 0x36, 0x2C, 0x27, 0x24, 0x32, 0x2F, 0x21, 0x37,
            0x74, 0x38, 0x37, 0x34, 0x71, 0x2B, 0x33, 0x32, 0x3E, 0x20, 0x7E, 0x39, 0x22, 0x3A, 0x38, 0x14,
            0xED, 0x8B, 0xFC, 0xC6, 0xC1, 0xC3, 0xDF, 0x8D, 0xEE, 0xCA, 0xC2, 0xD3, 0xC7, 0xD5, 0xDD, 0x85,
            0xD7, 0xD2, 0xCB, 0xCA, 0xD7, 0xD1, 0xDB, 0xED, 0xD3, 0xDD, 0xD5, 0xDD, 0x85, 0xF6, 0xD0, 0xD1,
            0xA7, 0xC2, 0xE6, 0xFA, 0xD8, 0xE6, 0xE8, 0xE8, 0xED, 0xA3, 0xCD, 0xE0, 0xE8, 0xF2, 0xE5, 0xE9,
            0xF2, 0xEF, 0xEC, 0xE9, 0xED, 0xA5, 0xB3, 0xB2, 0xE5, 0xE4, 0xE7, 0xBF, 0xEF, 0xF8, 0xE1, 0xE1,
            0x9F, 0x89, 0x8D, 0xC7, 0x8D, 0x80, 0x81, 0xC2, 0x92, 0x8F, 0x81, 0x98, 0x8A, 0x8E, 0x97, 0x91,
            0xC5, 0x97, 0x91, 0x8A, 0x8A, 0xC2, 0xAC, 0xB1, 0x82, 0x82, 0x98, 0xA8, 0x83, 0xB1, 0xC0, 0xB6,
            0x86, 0x94, 0xA5, 0xA4, 0xA1, 0x88, 0xFF, 0x9F, 0x8C, 0x8C, 0xA8, 0xA2, 0xB5, 0xBE, 0x87, 0xF5,
            0x9F, 0x9C, 0xB7, 0x81, 0xE7, 0xAA, 0xB4, 0xB0, 0x91, 0xE9, 0x8C, 0x90, 0x91, 0x88, 0x80, 0xBA,
            0x45, 0x47, 0x5B, 0x75, 0x1E, 0x70, 0x7F, 0x48, 0x56, 0x57, 0x49, 0x4F, 0x41, 0x54, 0x78, 0x71,
            0x7B, 0x77, 0x74, 0x60, 0x61, 0x11, 0x64, 0x70, 0x7E, 0x72, 0x5E, 0x50, 0x5A, 0x4E, 0x40, 0x5C,
            0x69, 0x78, 0x47, 0x67, 0x3F, 0x21, 0x3C, 0x58, 0x56, 0x45, 0x2D, 0x39, 0x42, 0x66, 0x70, 0x64,
            0x57, 0x74, 0x76, 0x6D, 0x76, 0x52, 0x73, 0x73, 0x66, 0x7B, 0x4F, 0x5F, 0x63, 0x7A, 0x76, 0x70,
            0x18, 0x3F, 0x07, 0x06, 0x02, 0x3B, 0x03, 0x02, 0x0E, 0x3C, 0x2E, 0x00, 0x0B, 0x02, 0x27, 0x0A,
            0x0F, 0x15, 0x0C, 0x48, 0x3A, 0x1E, 0x08, 0x1C, 0x5D, 0x3E, 0x1F, 0x1F, 0x02, 0x1F, 0x5B, 0x38,
            0x25, 0x25, 0x3C, 0x21, 0x11, 0x01, 0x39, 0x20, 0x20, 0x26, 0x32, 0x15, 0x29, 0x28, 0x28, 0x6A,
            0x0E, 0x34, 0x37, 0x35, 0x01, 0x11, 0x3D, 0x30, 0x37
        };

        /// <summary>
        /// One cache slot per getter, indexed 0 to 31 in getter order. A null slot means that
        /// string has not been read yet.
        /// </summary>
        internal static string[] DecodedStrings = new string[32];

        /// <summary>
        /// Converts length bytes starting at offset into a string and stores it in slot index.
        /// Offset and length count bytes, not characters, so a character that needs several UTF-8
        /// bytes occupies several positions. A slice that cuts such a character yields a
        /// replacement character.
        /// </summary>
        private static string DecodeString(int index, int offset, int length)
        {
            global::System.String result = Encoding.UTF8.GetString(EncryptedBytes, offset, length);
            DecodedStrings[index] = result;
            return result;
        }

        /// <summary>
        /// The first call fills slot 0 from bytes 0–30; later calls return the cached string.
        /// App.GetSetting and the UsageCounter constructor both load the XML file at this path.
        /// </summary>
        public static string GetConfigPath()
        {
            global::System.String result = DecodedStrings[0];
            if (result == null)
                result = DecodeString(0, 0, 31);
            return result;
        }

        /// <summary>
        /// Slot 1, bytes 31–38: the root element that GetSetting and UsageCounter index into before
        /// reading a setting by name.
        /// </summary>
        public static string GetRootNodeName()
        {
            global::System.String result = DecodedStrings[1];
            if (result == null)
                result = DecodeString(1, 31, 8);
            return result;
        }

        /// <summary>
        /// Slot 2, bytes 39–43: the title of the dialog GetSetting shows on failure.
        /// </summary>
        public static string GetErrorTitle()
        {
            global::System.String result = DecodedStrings[2];
            if (result == null)
                result = DecodeString(2, 39, 5);
            return result;
        }

        /// <summary>
        /// Slot 3, bytes 44–62. GetSetting places it directly in front of the exception message,
        /// with nothing added between them.
        /// </summary>
        public static string GetErrorPrefix()
        {
            global::System.String result = DecodedStrings[3];
            if (result == null)
                result = DecodeString(3, 44, 19);
            return result;
        }

        /// <summary>
        /// Slot 4, bytes 63–70: the settings key whose value App uses as the id of the target tab.
        /// </summary>
        public static string GetTabNameKey()
        {
            global::System.String result = DecodedStrings[4];
            if (result == null)
                result = DecodeString(4, 63, 8);
            return result;
        }

        /// <summary>
        /// Slot 5, bytes 71–77. App copies it into its panelName field, the AutomationName of the
        /// panel to empty.
        /// </summary>
        public static string GetDefaultPanelName()
        {
            global::System.String result = DecodedStrings[5];
            if (result == null)
                result = DecodeString(5, 71, 7);
            return result;
        }

        /// <summary>
        /// Slot 6, bytes 78–92. The getters from here through GetLibraryMissing follow the same
        /// pattern over bytes 78–278.
        /// </summary>
        public static string GetButtonName()
        {
            global::System.String result = DecodedStrings[6];
            if (result == null)
                result = DecodeString(6, 78, 15);
            return result;
        }

        public static string GetButtonText()
        {
            global::System.String result = DecodedStrings[7];
            if (result == null)
                result = DecodeString(7, 93, 12);
            return result;
        }

        public static string GetButtonClassName()
        {
            global::System.String result = DecodedStrings[8];
            if (result == null)
                result = DecodeString(8, 105, 23);
            return result;
        }

        /// <summary>
        /// Slot 9 is the second-longest slice at 51 bytes, 128–178.
        /// </summary>
        public static string GetButtonToolTip()
        {
            global::System.String result = DecodedStrings[9];
            if (result == null)
                result = DecodeString(9, 128, 51);
            return result;
        }

        public static string GetButtonImage()
        {
            global::System.String result = DecodedStrings[10];
            if (result == null)
                result = DecodeString(10, 179, 34);
            return result;
        }

        /// <summary>
        /// Slot 11, bytes 213–254.
        /// </summary>
        public static string GetHelpUrl()
        {
            global::System.String result = DecodedStrings[11];
            if (result == null)
                result = DecodeString(11, 213, 42);
            return result;
        }

        public static string GetLibraryMissing()
        {
            global::System.String result = DecodedStrings[12];
            if (result == null)
                result = DecodeString(12, 255, 24);
            return result;
        }

        /// <summary>
        /// Slot 13, bytes 279–284: the settings key App reads for the name of the panel that
        /// receives the items.
        /// </summary>
        public static string GetTargetPanelKey()
        {
            global::System.String result = DecodedStrings[13];
            if (result == null)
                result = DecodeString(13, 279, 6);
            return result;
        }

        /// <summary>
        /// Slot 14, bytes 285–291. It is compared case-insensitively with RibbonTab.Id to find the
        /// tab holding the panel to empty.
        /// </summary>
        public static string GetSourceTabId()
        {
            global::System.String result = DecodedStrings[14];
            if (result == null)
                result = DecodeString(14, 285, 7);
            return result;
        }

        /// <summary>
        /// Slot 15, bytes 292–303. Command passes it to UsageCounter as the tool name that is
        /// stored and matched in the tally file.
        /// </summary>
        public static string GetProductName()
        {
            global::System.String result = DecodedStrings[15];
            if (result == null)
                result = DecodeString(15, 292, 12);
            return result;
        }

        /// <summary>
        /// Slot 16 is the longest slice at 72 bytes, 304–375. Command hands it to the shell as the
        /// file name to open.
        /// </summary>
        public static string GetManualPath()
        {
            global::System.String result = DecodedStrings[16];
            if (result == null)
                result = DecodeString(16, 304, 72);
            return result;
        }

        /// <summary>
        /// Slot 17, bytes 376–404. UsageCounter places the Revit username between this string and
        /// GetTallyPathSuffix to build the per-user tally file path.
        /// </summary>
        public static string GetTallyPathPrefix()
        {
            global::System.String result = DecodedStrings[17];
            if (result == null)
                result = DecodeString(17, 376, 29);
            return result;
        }

        /// <summary>
        /// Slot 18, bytes 405–408, appended after the username in the tally file path.
        /// </summary>
        public static string GetTallyPathSuffix()
        {
            global::System.String result = DecodedStrings[18];
            if (result == null)
                result = DecodeString(18, 405, 4);
            return result;
        }

        /// <summary>
        /// Slot 19, bytes 409–417: the settings node whose text switches counting on.
        /// </summary>
        public static string GetAnalyticsKey()
        {
            global::System.String result = DecodedStrings[19];
            if (result == null)
                result = DecodeString(19, 409, 9);
            return result;
        }

        /// <summary>
        /// Slot 20, bytes 418–419. Counting happens only when the switch node's text equals this
        /// string exactly.
        /// </summary>
        public static string GetAnalyticsOn()
        {
            global::System.String result = DecodedStrings[20];
            if (result == null)
                result = DecodeString(20, 418, 2);
            return result;
        }

        /// <summary>
        /// Slot 21, bytes 420–422: the version argument for the tally file's XML declaration.
        /// </summary>
        public static string GetXmlVersion()
        {
            global::System.String result = DecodedStrings[21];
            if (result == null)
                result = DecodeString(21, 420, 3);
            return result;
        }

        /// <summary>
        /// Slot 22, bytes 423–427: the encoding argument for the same declaration.
        /// </summary>
        public static string GetXmlEncoding()
        {
            global::System.String result = DecodedStrings[22];
            if (result == null)
                result = DecodeString(22, 423, 5);
            return result;
        }

        /// <summary>
        /// Slot 23, bytes 428–431: the tally file's root element name. UsageCounter also uses it as
        /// an XPath from the document to select that root.
        /// </summary>
        public static string GetRootElementName()
        {
            global::System.String result = DecodedStrings[23];
            if (result == null)
                result = DecodeString(23, 428, 4);
            return result;
        }

        /// <summary>
        /// Slot 24, bytes 432–436: the element holding one month's record.
        /// </summary>
        public static string GetRecordElementName()
        {
            global::System.String result = DecodedStrings[24];
            if (result == null)
                result = DecodeString(24, 432, 5);
            return result;
        }

        /// <summary>
        /// Slot 25, bytes 437–448: the record's child that holds the month index as text.
        /// </summary>
        public static string GetMonthNumberElementName()
        {
            global::System.String result = DecodedStrings[25];
            if (result == null)
                result = DecodeString(25, 437, 12);
            return result;
        }

        /// <summary>
        /// Slot 26, bytes 449–452: the element pairing a tool name with its count.
        /// </summary>
        public static string GetToolElementName()
        {
            global::System.String result = DecodedStrings[26];
            if (result == null)
                result = DecodeString(26, 449, 4);
            return result;
        }

        /// <summary>
        /// Slot 27, bytes 453–461: the tool's name element.
        /// </summary>
        public static string GetNameElementName()
        {
            global::System.String result = DecodedStrings[27];
            if (result == null)
                result = DecodeString(27, 453, 9);
            return result;
        }

        /// <summary>
        /// Slot 28, bytes 462–466: the count element, also used as a relative XPath from a tool
        /// element.
        /// </summary>
        public static string GetCountElementName()
        {
            global::System.String result = DecodedStrings[28];
            if (result == null)
                result = DecodeString(28, 462, 5);
            return result;
        }

        /// <summary>
        /// Slot 29, a single byte at 467: the count text written when a tool is first recorded for
        /// a month. UsageCounter later parses it with Int32.Parse and adds one.
        /// </summary>
        public static string GetInitialCountText()
        {
            global::System.String result = DecodedStrings[29];
            if (result == null)
                result = DecodeString(29, 467, 1);
            return result;
        }

        /// <summary>
        /// Slot 30, bytes 468–490: the XPath whose matches UsageCounter compares with the month
        /// index and whose parents it treats as month records.
        /// </summary>
        public static string GetRecordXPath()
        {
            global::System.String result = DecodedStrings[30];
            if (result == null)
                result = DecodeString(30, 468, 23);
            return result;
        }

        /// <summary>
        /// Slot 31 is the last slice, bytes 491–504, ending exactly at the end of the table.
        /// UsageCounter selects it relative to a month record to reach the tool names.
        /// </summary>
        public static string GetNameXPath()
        {
            global::System.String result = DecodedStrings[31];
            if (result == null)
                result = DecodeString(31, 491, 14);
            return result;
        }

        /// <summary>
        /// Runs once, after the array initializer and before the first access to any static member,
        /// and turns each byte into byte ^ index ^ 0xAA. The cast keeps only the low 8 bits of the
        /// int index, so index 300 contributes 300 mod 256 = 44 (0x2C). As a worked case, a byte
        /// 0x10 at index 3 becomes 0x10 ^ 0x03 ^ 0xAA = 0xB9. Applying the step twice restores the
        /// input, so it must run exactly once for the getters to read text.
        /// </summary>
        static StringResources()
        {
            for (global::System.Int32 index = 0; index < EncryptedBytes.Length; index++)
            {
                EncryptedBytes[index] = (global::System.Byte)(EncryptedBytes[index] ^ index ^ 0xAA);
            }
        }
    }
}
