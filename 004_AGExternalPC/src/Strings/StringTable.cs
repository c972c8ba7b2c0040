namespace Strings
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class StringTable
    {
        internal static byte[] EncodedBytes;
        internal static string[] CachedStrings;
        static string decrypt(int index, int offset, int length)
        {
            string decoded = System.Text.Encoding.UTF8.GetString(EncodedBytes, offset, length);
            CachedStrings[index] = decoded;
            return decoded;
        }
        public static string GetMainSettingsPath() { return CachedStrings[0] ?? decrypt(0, 0, 31); }
        public static string GetSettingsRoot() { return CachedStrings[1] ?? decrypt(1, 31, 8); }
        public static string GetErrorTitle() { return CachedStrings[2] ?? decrypt(2, 39, 5); }
        public static string GetReadErrorPrefix() { return CachedStrings[3] ?? decrypt(3, 44, 19); }
        public static string GetTabNameKey() { return CachedStrings[4] ?? decrypt(4, 63, 8); }
        public static string GetPanelName() { return CachedStrings[5] ?? decrypt(5, 71, 6); }
        public static string GetExternalPcSettingsPath() { return CachedStrings[6] ?? decrypt(6, 77, 38); }
        public static string GetButtonXPath() { return CachedStrings[7] ?? decrypt(7, 115, 24); }
        public static string GetNameElement() { return CachedStrings[8] ?? decrypt(8, 139, 4); }
        public static string GetDefaultName1() { return CachedStrings[9] ?? decrypt(9, 143, 4); }
        public static string GetDefaultName2() { return CachedStrings[10] ?? decrypt(10, 147, 4); }
        public static string GetButtonName1() { return CachedStrings[11] ?? decrypt(11, 151, 16); }
        public static string GetButtonClassName1() { return CachedStrings[12] ?? decrypt(12, 167, 27); }
        public static string GetButtonImage() { return CachedStrings[13] ?? decrypt(13, 194, 33); }
        public static string GetButtonToolTip() { return CachedStrings[14] ?? decrypt(14, 227, 50); }
        public static string GetHelpUrl() { return CachedStrings[15] ?? decrypt(15, 277, 42); }
        public static string GetButtonName2() { return CachedStrings[16] ?? decrypt(16, 319, 16); }
        public static string GetButtonClassName2() { return CachedStrings[17] ?? decrypt(17, 335, 27); }
        public static string GetSettingsButtonName() { return CachedStrings[18] ?? decrypt(18, 362, 23); }
        public static string GetSettingsButtonText() { return CachedStrings[19] ?? decrypt(19, 385, 13); }
        public static string GetSettingsButtonClassName() { return CachedStrings[20] ?? decrypt(20, 398, 34); }
        public static string GetSettingsButtonImage() { return CachedStrings[21] ?? decrypt(21, 432, 41); }
        public static string GetSettingsToolName() { return CachedStrings[22] ?? decrypt(22, 473, 20); }
        public static string GetLibraryMissing() { return CachedStrings[23] ?? decrypt(23, 493, 24); }
        public static string GetPanelKey() { return CachedStrings[24] ?? decrypt(24, 517, 6); }
        public static string GetAddInsTab() { return CachedStrings[25] ?? decrypt(25, 523, 7); }
        public static string GetToolName1() { return CachedStrings[26] ?? decrypt(26, 530, 13); }
        public static string GetEmptyText() { return CachedStrings[27] ?? decrypt(27, 543, 0); }
        public static string GetButtonsElement() { return CachedStrings[28] ?? decrypt(28, 543, 7); }
        public static string GetKeyElement() { return CachedStrings[29] ?? decrypt(29, 550, 3); }
        public static string GetOne() { return CachedStrings[30] ?? decrypt(30, 553, 1); }
        public static string GetPathElement() { return CachedStrings[31] ?? decrypt(31, 554, 4); }
        public static string GetExplorerProgram() { return CachedStrings[32] ?? decrypt(32, 558, 12); }
        public static string GetQuote() { return CachedStrings[33] ?? decrypt(33, 570, 1); }
        public static string GetToolName2() { return CachedStrings[34] ?? decrypt(34, 571, 13); }
        public static string GetKey2() { return CachedStrings[35] ?? decrypt(35, 584, 1); }
        public static string GetNamePattern() { return CachedStrings[36] ?? decrypt(36, 585, 13); }
        public static string GetInitialDirectory() { return CachedStrings[38] ?? decrypt(38, 598, 3); }
        public static string GetFileFilter() { return CachedStrings[39] ?? decrypt(39, 601, 56); }
        public static string GetTallyPathPrefix() { return CachedStrings[60] ?? decrypt(60, 657, 29); }
        public static string GetTallyPathSuffix() { return CachedStrings[61] ?? decrypt(61, 686, 4); }
        public static string GetAnalyticsKey() { return CachedStrings[62] ?? decrypt(62, 690, 9); }
        public static string GetAnalyticsOn() { return CachedStrings[63] ?? decrypt(63, 699, 2); }
        public static string GetXmlVersion() { return CachedStrings[64] ?? decrypt(64, 701, 3); }
        public static string GetXmlEncoding() { return CachedStrings[65] ?? decrypt(65, 704, 5); }
        public static string GetTallyRoot() { return CachedStrings[66] ?? decrypt(66, 709, 4); }
        public static string GetMonthElement() { return CachedStrings[67] ?? decrypt(67, 713, 5); }
        public static string GetMonthNumberElement() { return CachedStrings[68] ?? decrypt(68, 718, 12); }
        public static string GetToolElement() { return CachedStrings[69] ?? decrypt(69, 730, 4); }
        public static string GetToolNameElement() { return CachedStrings[70] ?? decrypt(70, 734, 9); }
        public static string GetCountElement() { return CachedStrings[71] ?? decrypt(71, 743, 5); }
        public static string GetMonthNumberXPath() { return CachedStrings[72] ?? decrypt(72, 748, 23); }
        public static string GetToolNameXPath() { return CachedStrings[73] ?? decrypt(73, 771, 14); }

        static StringTable()
        {
            CachedStrings = new string[74];
            EncodedBytes = new byte[]
            {
                233, 145, 244, 232, 233, 240, 248, 194, 205, 207, 211, 253, 150, 248, 247, 192, 206, 207, 209, 215, 217, 204, 224, 240,
                243, 250, 254, 159, 238, 250, 248, 230, 239, 255, 252, 224, 224, 232, 255, 200, 240, 241, 239, 243, 195, 245, 246, 234,
                232, 187, 234, 252, 255, 251, 245, 243, 245, 179, 200, 220, 218, 173, 180, 193, 139, 137, 183, 167, 143, 130, 137, 185,
                135, 142, 144, 190, 210, 164, 222, 185, 187, 188, 167, 173, 145, 144, 144, 142, 174, 195, 175, 162, 147, 131, 128, 156,
                164, 172, 187, 149, 139, 151, 152, 136, 144, 141, 129, 141, 153, 151, 135, 235, 130, 150, 148, 246, 141, 186, 168, 169,
                187, 189, 183, 162, 249, 149, 161, 161, 94, 68, 70, 90, 1, 109, 89, 89, 86, 76, 78, 111, 71, 74, 65, 117,
                121, 27, 9, 105, 125, 31, 14, 124, 117, 108, 117, 73, 66, 82, 70, 91, 107, 103, 87, 89, 77, 80, 61, 76,
                69, 92, 69, 121, 114, 98, 118, 107, 123, 119, 71, 73, 93, 49, 95, 114, 127, 126, 113, 127, 114, 72, 68, 86,
                53, 90, 11, 83, 50, 46, 43, 50, 54, 12, 15, 13, 21, 59, 37, 34, 37, 57, 13, 13, 10, 16, 18, 56,
                10, 7, 21, 3, 24, 22, 24, 37, 9, 20, 24, 6, 59, 57, 62, 36, 48, 99, 44, 102, 35, 42, 52, 41,
                59, 56, 61, 52, 59, 49, 40, 125, 49, 60, 62, 55, 63, 48, 33, 39, 105, 2, 136, 205, 207, 193, 223, 141,
                206, 132, 229, 217, 214, 203, 203, 215, 219, 207, 221, 204, 204, 215, 200, 201, 194, 192, 138, 158, 153, 192, 195, 194,
                164, 231, 237, 253, 253, 237, 229, 224, 246, 236, 231, 228, 242, 239, 225, 247, 180, 248, 247, 244, 177, 235, 243, 242,
                254, 224, 190, 249, 226, 250, 248, 212, 173, 180, 173, 145, 154, 138, 158, 131, 131, 143, 191, 177, 165, 184, 214, 164,
                189, 164, 189, 129, 138, 154, 142, 147, 147, 159, 175, 161, 181, 217, 183, 154, 167, 166, 169, 167, 170, 144, 156, 142,
                157, 241, 129, 134, 153, 130, 188, 177, 191, 169, 182, 184, 178, 128, 140, 158, 141, 128, 181, 165, 162, 190, 186, 178,
                89, 104, 71, 71, 72, 70, 75, 88, 80, 66, 84, 72, 73, 73, 101, 98, 101, 126, 64, 77, 91, 77, 82, 92,
                94, 108, 96, 114, 24, 116, 91, 88, 103, 106, 102, 109, 81, 95, 79, 82, 81, 102, 116, 117, 111, 105, 99, 118,
                121, 33, 68, 88, 89, 64, 72, 114, 125, 127, 99, 77, 87, 80, 75, 87, 31, 31, 28, 6, 0, 42, 20, 25,
                7, 17, 14, 0, 10, 55, 39, 54, 31, 15, 12, 16, 16, 24, 15, 34, 34, 54, 8, 5, 19, 5, 26, 20,
                38, 107, 24, 10, 110, 28, 41, 57, 54, 42, 46, 38, 53, 6, 3, 101, 14, 52, 55, 53, 45, 127, 16, 52,
                48, 33, 49, 35, 47, 119, 57, 60, 217, 216, 193, 199, 201, 255, 205, 195, 199, 207, 145, 224, 194, 195, 137, 236,
                212, 200, 253, 193, 202, 218, 206, 211, 211, 223, 144, 225, 245, 151, 133, 247, 255, 255, 252, 230, 224, 252, 199, 232,
                251, 178, 208, 224, 242, 239, 225, 253, 234, 247, 247, 235, 251, 237, 178, 248, 234, 246, 178, 212, 238, 227, 241, 231,
                132, 138, 132, 201, 190, 172, 204, 223, 208, 189, 187, 189, 145, 187, 151, 185, 215, 167, 214, 164, 213, 219, 159, 199,
                174, 181, 153, 146, 158, 158, 145, 135, 185, 235, 188, 172, 182, 187, 169, 237, 234, 233, 238, 181, 190, 179, 237, 185,
                240, 245, 172, 161, 170, 163, 136, 178, 167, 160, 240, 189, 179, 164, 244, 179, 67, 72, 64, 64, 75, 93, 95, 13,
                10, 9, 14, 11, 15, 91, 14, 11, 16, 120, 2, 101, 127, 120, 99, 105, 93, 92, 92, 66, 106, 7, 107, 102,
                111, 127, 124, 96, 96, 104, 127, 81, 86, 66, 76, 77, 95, 88, 42, 93, 87, 87, 89, 119, 127, 115, 101, 105,
                123, 112, 99, 94, 120, 38, 58, 37, 63, 63, 46, 68, 86, 43, 13, 25, 3, 46, 15, 15, 18, 15, 41, 10,
                20, 15, 16, 38, 48, 10, 17, 31, 23, 1, 36, 30, 25, 27, 32, 26, 37, 39, 23, 7, 47, 34, 41, 14,
                45, 54, 46, 53, 2, 38, 48, 36, 117, 22, 55, 55, 42, 55, 115, 16, 61, 61, 36, 57, 9, 25, 33, 56,
                200, 206, 218, 253, 193, 192, 192, 130, 246, 204, 207, 205, 249, 233, 197, 200, 223
            };
            for (int i = 0; i < EncodedBytes.Length; i++) { EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170); }
        }
    }
}
