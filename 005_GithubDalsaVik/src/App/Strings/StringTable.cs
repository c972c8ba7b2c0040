using System.Runtime.InteropServices;
using System.Text;

#nullable enable
namespace App.Strings;

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class StringTable
{
    internal static byte[] EncodedData;
    internal static string[] StringCache;

    private static string Decode(int _indx, int _start, int _length)
    {
        string str = Encoding.UTF8.GetString(StringTable.EncodedData, _start, _length);
        StringTable.StringCache[_indx] = str;
        return str;
    }

    public static string GetMainSettingsPath() => StringTable.StringCache[0] ?? StringTable.Decode(0, 0, 31);

    public static string GetSettingsRoot() => StringTable.StringCache[1] ?? StringTable.Decode(1, 31, 8);

    public static string GetTabNameKey() => StringTable.StringCache[2] ?? StringTable.Decode(2, 39, 8);

    public static string GetPanelKey() => StringTable.StringCache[3] ?? StringTable.Decode(3, 47, 6);

    public static string GetErrorTitle() => StringTable.StringCache[4] ?? StringTable.Decode(4, 53, 5);

    public static string GetLibraryMissing() => StringTable.StringCache[5] ?? StringTable.Decode(5, 58, 24);

    public static string GetExternalUrlSettingsPath() => StringTable.StringCache[6] ?? StringTable.Decode(6, 82, 39);

    public static string GetButtonXPath() => StringTable.StringCache[7] ?? StringTable.Decode(7, 121, 24);

    public static string GetNameElement() => StringTable.StringCache[8] ?? StringTable.Decode(8, 145, 4);

    public static string GetDefaultName1() => StringTable.StringCache[9] ?? StringTable.Decode(9, 149, 5);

    public static string GetDefaultName2() => StringTable.StringCache[10] ?? StringTable.Decode(10, 154, 5);

    public static string GetButtonName1() => StringTable.StringCache[11] ?? StringTable.Decode(11, 159, 17);

    public static string GetButtonClassName1() => StringTable.StringCache[12] ?? StringTable.Decode(12, 176, 22);

    public static string GetButtonImage() => StringTable.StringCache[13] ?? StringTable.Decode(13, 198, 34);

    public static string GetButtonToolTip() => StringTable.StringCache[14] ?? StringTable.Decode(14, 232, 36);

    public static string GetHelpUrl() => StringTable.StringCache[15] ?? StringTable.Decode(15, 268, 42);

    public static string GetButtonName2() => StringTable.StringCache[16] ?? StringTable.Decode(16, 310, 17);

    public static string GetButtonClassName2() => StringTable.StringCache[17] ?? StringTable.Decode(17, 327, 22);

    public static string GetSettingsButtonName() => StringTable.StringCache[18] ?? StringTable.Decode(18, 349, 24);

    public static string GetSettingsButtonText() => StringTable.StringCache[19] ?? StringTable.Decode(19, 373, 8);

    public static string GetSettingsButtonClassName() => StringTable.StringCache[20] ?? StringTable.Decode(20, 381, 29);

    public static string GetSettingsButtonImage() => StringTable.StringCache[21] ?? StringTable.Decode(21, 410, 42);

    public static string GetSettingsButtonToolTip() => StringTable.StringCache[22] ?? StringTable.Decode(22, 452, 35);

    public static string GetToolName1() => StringTable.StringCache[23] ?? StringTable.Decode(23, 487, 14);

    public static string GetEmptyText() => StringTable.StringCache[24] ?? StringTable.Decode(24, 501, 0);

    public static string GetButtonsElement() => StringTable.StringCache[25] ?? StringTable.Decode(25, 501, 7);

    public static string GetKeyElement() => StringTable.StringCache[26] ?? StringTable.Decode(26, 508, 3);

    public static string GetOne() => StringTable.StringCache[27] ?? StringTable.Decode(27, 511, 1);

    public static string GetPathElement() => StringTable.StringCache[28] ?? StringTable.Decode(28, 512, 4);

    public static string GetToolName2() => StringTable.StringCache[29] ?? StringTable.Decode(29, 516, 14);

    public static string GetKey2() => StringTable.StringCache[30] ?? StringTable.Decode(30, 530, 1);

    public static string GetSettingsToolName() => StringTable.StringCache[31] ?? StringTable.Decode(31, 531, 21);

    public static string GetNamePattern() => StringTable.StringCache[32] ?? StringTable.Decode(32, 552, 13);

    public static string GetInvalidNameMessage() => StringTable.StringCache[33] ?? StringTable.Decode(33, 565, 65);

    public static string GetTextBox1Name() => StringTable.StringCache[34] ?? StringTable.Decode(34, 630, 8);

    public static string GetFontName() => StringTable.StringCache[35] ?? StringTable.Decode(35, 638, 20);

    public static string GetLabel1Name() => StringTable.StringCache[36] ?? StringTable.Decode(36, 658, 6);

    public static string GetLabel1Text() => StringTable.StringCache[37] ?? StringTable.Decode(37, 664, 6);

    public static string GetLabel2Name() => StringTable.StringCache[38] ?? StringTable.Decode(38, 670, 6);

    public static string GetLabel2Text() => StringTable.StringCache[39] ?? StringTable.Decode(39, 676, 6);

    public static string GetTextBox2Name() => StringTable.StringCache[40] ?? StringTable.Decode(40, 682, 8);

    public static string GetConfirmButtonName() => StringTable.StringCache[41] ?? StringTable.Decode(41, 690, 11);

    public static string GetConfirmButtonText() => StringTable.StringCache[42] ?? StringTable.Decode(42, 701, 7);

    public static string GetTextBox3Name() => StringTable.StringCache[43] ?? StringTable.Decode(43, 708, 8);

    public static string GetLabel3Name() => StringTable.StringCache[44] ?? StringTable.Decode(44, 716, 6);

    public static string GetNameLabelText() => StringTable.StringCache[45] ?? StringTable.Decode(45, 722, 5);

    public static string GetTextBox4Name() => StringTable.StringCache[46] ?? StringTable.Decode(46, 727, 8);

    public static string GetLabel4Name() => StringTable.StringCache[47] ?? StringTable.Decode(47, 735, 6);

    public static string GetIconResourceName() => StringTable.StringCache[48] ?? StringTable.Decode(48, 741, 10);

    public static string GetFormName() => StringTable.StringCache[49] ?? StringTable.Decode(49, 751, 12);

    public static string GetFormTitle() => StringTable.StringCache[50] ?? StringTable.Decode(50, 763, 21);

    public static string GetTallyPathPrefix() => StringTable.StringCache[51] ?? StringTable.Decode(51, 784, 29);

    public static string GetTallyPathSuffix() => StringTable.StringCache[52] ?? StringTable.Decode(52, 813, 4);

    public static string GetAnalyticsKey() => StringTable.StringCache[53] ?? StringTable.Decode(53, 817, 9);

    public static string GetAnalyticsOn() => StringTable.StringCache[54] ?? StringTable.Decode(54, 826, 2);

    public static string GetXmlVersion() => StringTable.StringCache[55] ?? StringTable.Decode(55, 828, 3);

    public static string GetXmlEncoding() => StringTable.StringCache[56] ?? StringTable.Decode(56, 831, 5);

    public static string GetTallyRoot() => StringTable.StringCache[57] ?? StringTable.Decode(57, 836, 4);

    public static string GetMonthElement() => StringTable.StringCache[58] ?? StringTable.Decode(58, 840, 5);

    public static string GetMonthNumberElement() => StringTable.StringCache[59] ?? StringTable.Decode(59, 845, 12);

    public static string GetToolElement() => StringTable.StringCache[60] ?? StringTable.Decode(60, 857, 4);

    public static string GetToolNameElement() => StringTable.StringCache[61] ?? StringTable.Decode(61, 861, 9);

    public static string GetCountElement() => StringTable.StringCache[62] ?? StringTable.Decode(62, 870, 5);

    public static string GetMonthNumberXPath() => StringTable.StringCache[63] ?? StringTable.Decode(63, 875, 23);

    public static string GetToolNameXPath() => StringTable.StringCache[64] ?? StringTable.Decode(64, 898, 14);

    static StringTable()
    {
        StringTable.StringCache = new string[65];
        StringTable.EncodedData = new byte[912]
        {
            233, 145, 244, 232, 233, 240, 248, 194, 205, 207, 211, 253, 150, 248, 247, 192, 206, 207, 209, 215, 217, 204, 224, 240,
            243, 250, 254, 159, 238, 250, 248, 230, 239, 255, 252, 224, 224, 232, 255, 217, 227, 225, 223, 207, 231, 234, 225, 213,
            251, 245, 253, 245, 175, 218, 238, 239, 253, 225, 209, 214, 182, 195, 251, 250, 134, 152, 200, 165, 135, 141, 158, 140,
            144, 154, 192, 140, 143, 148, 151, 140, 148, 156, 187, 195, 162, 190, 187, 162, 166, 156, 159, 157, 133, 171, 196, 170,
            153, 174, 188, 189, 167, 161, 171, 190, 158, 134, 152, 149, 131, 149, 138, 132, 150, 132, 141, 139, 146, 241, 132, 144,
            158, 252, 131, 180, 162, 163, 189, 187, 77, 88, 7, 107, 91, 91, 88, 66, 76, 80, 15, 99, 83, 83, 80, 74,
            84, 117, 89, 84, 91, 106, 110, 113, 18, 2, 101, 99, 122, 23, 6, 116, 77, 84, 77, 113, 122, 106, 126, 99,
            99, 111, 95, 84, 84, 75, 91, 52, 76, 126, 116, 111, 127, 83, 117, 114, 60, 80, 127, 124, 123, 118, 122, 113,
            53, 62, 58, 37, 49, 94, 15, 87, 62, 34, 39, 62, 50, 8, 11, 9, 9, 39, 57, 62, 33, 61, 9, 9,
            6, 28, 30, 52, 14, 3, 17, 7, 36, 42, 36, 28, 28, 3, 19, 29, 13, 51, 37, 47, 102, 51, 44, 32,
            122, 56, 55, 55, 56, 54, 59, 40, 32, 54, 52, 113, 33, 50, 54, 117, 218, 202, 207, 204, 142, 192, 222, 141,
            196, 202, 204, 196, 206, 211, 208, 213, 201, 129, 151, 150, 201, 200, 203, 147, 222, 214, 196, 194, 212, 222, 217, 193,
            229, 236, 237, 253, 230, 234, 254, 163, 225, 236, 237, 174, 242, 232, 235, 233, 233, 181, 240, 237, 243, 243, 221, 218,
            205, 214, 232, 229, 243, 229, 250, 244, 134, 180, 189, 187, 162, 176, 222, 187, 135, 143, 150, 128, 170, 142, 139, 203,
            185, 148, 149, 148, 159, 145, 152, 162, 167, 161, 188, 174, 196, 182, 179, 170, 143, 179, 188, 172, 188, 161, 173, 161,
            157, 150, 146, 141, 153, 148, 161, 177, 174, 178, 182, 190, 173, 140, 185, 169, 166, 186, 190, 182, 165, 129, 177, 185,
            92, 74, 100, 64, 65, 1, 111, 66, 79, 78, 65, 79, 66, 120, 113, 119, 118, 100, 107, 92, 74, 75, 85, 83,
            85, 64, 83, 11, 106, 118, 115, 106, 94, 100, 103, 101, 125, 83, 77, 74, 93, 65, 117, 117, 114, 104, 106, 64,
            98, 111, 125, 107, 112, 126, 112, 72, 64, 95, 67, 116, 98, 99, 125, 123, 13, 24, 55, 57, 61, 10, 24, 77,
            22, 11, 5, 65, 8, 6, 9, 0, 90, 26, 22, 29, 94, 42, 46, 49, 82, 28, 22, 81, 19, 22, 23, 29,
            106, 41, 61, 61, 58, 32, 34, 8, 58, 55, 37, 51, 40, 38, 40, 101, 15, 9, 20, 121, 111, 29, 41, 41,
            38, 60, 62, 34, 29, 50, 45, 100, 250, 202, 220, 193, 235, 215, 216, 200, 208, 205, 193, 205, 134, 242, 246, 233,
            154, 137, 138, 252, 198, 203, 217, 207, 220, 210, 220, 145, 227, 229, 248, 149, 217, 238, 252, 253, 231, 225, 235, 254,
            220, 216, 220, 246, 218, 244, 216, 168, 198, 181, 197, 178, 186, 214, 242, 235, 243, 255, 249, 245, 182, 245, 225, 225,
            158, 132, 134, 201, 128, 142, 129, 136, 216, 195, 149, 146, 131, 199, 139, 139, 150, 130, 216, 149, 155, 139, 136, 152,
            128, 128, 220, 209, 146, 158, 147, 156, 190, 184, 228, 233, 189, 191, 173, 174, 167, 176, 236, 225, 225, 234, 227, 229,
            181, 169, 248, 254, 240, 248, 168, 184, 170, 167, 146, 190, 174, 230, 153, 188, 73, 89, 71, 90, 65, 73, 88, 13,
            113, 66, 78, 82, 6, 116, 65, 87, 83, 93, 84, 88, 92, 90, 80, 12, 103, 97, 124, 17, 7, 13, 88, 84,
            104, 110, 100, 59, 91, 93, 64, 45, 48, 57, 116, 100, 126, 115, 70, 106, 98, 41, 122, 109, 112, 64, 127, 114,
            124, 117, 121, 99, 123, 84, 123, 123, 12, 2, 26, 4, 26, 10, 20, 25, 32, 12, 24, 82, 10, 6, 6, 0,
            22, 72, 54, 24, 19, 26, 70, 9, 23, 11, 4, 51, 25, 15, 64, 25, 43, 41, 45, 37, 122, 107, 56, 37,
            43, 48, 110, 8, 37, 40, 42, 22, 63, 47, 44, 48, 48, 56, 47, 27, 61, 33, 61, 20, 46, 35, 49, 39,
            196, 202, 196, 137, 251, 253, 224, 141, 241, 198, 212, 213, 207, 201, 195, 214, 249, 129, 228, 248, 249, 224, 232, 210,
            221, 223, 195, 237, 134, 232, 231, 208, 254, 255, 225, 231, 233, 252, 208, 217, 195, 207, 204, 216, 217, 169, 220, 200,
            214, 218, 246, 248, 242, 230, 232, 244, 241, 224, 223, 255, 167, 185, 164, 192, 190, 173, 197, 209, 170, 142, 152, 140,
            175, 140, 142, 149, 142, 170, 139, 139, 142, 147, 167, 183, 139, 146, 158, 152, 128, 167, 159, 158, 154, 163, 155, 154,
            166, 148, 134, 168, 163, 170, 143, 162, 183, 173, 180, 133, 167, 179, 165, 234, 151, 180, 182, 173, 182, 240, 145, 178,
            188, 167, 184, 142, 152, 162, 185, 183, 79, 89, 124, 70, 65, 67, 3, 121, 77, 76, 76, 126, 104, 70, 73, 64
        };
        for (int index = 0; index < StringTable.EncodedData.Length; ++index)
            StringTable.EncodedData[index] = (byte) ((uint) StringTable.EncodedData[index] ^ (uint) index ^ 170U);
    }
}
#nullable disable
