/*
 * Turns fixed slices of one shared UTF-8 byte array into strings on first request and keeps each
 * result in a matching slot of a string array, so repeat requests skip decoding. Every numbered
 * accessor hands Decode a constant slot index, byte offset and byte length; Decode converts that
 * slice, stores the string in the slot and returns it. Both static arrays are shared by all
 * accessors and get no value here beyond null, so they must be assigned before the first accessor
 * runs. Slot indices reach 363 and the last slice ends at byte 8408, which sets minimum sizes for
 * both arrays.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace App.Resources
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal partial class StringTable
    {
        /// <summary>
        /// Source bytes for every slot. It starts null and is not filled here, so it must be given
        /// a buffer of at least 8408 bytes (the last slice is offset 8310 plus 98) before any
        /// accessor misses its cache; while it is null, GetString throws ArgumentNullException.
        /// </summary>
        internal static Byte[] EncodedBytes = null;
        /// <summary>
        /// Slot-per-string cache read by every accessor, where a null element means that slot has
        /// not been decoded yet. It needs at least 364 elements because indices run 0 to 363, and
        /// while the array itself is null the first lookup throws NullReferenceException before
        /// Decode is reached.
        /// </summary>
        internal static String[] StringCache;
        /// <summary>
        /// Shared miss path for all accessors. index selects the cache slot while offset and length
        /// select bytes, and the three must agree with the accessor that calls it. length counts
        /// bytes, not characters, so a slice holding multi-byte UTF-8 sequences yields a shorter
        /// string. An offset or length outside EncodedBytes makes GetString throw
        /// ArgumentOutOfRangeException; the slot then stays null, so the next call tries again.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // Encoding.UTF8 substitutes U+FFFD for malformed bytes instead of throwing, so a slice
            // whose bounds split a multi-byte character still decodes, with replacement characters
            // at the split.
            String s = System.Text.Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // The assignment expression yields the stored value, so the caller receives the very
            // instance that later cache hits return. No lock guards the slot: two threads missing
            // together each decode and write a string of equal content, and the later write stays.
            return StringCache[index] = s;
        }
        public static String CachedString0()
        {
            // The ?? only calls Decode while slot 0 is null; GetString never returns null, so once
            // filled the slot is always a hit. Slot 0 reads bytes 0 to 29, and 0 + 30 = 30 is
            // where slot 1 starts.
            return StringCache[0] ?? Decode(0, 0, 30);
        }
        public static String CachedString1()
        {
            // Reads bytes 30 to 41; offset plus length, 30 + 12 = 42, is exactly the offset slot 2
            // uses, so these slices sit end to end with no gap or overlap.
            return StringCache[1] ?? Decode(1, 30, 12);
        }
        public static String CachedString2()
        {
            // 38 bytes from 42 end at byte 79, and slot 3 picks up at 80.
            return StringCache[2] ?? Decode(2, 42, 38);
        }
        public static String CachedString3()
        {
            return StringCache[3] ?? Decode(3, 80, 7);
        }
        public static String CachedString4()
        {
            // Starts at 87, the end of slot 3's 7-byte slice (80 + 7), and covers bytes 87 to 122.
            return StringCache[4] ?? Decode(4, 87, 36);
        }
        public static String CachedString5()
        {
            return StringCache[5] ?? Decode(5, 123, 13);
        }
        public static String CachedString6()
        {
            // A 3-byte slice decodes to one, two or three characters depending on whether its
            // bytes form single-byte or multi-byte UTF-8 sequences; the byte count is only an
            // upper bound on the string's length.
            return StringCache[6] ?? Decode(6, 136, 3);
        }
        public static String CachedString7()
        {
            return StringCache[7] ?? Decode(7, 139, 15);
        }
        public static String CachedString8()
        {
            return StringCache[8] ?? Decode(8, 154, 20);
        }
        public static String CachedString9()
        {
            // Single byte at 174. It yields one ordinary character when that byte is below 0x80; a
            // lone lead byte of a longer sequence would decode to U+FFFD instead.
            return StringCache[9] ?? Decode(9, 174, 1);
        }
        public static String CachedString10()
        {
            // Two bytes, 175 and 176, giving either two single-byte characters or one two-byte
            // character, depending on their values.
            return StringCache[10] ?? Decode(10, 175, 2);
        }
        public static String CachedString11()
        {
            // 177 + 32 = 209, the offset the next slot uses.
            return StringCache[11] ?? Decode(11, 177, 32);
        }
        public static String CachedString12()
        {
            return StringCache[12] ?? Decode(12, 209, 35);
        }
        public static String CachedString13()
        {
            return StringCache[13] ?? Decode(13, 244, 33);
        }
        public static String CachedString14()
        {
            return StringCache[14] ?? Decode(14, 277, 11);
        }
        public static String CachedString15()
        {
            // 43 bytes from 288 end at 330; slot 16 begins at 331.
            return StringCache[15] ?? Decode(15, 288, 43);
        }
        public static String CachedString16()
        {
            return StringCache[16] ?? Decode(16, 331, 20);
        }
        public static String CachedString17()
        {
            // 44 bytes, 351 to 394, followed directly by slot 18 at 395.
            return StringCache[17] ?? Decode(17, 351, 44);
        }
        public static String CachedString18()
        {
            return StringCache[18] ?? Decode(18, 395, 32);
        }
        public static String CachedString19()
        {
            // Nine bytes from 427; 427 + 9 = 436 is slot 20's offset.
            return StringCache[19] ?? Decode(19, 427, 9);
        }
        public static String CachedString20()
        {
            return StringCache[20] ?? Decode(20, 436, 34);
        }
        public static String CachedString21()
        {
            return StringCache[21] ?? Decode(21, 470, 11);
        }
        public static String CachedString22()
        {
            return StringCache[22] ?? Decode(22, 481, 48);
        }
        public static String CachedString23()
        {
            return StringCache[23] ?? Decode(23, 529, 29);
        }
        public static String CachedString24()
        {
            return StringCache[24] ?? Decode(24, 558, 27);
        }
        public static String CachedString25()
        {
            // 70 bytes from 585 reach 654, and slot 26 starts at 655.
            return StringCache[25] ?? Decode(25, 585, 70);
        }
        public static String CachedString26()
        {
            return StringCache[26] ?? Decode(26, 655, 54);
        }
        public static String CachedString27()
        {
            // 100 bytes from 709 to 808; since length counts bytes, the resulting string holds at
            // most 100 characters.
            return StringCache[27] ?? Decode(27, 709, 100);
        }
        public static String CachedString28()
        {
            return StringCache[28] ?? Decode(28, 809, 36);
        }
        public static String CachedString29()
        {
            return StringCache[29] ?? Decode(29, 845, 35);
        }
        public static String CachedString30()
        {
            return StringCache[30] ?? Decode(30, 880, 20);
        }
        public static String CachedString31()
        {
            // 35 bytes from 900 end at 934, and slot 32 starts at 935.
            return StringCache[31] ?? Decode(31, 900, 35);
        }
        public static String CachedString32()
        {
            return StringCache[32] ?? Decode(32, 935, 33);
        }
        public static String CachedString33()
        {
            return StringCache[33] ?? Decode(33, 968, 36);
        }
        public static String CachedString34()
        {
            // 113 bytes, 1004 to 1116; 1004 + 113 = 1117 is slot 35's offset.
            return StringCache[34] ?? Decode(34, 1004, 113);
        }
        public static String CachedString35()
        {
            return StringCache[35] ?? Decode(35, 1117, 33);
        }
        public static String CachedString36()
        {
            return StringCache[36] ?? Decode(36, 1150, 38);
        }
        public static String CachedString37()
        {
            // 65 bytes from 1188 through 1252.
            return StringCache[37] ?? Decode(37, 1188, 65);
        }
        public static String CachedString38()
        {
            return StringCache[38] ?? Decode(38, 1253, 13);
        }
        public static String CachedString39()
        {
            return StringCache[39] ?? Decode(39, 1266, 38);
        }
        public static String CachedString40()
        {
            return StringCache[40] ?? Decode(40, 1304, 38);
        }
        public static String CachedString41()
        {
            return StringCache[41] ?? Decode(41, 1342, 16);
        }
        public static String CachedString42()
        {
            // 33 bytes from 1358, ending at 1390 so that slot 43 begins at 1391.
            return StringCache[42] ?? Decode(42, 1358, 33);
        }
        public static String CachedString43()
        {
            return StringCache[43] ?? Decode(43, 1391, 29);
        }
        public static String CachedString44()
        {
            return StringCache[44] ?? Decode(44, 1420, 38);
        }
        public static String CachedString45()
        {
            // Slot 45's six bytes end at 1463, so the next free byte is 1464.
            return StringCache[45] ?? Decode(45, 1458, 6);
        }
        public static String CachedString46()
        {
            // Zero-length slice. GetString with a count of 0 returns an empty string, which is not
            // null, so this slot is filled after the first call and Decode is not run again.
            // Offset 1464 passes the range check as long as EncodedBytes holds at least 1464
            // bytes.
            return StringCache[46] ?? Decode(46, 1464, 0);
        }
        public static String CachedString47()
        {
            // Shares offset 1464 with slot 46 because that slot consumes no bytes; this slice runs
            // 45 bytes to 1508.
            return StringCache[47] ?? Decode(47, 1464, 45);
        }
        public static String CachedString48()
        {
            // 20 bytes from 1509; the next slot, also 20 bytes, starts at 1529 = 1509 + 20.
            return StringCache[48] ?? Decode(48, 1509, 20);
        }
        public static String CachedString49()
        {
            return StringCache[49] ?? Decode(49, 1529, 20);
        }
        public static String CachedString50()
        {
            return StringCache[50] ?? Decode(50, 1549, 28);
        }
        public static String CachedString51()
        {
            return StringCache[51] ?? Decode(51, 1577, 7);
        }
        public static String CachedString52()
        {
            return StringCache[52] ?? Decode(52, 1584, 26);
        }
        public static String CachedString53()
        {
            // 51 bytes from 1610 end at 1660, and slot 54 starts at 1661.
            return StringCache[53] ?? Decode(53, 1610, 51);
        }
        public static String CachedString54()
        {
            // 80 bytes, 1661 to 1740; 1661 + 80 = 1741 feeds slot 55.
            return StringCache[54] ?? Decode(54, 1661, 80);
        }
        public static String CachedString55()
        {
            return StringCache[55] ?? Decode(55, 1741, 36);
        }
        public static String CachedString56()
        {
            return StringCache[56] ?? Decode(56, 1777, 55);
        }
        public static String CachedString57()
        {
            return StringCache[57] ?? Decode(57, 1832, 24);
        }
        public static String CachedString58()
        {
            return StringCache[58] ?? Decode(58, 1856, 22);
        }
        public static String CachedString59()
        {
            return StringCache[59] ?? Decode(59, 1878, 22);
        }
        public static String CachedString60()
        {
            // 88 bytes from 1900; the next accessor starts at 1988 = 1900 + 88.
            return StringCache[60] ?? Decode(60, 1900, 88);
        }
        public static String CachedString61()
        {
            // 92 bytes from 1988 end at 2079, followed by slot 62 at 2080.
            return StringCache[61] ?? Decode(61, 1988, 92);
        }
        public static String CachedString62()
        {
            return StringCache[62] ?? Decode(62, 2080, 30);
        }
        public static String CachedString63()
        {
            return StringCache[63] ?? Decode(63, 2110, 18);
        }
        public static String CachedString64()
        {
            return StringCache[64] ?? Decode(64, 2128, 9);
        }
        public static String CachedString65()
        {
            return StringCache[65] ?? Decode(65, 2137, 4);
        }
        public static String CachedString66()
        {
            // Single byte 2141, between slot 65's four bytes (2137 to 2140) and slot 67 at 2142.
            return StringCache[66] ?? Decode(66, 2141, 1);
        }
        public static String CachedString67()
        {
            return StringCache[67] ?? Decode(67, 2142, 15);
        }
        public static String CachedString68()
        {
            return StringCache[68] ?? Decode(68, 2157, 13);
        }
        public static String CachedString69()
        {
            return StringCache[69] ?? Decode(69, 2170, 14);
        }
        public static String CachedString70()
        {
            return StringCache[70] ?? Decode(70, 2184, 12);
        }
        public static String CachedString71()
        {
            return StringCache[71] ?? Decode(71, 2196, 11);
        }
        public static String CachedString72()
        {
            return StringCache[72] ?? Decode(72, 2207, 14);
        }
        public static String CachedString73()
        {
            return StringCache[73] ?? Decode(73, 2221, 41);
        }
        public static String CachedString74()
        {
            return StringCache[74] ?? Decode(74, 2262, 35);
        }
        public static String CachedString75()
        {
            return StringCache[75] ?? Decode(75, 2297, 17);
        }
        public static String CachedString76()
        {
            return StringCache[76] ?? Decode(76, 2314, 20);
        }
        public static String CachedString77()
        {
            // Two bytes, 2334 and 2335; slot 78 continues at 2336.
            return StringCache[77] ?? Decode(77, 2334, 2);
        }
        public static String CachedString78()
        {
            return StringCache[78] ?? Decode(78, 2336, 14);
        }
        public static String CachedString79()
        {
            return StringCache[79] ?? Decode(79, 2350, 9);
        }
        public static String CachedString80()
        {
            return StringCache[80] ?? Decode(80, 2359, 12);
        }
        public static String CachedString81()
        {
            return StringCache[81] ?? Decode(81, 2371, 19);
        }
        public static String CachedString82()
        {
            return StringCache[82] ?? Decode(82, 2390, 19);
        }
        public static String CachedString83()
        {
            return StringCache[83] ?? Decode(83, 2409, 12);
        }
        public static String CachedString84()
        {
            return StringCache[84] ?? Decode(84, 2421, 13);
        }
        public static String CachedString85()
        {
            return StringCache[85] ?? Decode(85, 2434, 19);
        }
        public static String CachedString86()
        {
            return StringCache[86] ?? Decode(86, 2453, 20);
        }
        public static String CachedString87()
        {
            return StringCache[87] ?? Decode(87, 2473, 29);
        }
        public static String CachedString88()
        {
            // One byte at 2502, between slot 87 (2473 + 29 = 2502) and slot 89 at 2503.
            return StringCache[88] ?? Decode(88, 2502, 1);
        }
        public static String CachedString89()
        {
            // 151 bytes, 2503 to 2653, the longest slice in the table; the next slot starts at
            // 2503 + 151 = 2654.
            return StringCache[89] ?? Decode(89, 2503, 151);
        }
        public static String CachedString90()
        {
            return StringCache[90] ?? Decode(90, 2654, 35);
        }
        public static String CachedString91()
        {
            return StringCache[91] ?? Decode(91, 2689, 22);
        }
        public static String CachedString92()
        {
            return StringCache[92] ?? Decode(92, 2711, 39);
        }
        public static String CachedString93()
        {
            return StringCache[93] ?? Decode(93, 2750, 10);
        }
        public static String CachedString94()
        {
            return StringCache[94] ?? Decode(94, 2760, 35);
        }
        public static String CachedString95()
        {
            return StringCache[95] ?? Decode(95, 2795, 15);
        }
        public static String CachedString96()
        {
            // One byte at 2810, with slot 97 starting right after at 2811.
            return StringCache[96] ?? Decode(96, 2810, 1);
        }
        public static String CachedString97()
        {
            return StringCache[97] ?? Decode(97, 2811, 10);
        }
        public static String CachedString98()
        {
            return StringCache[98] ?? Decode(98, 2821, 13);
        }
        public static String CachedString99()
        {
            return StringCache[99] ?? Decode(99, 2834, 11);
        }
        public static String CachedString100()
        {
            return StringCache[100] ?? Decode(100, 2845, 26);
        }
        public static String CachedString101()
        {
            // 52 bytes from 2871, so the decoded string has at most 52 characters; slot 102 starts
            // at 2923.
            return StringCache[101] ?? Decode(101, 2871, 52);
        }
        public static String CachedString102()
        {
            return StringCache[102] ?? Decode(102, 2923, 45);
        }
        public static String CachedString103()
        {
            return StringCache[103] ?? Decode(103, 2968, 32);
        }
        public static String CachedString104()
        {
            // First of eighteen consecutive 36-byte slots, 104 through 121, at offsets 3000, 3036,
            // 3072 and onward in steps of 36.
            return StringCache[104] ?? Decode(104, 3000, 36);
        }
        public static String CachedString105()
        {
            return StringCache[105] ?? Decode(105, 3036, 36);
        }
        public static String CachedString106()
        {
            return StringCache[106] ?? Decode(106, 3072, 36);
        }
        public static String CachedString107()
        {
            return StringCache[107] ?? Decode(107, 3108, 36);
        }
        public static String CachedString108()
        {
            return StringCache[108] ?? Decode(108, 3144, 36);
        }
        public static String CachedString109()
        {
            return StringCache[109] ?? Decode(109, 3180, 36);
        }
        public static String CachedString110()
        {
            // Seventh slot of that 36-byte run: 3000 + 6 × 36 = 3216.
            return StringCache[110] ?? Decode(110, 3216, 36);
        }
        public static String CachedString111()
        {
            return StringCache[111] ?? Decode(111, 3252, 36);
        }
        public static String CachedString112()
        {
            return StringCache[112] ?? Decode(112, 3288, 36);
        }
        public static String CachedString113()
        {
            return StringCache[113] ?? Decode(113, 3324, 36);
        }
        public static String CachedString114()
        {
            return StringCache[114] ?? Decode(114, 3360, 36);
        }
        public static String CachedString115()
        {
            return StringCache[115] ?? Decode(115, 3396, 36);
        }
        public static String CachedString116()
        {
            return StringCache[116] ?? Decode(116, 3432, 36);
        }
        public static String CachedString117()
        {
            return StringCache[117] ?? Decode(117, 3468, 36);
        }
        public static String CachedString118()
        {
            return StringCache[118] ?? Decode(118, 3504, 36);
        }
        public static String CachedString119()
        {
            return StringCache[119] ?? Decode(119, 3540, 36);
        }
        public static String CachedString120()
        {
            return StringCache[120] ?? Decode(120, 3576, 36);
        }
        public static String CachedString121()
        {
            // Last of the 36-byte run: 3000 + 17 × 36 = 3612, ending at 3647; the run covers 18 ×
            // 36 = 648 bytes in all.
            return StringCache[121] ?? Decode(121, 3612, 36);
        }
        public static String CachedString122()
        {
            // Starts at 3648 = 3000 + 648, right after the 36-byte run, and spans two bytes.
            return StringCache[122] ?? Decode(122, 3648, 2);
        }
        public static String CachedString123()
        {
            return StringCache[123] ?? Decode(123, 3650, 16);
        }
        public static String CachedString124()
        {
            return StringCache[124] ?? Decode(124, 3666, 14);
        }
        public static String CachedString125()
        {
            return StringCache[125] ?? Decode(125, 3680, 17);
        }
        public static String CachedString126()
        {
            return StringCache[126] ?? Decode(126, 3697, 43);
        }
        public static String CachedString127()
        {
            // Two bytes at 3740 and 3741.
            return StringCache[127] ?? Decode(127, 3740, 2);
        }
        public static String CachedString128()
        {
            return StringCache[128] ?? Decode(128, 3742, 17);
        }
        public static String CachedString129()
        {
            // Two bytes at 3759 and 3760; slot 130 follows at 3761.
            return StringCache[129] ?? Decode(129, 3759, 2);
        }
        public static String CachedString130()
        {
            return StringCache[130] ?? Decode(130, 3761, 37);
        }
        public static String CachedString131()
        {
            return StringCache[131] ?? Decode(131, 3798, 21);
        }
        public static String CachedString132()
        {
            return StringCache[132] ?? Decode(132, 3819, 20);
        }
        public static String CachedString133()
        {
            // 43 bytes from 3839 end at 3881, and slot 134 starts at 3882.
            return StringCache[133] ?? Decode(133, 3839, 43);
        }
        public static String CachedString134()
        {
            return StringCache[134] ?? Decode(134, 3882, 16);
        }
        public static String CachedString135()
        {
            return StringCache[135] ?? Decode(135, 3898, 16);
        }
        public static String CachedString136()
        {
            return StringCache[136] ?? Decode(136, 3914, 8);
        }
        public static String CachedString137()
        {
            return StringCache[137] ?? Decode(137, 3922, 9);
        }
        public static String CachedString138()
        {
            return StringCache[138] ?? Decode(138, 3931, 11);
        }
        public static String CachedString139()
        {
            return StringCache[139] ?? Decode(139, 3942, 16);
        }
        public static String CachedString140()
        {
            return StringCache[140] ?? Decode(140, 3958, 13);
        }
        public static String CachedString141()
        {
            return StringCache[141] ?? Decode(141, 3971, 13);
        }
        public static String CachedString142()
        {
            return StringCache[142] ?? Decode(142, 3984, 5);
        }
        public static String CachedString143()
        {
            return StringCache[143] ?? Decode(143, 3989, 19);
        }
        public static String CachedString144()
        {
            return StringCache[144] ?? Decode(144, 4008, 15);
        }
        public static String CachedString145()
        {
            return StringCache[145] ?? Decode(145, 4023, 12);
        }
        public static String CachedString146()
        {
            // 52 bytes from 4035 through 4086.
            return StringCache[146] ?? Decode(146, 4035, 52);
        }
        public static String CachedString147()
        {
            return StringCache[147] ?? Decode(147, 4087, 25);
        }
        public static String CachedString148()
        {
            return StringCache[148] ?? Decode(148, 4112, 17);
        }
        public static String CachedString149()
        {
            return StringCache[149] ?? Decode(149, 4129, 22);
        }
        public static String CachedString150()
        {
            return StringCache[150] ?? Decode(150, 4151, 11);
        }
        public static String CachedString151()
        {
            return StringCache[151] ?? Decode(151, 4162, 13);
        }
        public static String CachedString152()
        {
            return StringCache[152] ?? Decode(152, 4175, 21);
        }
        public static String CachedString153()
        {
            return StringCache[153] ?? Decode(153, 4196, 11);
        }
        public static String CachedString154()
        {
            return StringCache[154] ?? Decode(154, 4207, 12);
        }
        public static String CachedString155()
        {
            return StringCache[155] ?? Decode(155, 4219, 8);
        }
        public static String CachedString156()
        {
            return StringCache[156] ?? Decode(156, 4227, 13);
        }
        public static String CachedString157()
        {
            // 61 bytes from 4240 to 4300.
            return StringCache[157] ?? Decode(157, 4240, 61);
        }
        public static String CachedString158()
        {
            return StringCache[158] ?? Decode(158, 4301, 13);
        }
        public static String CachedString159()
        {
            return StringCache[159] ?? Decode(159, 4314, 29);
        }
        public static String CachedString160()
        {
            return StringCache[160] ?? Decode(160, 4343, 17);
        }
        public static String CachedString161()
        {
            return StringCache[161] ?? Decode(161, 4360, 11);
        }
        public static String CachedString162()
        {
            return StringCache[162] ?? Decode(162, 4371, 6);
        }
        public static String CachedString163()
        {
            return StringCache[163] ?? Decode(163, 4377, 33);
        }
        public static String CachedString164()
        {
            return StringCache[164] ?? Decode(164, 4410, 16);
        }
        public static String CachedString165()
        {
            return StringCache[165] ?? Decode(165, 4426, 8);
        }
        public static String CachedString166()
        {
            return StringCache[166] ?? Decode(166, 4434, 3);
        }
        public static String CachedString167()
        {
            return StringCache[167] ?? Decode(167, 4437, 9);
        }
        public static String CachedString168()
        {
            return StringCache[168] ?? Decode(168, 4446, 7);
        }
        public static String CachedString169()
        {
            return StringCache[169] ?? Decode(169, 4453, 17);
        }
        public static String CachedString170()
        {
            return StringCache[170] ?? Decode(170, 4470, 17);
        }
        public static String CachedString171()
        {
            // 23 bytes from 4487; 4487 + 23 = 4510 is slot 172's offset.
            return StringCache[171] ?? Decode(171, 4487, 23);
        }
        public static String CachedString172()
        {
            return StringCache[172] ?? Decode(172, 4510, 13);
        }
        public static String CachedString173()
        {
            return StringCache[173] ?? Decode(173, 4523, 19);
        }
        public static String CachedString174()
        {
            return StringCache[174] ?? Decode(174, 4542, 21);
        }
        public static String CachedString175()
        {
            return StringCache[175] ?? Decode(175, 4563, 11);
        }
        public static String CachedString176()
        {
            return StringCache[176] ?? Decode(176, 4574, 17);
        }
        public static String CachedString177()
        {
            return StringCache[177] ?? Decode(177, 4591, 25);
        }
        public static String CachedString178()
        {
            return StringCache[178] ?? Decode(178, 4616, 15);
        }
        public static String CachedString179()
        {
            return StringCache[179] ?? Decode(179, 4631, 21);
        }
        public static String CachedString180()
        {
            return StringCache[180] ?? Decode(180, 4652, 16);
        }
        public static String CachedString181()
        {
            return StringCache[181] ?? Decode(181, 4668, 12);
        }
        public static String CachedString182()
        {
            // One byte at 4680, immediately before slot 183's longer slice.
            return StringCache[182] ?? Decode(182, 4680, 1);
        }
        public static String CachedString183()
        {
            // 90 bytes from 4681 through 4770.
            return StringCache[183] ?? Decode(183, 4681, 90);
        }
        public static String CachedString184()
        {
            return StringCache[184] ?? Decode(184, 4771, 11);
        }
        public static String CachedString185()
        {
            return StringCache[185] ?? Decode(185, 4782, 19);
        }
        public static String CachedString186()
        {
            return StringCache[186] ?? Decode(186, 4801, 5);
        }
        public static String CachedString187()
        {
            return StringCache[187] ?? Decode(187, 4806, 11);
        }
        public static String CachedString188()
        {
            return StringCache[188] ?? Decode(188, 4817, 27);
        }
        public static String CachedString189()
        {
            return StringCache[189] ?? Decode(189, 4844, 8);
        }
        public static String CachedString190()
        {
            // Two bytes, 4852 and 4853, then slot 191's three bytes from 4854.
            return StringCache[190] ?? Decode(190, 4852, 2);
        }
        public static String CachedString191()
        {
            return StringCache[191] ?? Decode(191, 4854, 3);
        }
        public static String CachedString192()
        {
            return StringCache[192] ?? Decode(192, 4857, 7);
        }
        public static String CachedString193()
        {
            return StringCache[193] ?? Decode(193, 4864, 4);
        }
        public static String CachedString194()
        {
            return StringCache[194] ?? Decode(194, 4868, 9);
        }
        public static String CachedString195()
        {
            return StringCache[195] ?? Decode(195, 4877, 16);
        }
        public static String CachedString196()
        {
            // 29 bytes from 4893 end at 4921, and slot 197 starts at 4922.
            return StringCache[196] ?? Decode(196, 4893, 29);
        }
        public static String CachedString197()
        {
            return StringCache[197] ?? Decode(197, 4922, 25);
        }
        public static String CachedString198()
        {
            return StringCache[198] ?? Decode(198, 4947, 38);
        }
        public static String CachedString199()
        {
            return StringCache[199] ?? Decode(199, 4985, 29);
        }
        public static String CachedString200()
        {
            return StringCache[200] ?? Decode(200, 5014, 7);
        }
        public static String CachedString201()
        {
            return StringCache[201] ?? Decode(201, 5021, 20);
        }
        public static String CachedString202()
        {
            return StringCache[202] ?? Decode(202, 5041, 7);
        }
        public static String CachedString203()
        {
            return StringCache[203] ?? Decode(203, 5048, 12);
        }
        public static String CachedString204()
        {
            return StringCache[204] ?? Decode(204, 5060, 9);
        }
        public static String CachedString205()
        {
            return StringCache[205] ?? Decode(205, 5069, 7);
        }
        public static String CachedString206()
        {
            return StringCache[206] ?? Decode(206, 5076, 11);
        }
        public static String CachedString207()
        {
            return StringCache[207] ?? Decode(207, 5087, 13);
        }
        public static String CachedString208()
        {
            return StringCache[208] ?? Decode(208, 5100, 14);
        }
        public static String CachedString209()
        {
            return StringCache[209] ?? Decode(209, 5114, 5);
        }
        public static String CachedString210()
        {
            return StringCache[210] ?? Decode(210, 5119, 4);
        }
        public static String CachedString211()
        {
            return StringCache[211] ?? Decode(211, 5123, 11);
        }
        public static String CachedString212()
        {
            // 33 bytes from 5134 through 5166.
            return StringCache[212] ?? Decode(212, 5134, 33);
        }
        public static String CachedString213()
        {
            return StringCache[213] ?? Decode(213, 5167, 8);
        }
        public static String CachedString214()
        {
            return StringCache[214] ?? Decode(214, 5175, 16);
        }
        public static String CachedString215()
        {
            // Two bytes, 5191 and 5192.
            return StringCache[215] ?? Decode(215, 5191, 2);
        }
        public static String CachedString216()
        {
            return StringCache[216] ?? Decode(216, 5193, 6);
        }
        public static String CachedString217()
        {
            return StringCache[217] ?? Decode(217, 5199, 5);
        }
        public static String CachedString218()
        {
            return StringCache[218] ?? Decode(218, 5204, 46);
        }
        public static String CachedString219()
        {
            return StringCache[219] ?? Decode(219, 5250, 40);
        }
        public static String CachedString220()
        {
            return StringCache[220] ?? Decode(220, 5290, 25);
        }
        public static String CachedString221()
        {
            // 105 bytes, 5315 to 5419.
            return StringCache[221] ?? Decode(221, 5315, 105);
        }
        public static String CachedString222()
        {
            return StringCache[222] ?? Decode(222, 5420, 15);
        }
        public static String CachedString223()
        {
            // 95 bytes from 5435; 5435 + 95 = 5530 is slot 224's offset.
            return StringCache[223] ?? Decode(223, 5435, 95);
        }
        public static String CachedString224()
        {
            // 86 bytes, 5530 to 5615.
            return StringCache[224] ?? Decode(224, 5530, 86);
        }
        public static String CachedString225()
        {
            // 144 bytes from 5616 end at 5759; 5616 + 144 = 5760 is slot 226's offset.
            return StringCache[225] ?? Decode(225, 5616, 144);
        }
        public static String CachedString226()
        {
            return StringCache[226] ?? Decode(226, 5760, 15);
        }
        public static String CachedString227()
        {
            return StringCache[227] ?? Decode(227, 5775, 4);
        }
        public static String CachedString228()
        {
            return StringCache[228] ?? Decode(228, 5779, 16);
        }
        public static String CachedString229()
        {
            return StringCache[229] ?? Decode(229, 5795, 12);
        }
        public static String CachedString230()
        {
            return StringCache[230] ?? Decode(230, 5807, 33);
        }
        public static String CachedString231()
        {
            return StringCache[231] ?? Decode(231, 5840, 6);
        }
        public static String CachedString232()
        {
            return StringCache[232] ?? Decode(232, 5846, 15);
        }
        public static String CachedString233()
        {
            // 78 bytes, 5861 to 5938.
            return StringCache[233] ?? Decode(233, 5861, 78);
        }
        public static String CachedString234()
        {
            return StringCache[234] ?? Decode(234, 5939, 31);
        }
        public static String CachedString235()
        {
            return StringCache[235] ?? Decode(235, 5970, 5);
        }
        public static String CachedString236()
        {
            return StringCache[236] ?? Decode(236, 5975, 15);
        }
        public static String CachedString237()
        {
            return StringCache[237] ?? Decode(237, 5990, 20);
        }
        public static String CachedString238()
        {
            return StringCache[238] ?? Decode(238, 6010, 7);
        }
        public static String CachedString239()
        {
            return StringCache[239] ?? Decode(239, 6017, 24);
        }
        public static String CachedString240()
        {
            return StringCache[240] ?? Decode(240, 6041, 19);
        }
        public static String CachedString241()
        {
            // 61 bytes from 6060 end at 6120, and slot 242 starts at 6121.
            return StringCache[241] ?? Decode(241, 6060, 61);
        }
        public static String CachedString242()
        {
            return StringCache[242] ?? Decode(242, 6121, 24);
        }
        public static String CachedString243()
        {
            return StringCache[243] ?? Decode(243, 6145, 20);
        }
        public static String CachedString244()
        {
            return StringCache[244] ?? Decode(244, 6165, 7);
        }
        public static String CachedString245()
        {
            return StringCache[245] ?? Decode(245, 6172, 9);
        }
        public static String CachedString246()
        {
            return StringCache[246] ?? Decode(246, 6181, 37);
        }
        public static String CachedString247()
        {
            return StringCache[247] ?? Decode(247, 6218, 15);
        }
        public static String CachedString248()
        {
            return StringCache[248] ?? Decode(248, 6233, 20);
        }
        public static String CachedString249()
        {
            return StringCache[249] ?? Decode(249, 6253, 26);
        }
        public static String CachedString250()
        {
            return StringCache[250] ?? Decode(250, 6279, 25);
        }
        public static String CachedString251()
        {
            return StringCache[251] ?? Decode(251, 6304, 21);
        }
        public static String CachedString252()
        {
            return StringCache[252] ?? Decode(252, 6325, 39);
        }
        public static String CachedString253()
        {
            return StringCache[253] ?? Decode(253, 6364, 11);
        }
        public static String CachedString254()
        {
            return StringCache[254] ?? Decode(254, 6375, 25);
        }
        public static String CachedString255()
        {
            return StringCache[255] ?? Decode(255, 6400, 18);
        }
        public static String CachedString256()
        {
            return StringCache[256] ?? Decode(256, 6418, 21);
        }
        public static String CachedString257()
        {
            return StringCache[257] ?? Decode(257, 6439, 32);
        }
        public static String CachedString258()
        {
            // 69 bytes from 6471, ending at 6539 so that slot 259 starts at 6540.
            return StringCache[258] ?? Decode(258, 6471, 69);
        }
        public static String CachedString259()
        {
            return StringCache[259] ?? Decode(259, 6540, 38);
        }
        public static String CachedString260()
        {
            return StringCache[260] ?? Decode(260, 6578, 11);
        }
        public static String CachedString261()
        {
            // 110 bytes, 6589 to 6698.
            return StringCache[261] ?? Decode(261, 6589, 110);
        }
        public static String CachedString262()
        {
            return StringCache[262] ?? Decode(262, 6699, 47);
        }
        public static String CachedString263()
        {
            return StringCache[263] ?? Decode(263, 6746, 15);
        }
        public static String CachedString264()
        {
            return StringCache[264] ?? Decode(264, 6761, 22);
        }
        public static String CachedString265()
        {
            return StringCache[265] ?? Decode(265, 6783, 35);
        }
        public static String CachedString266()
        {
            return StringCache[266] ?? Decode(266, 6818, 5);
        }
        public static String CachedString267()
        {
            return StringCache[267] ?? Decode(267, 6823, 7);
        }
        public static String CachedString268()
        {
            return StringCache[268] ?? Decode(268, 6830, 7);
        }
        public static String CachedString269()
        {
            return StringCache[269] ?? Decode(269, 6837, 20);
        }
        public static String CachedString270()
        {
            return StringCache[270] ?? Decode(270, 6857, 21);
        }
        public static String CachedString271()
        {
            return StringCache[271] ?? Decode(271, 6878, 6);
        }
        public static String CachedString272()
        {
            // 50 bytes from 6884. Slots 272, 274, 276 and 278 each take 50 bytes, with short
            // slices of 6, 8 and 4 bytes between them at 6934, 6990 and 7048.
            return StringCache[272] ?? Decode(272, 6884, 50);
        }
        public static String CachedString273()
        {
            return StringCache[273] ?? Decode(273, 6934, 6);
        }
        public static String CachedString274()
        {
            return StringCache[274] ?? Decode(274, 6940, 50);
        }
        public static String CachedString275()
        {
            return StringCache[275] ?? Decode(275, 6990, 8);
        }
        public static String CachedString276()
        {
            return StringCache[276] ?? Decode(276, 6998, 50);
        }
        public static String CachedString277()
        {
            return StringCache[277] ?? Decode(277, 7048, 4);
        }
        public static String CachedString278()
        {
            // Last of the 50-byte slots: 7052 + 50 = 7102, where slot 279 starts.
            return StringCache[278] ?? Decode(278, 7052, 50);
        }
        public static String CachedString279()
        {
            return StringCache[279] ?? Decode(279, 7102, 6);
        }
        public static String CachedString280()
        {
            return StringCache[280] ?? Decode(280, 7108, 15);
        }
        public static String CachedString281()
        {
            return StringCache[281] ?? Decode(281, 7123, 7);
        }
        public static String CachedString282()
        {
            return StringCache[282] ?? Decode(282, 7130, 15);
        }
        public static String CachedString283()
        {
            return StringCache[283] ?? Decode(283, 7145, 5);
        }
        public static String CachedString284()
        {
            return StringCache[284] ?? Decode(284, 7150, 15);
        }
        public static String CachedString285()
        {
            return StringCache[285] ?? Decode(285, 7165, 9);
        }
        public static String CachedString286()
        {
            return StringCache[286] ?? Decode(286, 7174, 15);
        }
        public static String CachedString287()
        {
            // From slot 287 to 293 each odd slot is two bytes wide and each even slot between them
            // 15, so offsets advance by 17 per pair: 7189, 7206, 7223, 7240.
            return StringCache[287] ?? Decode(287, 7189, 2);
        }
        public static String CachedString288()
        {
            return StringCache[288] ?? Decode(288, 7191, 15);
        }
        public static String CachedString289()
        {
            return StringCache[289] ?? Decode(289, 7206, 2);
        }
        public static String CachedString290()
        {
            return StringCache[290] ?? Decode(290, 7208, 15);
        }
        public static String CachedString291()
        {
            return StringCache[291] ?? Decode(291, 7223, 2);
        }
        public static String CachedString292()
        {
            return StringCache[292] ?? Decode(292, 7225, 15);
        }
        public static String CachedString293()
        {
            return StringCache[293] ?? Decode(293, 7240, 2);
        }
        public static String CachedString294()
        {
            // 15 bytes at 7242 close that alternating run, ending at 7256.
            return StringCache[294] ?? Decode(294, 7242, 15);
        }
        public static String CachedString295()
        {
            return StringCache[295] ?? Decode(295, 7257, 8);
        }
        public static String CachedString296()
        {
            return StringCache[296] ?? Decode(296, 7265, 20);
        }
        public static String CachedString297()
        {
            return StringCache[297] ?? Decode(297, 7285, 10);
        }
        public static String CachedString298()
        {
            return StringCache[298] ?? Decode(298, 7295, 19);
        }
        public static String CachedString299()
        {
            return StringCache[299] ?? Decode(299, 7314, 15);
        }
        public static String CachedString300()
        {
            return StringCache[300] ?? Decode(300, 7329, 34);
        }
        public static String CachedString301()
        {
            return StringCache[301] ?? Decode(301, 7363, 28);
        }
        public static String CachedString302()
        {
            // 51 bytes from 7391 to 7441.
            return StringCache[302] ?? Decode(302, 7391, 51);
        }
        public static String CachedString303()
        {
            return StringCache[303] ?? Decode(303, 7442, 10);
        }
        public static String CachedString304()
        {
            return StringCache[304] ?? Decode(304, 7452, 11);
        }
        public static String CachedString305()
        {
            return StringCache[305] ?? Decode(305, 7463, 12);
        }
        public static String CachedString306()
        {
            return StringCache[306] ?? Decode(306, 7475, 13);
        }
        public static String CachedString307()
        {
            return StringCache[307] ?? Decode(307, 7488, 9);
        }
        public static String CachedString308()
        {
            return StringCache[308] ?? Decode(308, 7497, 11);
        }
        public static String CachedString309()
        {
            return StringCache[309] ?? Decode(309, 7508, 4);
        }
        public static String CachedString310()
        {
            return StringCache[310] ?? Decode(310, 7512, 6);
        }
        public static String CachedString311()
        {
            return StringCache[311] ?? Decode(311, 7518, 9);
        }
        public static String CachedString312()
        {
            return StringCache[312] ?? Decode(312, 7527, 10);
        }
        public static String CachedString313()
        {
            // 40 bytes, 7537 to 7576.
            return StringCache[313] ?? Decode(313, 7537, 40);
        }
        public static String CachedString314()
        {
            return StringCache[314] ?? Decode(314, 7577, 6);
        }
        public static String CachedString315()
        {
            return StringCache[315] ?? Decode(315, 7583, 22);
        }
        public static String CachedString316()
        {
            return StringCache[316] ?? Decode(316, 7605, 14);
        }
        public static String CachedString317()
        {
            return StringCache[317] ?? Decode(317, 7619, 6);
        }
        public static String CachedString318()
        {
            return StringCache[318] ?? Decode(318, 7625, 14);
        }
        public static String CachedString319()
        {
            return StringCache[319] ?? Decode(319, 7639, 5);
        }
        public static String CachedString320()
        {
            return StringCache[320] ?? Decode(320, 7644, 11);
        }
        public static String CachedString321()
        {
            return StringCache[321] ?? Decode(321, 7655, 12);
        }
        public static String CachedString322()
        {
            return StringCache[322] ?? Decode(322, 7667, 12);
        }
        public static String CachedString323()
        {
            return StringCache[323] ?? Decode(323, 7679, 18);
        }
        public static String CachedString324()
        {
            return StringCache[324] ?? Decode(324, 7697, 23);
        }
        public static String CachedString325()
        {
            return StringCache[325] ?? Decode(325, 7720, 16);
        }
        public static String CachedString326()
        {
            return StringCache[326] ?? Decode(326, 7736, 6);
        }
        public static String CachedString327()
        {
            return StringCache[327] ?? Decode(327, 7742, 4);
        }
        public static String CachedString328()
        {
            return StringCache[328] ?? Decode(328, 7746, 19);
        }
        public static String CachedString329()
        {
            // 16 bytes from 7765; 7765 + 16 = 7781 is slot 330's offset.
            return StringCache[329] ?? Decode(329, 7765, 16);
        }
        public static String CachedString330()
        {
            return StringCache[330] ?? Decode(330, 7781, 15);
        }
        public static String CachedString331()
        {
            return StringCache[331] ?? Decode(331, 7796, 15);
        }
        public static String CachedString332()
        {
            return StringCache[332] ?? Decode(332, 7811, 18);
        }
        public static String CachedString333()
        {
            return StringCache[333] ?? Decode(333, 7829, 15);
        }
        public static String CachedString334()
        {
            return StringCache[334] ?? Decode(334, 7844, 14);
        }
        public static String CachedString335()
        {
            return StringCache[335] ?? Decode(335, 7858, 23);
        }
        public static String CachedString336()
        {
            return StringCache[336] ?? Decode(336, 7881, 28);
        }
        public static String CachedString337()
        {
            // 39 bytes from 7909 through 7947.
            return StringCache[337] ?? Decode(337, 7909, 39);
        }
        public static String CachedString338()
        {
            return StringCache[338] ?? Decode(338, 7948, 6);
        }
        public static String CachedString339()
        {
            return StringCache[339] ?? Decode(339, 7954, 8);
        }
        public static String CachedString340()
        {
            return StringCache[340] ?? Decode(340, 7962, 15);
        }
        public static String CachedString341()
        {
            return StringCache[341] ?? Decode(341, 7977, 4);
        }
        public static String CachedString342()
        {
            return StringCache[342] ?? Decode(342, 7981, 10);
        }
        public static String CachedString343()
        {
            return StringCache[343] ?? Decode(343, 7991, 8);
        }
        public static String CachedString344()
        {
            return StringCache[344] ?? Decode(344, 7999, 27);
        }
        public static String CachedString345()
        {
            return StringCache[345] ?? Decode(345, 8026, 27);
        }
        public static String CachedString346()
        {
            // 43 bytes, 8053 to 8095.
            return StringCache[346] ?? Decode(346, 8053, 43);
        }
        public static String CachedString347()
        {
            return StringCache[347] ?? Decode(347, 8096, 4);
        }
        public static String CachedString348()
        {
            return StringCache[348] ?? Decode(348, 8100, 7);
        }
        public static String CachedString349()
        {
            return StringCache[349] ?? Decode(349, 8107, 11);
        }
        public static String CachedString350()
        {
            // Two bytes at 8118 and 8119, followed by slot 351, also two bytes, at 8120.
            return StringCache[350] ?? Decode(350, 8118, 2);
        }
        public static String CachedString351()
        {
            return StringCache[351] ?? Decode(351, 8120, 2);
        }
        public static String CachedString352()
        {
            return StringCache[352] ?? Decode(352, 8122, 12);
        }
        public static String CachedString353()
        {
            return StringCache[353] ?? Decode(353, 8134, 10);
        }
        public static String CachedString354()
        {
            return StringCache[354] ?? Decode(354, 8144, 21);
        }
        public static String CachedString355()
        {
            return StringCache[355] ?? Decode(355, 8165, 5);
        }
        public static String CachedString356()
        {
            return StringCache[356] ?? Decode(356, 8170, 7);
        }
        public static String CachedString357()
        {
            return StringCache[357] ?? Decode(357, 8177, 13);
        }
        public static String CachedString358()
        {
            // 22 bytes from 8190, ending at 8211 so that slot 359 starts at 8212.
            return StringCache[358] ?? Decode(358, 8190, 22);
        }
        public static String CachedString359()
        {
            return StringCache[359] ?? Decode(359, 8212, 24);
        }
        public static String CachedString360()
        {
            return StringCache[360] ?? Decode(360, 8236, 29);
        }
        public static String CachedString361()
        {
            return StringCache[361] ?? Decode(361, 8265, 12);
        }
        public static String CachedString362()
        {
            return StringCache[362] ?? Decode(362, 8277, 33);
        }
        public static String CachedString363()
        {
            // Last slot: 98 bytes from 8310 end at 8407, so EncodedBytes needs at least 8408
            // bytes, and index 363 needs StringCache to hold 364 slots; adding an entry means
            // growing both arrays.
            return StringCache[363] ?? Decode(363, 8310, 98);
        }
    }
}
