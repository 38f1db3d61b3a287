/*
 * Gives every cached string its own static accessor over the shared StringCache array. Each
 * accessor returns the string held in its slot and, only when that slot is null, returns Decode's
 * result for the slot index with two zero arguments. The numbered accessors carry their slot in
 * their name; the named ones from AddedFilePrefix to tm hold the consecutive slots 2102 to 2445,
 * given out in ordinal order of the names. Every slot is a constant written in the body, so
 * renaming or reordering an accessor never moves its string, and no accessor writes to
 * StringCache.
 */
using System;

namespace App.Resources
{
    internal partial class StringTable
    {
        /// <summary>
        /// The accessors that callers use beyond CachedString363. Like those above, each has a slot of
        /// its own in StringCache; their slices are not in the project, so the slots must be filled
        /// before use. SlotCount is the size StringCache needs.
        /// </summary>
        internal const int SlotCount = 2607;
        /// <summary>
        /// Shows the pattern every accessor below repeats. The ?? operator tests for null alone, so
        /// a slot holding an empty string returns that empty string and never reaches Decode; only
        /// a null slot falls through.
        /// </summary>
        public static String CachedString400()
        {
            // Indexing comes before the null test: if StringCache has fewer than 401 elements this
            // throws IndexOutOfRangeException, and if StringCache itself is null it throws
            // NullReferenceException, rather than falling back to Decode.
            return StringCache[400] ?? Decode(400, 0, 0);
        }
        /// <summary>
        /// Worked case: CachedString516 reads StringCache[516]; if that is null the call becomes
        /// Decode(516, 0, 0). The digits in a numbered name always equal the slot its body reads.
        /// </summary>
        public static String CachedString516()
        {
            return StringCache[516] ?? Decode(516, 0, 0);
        }
        /// <summary>
        /// What comes back is the reference held in slot 571 itself; since String is immutable, a
        /// caller cannot change the cached text through it.
        /// </summary>
        public static String CachedString571()
        {
            return StringCache[571] ?? Decode(571, 0, 0);
        }
        /// <summary>
        /// The slot read and the Decode call name the same index, 642. Keep them equal when
        /// editing: with different numbers, one accessor would give one slot's text when filled and
        /// another slot's decoding when empty.
        /// </summary>
        public static String CachedString642()
        {
            return StringCache[642] ?? Decode(642, 0, 0);
        }
        /// <summary>
        /// Nothing is stored back here. While slot 645 is null, every call goes through Decode
        /// again unless Decode itself fills the slot.
        /// </summary>
        public static String CachedString645()
        {
            return StringCache[645] ?? Decode(645, 0, 0);
        }
        /// <summary>
        /// Opens a run of 21 accessors on the consecutive slots 667 to 687.
        /// </summary>
        public static String CachedString667()
        {
            return StringCache[667] ?? Decode(667, 0, 0);
        }
        public static String CachedString668()
        {
            return StringCache[668] ?? Decode(668, 0, 0);
        }
        public static String CachedString669()
        {
            return StringCache[669] ?? Decode(669, 0, 0);
        }
        /// <summary>
        /// Static with no parameters, so it can be called at any time without an instance; the
        /// result depends only on slot 670 and on Decode at the moment of the call.
        /// </summary>
        public static String CachedString670()
        {
            return StringCache[670] ?? Decode(670, 0, 0);
        }
        public static String CachedString671()
        {
            return StringCache[671] ?? Decode(671, 0, 0);
        }
        public static String CachedString672()
        {
            return StringCache[672] ?? Decode(672, 0, 0);
        }
        /// <summary>
        /// Declared public, but inside an internal class, so it is reachable only from the same
        /// assembly.
        /// </summary>
        public static String CachedString673()
        {
            return StringCache[673] ?? Decode(673, 0, 0);
        }
        public static String CachedString674()
        {
            return StringCache[674] ?? Decode(674, 0, 0);
        }
        public static String CachedString675()
        {
            return StringCache[675] ?? Decode(675, 0, 0);
        }
        public static String CachedString676()
        {
            return StringCache[676] ?? Decode(676, 0, 0);
        }
        public static String CachedString677()
        {
            return StringCache[677] ?? Decode(677, 0, 0);
        }
        /// <summary>
        /// Only the slot index varies among these accessors; the two trailing zero arguments to
        /// Decode are the same in every body.
        /// </summary>
        public static String CachedString678()
        {
            return StringCache[678] ?? Decode(678, 0, 0);
        }
        public static String CachedString679()
        {
            return StringCache[679] ?? Decode(679, 0, 0);
        }
        public static String CachedString680()
        {
            return StringCache[680] ?? Decode(680, 0, 0);
        }
        public static String CachedString681()
        {
            return StringCache[681] ?? Decode(681, 0, 0);
        }
        public static String CachedString682()
        {
            return StringCache[682] ?? Decode(682, 0, 0);
        }
        public static String CachedString683()
        {
            return StringCache[683] ?? Decode(683, 0, 0);
        }
        public static String CachedString684()
        {
            return StringCache[684] ?? Decode(684, 0, 0);
        }
        public static String CachedString685()
        {
            return StringCache[685] ?? Decode(685, 0, 0);
        }
        public static String CachedString686()
        {
            return StringCache[686] ?? Decode(686, 0, 0);
        }
        /// <summary>
        /// Closes the 667 to 687 run; the next accessor reads slot 776, so no accessor in this list
        /// reads slots 688 to 775.
        /// </summary>
        public static String CachedString687()
        {
            return StringCache[687] ?? Decode(687, 0, 0);
        }
        /// <summary>
        /// A lone accessor on slot 776, followed by the run that starts at 787.
        /// </summary>
        public static String CachedString776()
        {
            return StringCache[776] ?? Decode(776, 0, 0);
        }
        /// <summary>
        /// Opens the longest numbered run: 298 accessors on slots 787 to 1084 without a gap.
        /// </summary>
        public static String CachedString787()
        {
            return StringCache[787] ?? Decode(787, 0, 0);
        }
        public static String CachedString788()
        {
            return StringCache[788] ?? Decode(788, 0, 0);
        }
        public static String CachedString789()
        {
            return StringCache[789] ?? Decode(789, 0, 0);
        }
        public static String CachedString790()
        {
            return StringCache[790] ?? Decode(790, 0, 0);
        }
        public static String CachedString791()
        {
            return StringCache[791] ?? Decode(791, 0, 0);
        }
        public static String CachedString792()
        {
            return StringCache[792] ?? Decode(792, 0, 0);
        }
        public static String CachedString793()
        {
            return StringCache[793] ?? Decode(793, 0, 0);
        }
        public static String CachedString794()
        {
            return StringCache[794] ?? Decode(794, 0, 0);
        }
        public static String CachedString795()
        {
            return StringCache[795] ?? Decode(795, 0, 0);
        }
        public static String CachedString796()
        {
            return StringCache[796] ?? Decode(796, 0, 0);
        }
        public static String CachedString797()
        {
            return StringCache[797] ?? Decode(797, 0, 0);
        }
        public static String CachedString798()
        {
            return StringCache[798] ?? Decode(798, 0, 0);
        }
        public static String CachedString799()
        {
            return StringCache[799] ?? Decode(799, 0, 0);
        }
        /// <summary>
        /// If slot 800 is null and Decode returns null, the caller gets null: nothing here
        /// substitutes a default.
        /// </summary>
        public static String CachedString800()
        {
            return StringCache[800] ?? Decode(800, 0, 0);
        }
        public static String CachedString801()
        {
            return StringCache[801] ?? Decode(801, 0, 0);
        }
        public static String CachedString802()
        {
            return StringCache[802] ?? Decode(802, 0, 0);
        }
        public static String CachedString803()
        {
            return StringCache[803] ?? Decode(803, 0, 0);
        }
        public static String CachedString804()
        {
            return StringCache[804] ?? Decode(804, 0, 0);
        }
        public static String CachedString805()
        {
            return StringCache[805] ?? Decode(805, 0, 0);
        }
        public static String CachedString806()
        {
            return StringCache[806] ?? Decode(806, 0, 0);
        }
        public static String CachedString807()
        {
            return StringCache[807] ?? Decode(807, 0, 0);
        }
        public static String CachedString808()
        {
            return StringCache[808] ?? Decode(808, 0, 0);
        }
        public static String CachedString809()
        {
            return StringCache[809] ?? Decode(809, 0, 0);
        }
        /// <summary>
        /// The right side of ?? is evaluated only for a null slot, so Decode and any side effect it
        /// has run only then; a filled slot 810 costs a single array read.
        /// </summary>
        public static String CachedString810()
        {
            return StringCache[810] ?? Decode(810, 0, 0);
        }
        public static String CachedString811()
        {
            return StringCache[811] ?? Decode(811, 0, 0);
        }
        public static String CachedString812()
        {
            return StringCache[812] ?? Decode(812, 0, 0);
        }
        public static String CachedString813()
        {
            return StringCache[813] ?? Decode(813, 0, 0);
        }
        public static String CachedString814()
        {
            return StringCache[814] ?? Decode(814, 0, 0);
        }
        public static String CachedString815()
        {
            return StringCache[815] ?? Decode(815, 0, 0);
        }
        public static String CachedString816()
        {
            return StringCache[816] ?? Decode(816, 0, 0);
        }
        public static String CachedString817()
        {
            return StringCache[817] ?? Decode(817, 0, 0);
        }
        public static String CachedString818()
        {
            return StringCache[818] ?? Decode(818, 0, 0);
        }
        public static String CachedString819()
        {
            return StringCache[819] ?? Decode(819, 0, 0);
        }
        public static String CachedString820()
        {
            return StringCache[820] ?? Decode(820, 0, 0);
        }
        public static String CachedString821()
        {
            return StringCache[821] ?? Decode(821, 0, 0);
        }
        public static String CachedString822()
        {
            return StringCache[822] ?? Decode(822, 0, 0);
        }
        public static String CachedString823()
        {
            return StringCache[823] ?? Decode(823, 0, 0);
        }
        public static String CachedString824()
        {
            return StringCache[824] ?? Decode(824, 0, 0);
        }
        public static String CachedString825()
        {
            return StringCache[825] ?? Decode(825, 0, 0);
        }
        public static String CachedString826()
        {
            return StringCache[826] ?? Decode(826, 0, 0);
        }
        public static String CachedString827()
        {
            return StringCache[827] ?? Decode(827, 0, 0);
        }
        public static String CachedString828()
        {
            return StringCache[828] ?? Decode(828, 0, 0);
        }
        public static String CachedString829()
        {
            return StringCache[829] ?? Decode(829, 0, 0);
        }
        /// <summary>
        /// Because the slot number is part of the name, giving this accessor another slot means
        /// renaming it and each caller, or the name will point at a slot it no longer reads.
        /// </summary>
        public static String CachedString830()
        {
            return StringCache[830] ?? Decode(830, 0, 0);
        }
        public static String CachedString831()
        {
            return StringCache[831] ?? Decode(831, 0, 0);
        }
        public static String CachedString832()
        {
            return StringCache[832] ?? Decode(832, 0, 0);
        }
        public static String CachedString833()
        {
            return StringCache[833] ?? Decode(833, 0, 0);
        }
        public static String CachedString834()
        {
            return StringCache[834] ?? Decode(834, 0, 0);
        }
        public static String CachedString835()
        {
            return StringCache[835] ?? Decode(835, 0, 0);
        }
        public static String CachedString836()
        {
            return StringCache[836] ?? Decode(836, 0, 0);
        }
        public static String CachedString837()
        {
            return StringCache[837] ?? Decode(837, 0, 0);
        }
        public static String CachedString838()
        {
            return StringCache[838] ?? Decode(838, 0, 0);
        }
        public static String CachedString839()
        {
            return StringCache[839] ?? Decode(839, 0, 0);
        }
        public static String CachedString840()
        {
            return StringCache[840] ?? Decode(840, 0, 0);
        }
        public static String CachedString841()
        {
            return StringCache[841] ?? Decode(841, 0, 0);
        }
        public static String CachedString842()
        {
            return StringCache[842] ?? Decode(842, 0, 0);
        }
        public static String CachedString843()
        {
            return StringCache[843] ?? Decode(843, 0, 0);
        }
        public static String CachedString844()
        {
            return StringCache[844] ?? Decode(844, 0, 0);
        }
        public static String CachedString845()
        {
            return StringCache[845] ?? Decode(845, 0, 0);
        }
        public static String CachedString846()
        {
            return StringCache[846] ?? Decode(846, 0, 0);
        }
        public static String CachedString847()
        {
            return StringCache[847] ?? Decode(847, 0, 0);
        }
        public static String CachedString848()
        {
            return StringCache[848] ?? Decode(848, 0, 0);
        }
        public static String CachedString849()
        {
            return StringCache[849] ?? Decode(849, 0, 0);
        }
        /// <summary>
        /// Order in the source has no effect on results: each body names its own slot, so sorting
        /// or regrouping these members changes nothing a caller sees.
        /// </summary>
        public static String CachedString850()
        {
            return StringCache[850] ?? Decode(850, 0, 0);
        }
        public static String CachedString851()
        {
            return StringCache[851] ?? Decode(851, 0, 0);
        }
        public static String CachedString852()
        {
            return StringCache[852] ?? Decode(852, 0, 0);
        }
        public static String CachedString853()
        {
            return StringCache[853] ?? Decode(853, 0, 0);
        }
        public static String CachedString854()
        {
            return StringCache[854] ?? Decode(854, 0, 0);
        }
        public static String CachedString855()
        {
            return StringCache[855] ?? Decode(855, 0, 0);
        }
        public static String CachedString856()
        {
            return StringCache[856] ?? Decode(856, 0, 0);
        }
        public static String CachedString857()
        {
            return StringCache[857] ?? Decode(857, 0, 0);
        }
        public static String CachedString858()
        {
            return StringCache[858] ?? Decode(858, 0, 0);
        }
        public static String CachedString859()
        {
            return StringCache[859] ?? Decode(859, 0, 0);
        }
        public static String CachedString860()
        {
            return StringCache[860] ?? Decode(860, 0, 0);
        }
        public static String CachedString861()
        {
            return StringCache[861] ?? Decode(861, 0, 0);
        }
        public static String CachedString862()
        {
            return StringCache[862] ?? Decode(862, 0, 0);
        }
        public static String CachedString863()
        {
            return StringCache[863] ?? Decode(863, 0, 0);
        }
        public static String CachedString864()
        {
            return StringCache[864] ?? Decode(864, 0, 0);
        }
        public static String CachedString865()
        {
            return StringCache[865] ?? Decode(865, 0, 0);
        }
        public static String CachedString866()
        {
            return StringCache[866] ?? Decode(866, 0, 0);
        }
        public static String CachedString867()
        {
            return StringCache[867] ?? Decode(867, 0, 0);
        }
        public static String CachedString868()
        {
            return StringCache[868] ?? Decode(868, 0, 0);
        }
        public static String CachedString869()
        {
            return StringCache[869] ?? Decode(869, 0, 0);
        }
        public static String CachedString870()
        {
            return StringCache[870] ?? Decode(870, 0, 0);
        }
        public static String CachedString871()
        {
            return StringCache[871] ?? Decode(871, 0, 0);
        }
        public static String CachedString872()
        {
            return StringCache[872] ?? Decode(872, 0, 0);
        }
        public static String CachedString873()
        {
            return StringCache[873] ?? Decode(873, 0, 0);
        }
        public static String CachedString874()
        {
            return StringCache[874] ?? Decode(874, 0, 0);
        }
        public static String CachedString875()
        {
            return StringCache[875] ?? Decode(875, 0, 0);
        }
        public static String CachedString876()
        {
            return StringCache[876] ?? Decode(876, 0, 0);
        }
        public static String CachedString877()
        {
            return StringCache[877] ?? Decode(877, 0, 0);
        }
        public static String CachedString878()
        {
            return StringCache[878] ?? Decode(878, 0, 0);
        }
        public static String CachedString879()
        {
            return StringCache[879] ?? Decode(879, 0, 0);
        }
        /// <summary>
        /// Searching for the digits 880 finds both this accessor and the slot it reads, since name,
        /// array index and Decode argument all share them.
        /// </summary>
        public static String CachedString880()
        {
            return StringCache[880] ?? Decode(880, 0, 0);
        }
        public static String CachedString881()
        {
            return StringCache[881] ?? Decode(881, 0, 0);
        }
        public static String CachedString882()
        {
            return StringCache[882] ?? Decode(882, 0, 0);
        }
        public static String CachedString883()
        {
            return StringCache[883] ?? Decode(883, 0, 0);
        }
        public static String CachedString884()
        {
            return StringCache[884] ?? Decode(884, 0, 0);
        }
        public static String CachedString885()
        {
            return StringCache[885] ?? Decode(885, 0, 0);
        }
        public static String CachedString886()
        {
            return StringCache[886] ?? Decode(886, 0, 0);
        }
        public static String CachedString887()
        {
            return StringCache[887] ?? Decode(887, 0, 0);
        }
        public static String CachedString888()
        {
            return StringCache[888] ?? Decode(888, 0, 0);
        }
        public static String CachedString889()
        {
            return StringCache[889] ?? Decode(889, 0, 0);
        }
        public static String CachedString890()
        {
            return StringCache[890] ?? Decode(890, 0, 0);
        }
        public static String CachedString891()
        {
            return StringCache[891] ?? Decode(891, 0, 0);
        }
        public static String CachedString892()
        {
            return StringCache[892] ?? Decode(892, 0, 0);
        }
        public static String CachedString893()
        {
            return StringCache[893] ?? Decode(893, 0, 0);
        }
        public static String CachedString894()
        {
            return StringCache[894] ?? Decode(894, 0, 0);
        }
        public static String CachedString895()
        {
            return StringCache[895] ?? Decode(895, 0, 0);
        }
        public static String CachedString896()
        {
            return StringCache[896] ?? Decode(896, 0, 0);
        }
        public static String CachedString897()
        {
            return StringCache[897] ?? Decode(897, 0, 0);
        }
        public static String CachedString898()
        {
            return StringCache[898] ?? Decode(898, 0, 0);
        }
        public static String CachedString899()
        {
            return StringCache[899] ?? Decode(899, 0, 0);
        }
        /// <summary>
        /// The index is a compile-time constant, so the lookup is a plain array access with no key
        /// or dictionary involved.
        /// </summary>
        public static String CachedString900()
        {
            return StringCache[900] ?? Decode(900, 0, 0);
        }
        public static String CachedString901()
        {
            return StringCache[901] ?? Decode(901, 0, 0);
        }
        public static String CachedString902()
        {
            return StringCache[902] ?? Decode(902, 0, 0);
        }
        public static String CachedString903()
        {
            return StringCache[903] ?? Decode(903, 0, 0);
        }
        public static String CachedString904()
        {
            return StringCache[904] ?? Decode(904, 0, 0);
        }
        public static String CachedString905()
        {
            return StringCache[905] ?? Decode(905, 0, 0);
        }
        public static String CachedString906()
        {
            return StringCache[906] ?? Decode(906, 0, 0);
        }
        public static String CachedString907()
        {
            return StringCache[907] ?? Decode(907, 0, 0);
        }
        public static String CachedString908()
        {
            return StringCache[908] ?? Decode(908, 0, 0);
        }
        public static String CachedString909()
        {
            return StringCache[909] ?? Decode(909, 0, 0);
        }
        public static String CachedString910()
        {
            return StringCache[910] ?? Decode(910, 0, 0);
        }
        public static String CachedString911()
        {
            return StringCache[911] ?? Decode(911, 0, 0);
        }
        public static String CachedString912()
        {
            return StringCache[912] ?? Decode(912, 0, 0);
        }
        public static String CachedString913()
        {
            return StringCache[913] ?? Decode(913, 0, 0);
        }
        public static String CachedString914()
        {
            return StringCache[914] ?? Decode(914, 0, 0);
        }
        public static String CachedString915()
        {
            return StringCache[915] ?? Decode(915, 0, 0);
        }
        public static String CachedString916()
        {
            return StringCache[916] ?? Decode(916, 0, 0);
        }
        public static String CachedString917()
        {
            return StringCache[917] ?? Decode(917, 0, 0);
        }
        public static String CachedString918()
        {
            return StringCache[918] ?? Decode(918, 0, 0);
        }
        public static String CachedString919()
        {
            return StringCache[919] ?? Decode(919, 0, 0);
        }
        public static String CachedString920()
        {
            return StringCache[920] ?? Decode(920, 0, 0);
        }
        public static String CachedString921()
        {
            return StringCache[921] ?? Decode(921, 0, 0);
        }
        public static String CachedString922()
        {
            return StringCache[922] ?? Decode(922, 0, 0);
        }
        public static String CachedString923()
        {
            return StringCache[923] ?? Decode(923, 0, 0);
        }
        public static String CachedString924()
        {
            return StringCache[924] ?? Decode(924, 0, 0);
        }
        /// <summary>
        /// Two calls with slot 925 unchanged return the same reference; if the slot is set between
        /// calls, the second call returns the new text while a string kept from the first call
        /// stays as it was.
        /// </summary>
        public static String CachedString925()
        {
            return StringCache[925] ?? Decode(925, 0, 0);
        }
        public static String CachedString926()
        {
            return StringCache[926] ?? Decode(926, 0, 0);
        }
        public static String CachedString927()
        {
            return StringCache[927] ?? Decode(927, 0, 0);
        }
        public static String CachedString928()
        {
            return StringCache[928] ?? Decode(928, 0, 0);
        }
        public static String CachedString929()
        {
            return StringCache[929] ?? Decode(929, 0, 0);
        }
        public static String CachedString930()
        {
            return StringCache[930] ?? Decode(930, 0, 0);
        }
        public static String CachedString931()
        {
            return StringCache[931] ?? Decode(931, 0, 0);
        }
        public static String CachedString932()
        {
            return StringCache[932] ?? Decode(932, 0, 0);
        }
        public static String CachedString933()
        {
            return StringCache[933] ?? Decode(933, 0, 0);
        }
        public static String CachedString934()
        {
            return StringCache[934] ?? Decode(934, 0, 0);
        }
        public static String CachedString935()
        {
            return StringCache[935] ?? Decode(935, 0, 0);
        }
        public static String CachedString936()
        {
            return StringCache[936] ?? Decode(936, 0, 0);
        }
        public static String CachedString937()
        {
            return StringCache[937] ?? Decode(937, 0, 0);
        }
        public static String CachedString938()
        {
            return StringCache[938] ?? Decode(938, 0, 0);
        }
        public static String CachedString939()
        {
            return StringCache[939] ?? Decode(939, 0, 0);
        }
        public static String CachedString940()
        {
            return StringCache[940] ?? Decode(940, 0, 0);
        }
        public static String CachedString941()
        {
            return StringCache[941] ?? Decode(941, 0, 0);
        }
        public static String CachedString942()
        {
            return StringCache[942] ?? Decode(942, 0, 0);
        }
        public static String CachedString943()
        {
            return StringCache[943] ?? Decode(943, 0, 0);
        }
        public static String CachedString944()
        {
            return StringCache[944] ?? Decode(944, 0, 0);
        }
        public static String CachedString945()
        {
            return StringCache[945] ?? Decode(945, 0, 0);
        }
        public static String CachedString946()
        {
            return StringCache[946] ?? Decode(946, 0, 0);
        }
        public static String CachedString947()
        {
            return StringCache[947] ?? Decode(947, 0, 0);
        }
        public static String CachedString948()
        {
            return StringCache[948] ?? Decode(948, 0, 0);
        }
        public static String CachedString949()
        {
            return StringCache[949] ?? Decode(949, 0, 0);
        }
        public static String CachedString950()
        {
            return StringCache[950] ?? Decode(950, 0, 0);
        }
        public static String CachedString951()
        {
            return StringCache[951] ?? Decode(951, 0, 0);
        }
        public static String CachedString952()
        {
            return StringCache[952] ?? Decode(952, 0, 0);
        }
        public static String CachedString953()
        {
            return StringCache[953] ?? Decode(953, 0, 0);
        }
        public static String CachedString954()
        {
            return StringCache[954] ?? Decode(954, 0, 0);
        }
        public static String CachedString955()
        {
            return StringCache[955] ?? Decode(955, 0, 0);
        }
        public static String CachedString956()
        {
            return StringCache[956] ?? Decode(956, 0, 0);
        }
        public static String CachedString957()
        {
            return StringCache[957] ?? Decode(957, 0, 0);
        }
        public static String CachedString958()
        {
            return StringCache[958] ?? Decode(958, 0, 0);
        }
        public static String CachedString959()
        {
            return StringCache[959] ?? Decode(959, 0, 0);
        }
        public static String CachedString960()
        {
            return StringCache[960] ?? Decode(960, 0, 0);
        }
        public static String CachedString961()
        {
            return StringCache[961] ?? Decode(961, 0, 0);
        }
        public static String CachedString962()
        {
            return StringCache[962] ?? Decode(962, 0, 0);
        }
        public static String CachedString963()
        {
            return StringCache[963] ?? Decode(963, 0, 0);
        }
        public static String CachedString964()
        {
            return StringCache[964] ?? Decode(964, 0, 0);
        }
        public static String CachedString965()
        {
            return StringCache[965] ?? Decode(965, 0, 0);
        }
        public static String CachedString966()
        {
            return StringCache[966] ?? Decode(966, 0, 0);
        }
        public static String CachedString967()
        {
            return StringCache[967] ?? Decode(967, 0, 0);
        }
        public static String CachedString968()
        {
            return StringCache[968] ?? Decode(968, 0, 0);
        }
        public static String CachedString969()
        {
            return StringCache[969] ?? Decode(969, 0, 0);
        }
        public static String CachedString970()
        {
            return StringCache[970] ?? Decode(970, 0, 0);
        }
        public static String CachedString971()
        {
            return StringCache[971] ?? Decode(971, 0, 0);
        }
        public static String CachedString972()
        {
            return StringCache[972] ?? Decode(972, 0, 0);
        }
        public static String CachedString973()
        {
            return StringCache[973] ?? Decode(973, 0, 0);
        }
        public static String CachedString974()
        {
            return StringCache[974] ?? Decode(974, 0, 0);
        }
        public static String CachedString975()
        {
            return StringCache[975] ?? Decode(975, 0, 0);
        }
        public static String CachedString976()
        {
            return StringCache[976] ?? Decode(976, 0, 0);
        }
        public static String CachedString977()
        {
            return StringCache[977] ?? Decode(977, 0, 0);
        }
        public static String CachedString978()
        {
            return StringCache[978] ?? Decode(978, 0, 0);
        }
        public static String CachedString979()
        {
            return StringCache[979] ?? Decode(979, 0, 0);
        }
        public static String CachedString980()
        {
            return StringCache[980] ?? Decode(980, 0, 0);
        }
        public static String CachedString981()
        {
            return StringCache[981] ?? Decode(981, 0, 0);
        }
        public static String CachedString982()
        {
            return StringCache[982] ?? Decode(982, 0, 0);
        }
        public static String CachedString983()
        {
            return StringCache[983] ?? Decode(983, 0, 0);
        }
        public static String CachedString984()
        {
            return StringCache[984] ?? Decode(984, 0, 0);
        }
        public static String CachedString985()
        {
            return StringCache[985] ?? Decode(985, 0, 0);
        }
        public static String CachedString986()
        {
            return StringCache[986] ?? Decode(986, 0, 0);
        }
        public static String CachedString987()
        {
            return StringCache[987] ?? Decode(987, 0, 0);
        }
        public static String CachedString988()
        {
            return StringCache[988] ?? Decode(988, 0, 0);
        }
        public static String CachedString989()
        {
            return StringCache[989] ?? Decode(989, 0, 0);
        }
        public static String CachedString990()
        {
            return StringCache[990] ?? Decode(990, 0, 0);
        }
        public static String CachedString991()
        {
            return StringCache[991] ?? Decode(991, 0, 0);
        }
        public static String CachedString992()
        {
            return StringCache[992] ?? Decode(992, 0, 0);
        }
        public static String CachedString993()
        {
            return StringCache[993] ?? Decode(993, 0, 0);
        }
        public static String CachedString994()
        {
            return StringCache[994] ?? Decode(994, 0, 0);
        }
        public static String CachedString995()
        {
            return StringCache[995] ?? Decode(995, 0, 0);
        }
        public static String CachedString996()
        {
            return StringCache[996] ?? Decode(996, 0, 0);
        }
        public static String CachedString997()
        {
            return StringCache[997] ?? Decode(997, 0, 0);
        }
        public static String CachedString998()
        {
            return StringCache[998] ?? Decode(998, 0, 0);
        }
        public static String CachedString999()
        {
            return StringCache[999] ?? Decode(999, 0, 0);
        }
        /// <summary>
        /// Worked case past three digits: CachedString1000 reads StringCache[1000] and, if that is
        /// null, Decode(1000, 0, 0); the naming rule holds for four-digit slots as well.
        /// </summary>
        public static String CachedString1000()
        {
            return StringCache[1000] ?? Decode(1000, 0, 0);
        }
        public static String CachedString1001()
        {
            return StringCache[1001] ?? Decode(1001, 0, 0);
        }
        public static String CachedString1002()
        {
            return StringCache[1002] ?? Decode(1002, 0, 0);
        }
        public static String CachedString1003()
        {
            return StringCache[1003] ?? Decode(1003, 0, 0);
        }
        public static String CachedString1004()
        {
            return StringCache[1004] ?? Decode(1004, 0, 0);
        }
        public static String CachedString1005()
        {
            return StringCache[1005] ?? Decode(1005, 0, 0);
        }
        public static String CachedString1006()
        {
            return StringCache[1006] ?? Decode(1006, 0, 0);
        }
        public static String CachedString1007()
        {
            return StringCache[1007] ?? Decode(1007, 0, 0);
        }
        public static String CachedString1008()
        {
            return StringCache[1008] ?? Decode(1008, 0, 0);
        }
        public static String CachedString1009()
        {
            return StringCache[1009] ?? Decode(1009, 0, 0);
        }
        public static String CachedString1010()
        {
            return StringCache[1010] ?? Decode(1010, 0, 0);
        }
        public static String CachedString1011()
        {
            return StringCache[1011] ?? Decode(1011, 0, 0);
        }
        public static String CachedString1012()
        {
            return StringCache[1012] ?? Decode(1012, 0, 0);
        }
        public static String CachedString1013()
        {
            return StringCache[1013] ?? Decode(1013, 0, 0);
        }
        public static String CachedString1014()
        {
            return StringCache[1014] ?? Decode(1014, 0, 0);
        }
        public static String CachedString1015()
        {
            return StringCache[1015] ?? Decode(1015, 0, 0);
        }
        public static String CachedString1016()
        {
            return StringCache[1016] ?? Decode(1016, 0, 0);
        }
        public static String CachedString1017()
        {
            return StringCache[1017] ?? Decode(1017, 0, 0);
        }
        public static String CachedString1018()
        {
            return StringCache[1018] ?? Decode(1018, 0, 0);
        }
        public static String CachedString1019()
        {
            return StringCache[1019] ?? Decode(1019, 0, 0);
        }
        public static String CachedString1020()
        {
            return StringCache[1020] ?? Decode(1020, 0, 0);
        }
        public static String CachedString1021()
        {
            return StringCache[1021] ?? Decode(1021, 0, 0);
        }
        public static String CachedString1022()
        {
            return StringCache[1022] ?? Decode(1022, 0, 0);
        }
        public static String CachedString1023()
        {
            return StringCache[1023] ?? Decode(1023, 0, 0);
        }
        public static String CachedString1024()
        {
            return StringCache[1024] ?? Decode(1024, 0, 0);
        }
        public static String CachedString1025()
        {
            return StringCache[1025] ?? Decode(1025, 0, 0);
        }
        public static String CachedString1026()
        {
            return StringCache[1026] ?? Decode(1026, 0, 0);
        }
        public static String CachedString1027()
        {
            return StringCache[1027] ?? Decode(1027, 0, 0);
        }
        public static String CachedString1028()
        {
            return StringCache[1028] ?? Decode(1028, 0, 0);
        }
        public static String CachedString1029()
        {
            return StringCache[1029] ?? Decode(1029, 0, 0);
        }
        public static String CachedString1030()
        {
            return StringCache[1030] ?? Decode(1030, 0, 0);
        }
        public static String CachedString1031()
        {
            return StringCache[1031] ?? Decode(1031, 0, 0);
        }
        public static String CachedString1032()
        {
            return StringCache[1032] ?? Decode(1032, 0, 0);
        }
        public static String CachedString1033()
        {
            return StringCache[1033] ?? Decode(1033, 0, 0);
        }
        public static String CachedString1034()
        {
            return StringCache[1034] ?? Decode(1034, 0, 0);
        }
        public static String CachedString1035()
        {
            return StringCache[1035] ?? Decode(1035, 0, 0);
        }
        public static String CachedString1036()
        {
            return StringCache[1036] ?? Decode(1036, 0, 0);
        }
        public static String CachedString1037()
        {
            return StringCache[1037] ?? Decode(1037, 0, 0);
        }
        public static String CachedString1038()
        {
            return StringCache[1038] ?? Decode(1038, 0, 0);
        }
        public static String CachedString1039()
        {
            return StringCache[1039] ?? Decode(1039, 0, 0);
        }
        public static String CachedString1040()
        {
            return StringCache[1040] ?? Decode(1040, 0, 0);
        }
        public static String CachedString1041()
        {
            return StringCache[1041] ?? Decode(1041, 0, 0);
        }
        public static String CachedString1042()
        {
            return StringCache[1042] ?? Decode(1042, 0, 0);
        }
        public static String CachedString1043()
        {
            return StringCache[1043] ?? Decode(1043, 0, 0);
        }
        public static String CachedString1044()
        {
            return StringCache[1044] ?? Decode(1044, 0, 0);
        }
        public static String CachedString1045()
        {
            return StringCache[1045] ?? Decode(1045, 0, 0);
        }
        public static String CachedString1046()
        {
            return StringCache[1046] ?? Decode(1046, 0, 0);
        }
        public static String CachedString1047()
        {
            return StringCache[1047] ?? Decode(1047, 0, 0);
        }
        public static String CachedString1048()
        {
            return StringCache[1048] ?? Decode(1048, 0, 0);
        }
        public static String CachedString1049()
        {
            return StringCache[1049] ?? Decode(1049, 0, 0);
        }
        public static String CachedString1050()
        {
            return StringCache[1050] ?? Decode(1050, 0, 0);
        }
        public static String CachedString1051()
        {
            return StringCache[1051] ?? Decode(1051, 0, 0);
        }
        public static String CachedString1052()
        {
            return StringCache[1052] ?? Decode(1052, 0, 0);
        }
        public static String CachedString1053()
        {
            return StringCache[1053] ?? Decode(1053, 0, 0);
        }
        public static String CachedString1054()
        {
            return StringCache[1054] ?? Decode(1054, 0, 0);
        }
        public static String CachedString1055()
        {
            return StringCache[1055] ?? Decode(1055, 0, 0);
        }
        public static String CachedString1056()
        {
            return StringCache[1056] ?? Decode(1056, 0, 0);
        }
        public static String CachedString1057()
        {
            return StringCache[1057] ?? Decode(1057, 0, 0);
        }
        public static String CachedString1058()
        {
            return StringCache[1058] ?? Decode(1058, 0, 0);
        }
        public static String CachedString1059()
        {
            return StringCache[1059] ?? Decode(1059, 0, 0);
        }
        public static String CachedString1060()
        {
            return StringCache[1060] ?? Decode(1060, 0, 0);
        }
        public static String CachedString1061()
        {
            return StringCache[1061] ?? Decode(1061, 0, 0);
        }
        public static String CachedString1062()
        {
            return StringCache[1062] ?? Decode(1062, 0, 0);
        }
        public static String CachedString1063()
        {
            return StringCache[1063] ?? Decode(1063, 0, 0);
        }
        public static String CachedString1064()
        {
            return StringCache[1064] ?? Decode(1064, 0, 0);
        }
        public static String CachedString1065()
        {
            return StringCache[1065] ?? Decode(1065, 0, 0);
        }
        public static String CachedString1066()
        {
            return StringCache[1066] ?? Decode(1066, 0, 0);
        }
        public static String CachedString1067()
        {
            return StringCache[1067] ?? Decode(1067, 0, 0);
        }
        public static String CachedString1068()
        {
            return StringCache[1068] ?? Decode(1068, 0, 0);
        }
        public static String CachedString1069()
        {
            return StringCache[1069] ?? Decode(1069, 0, 0);
        }
        public static String CachedString1070()
        {
            return StringCache[1070] ?? Decode(1070, 0, 0);
        }
        public static String CachedString1071()
        {
            return StringCache[1071] ?? Decode(1071, 0, 0);
        }
        public static String CachedString1072()
        {
            return StringCache[1072] ?? Decode(1072, 0, 0);
        }
        public static String CachedString1073()
        {
            return StringCache[1073] ?? Decode(1073, 0, 0);
        }
        public static String CachedString1074()
        {
            return StringCache[1074] ?? Decode(1074, 0, 0);
        }
        public static String CachedString1075()
        {
            return StringCache[1075] ?? Decode(1075, 0, 0);
        }
        public static String CachedString1076()
        {
            return StringCache[1076] ?? Decode(1076, 0, 0);
        }
        public static String CachedString1077()
        {
            return StringCache[1077] ?? Decode(1077, 0, 0);
        }
        public static String CachedString1078()
        {
            return StringCache[1078] ?? Decode(1078, 0, 0);
        }
        public static String CachedString1079()
        {
            return StringCache[1079] ?? Decode(1079, 0, 0);
        }
        public static String CachedString1080()
        {
            return StringCache[1080] ?? Decode(1080, 0, 0);
        }
        public static String CachedString1081()
        {
            return StringCache[1081] ?? Decode(1081, 0, 0);
        }
        public static String CachedString1082()
        {
            return StringCache[1082] ?? Decode(1082, 0, 0);
        }
        public static String CachedString1083()
        {
            return StringCache[1083] ?? Decode(1083, 0, 0);
        }
        /// <summary>
        /// Last of the 787 to 1084 run; the next accessor reads 1092, so slots 1085 to 1091 are
        /// read by no accessor in this list.
        /// </summary>
        public static String CachedString1084()
        {
            return StringCache[1084] ?? Decode(1084, 0, 0);
        }
        /// <summary>
        /// Opens an 11-accessor run on slots 1092 to 1102.
        /// </summary>
        public static String CachedString1092()
        {
            return StringCache[1092] ?? Decode(1092, 0, 0);
        }
        public static String CachedString1093()
        {
            return StringCache[1093] ?? Decode(1093, 0, 0);
        }
        public static String CachedString1094()
        {
            return StringCache[1094] ?? Decode(1094, 0, 0);
        }
        public static String CachedString1095()
        {
            return StringCache[1095] ?? Decode(1095, 0, 0);
        }
        public static String CachedString1096()
        {
            return StringCache[1096] ?? Decode(1096, 0, 0);
        }
        public static String CachedString1097()
        {
            return StringCache[1097] ?? Decode(1097, 0, 0);
        }
        public static String CachedString1098()
        {
            return StringCache[1098] ?? Decode(1098, 0, 0);
        }
        public static String CachedString1099()
        {
            return StringCache[1099] ?? Decode(1099, 0, 0);
        }
        public static String CachedString1100()
        {
            return StringCache[1100] ?? Decode(1100, 0, 0);
        }
        public static String CachedString1101()
        {
            return StringCache[1101] ?? Decode(1101, 0, 0);
        }
        public static String CachedString1102()
        {
            return StringCache[1102] ?? Decode(1102, 0, 0);
        }
        /// <summary>
        /// Slots 1326 and 1333 each have a single accessor between the 1102 and 1383 runs.
        /// </summary>
        public static String CachedString1326()
        {
            return StringCache[1326] ?? Decode(1326, 0, 0);
        }
        public static String CachedString1333()
        {
            return StringCache[1333] ?? Decode(1333, 0, 0);
        }
        /// <summary>
        /// Opens a 23-accessor run on slots 1383 to 1405.
        /// </summary>
        public static String CachedString1383()
        {
            return StringCache[1383] ?? Decode(1383, 0, 0);
        }
        public static String CachedString1384()
        {
            return StringCache[1384] ?? Decode(1384, 0, 0);
        }
        public static String CachedString1385()
        {
            return StringCache[1385] ?? Decode(1385, 0, 0);
        }
        public static String CachedString1386()
        {
            return StringCache[1386] ?? Decode(1386, 0, 0);
        }
        public static String CachedString1387()
        {
            return StringCache[1387] ?? Decode(1387, 0, 0);
        }
        public static String CachedString1388()
        {
            return StringCache[1388] ?? Decode(1388, 0, 0);
        }
        public static String CachedString1389()
        {
            return StringCache[1389] ?? Decode(1389, 0, 0);
        }
        public static String CachedString1390()
        {
            return StringCache[1390] ?? Decode(1390, 0, 0);
        }
        public static String CachedString1391()
        {
            return StringCache[1391] ?? Decode(1391, 0, 0);
        }
        public static String CachedString1392()
        {
            return StringCache[1392] ?? Decode(1392, 0, 0);
        }
        public static String CachedString1393()
        {
            return StringCache[1393] ?? Decode(1393, 0, 0);
        }
        public static String CachedString1394()
        {
            return StringCache[1394] ?? Decode(1394, 0, 0);
        }
        public static String CachedString1395()
        {
            return StringCache[1395] ?? Decode(1395, 0, 0);
        }
        public static String CachedString1396()
        {
            return StringCache[1396] ?? Decode(1396, 0, 0);
        }
        public static String CachedString1397()
        {
            return StringCache[1397] ?? Decode(1397, 0, 0);
        }
        public static String CachedString1398()
        {
            return StringCache[1398] ?? Decode(1398, 0, 0);
        }
        public static String CachedString1399()
        {
            return StringCache[1399] ?? Decode(1399, 0, 0);
        }
        public static String CachedString1400()
        {
            return StringCache[1400] ?? Decode(1400, 0, 0);
        }
        public static String CachedString1401()
        {
            return StringCache[1401] ?? Decode(1401, 0, 0);
        }
        public static String CachedString1402()
        {
            return StringCache[1402] ?? Decode(1402, 0, 0);
        }
        public static String CachedString1403()
        {
            return StringCache[1403] ?? Decode(1403, 0, 0);
        }
        public static String CachedString1404()
        {
            return StringCache[1404] ?? Decode(1404, 0, 0);
        }
        public static String CachedString1405()
        {
            return StringCache[1405] ?? Decode(1405, 0, 0);
        }
        /// <summary>
        /// A three-accessor run on slots 1417 to 1419.
        /// </summary>
        public static String CachedString1417()
        {
            return StringCache[1417] ?? Decode(1417, 0, 0);
        }
        public static String CachedString1418()
        {
            return StringCache[1418] ?? Decode(1418, 0, 0);
        }
        public static String CachedString1419()
        {
            return StringCache[1419] ?? Decode(1419, 0, 0);
        }
        /// <summary>
        /// Opens a 56-accessor run on slots 1460 to 1515.
        /// </summary>
        public static String CachedString1460()
        {
            return StringCache[1460] ?? Decode(1460, 0, 0);
        }
        public static String CachedString1461()
        {
            return StringCache[1461] ?? Decode(1461, 0, 0);
        }
        public static String CachedString1462()
        {
            return StringCache[1462] ?? Decode(1462, 0, 0);
        }
        public static String CachedString1463()
        {
            return StringCache[1463] ?? Decode(1463, 0, 0);
        }
        public static String CachedString1464()
        {
            return StringCache[1464] ?? Decode(1464, 0, 0);
        }
        public static String CachedString1465()
        {
            return StringCache[1465] ?? Decode(1465, 0, 0);
        }
        public static String CachedString1466()
        {
            return StringCache[1466] ?? Decode(1466, 0, 0);
        }
        public static String CachedString1467()
        {
            return StringCache[1467] ?? Decode(1467, 0, 0);
        }
        public static String CachedString1468()
        {
            return StringCache[1468] ?? Decode(1468, 0, 0);
        }
        public static String CachedString1469()
        {
            return StringCache[1469] ?? Decode(1469, 0, 0);
        }
        public static String CachedString1470()
        {
            return StringCache[1470] ?? Decode(1470, 0, 0);
        }
        public static String CachedString1471()
        {
            return StringCache[1471] ?? Decode(1471, 0, 0);
        }
        public static String CachedString1472()
        {
            return StringCache[1472] ?? Decode(1472, 0, 0);
        }
        public static String CachedString1473()
        {
            return StringCache[1473] ?? Decode(1473, 0, 0);
        }
        public static String CachedString1474()
        {
            return StringCache[1474] ?? Decode(1474, 0, 0);
        }
        public static String CachedString1475()
        {
            return StringCache[1475] ?? Decode(1475, 0, 0);
        }
        public static String CachedString1476()
        {
            return StringCache[1476] ?? Decode(1476, 0, 0);
        }
        public static String CachedString1477()
        {
            return StringCache[1477] ?? Decode(1477, 0, 0);
        }
        public static String CachedString1478()
        {
            return StringCache[1478] ?? Decode(1478, 0, 0);
        }
        public static String CachedString1479()
        {
            return StringCache[1479] ?? Decode(1479, 0, 0);
        }
        public static String CachedString1480()
        {
            return StringCache[1480] ?? Decode(1480, 0, 0);
        }
        public static String CachedString1481()
        {
            return StringCache[1481] ?? Decode(1481, 0, 0);
        }
        public static String CachedString1482()
        {
            return StringCache[1482] ?? Decode(1482, 0, 0);
        }
        public static String CachedString1483()
        {
            return StringCache[1483] ?? Decode(1483, 0, 0);
        }
        public static String CachedString1484()
        {
            return StringCache[1484] ?? Decode(1484, 0, 0);
        }
        public static String CachedString1485()
        {
            return StringCache[1485] ?? Decode(1485, 0, 0);
        }
        public static String CachedString1486()
        {
            return StringCache[1486] ?? Decode(1486, 0, 0);
        }
        public static String CachedString1487()
        {
            return StringCache[1487] ?? Decode(1487, 0, 0);
        }
        public static String CachedString1488()
        {
            return StringCache[1488] ?? Decode(1488, 0, 0);
        }
        public static String CachedString1489()
        {
            return StringCache[1489] ?? Decode(1489, 0, 0);
        }
        /// <summary>
        /// Every caller of CachedString1490 shares slot 1490, so filling that slot once changes
        /// what all of them receive from then on.
        /// </summary>
        public static String CachedString1490()
        {
            return StringCache[1490] ?? Decode(1490, 0, 0);
        }
        public static String CachedString1491()
        {
            return StringCache[1491] ?? Decode(1491, 0, 0);
        }
        public static String CachedString1492()
        {
            return StringCache[1492] ?? Decode(1492, 0, 0);
        }
        public static String CachedString1493()
        {
            return StringCache[1493] ?? Decode(1493, 0, 0);
        }
        public static String CachedString1494()
        {
            return StringCache[1494] ?? Decode(1494, 0, 0);
        }
        public static String CachedString1495()
        {
            return StringCache[1495] ?? Decode(1495, 0, 0);
        }
        public static String CachedString1496()
        {
            return StringCache[1496] ?? Decode(1496, 0, 0);
        }
        public static String CachedString1497()
        {
            return StringCache[1497] ?? Decode(1497, 0, 0);
        }
        public static String CachedString1498()
        {
            return StringCache[1498] ?? Decode(1498, 0, 0);
        }
        public static String CachedString1499()
        {
            return StringCache[1499] ?? Decode(1499, 0, 0);
        }
        public static String CachedString1500()
        {
            return StringCache[1500] ?? Decode(1500, 0, 0);
        }
        public static String CachedString1501()
        {
            return StringCache[1501] ?? Decode(1501, 0, 0);
        }
        public static String CachedString1502()
        {
            return StringCache[1502] ?? Decode(1502, 0, 0);
        }
        public static String CachedString1503()
        {
            return StringCache[1503] ?? Decode(1503, 0, 0);
        }
        public static String CachedString1504()
        {
            return StringCache[1504] ?? Decode(1504, 0, 0);
        }
        public static String CachedString1505()
        {
            return StringCache[1505] ?? Decode(1505, 0, 0);
        }
        public static String CachedString1506()
        {
            return StringCache[1506] ?? Decode(1506, 0, 0);
        }
        public static String CachedString1507()
        {
            return StringCache[1507] ?? Decode(1507, 0, 0);
        }
        public static String CachedString1508()
        {
            return StringCache[1508] ?? Decode(1508, 0, 0);
        }
        public static String CachedString1509()
        {
            return StringCache[1509] ?? Decode(1509, 0, 0);
        }
        public static String CachedString1510()
        {
            return StringCache[1510] ?? Decode(1510, 0, 0);
        }
        public static String CachedString1511()
        {
            return StringCache[1511] ?? Decode(1511, 0, 0);
        }
        public static String CachedString1512()
        {
            return StringCache[1512] ?? Decode(1512, 0, 0);
        }
        public static String CachedString1513()
        {
            return StringCache[1513] ?? Decode(1513, 0, 0);
        }
        public static String CachedString1514()
        {
            return StringCache[1514] ?? Decode(1514, 0, 0);
        }
        /// <summary>
        /// Ends the 1460 run; the following accessors read 1521 and 1522, then 1524, so slot 1523
        /// has no accessor in this list.
        /// </summary>
        public static String CachedString1515()
        {
            return StringCache[1515] ?? Decode(1515, 0, 0);
        }
        public static String CachedString1521()
        {
            return StringCache[1521] ?? Decode(1521, 0, 0);
        }
        public static String CachedString1522()
        {
            return StringCache[1522] ?? Decode(1522, 0, 0);
        }
        /// <summary>
        /// Opens a five-accessor run on slots 1524 to 1528.
        /// </summary>
        public static String CachedString1524()
        {
            return StringCache[1524] ?? Decode(1524, 0, 0);
        }
        public static String CachedString1525()
        {
            return StringCache[1525] ?? Decode(1525, 0, 0);
        }
        public static String CachedString1526()
        {
            return StringCache[1526] ?? Decode(1526, 0, 0);
        }
        public static String CachedString1527()
        {
            return StringCache[1527] ?? Decode(1527, 0, 0);
        }
        public static String CachedString1528()
        {
            return StringCache[1528] ?? Decode(1528, 0, 0);
        }
        /// <summary>
        /// Opens a 25-accessor run on slots 1553 to 1577.
        /// </summary>
        public static String CachedString1553()
        {
            return StringCache[1553] ?? Decode(1553, 0, 0);
        }
        public static String CachedString1554()
        {
            return StringCache[1554] ?? Decode(1554, 0, 0);
        }
        public static String CachedString1555()
        {
            return StringCache[1555] ?? Decode(1555, 0, 0);
        }
        public static String CachedString1556()
        {
            return StringCache[1556] ?? Decode(1556, 0, 0);
        }
        public static String CachedString1557()
        {
            return StringCache[1557] ?? Decode(1557, 0, 0);
        }
        public static String CachedString1558()
        {
            return StringCache[1558] ?? Decode(1558, 0, 0);
        }
        public static String CachedString1559()
        {
            return StringCache[1559] ?? Decode(1559, 0, 0);
        }
        public static String CachedString1560()
        {
            return StringCache[1560] ?? Decode(1560, 0, 0);
        }
        public static String CachedString1561()
        {
            return StringCache[1561] ?? Decode(1561, 0, 0);
        }
        public static String CachedString1562()
        {
            return StringCache[1562] ?? Decode(1562, 0, 0);
        }
        public static String CachedString1563()
        {
            return StringCache[1563] ?? Decode(1563, 0, 0);
        }
        public static String CachedString1564()
        {
            return StringCache[1564] ?? Decode(1564, 0, 0);
        }
        public static String CachedString1565()
        {
            return StringCache[1565] ?? Decode(1565, 0, 0);
        }
        public static String CachedString1566()
        {
            return StringCache[1566] ?? Decode(1566, 0, 0);
        }
        public static String CachedString1567()
        {
            return StringCache[1567] ?? Decode(1567, 0, 0);
        }
        public static String CachedString1568()
        {
            return StringCache[1568] ?? Decode(1568, 0, 0);
        }
        public static String CachedString1569()
        {
            return StringCache[1569] ?? Decode(1569, 0, 0);
        }
        public static String CachedString1570()
        {
            return StringCache[1570] ?? Decode(1570, 0, 0);
        }
        public static String CachedString1571()
        {
            return StringCache[1571] ?? Decode(1571, 0, 0);
        }
        public static String CachedString1572()
        {
            return StringCache[1572] ?? Decode(1572, 0, 0);
        }
        public static String CachedString1573()
        {
            return StringCache[1573] ?? Decode(1573, 0, 0);
        }
        public static String CachedString1574()
        {
            return StringCache[1574] ?? Decode(1574, 0, 0);
        }
        public static String CachedString1575()
        {
            return StringCache[1575] ?? Decode(1575, 0, 0);
        }
        public static String CachedString1576()
        {
            return StringCache[1576] ?? Decode(1576, 0, 0);
        }
        public static String CachedString1577()
        {
            return StringCache[1577] ?? Decode(1577, 0, 0);
        }
        /// <summary>
        /// Slots 1933 and 1982 each have a single accessor before the run that begins at 2002.
        /// </summary>
        public static String CachedString1933()
        {
            return StringCache[1933] ?? Decode(1933, 0, 0);
        }
        public static String CachedString1982()
        {
            return StringCache[1982] ?? Decode(1982, 0, 0);
        }
        /// <summary>
        /// Opens a 19-accessor run on slots 2002 to 2020; slot 2021 is skipped and 2022 follows on
        /// its own.
        /// </summary>
        public static String CachedString2002()
        {
            return StringCache[2002] ?? Decode(2002, 0, 0);
        }
        public static String CachedString2003()
        {
            return StringCache[2003] ?? Decode(2003, 0, 0);
        }
        public static String CachedString2004()
        {
            return StringCache[2004] ?? Decode(2004, 0, 0);
        }
        public static String CachedString2005()
        {
            return StringCache[2005] ?? Decode(2005, 0, 0);
        }
        public static String CachedString2006()
        {
            return StringCache[2006] ?? Decode(2006, 0, 0);
        }
        public static String CachedString2007()
        {
            return StringCache[2007] ?? Decode(2007, 0, 0);
        }
        public static String CachedString2008()
        {
            return StringCache[2008] ?? Decode(2008, 0, 0);
        }
        public static String CachedString2009()
        {
            return StringCache[2009] ?? Decode(2009, 0, 0);
        }
        public static String CachedString2010()
        {
            return StringCache[2010] ?? Decode(2010, 0, 0);
        }
        public static String CachedString2011()
        {
            return StringCache[2011] ?? Decode(2011, 0, 0);
        }
        public static String CachedString2012()
        {
            return StringCache[2012] ?? Decode(2012, 0, 0);
        }
        public static String CachedString2013()
        {
            return StringCache[2013] ?? Decode(2013, 0, 0);
        }
        public static String CachedString2014()
        {
            return StringCache[2014] ?? Decode(2014, 0, 0);
        }
        public static String CachedString2015()
        {
            return StringCache[2015] ?? Decode(2015, 0, 0);
        }
        public static String CachedString2016()
        {
            return StringCache[2016] ?? Decode(2016, 0, 0);
        }
        public static String CachedString2017()
        {
            return StringCache[2017] ?? Decode(2017, 0, 0);
        }
        public static String CachedString2018()
        {
            return StringCache[2018] ?? Decode(2018, 0, 0);
        }
        public static String CachedString2019()
        {
            return StringCache[2019] ?? Decode(2019, 0, 0);
        }
        public static String CachedString2020()
        {
            return StringCache[2020] ?? Decode(2020, 0, 0);
        }
        public static String CachedString2022()
        {
            return StringCache[2022] ?? Decode(2022, 0, 0);
        }
        /// <summary>
        /// Slots 2050 and 2051 pair up, then 2055 to 2057 form a run of three, leaving 2052 to 2054
        /// and 2058 to 2059 without accessors.
        /// </summary>
        public static String CachedString2050()
        {
            return StringCache[2050] ?? Decode(2050, 0, 0);
        }
        public static String CachedString2051()
        {
            return StringCache[2051] ?? Decode(2051, 0, 0);
        }
        public static String CachedString2055()
        {
            return StringCache[2055] ?? Decode(2055, 0, 0);
        }
        public static String CachedString2056()
        {
            return StringCache[2056] ?? Decode(2056, 0, 0);
        }
        public static String CachedString2057()
        {
            return StringCache[2057] ?? Decode(2057, 0, 0);
        }
        /// <summary>
        /// Opens a 42-accessor run on slots 2060 to 2101, which ends right below the first named
        /// accessor's slot.
        /// </summary>
        public static String CachedString2060()
        {
            return StringCache[2060] ?? Decode(2060, 0, 0);
        }
        public static String CachedString2061()
        {
            return StringCache[2061] ?? Decode(2061, 0, 0);
        }
        public static String CachedString2062()
        {
            return StringCache[2062] ?? Decode(2062, 0, 0);
        }
        public static String CachedString2063()
        {
            return StringCache[2063] ?? Decode(2063, 0, 0);
        }
        public static String CachedString2064()
        {
            return StringCache[2064] ?? Decode(2064, 0, 0);
        }
        public static String CachedString2065()
        {
            return StringCache[2065] ?? Decode(2065, 0, 0);
        }
        public static String CachedString2066()
        {
            return StringCache[2066] ?? Decode(2066, 0, 0);
        }
        public static String CachedString2067()
        {
            return StringCache[2067] ?? Decode(2067, 0, 0);
        }
        public static String CachedString2068()
        {
            return StringCache[2068] ?? Decode(2068, 0, 0);
        }
        public static String CachedString2069()
        {
            return StringCache[2069] ?? Decode(2069, 0, 0);
        }
        public static String CachedString2070()
        {
            return StringCache[2070] ?? Decode(2070, 0, 0);
        }
        public static String CachedString2071()
        {
            return StringCache[2071] ?? Decode(2071, 0, 0);
        }
        public static String CachedString2072()
        {
            return StringCache[2072] ?? Decode(2072, 0, 0);
        }
        public static String CachedString2073()
        {
            return StringCache[2073] ?? Decode(2073, 0, 0);
        }
        public static String CachedString2074()
        {
            return StringCache[2074] ?? Decode(2074, 0, 0);
        }
        public static String CachedString2075()
        {
            return StringCache[2075] ?? Decode(2075, 0, 0);
        }
        public static String CachedString2076()
        {
            return StringCache[2076] ?? Decode(2076, 0, 0);
        }
        public static String CachedString2077()
        {
            return StringCache[2077] ?? Decode(2077, 0, 0);
        }
        public static String CachedString2078()
        {
            return StringCache[2078] ?? Decode(2078, 0, 0);
        }
        public static String CachedString2079()
        {
            return StringCache[2079] ?? Decode(2079, 0, 0);
        }
        public static String CachedString2080()
        {
            return StringCache[2080] ?? Decode(2080, 0, 0);
        }
        public static String CachedString2081()
        {
            return StringCache[2081] ?? Decode(2081, 0, 0);
        }
        public static String CachedString2082()
        {
            return StringCache[2082] ?? Decode(2082, 0, 0);
        }
        public static String CachedString2083()
        {
            return StringCache[2083] ?? Decode(2083, 0, 0);
        }
        public static String CachedString2084()
        {
            return StringCache[2084] ?? Decode(2084, 0, 0);
        }
        public static String CachedString2085()
        {
            return StringCache[2085] ?? Decode(2085, 0, 0);
        }
        public static String CachedString2086()
        {
            return StringCache[2086] ?? Decode(2086, 0, 0);
        }
        public static String CachedString2087()
        {
            return StringCache[2087] ?? Decode(2087, 0, 0);
        }
        public static String CachedString2088()
        {
            return StringCache[2088] ?? Decode(2088, 0, 0);
        }
        public static String CachedString2089()
        {
            return StringCache[2089] ?? Decode(2089, 0, 0);
        }
        public static String CachedString2090()
        {
            return StringCache[2090] ?? Decode(2090, 0, 0);
        }
        public static String CachedString2091()
        {
            return StringCache[2091] ?? Decode(2091, 0, 0);
        }
        public static String CachedString2092()
        {
            return StringCache[2092] ?? Decode(2092, 0, 0);
        }
        public static String CachedString2093()
        {
            return StringCache[2093] ?? Decode(2093, 0, 0);
        }
        public static String CachedString2094()
        {
            return StringCache[2094] ?? Decode(2094, 0, 0);
        }
        public static String CachedString2095()
        {
            return StringCache[2095] ?? Decode(2095, 0, 0);
        }
        public static String CachedString2096()
        {
            return StringCache[2096] ?? Decode(2096, 0, 0);
        }
        public static String CachedString2097()
        {
            return StringCache[2097] ?? Decode(2097, 0, 0);
        }
        public static String CachedString2098()
        {
            return StringCache[2098] ?? Decode(2098, 0, 0);
        }
        public static String CachedString2099()
        {
            return StringCache[2099] ?? Decode(2099, 0, 0);
        }
        public static String CachedString2100()
        {
            return StringCache[2100] ?? Decode(2100, 0, 0);
        }
        /// <summary>
        /// Last numbered accessor before the named ones; its slot 2101 and AddedFilePrefix's 2102
        /// adjoin, so the two kinds of accessor share no slot.
        /// </summary>
        public static String CachedString2101()
        {
            return StringCache[2101] ?? Decode(2101, 0, 0);
        }
        /// <summary>
        /// First named accessor, on slot 2102. From here to tm the name no longer shows the slot:
        /// the 344 names take slots 2102 to 2445 one by one in ordinal order, so a name's slot is
        /// 2102 plus its zero-based position in that order.
        /// </summary>
        public static String AddedFilePrefix()
        {
            return StringCache[2102] ?? Decode(2102, 0, 0);
        }
        /// <summary>
        /// Worked case of the position rule: second in order, so 2102 + 1 = 2103.
        /// </summary>
        public static String AddedFileSuffix()
        {
            return StringCache[2103] ?? Decode(2103, 0, 0);
        }
        public static String AssociatingMessage()
        {
            return StringCache[2104] ?? Decode(2104, 0, 0);
        }
        public static String AttachmentIdPattern()
        {
            return StringCache[2105] ?? Decode(2105, 0, 0);
        }
        public static String AttachmentLinkPattern()
        {
            return StringCache[2106] ?? Decode(2106, 0, 0);
        }
        public static String AttachmentViewName()
        {
            return StringCache[2107] ?? Decode(2107, 0, 0);
        }
        public static String BackstagePanelName()
        {
            return StringCache[2108] ?? Decode(2108, 0, 0);
        }
        /// <summary>
        /// The digits in BitVersion32 and BitVersion64 only name them; they read 2109 and 2110. The
        /// same holds for HelperExecutableX32 and HelperExecutableX64 at 2172 and 2173, and for
        /// PlatformX32 and PlatformX64 at 2308 and 2309.
        /// </summary>
        public static String BitVersion32()
        {
            return StringCache[2109] ?? Decode(2109, 0, 0);
        }
        public static String BitVersion64()
        {
            return StringCache[2110] ?? Decode(2110, 0, 0);
        }
        public static String BodyColumn()
        {
            return StringCache[2111] ?? Decode(2111, 0, 0);
        }
        public static String BodyEditorName()
        {
            return StringCache[2112] ?? Decode(2112, 0, 0);
        }
        public static String BodyFileName()
        {
            return StringCache[2113] ?? Decode(2113, 0, 0);
        }
        public static String BodyReplaceText()
        {
            return StringCache[2114] ?? Decode(2114, 0, 0);
        }
        public static String BodySearchText()
        {
            return StringCache[2115] ?? Decode(2115, 0, 0);
        }
        public static String BodyViewerName()
        {
            return StringCache[2116] ?? Decode(2116, 0, 0);
        }
        public static String BrowserButtonAction()
        {
            return StringCache[2117] ?? Decode(2117, 0, 0);
        }
        public static String BrowserButtonId()
        {
            return StringCache[2118] ?? Decode(2118, 0, 0);
        }
        public static String BrowserControlName()
        {
            return StringCache[2119] ?? Decode(2119, 0, 0);
        }
        public static String BrowserExtendedPage()
        {
            return StringCache[2120] ?? Decode(2120, 0, 0);
        }
        public static String BrowserFormIconKey()
        {
            return StringCache[2121] ?? Decode(2121, 0, 0);
        }
        public static String BrowserFormName()
        {
            return StringCache[2122] ?? Decode(2122, 0, 0);
        }
        public static String BrowserFormTitle()
        {
            return StringCache[2123] ?? Decode(2123, 0, 0);
        }
        public static String BrowserStandardPage()
        {
            return StringCache[2124] ?? Decode(2124, 0, 0);
        }
        public static String BrowserTimeoutText()
        {
            return StringCache[2125] ?? Decode(2125, 0, 0);
        }
        public static String BrowserUrlFormat()
        {
            return StringCache[2126] ?? Decode(2126, 0, 0);
        }
        public static String CaptionColumnName()
        {
            return StringCache[2127] ?? Decode(2127, 0, 0);
        }
        public static String CaptionEditName()
        {
            return StringCache[2128] ?? Decode(2128, 0, 0);
        }
        public static String CaptionFieldName()
        {
            return StringCache[2129] ?? Decode(2129, 0, 0);
        }
        public static String CategoryColumnName()
        {
            return StringCache[2130] ?? Decode(2130, 0, 0);
        }
        public static String CommandFileExpectedMessage()
        {
            return StringCache[2131] ?? Decode(2131, 0, 0);
        }
        public static String ContainerRootSuffix()
        {
            return StringCache[2132] ?? Decode(2132, 0, 0);
        }
        public static String ContextMenuName()
        {
            return StringCache[2133] ?? Decode(2133, 0, 0);
        }
        /// <summary>
        /// The ContextMenu names hold slots 2133 to 2137, apart from the MenuItem names at 2241 to
        /// 2246 and the names ending in MenuItemName at 2138, 2261, 2262 and 2320 to 2322; changing
        /// the text in one slot leaves the others as they are.
        /// </summary>
        public static String ContextMenuOpenWithText()
        {
            return StringCache[2134] ?? Decode(2134, 0, 0);
        }
        public static String ContextMenuSaveAllText()
        {
            return StringCache[2135] ?? Decode(2135, 0, 0);
        }
        public static String ContextMenuSaveAsText()
        {
            return StringCache[2136] ?? Decode(2136, 0, 0);
        }
        public static String ContextMenuSaveText()
        {
            return StringCache[2137] ?? Decode(2137, 0, 0);
        }
        public static String CopyMenuItemName()
        {
            return StringCache[2138] ?? Decode(2138, 0, 0);
        }
        public static String DefaultIv()
        {
            return StringCache[2139] ?? Decode(2139, 0, 0);
        }
        public static String DefaultLogFileName()
        {
            return StringCache[2140] ?? Decode(2140, 0, 0);
        }
        public static String DefaultMailClientCommand()
        {
            return StringCache[2141] ?? Decode(2141, 0, 0);
        }
        public static String DefaultProfileName()
        {
            return StringCache[2142] ?? Decode(2142, 0, 0);
        }
        public static String DefaultSalt()
        {
            return StringCache[2143] ?? Decode(2143, 0, 0);
        }
        public static String DeletingLicenseKeyMessage()
        {
            return StringCache[2144] ?? Decode(2144, 0, 0);
        }
        public static String DescendingOrderKey()
        {
            return StringCache[2145] ?? Decode(2145, 0, 0);
        }
        public static String DueDateColumn()
        {
            return StringCache[2146] ?? Decode(2146, 0, 0);
        }
        /// <summary>
        /// ED sits between DueDateColumn and EntriesColumnName because the order is ordinal by
        /// character code: 'D' (0x44) comes before 'n' (0x6E), so slot 2147 falls there.
        /// </summary>
        public static String ED()
        {
            return StringCache[2147] ?? Decode(2147, 0, 0);
        }
        public static String EntriesColumnName()
        {
            return StringCache[2148] ?? Decode(2148, 0, 0);
        }
        public static String ErrorLogPrefix()
        {
            return StringCache[2149] ?? Decode(2149, 0, 0);
        }
        public static String EvaluationProductName()
        {
            return StringCache[2150] ?? Decode(2150, 0, 0);
        }
        public static String ExchangeStoreFolder()
        {
            return StringCache[2151] ?? Decode(2151, 0, 0);
        }
        public static String ExplorerPanelName()
        {
            return StringCache[2152] ?? Decode(2152, 0, 0);
        }
        public static String ExplorerTreeControlName()
        {
            return StringCache[2153] ?? Decode(2153, 0, 0);
        }
        public static String ExportFileNameKey()
        {
            return StringCache[2154] ?? Decode(2154, 0, 0);
        }
        public static String ExportMergeTempFolderKey()
        {
            return StringCache[2155] ?? Decode(2155, 0, 0);
        }
        public static String ExportStartPrefix()
        {
            return StringCache[2156] ?? Decode(2156, 0, 0);
        }
        public static String ExportStartSuffix()
        {
            return StringCache[2157] ?? Decode(2157, 0, 0);
        }
        public static String ExportStoreFileNameKey()
        {
            return StringCache[2158] ?? Decode(2158, 0, 0);
        }
        public static String ExportTargetFolderKey()
        {
            return StringCache[2159] ?? Decode(2159, 0, 0);
        }
        public static String FestClientName()
        {
            return StringCache[2160] ?? Decode(2160, 0, 0);
        }
        public static String FieldFormat()
        {
            return StringCache[2161] ?? Decode(2161, 0, 0);
        }
        public static String FileAccessErrorPrefix()
        {
            return StringCache[2162] ?? Decode(2162, 0, 0);
        }
        public static String FileAccessErrorSuffix()
        {
            return StringCache[2163] ?? Decode(2163, 0, 0);
        }
        public static String FolderAccessErrorMessage()
        {
            return StringCache[2164] ?? Decode(2164, 0, 0);
        }
        public static String FolderColumn()
        {
            return StringCache[2165] ?? Decode(2165, 0, 0);
        }
        public static String FolderTreeName()
        {
            return StringCache[2166] ?? Decode(2166, 0, 0);
        }
        /// <summary>
        /// GM and Gk take 2167 and 2168: ordinal order puts the uppercase 'M' (0x4D) before the
        /// lowercase 'k' (0x6B).
        /// </summary>
        public static String GM()
        {
            return StringCache[2167] ?? Decode(2167, 0, 0);
        }
        public static String Gk()
        {
            return StringCache[2168] ?? Decode(2168, 0, 0);
        }
        public static String HeaderFormat()
        {
            return StringCache[2169] ?? Decode(2169, 0, 0);
        }
        public static String HeaderSeparator()
        {
            return StringCache[2170] ?? Decode(2170, 0, 0);
        }
        public static String HelpFileName()
        {
            return StringCache[2171] ?? Decode(2171, 0, 0);
        }
        public static String HelperExecutableX32()
        {
            return StringCache[2172] ?? Decode(2172, 0, 0);
        }
        public static String HelperExecutableX64()
        {
            return StringCache[2173] ?? Decode(2173, 0, 0);
        }
        public static String HtmlViewerName()
        {
            return StringCache[2174] ?? Decode(2174, 0, 0);
        }
        public static String ImageColumnName()
        {
            return StringCache[2175] ?? Decode(2175, 0, 0);
        }
        public static String ImageFieldName()
        {
            return StringCache[2176] ?? Decode(2176, 0, 0);
        }
        /// <summary>
        /// ImageKey0 to ImageKey9 hold slots 2177 to 2186, so ImageKeyN reads 2177 + N; worked:
        /// ImageKey7 reads 2184.
        /// </summary>
        public static String ImageKey0()
        {
            return StringCache[2177] ?? Decode(2177, 0, 0);
        }
        public static String ImageKey1()
        {
            return StringCache[2178] ?? Decode(2178, 0, 0);
        }
        public static String ImageKey2()
        {
            return StringCache[2179] ?? Decode(2179, 0, 0);
        }
        public static String ImageKey3()
        {
            return StringCache[2180] ?? Decode(2180, 0, 0);
        }
        public static String ImageKey4()
        {
            return StringCache[2181] ?? Decode(2181, 0, 0);
        }
        public static String ImageKey5()
        {
            return StringCache[2182] ?? Decode(2182, 0, 0);
        }
        public static String ImageKey6()
        {
            return StringCache[2183] ?? Decode(2183, 0, 0);
        }
        public static String ImageKey7()
        {
            return StringCache[2184] ?? Decode(2184, 0, 0);
        }
        public static String ImageKey8()
        {
            return StringCache[2185] ?? Decode(2185, 0, 0);
        }
        public static String ImageKey9()
        {
            return StringCache[2186] ?? Decode(2186, 0, 0);
        }
        /// <summary>
        /// Comes after ImageKey9 because at the sixth character 'K' (0x4B) sorts before 'S' (0x53),
        /// which gives slot 2187.
        /// </summary>
        public static String ImageStreamKey()
        {
            return StringCache[2187] ?? Decode(2187, 0, 0);
        }
        public static String ImportanceColumn()
        {
            return StringCache[2188] ?? Decode(2188, 0, 0);
        }
        /// <summary>
        /// InfoLogPrefix (2189) and LogInfoPrefix (2235) are separate slots, as are ErrorLogPrefix
        /// (2149) with LogErrorPrefix (2232) and WarningLogPrefix (2368) with LogWarningPrefix
        /// (2236); similar names never share a string.
        /// </summary>
        public static String InfoLogPrefix()
        {
            return StringCache[2189] ?? Decode(2189, 0, 0);
        }
        public static String InvalidArgumentsMessage()
        {
            return StringCache[2190] ?? Decode(2190, 0, 0);
        }
        /// <summary>
        /// KX, KY, KZ, KindColumnName, Kw, Kx, Ky and Kz hold 2191 to 2198 in that order: 'Z'
        /// (0x5A) precedes 'i' (0x69), which precedes 'w' (0x77).
        /// </summary>
        public static String KX()
        {
            return StringCache[2191] ?? Decode(2191, 0, 0);
        }
        public static String KY()
        {
            return StringCache[2192] ?? Decode(2192, 0, 0);
        }
        public static String KZ()
        {
            return StringCache[2193] ?? Decode(2193, 0, 0);
        }
        public static String KindColumnName()
        {
            return StringCache[2194] ?? Decode(2194, 0, 0);
        }
        public static String Kw()
        {
            return StringCache[2195] ?? Decode(2195, 0, 0);
        }
        public static String Kx()
        {
            return StringCache[2196] ?? Decode(2196, 0, 0);
        }
        public static String Ky()
        {
            return StringCache[2197] ?? Decode(2197, 0, 0);
        }
        public static String Kz()
        {
            return StringCache[2198] ?? Decode(2198, 0, 0);
        }
        /// <summary>
        /// Label01Key to Label29Key hold 2199 to 2227, so LabelNNKey reads 2198 + NN; worked:
        /// Label15Key reads 2213. The two-digit numbers keep ordinal order equal to numeric order;
        /// with Label1Key, Label10Key would sort before Label2Key.
        /// </summary>
        public static String Label01Key()
        {
            return StringCache[2199] ?? Decode(2199, 0, 0);
        }
        public static String Label02Key()
        {
            return StringCache[2200] ?? Decode(2200, 0, 0);
        }
        public static String Label03Key()
        {
            return StringCache[2201] ?? Decode(2201, 0, 0);
        }
        public static String Label04Key()
        {
            return StringCache[2202] ?? Decode(2202, 0, 0);
        }
        public static String Label05Key()
        {
            return StringCache[2203] ?? Decode(2203, 0, 0);
        }
        public static String Label06Key()
        {
            return StringCache[2204] ?? Decode(2204, 0, 0);
        }
        public static String Label07Key()
        {
            return StringCache[2205] ?? Decode(2205, 0, 0);
        }
        public static String Label08Key()
        {
            return StringCache[2206] ?? Decode(2206, 0, 0);
        }
        public static String Label09Key()
        {
            return StringCache[2207] ?? Decode(2207, 0, 0);
        }
        public static String Label10Key()
        {
            return StringCache[2208] ?? Decode(2208, 0, 0);
        }
        public static String Label11Key()
        {
            return StringCache[2209] ?? Decode(2209, 0, 0);
        }
        public static String Label12Key()
        {
            return StringCache[2210] ?? Decode(2210, 0, 0);
        }
        public static String Label13Key()
        {
            return StringCache[2211] ?? Decode(2211, 0, 0);
        }
        public static String Label14Key()
        {
            return StringCache[2212] ?? Decode(2212, 0, 0);
        }
        public static String Label15Key()
        {
            return StringCache[2213] ?? Decode(2213, 0, 0);
        }
        public static String Label16Key()
        {
            return StringCache[2214] ?? Decode(2214, 0, 0);
        }
        public static String Label17Key()
        {
            return StringCache[2215] ?? Decode(2215, 0, 0);
        }
        public static String Label18Key()
        {
            return StringCache[2216] ?? Decode(2216, 0, 0);
        }
        public static String Label19Key()
        {
            return StringCache[2217] ?? Decode(2217, 0, 0);
        }
        public static String Label20Key()
        {
            return StringCache[2218] ?? Decode(2218, 0, 0);
        }
        public static String Label21Key()
        {
            return StringCache[2219] ?? Decode(2219, 0, 0);
        }
        public static String Label22Key()
        {
            return StringCache[2220] ?? Decode(2220, 0, 0);
        }
        public static String Label23Key()
        {
            return StringCache[2221] ?? Decode(2221, 0, 0);
        }
        public static String Label24Key()
        {
            return StringCache[2222] ?? Decode(2222, 0, 0);
        }
        public static String Label25Key()
        {
            return StringCache[2223] ?? Decode(2223, 0, 0);
        }
        public static String Label26Key()
        {
            return StringCache[2224] ?? Decode(2224, 0, 0);
        }
        public static String Label27Key()
        {
            return StringCache[2225] ?? Decode(2225, 0, 0);
        }
        public static String Label28Key()
        {
            return StringCache[2226] ?? Decode(2226, 0, 0);
        }
        public static String Label29Key()
        {
            return StringCache[2227] ?? Decode(2227, 0, 0);
        }
        public static String LicenseCheckActionName()
        {
            return StringCache[2228] ?? Decode(2228, 0, 0);
        }
        public static String LicenseKeyPrefix()
        {
            return StringCache[2229] ?? Decode(2229, 0, 0);
        }
        public static String LicenseTypeStandard()
        {
            return StringCache[2230] ?? Decode(2230, 0, 0);
        }
        public static String LinkPattern()
        {
            return StringCache[2231] ?? Decode(2231, 0, 0);
        }
        public static String LogErrorPrefix()
        {
            return StringCache[2232] ?? Decode(2232, 0, 0);
        }
        public static String LogFileExtension()
        {
            return StringCache[2233] ?? Decode(2233, 0, 0);
        }
        public static String LogFileFilter()
        {
            return StringCache[2234] ?? Decode(2234, 0, 0);
        }
        public static String LogInfoPrefix()
        {
            return StringCache[2235] ?? Decode(2235, 0, 0);
        }
        public static String LogWarningPrefix()
        {
            return StringCache[2236] ?? Decode(2236, 0, 0);
        }
        /// <summary>
        /// MailClientsKey takes 2237 and MailClientsKeyPrefix 2238, because a name that is a prefix
        /// of another sorts first.
        /// </summary>
        public static String MailClientsKey()
        {
            return StringCache[2237] ?? Decode(2237, 0, 0);
        }
        public static String MailClientsKeyPrefix()
        {
            return StringCache[2238] ?? Decode(2238, 0, 0);
        }
        public static String MailDisplayFormName()
        {
            return StringCache[2239] ?? Decode(2239, 0, 0);
        }
        public static String MailtoProtocol()
        {
            return StringCache[2240] ?? Decode(2240, 0, 0);
        }
        public static String MenuItemOpenName()
        {
            return StringCache[2241] ?? Decode(2241, 0, 0);
        }
        public static String MenuItemOpenWithName()
        {
            return StringCache[2242] ?? Decode(2242, 0, 0);
        }
        public static String MenuItemSaveAllName()
        {
            return StringCache[2243] ?? Decode(2243, 0, 0);
        }
        public static String MenuItemSaveAsName()
        {
            return StringCache[2244] ?? Decode(2244, 0, 0);
        }
        public static String MenuItemSaveName()
        {
            return StringCache[2245] ?? Decode(2245, 0, 0);
        }
        public static String MenuItemSeparatorName()
        {
            return StringCache[2246] ?? Decode(2246, 0, 0);
        }
        public static String NavigationPattern()
        {
            return StringCache[2247] ?? Decode(2247, 0, 0);
        }
        public static String NoFilesToAssociateMessage()
        {
            return StringCache[2248] ?? Decode(2248, 0, 0);
        }
        public static String NoFilesToExportMessage()
        {
            return StringCache[2249] ?? Decode(2249, 0, 0);
        }
        public static String NoFilesToPrintMessage()
        {
            return StringCache[2250] ?? Decode(2250, 0, 0);
        }
        /// <summary>
        /// The five Node format accessors hold 2251 to 2255 in ordinal order: Caption, Counts,
        /// Path, Recent, Total.
        /// </summary>
        public static String NodeCaptionFormat()
        {
            return StringCache[2251] ?? Decode(2251, 0, 0);
        }
        public static String NodeCountsFormat()
        {
            return StringCache[2252] ?? Decode(2252, 0, 0);
        }
        public static String NodePathFormat()
        {
            return StringCache[2253] ?? Decode(2253, 0, 0);
        }
        public static String NodeRecentFormat()
        {
            return StringCache[2254] ?? Decode(2254, 0, 0);
        }
        public static String NodeTotalFormat()
        {
            return StringCache[2255] ?? Decode(2255, 0, 0);
        }
        /// <summary>
        /// NotImplementedMessage, NotLicensedMessage and NothingToExportMessage take 2256 to 2258:
        /// at the fourth character 'I' and 'L' come before the lowercase 'h'.
        /// </summary>
        public static String NotImplementedMessage()
        {
            return StringCache[2256] ?? Decode(2256, 0, 0);
        }
        public static String NotLicensedMessage()
        {
            return StringCache[2257] ?? Decode(2257, 0, 0);
        }
        public static String NothingToExportMessage()
        {
            return StringCache[2258] ?? Decode(2258, 0, 0);
        }
        public static String OpenFolderErrorCaption()
        {
            return StringCache[2259] ?? Decode(2259, 0, 0);
        }
        public static String OpenMailFilter()
        {
            return StringCache[2260] ?? Decode(2260, 0, 0);
        }
        public static String OpenMenuItemName()
        {
            return StringCache[2261] ?? Decode(2261, 0, 0);
        }
        public static String OpenWithMenuItemName()
        {
            return StringCache[2262] ?? Decode(2262, 0, 0);
        }
        public static String OutlookClientName()
        {
            return StringCache[2263] ?? Decode(2263, 0, 0);
        }
        public static String PanelControlName()
        {
            return StringCache[2264] ?? Decode(2264, 0, 0);
        }
        public static String ParentPathFormat()
        {
            return StringCache[2265] ?? Decode(2265, 0, 0);
        }
        public static String PdfSaveFilter()
        {
            return StringCache[2266] ?? Decode(2266, 0, 0);
        }
        /// <summary>
        /// Picture01Key to Picture39Key hold 2267 to 2305, so PictureNNKey reads 2266 + NN; worked:
        /// Picture20Key reads 2286.
        /// </summary>
        public static String Picture01Key()
        {
            return StringCache[2267] ?? Decode(2267, 0, 0);
        }
        public static String Picture02Key()
        {
            return StringCache[2268] ?? Decode(2268, 0, 0);
        }
        public static String Picture03Key()
        {
            return StringCache[2269] ?? Decode(2269, 0, 0);
        }
        public static String Picture04Key()
        {
            return StringCache[2270] ?? Decode(2270, 0, 0);
        }
        public static String Picture05Key()
        {
            return StringCache[2271] ?? Decode(2271, 0, 0);
        }
        public static String Picture06Key()
        {
            return StringCache[2272] ?? Decode(2272, 0, 0);
        }
        public static String Picture07Key()
        {
            return StringCache[2273] ?? Decode(2273, 0, 0);
        }
        public static String Picture08Key()
        {
            return StringCache[2274] ?? Decode(2274, 0, 0);
        }
        public static String Picture09Key()
        {
            return StringCache[2275] ?? Decode(2275, 0, 0);
        }
        public static String Picture10Key()
        {
            return StringCache[2276] ?? Decode(2276, 0, 0);
        }
        public static String Picture11Key()
        {
            return StringCache[2277] ?? Decode(2277, 0, 0);
        }
        public static String Picture12Key()
        {
            return StringCache[2278] ?? Decode(2278, 0, 0);
        }
        public static String Picture13Key()
        {
            return StringCache[2279] ?? Decode(2279, 0, 0);
        }
        public static String Picture14Key()
        {
            return StringCache[2280] ?? Decode(2280, 0, 0);
        }
        public static String Picture15Key()
        {
            return StringCache[2281] ?? Decode(2281, 0, 0);
        }
        public static String Picture16Key()
        {
            return StringCache[2282] ?? Decode(2282, 0, 0);
        }
        public static String Picture17Key()
        {
            return StringCache[2283] ?? Decode(2283, 0, 0);
        }
        public static String Picture18Key()
        {
            return StringCache[2284] ?? Decode(2284, 0, 0);
        }
        public static String Picture19Key()
        {
            return StringCache[2285] ?? Decode(2285, 0, 0);
        }
        public static String Picture20Key()
        {
            return StringCache[2286] ?? Decode(2286, 0, 0);
        }
        public static String Picture21Key()
        {
            return StringCache[2287] ?? Decode(2287, 0, 0);
        }
        public static String Picture22Key()
        {
            return StringCache[2288] ?? Decode(2288, 0, 0);
        }
        public static String Picture23Key()
        {
            return StringCache[2289] ?? Decode(2289, 0, 0);
        }
        public static String Picture24Key()
        {
            return StringCache[2290] ?? Decode(2290, 0, 0);
        }
        public static String Picture25Key()
        {
            return StringCache[2291] ?? Decode(2291, 0, 0);
        }
        public static String Picture26Key()
        {
            return StringCache[2292] ?? Decode(2292, 0, 0);
        }
        public static String Picture27Key()
        {
            return StringCache[2293] ?? Decode(2293, 0, 0);
        }
        public static String Picture28Key()
        {
            return StringCache[2294] ?? Decode(2294, 0, 0);
        }
        public static String Picture29Key()
        {
            return StringCache[2295] ?? Decode(2295, 0, 0);
        }
        public static String Picture30Key()
        {
            return StringCache[2296] ?? Decode(2296, 0, 0);
        }
        public static String Picture31Key()
        {
            return StringCache[2297] ?? Decode(2297, 0, 0);
        }
        public static String Picture32Key()
        {
            return StringCache[2298] ?? Decode(2298, 0, 0);
        }
        public static String Picture33Key()
        {
            return StringCache[2299] ?? Decode(2299, 0, 0);
        }
        public static String Picture34Key()
        {
            return StringCache[2300] ?? Decode(2300, 0, 0);
        }
        public static String Picture35Key()
        {
            return StringCache[2301] ?? Decode(2301, 0, 0);
        }
        public static String Picture36Key()
        {
            return StringCache[2302] ?? Decode(2302, 0, 0);
        }
        public static String Picture37Key()
        {
            return StringCache[2303] ?? Decode(2303, 0, 0);
        }
        public static String Picture38Key()
        {
            return StringCache[2304] ?? Decode(2304, 0, 0);
        }
        public static String Picture39Key()
        {
            return StringCache[2305] ?? Decode(2305, 0, 0);
        }
        /// <summary>
        /// PictureColumn follows Picture39Key on 2306 because the digit '3' (0x33) sorts before 'C'
        /// (0x43).
        /// </summary>
        public static String PictureColumn()
        {
            return StringCache[2306] ?? Decode(2306, 0, 0);
        }
        public static String PlainTextExtension()
        {
            return StringCache[2307] ?? Decode(2307, 0, 0);
        }
        public static String PlatformX32()
        {
            return StringCache[2308] ?? Decode(2308, 0, 0);
        }
        public static String PlatformX64()
        {
            return StringCache[2309] ?? Decode(2309, 0, 0);
        }
        public static String PrintingMessage()
        {
            return StringCache[2310] ?? Decode(2310, 0, 0);
        }
        public static String ProductSiteLinkText()
        {
            return StringCache[2311] ?? Decode(2311, 0, 0);
        }
        public static String ProductSiteUrl()
        {
            return StringCache[2312] ?? Decode(2312, 0, 0);
        }
        public static String ProductSupportUrl()
        {
            return StringCache[2313] ?? Decode(2313, 0, 0);
        }
        public static String ProfileNotFoundPrefix()
        {
            return StringCache[2314] ?? Decode(2314, 0, 0);
        }
        public static String ProgressSuffix()
        {
            return StringCache[2315] ?? Decode(2315, 0, 0);
        }
        public static String QuestionSuffix()
        {
            return StringCache[2316] ?? Decode(2316, 0, 0);
        }
        public static String RecipientColumn()
        {
            return StringCache[2317] ?? Decode(2317, 0, 0);
        }
        public static String RichTextExtension()
        {
            return StringCache[2318] ?? Decode(2318, 0, 0);
        }
        public static String RoundedNumberFormat()
        {
            return StringCache[2319] ?? Decode(2319, 0, 0);
        }
        public static String SaveAllMenuItemName()
        {
            return StringCache[2320] ?? Decode(2320, 0, 0);
        }
        public static String SaveAsMenuItemName()
        {
            return StringCache[2321] ?? Decode(2321, 0, 0);
        }
        public static String SaveMenuItemName()
        {
            return StringCache[2322] ?? Decode(2322, 0, 0);
        }
        public static String SaveProfilesError()
        {
            return StringCache[2323] ?? Decode(2323, 0, 0);
        }
        public static String SaveProfilesLogName()
        {
            return StringCache[2324] ?? Decode(2324, 0, 0);
        }
        public static String ScanningFolderPrefix()
        {
            return StringCache[2325] ?? Decode(2325, 0, 0);
        }
        public static String SenderAddressColumn()
        {
            return StringCache[2326] ?? Decode(2326, 0, 0);
        }
        public static String SenderNameColumn()
        {
            return StringCache[2327] ?? Decode(2327, 0, 0);
        }
        public static String SeparatorName()
        {
            return StringCache[2328] ?? Decode(2328, 0, 0);
        }
        /// <summary>
        /// The eleven SortBy accessors hold 2329 to 2339; worked: SortBySubject precedes
        /// SortBySubmitTime since 'j' sorts before 'm', giving 2337 and 2338.
        /// </summary>
        public static String SortByBcc()
        {
            return StringCache[2329] ?? Decode(2329, 0, 0);
        }
        public static String SortByFile()
        {
            return StringCache[2330] ?? Decode(2330, 0, 0);
        }
        public static String SortByFrom()
        {
            return StringCache[2331] ?? Decode(2331, 0, 0);
        }
        public static String SortByHasAttachments()
        {
            return StringCache[2332] ?? Decode(2332, 0, 0);
        }
        public static String SortByInternalPath()
        {
            return StringCache[2333] ?? Decode(2333, 0, 0);
        }
        public static String SortByReceivedTime()
        {
            return StringCache[2334] ?? Decode(2334, 0, 0);
        }
        public static String SortBySize()
        {
            return StringCache[2335] ?? Decode(2335, 0, 0);
        }
        public static String SortBySourceFormat()
        {
            return StringCache[2336] ?? Decode(2336, 0, 0);
        }
        public static String SortBySubject()
        {
            return StringCache[2337] ?? Decode(2337, 0, 0);
        }
        public static String SortBySubmitTime()
        {
            return StringCache[2338] ?? Decode(2338, 0, 0);
        }
        public static String SortByTo()
        {
            return StringCache[2339] ?? Decode(2339, 0, 0);
        }
        public static String StatusLabelFontName()
        {
            return StringCache[2340] ?? Decode(2340, 0, 0);
        }
        public static String StatusLabelName()
        {
            return StringCache[2341] ?? Decode(2341, 0, 0);
        }
        public static String StatusLabelText()
        {
            return StringCache[2342] ?? Decode(2342, 0, 0);
        }
        public static String SuffixTimeFormat()
        {
            return StringCache[2343] ?? Decode(2343, 0, 0);
        }
        /// <summary>
        /// TW to TZ (2344 to 2347) come before TagsColumn, while Tw to Tz (2362 to 2365) come after
        /// TreeControlName: uppercase second letters sort before every lowercase one.
        /// </summary>
        public static String TW()
        {
            return StringCache[2344] ?? Decode(2344, 0, 0);
        }
        public static String TX()
        {
            return StringCache[2345] ?? Decode(2345, 0, 0);
        }
        public static String TY()
        {
            return StringCache[2346] ?? Decode(2346, 0, 0);
        }
        public static String TZ()
        {
            return StringCache[2347] ?? Decode(2347, 0, 0);
        }
        public static String TagsColumn()
        {
            return StringCache[2348] ?? Decode(2348, 0, 0);
        }
        /// <summary>
        /// The TimeFormat accessors hold 2349 to 2353, with the 12 names first because '1' sorts
        /// before '2'.
        /// </summary>
        public static String TimeFormat12Caption()
        {
            return StringCache[2349] ?? Decode(2349, 0, 0);
        }
        public static String TimeFormat12Pattern()
        {
            return StringCache[2350] ?? Decode(2350, 0, 0);
        }
        public static String TimeFormat12Suffix()
        {
            return StringCache[2351] ?? Decode(2351, 0, 0);
        }
        public static String TimeFormat24Caption()
        {
            return StringCache[2352] ?? Decode(2352, 0, 0);
        }
        public static String TimeFormat24Suffix()
        {
            return StringCache[2353] ?? Decode(2353, 0, 0);
        }
        /// <summary>
        /// TraceStep1 to TraceStep6 hold 2354 to 2359, so TraceStepN reads 2353 + N; worked:
        /// TraceStep4 reads 2357.
        /// </summary>
        public static String TraceStep1()
        {
            return StringCache[2354] ?? Decode(2354, 0, 0);
        }
        public static String TraceStep2()
        {
            return StringCache[2355] ?? Decode(2355, 0, 0);
        }
        public static String TraceStep3()
        {
            return StringCache[2356] ?? Decode(2356, 0, 0);
        }
        public static String TraceStep4()
        {
            return StringCache[2357] ?? Decode(2357, 0, 0);
        }
        public static String TraceStep5()
        {
            return StringCache[2358] ?? Decode(2358, 0, 0);
        }
        public static String TraceStep6()
        {
            return StringCache[2359] ?? Decode(2359, 0, 0);
        }
        public static String TreeBackColorName()
        {
            return StringCache[2360] ?? Decode(2360, 0, 0);
        }
        public static String TreeControlName()
        {
            return StringCache[2361] ?? Decode(2361, 0, 0);
        }
        public static String Tw()
        {
            return StringCache[2362] ?? Decode(2362, 0, 0);
        }
        public static String Tx()
        {
            return StringCache[2363] ?? Decode(2363, 0, 0);
        }
        public static String Ty()
        {
            return StringCache[2364] ?? Decode(2364, 0, 0);
        }
        public static String Tz()
        {
            return StringCache[2365] ?? Decode(2365, 0, 0);
        }
        public static String UnknownExtensionMessage()
        {
            return StringCache[2366] ?? Decode(2366, 0, 0);
        }
        public static String VersionSeparator()
        {
            return StringCache[2367] ?? Decode(2367, 0, 0);
        }
        public static String WarningLogPrefix()
        {
            return StringCache[2368] ?? Decode(2368, 0, 0);
        }
        public static String WebViewName()
        {
            return StringCache[2369] ?? Decode(2369, 0, 0);
        }
        public static String WebsiteUrl()
        {
            return StringCache[2370] ?? Decode(2370, 0, 0);
        }
        /// <summary>
        /// Last name with an uppercase first letter, on 2371; every name starting with a lowercase
        /// letter sorts after it.
        /// </summary>
        public static String ZoomCaptionFormat()
        {
            return StringCache[2371] ?? Decode(2371, 0, 0);
        }
        /// <summary>
        /// First name with a lowercase first letter, so it takes the next slot, 2372.
        /// </summary>
        public static String dS()
        {
            return StringCache[2372] ?? Decode(2372, 0, 0);
        }
        public static String gF()
        {
            return StringCache[2373] ?? Decode(2373, 0, 0);
        }
        public static String jp()
        {
            return StringCache[2374] ?? Decode(2374, 0, 0);
        }
        public static String kA()
        {
            return StringCache[2375] ?? Decode(2375, 0, 0);
        }
        public static String kC()
        {
            return StringCache[2376] ?? Decode(2376, 0, 0);
        }
        public static String kD()
        {
            return StringCache[2377] ?? Decode(2377, 0, 0);
        }
        public static String kE()
        {
            return StringCache[2378] ?? Decode(2378, 0, 0);
        }
        public static String kF()
        {
            return StringCache[2379] ?? Decode(2379, 0, 0);
        }
        public static String kT()
        {
            return StringCache[2380] ?? Decode(2380, 0, 0);
        }
        public static String np()
        {
            return StringCache[2381] ?? Decode(2381, 0, 0);
        }
        /// <summary>
        /// oE to oW hold 2382 to 2400 and oe to ov hold 2401 to 2418, again with the uppercase
        /// second letters first.
        /// </summary>
        public static String oE()
        {
            return StringCache[2382] ?? Decode(2382, 0, 0);
        }
        public static String oF()
        {
            return StringCache[2383] ?? Decode(2383, 0, 0);
        }
        public static String oG()
        {
            return StringCache[2384] ?? Decode(2384, 0, 0);
        }
        public static String oH()
        {
            return StringCache[2385] ?? Decode(2385, 0, 0);
        }
        public static String oI()
        {
            return StringCache[2386] ?? Decode(2386, 0, 0);
        }
        public static String oJ()
        {
            return StringCache[2387] ?? Decode(2387, 0, 0);
        }
        public static String oK()
        {
            return StringCache[2388] ?? Decode(2388, 0, 0);
        }
        public static String oL()
        {
            return StringCache[2389] ?? Decode(2389, 0, 0);
        }
        public static String oM()
        {
            return StringCache[2390] ?? Decode(2390, 0, 0);
        }
        public static String oN()
        {
            return StringCache[2391] ?? Decode(2391, 0, 0);
        }
        public static String oO()
        {
            return StringCache[2392] ?? Decode(2392, 0, 0);
        }
        public static String oP()
        {
            return StringCache[2393] ?? Decode(2393, 0, 0);
        }
        public static String oQ()
        {
            return StringCache[2394] ?? Decode(2394, 0, 0);
        }
        public static String oR()
        {
            return StringCache[2395] ?? Decode(2395, 0, 0);
        }
        public static String oS()
        {
            return StringCache[2396] ?? Decode(2396, 0, 0);
        }
        public static String oT()
        {
            return StringCache[2397] ?? Decode(2397, 0, 0);
        }
        public static String oU()
        {
            return StringCache[2398] ?? Decode(2398, 0, 0);
        }
        public static String oV()
        {
            return StringCache[2399] ?? Decode(2399, 0, 0);
        }
        public static String oW()
        {
            return StringCache[2400] ?? Decode(2400, 0, 0);
        }
        public static String oe()
        {
            return StringCache[2401] ?? Decode(2401, 0, 0);
        }
        public static String of()
        {
            return StringCache[2402] ?? Decode(2402, 0, 0);
        }
        public static String og()
        {
            return StringCache[2403] ?? Decode(2403, 0, 0);
        }
        public static String oh()
        {
            return StringCache[2404] ?? Decode(2404, 0, 0);
        }
        public static String oi()
        {
            return StringCache[2405] ?? Decode(2405, 0, 0);
        }
        public static String oj()
        {
            return StringCache[2406] ?? Decode(2406, 0, 0);
        }
        public static String ok()
        {
            return StringCache[2407] ?? Decode(2407, 0, 0);
        }
        public static String ol()
        {
            return StringCache[2408] ?? Decode(2408, 0, 0);
        }
        public static String om()
        {
            return StringCache[2409] ?? Decode(2409, 0, 0);
        }
        public static String on()
        {
            return StringCache[2410] ?? Decode(2410, 0, 0);
        }
        public static String oo()
        {
            return StringCache[2411] ?? Decode(2411, 0, 0);
        }
        public static String op()
        {
            return StringCache[2412] ?? Decode(2412, 0, 0);
        }
        public static String oq()
        {
            return StringCache[2413] ?? Decode(2413, 0, 0);
        }
        public static String or()
        {
            return StringCache[2414] ?? Decode(2414, 0, 0);
        }
        public static String os()
        {
            return StringCache[2415] ?? Decode(2415, 0, 0);
        }
        public static String ot()
        {
            return StringCache[2416] ?? Decode(2416, 0, 0);
        }
        public static String ou()
        {
            return StringCache[2417] ?? Decode(2417, 0, 0);
        }
        public static String ov()
        {
            return StringCache[2418] ?? Decode(2418, 0, 0);
        }
        public static String se()
        {
            return StringCache[2419] ?? Decode(2419, 0, 0);
        }
        /// <summary>
        /// tA to tM hold 2420 to 2432 and ta to tm hold 2433 to 2445.
        /// </summary>
        public static String tA()
        {
            return StringCache[2420] ?? Decode(2420, 0, 0);
        }
        public static String tB()
        {
            return StringCache[2421] ?? Decode(2421, 0, 0);
        }
        public static String tC()
        {
            return StringCache[2422] ?? Decode(2422, 0, 0);
        }
        public static String tD()
        {
            return StringCache[2423] ?? Decode(2423, 0, 0);
        }
        public static String tE()
        {
            return StringCache[2424] ?? Decode(2424, 0, 0);
        }
        public static String tF()
        {
            return StringCache[2425] ?? Decode(2425, 0, 0);
        }
        public static String tG()
        {
            return StringCache[2426] ?? Decode(2426, 0, 0);
        }
        public static String tH()
        {
            return StringCache[2427] ?? Decode(2427, 0, 0);
        }
        public static String tI()
        {
            return StringCache[2428] ?? Decode(2428, 0, 0);
        }
        public static String tJ()
        {
            return StringCache[2429] ?? Decode(2429, 0, 0);
        }
        public static String tK()
        {
            return StringCache[2430] ?? Decode(2430, 0, 0);
        }
        public static String tL()
        {
            return StringCache[2431] ?? Decode(2431, 0, 0);
        }
        public static String tM()
        {
            return StringCache[2432] ?? Decode(2432, 0, 0);
        }
        public static String ta()
        {
            return StringCache[2433] ?? Decode(2433, 0, 0);
        }
        public static String tb()
        {
            return StringCache[2434] ?? Decode(2434, 0, 0);
        }
        public static String tc()
        {
            return StringCache[2435] ?? Decode(2435, 0, 0);
        }
        public static String td()
        {
            return StringCache[2436] ?? Decode(2436, 0, 0);
        }
        public static String te()
        {
            return StringCache[2437] ?? Decode(2437, 0, 0);
        }
        public static String tf()
        {
            return StringCache[2438] ?? Decode(2438, 0, 0);
        }
        public static String tg()
        {
            return StringCache[2439] ?? Decode(2439, 0, 0);
        }
        public static String th()
        {
            return StringCache[2440] ?? Decode(2440, 0, 0);
        }
        public static String ti()
        {
            return StringCache[2441] ?? Decode(2441, 0, 0);
        }
        public static String tj()
        {
            return StringCache[2442] ?? Decode(2442, 0, 0);
        }
        public static String tk()
        {
            return StringCache[2443] ?? Decode(2443, 0, 0);
        }
        public static String tl()
        {
            return StringCache[2444] ?? Decode(2444, 0, 0);
        }
        /// <summary>
        /// Last named accessor, slot 2445. Every slot from 2102 to 2445 is already read by a named
        /// accessor, so a new name cannot take its place in the sorted order without reusing
        /// another accessor's slot; its slot has to be chosen by hand and written in the body.
        /// </summary>
        public static String tm()
        {
            return StringCache[2445] ?? Decode(2445, 0, 0);
        }
        /// <summary>
        /// Numbered accessors resume at 2446 and run without a gap to 2606, 161 accessors in all.
        /// </summary>
        public static String CachedString2446()
        {
            return StringCache[2446] ?? Decode(2446, 0, 0);
        }
        public static String CachedString2447()
        {
            return StringCache[2447] ?? Decode(2447, 0, 0);
        }
        public static String CachedString2448()
        {
            return StringCache[2448] ?? Decode(2448, 0, 0);
        }
        public static String CachedString2449()
        {
            return StringCache[2449] ?? Decode(2449, 0, 0);
        }
        public static String CachedString2450()
        {
            return StringCache[2450] ?? Decode(2450, 0, 0);
        }
        public static String CachedString2451()
        {
            return StringCache[2451] ?? Decode(2451, 0, 0);
        }
        public static String CachedString2452()
        {
            return StringCache[2452] ?? Decode(2452, 0, 0);
        }
        public static String CachedString2453()
        {
            return StringCache[2453] ?? Decode(2453, 0, 0);
        }
        public static String CachedString2454()
        {
            return StringCache[2454] ?? Decode(2454, 0, 0);
        }
        public static String CachedString2455()
        {
            return StringCache[2455] ?? Decode(2455, 0, 0);
        }
        public static String CachedString2456()
        {
            return StringCache[2456] ?? Decode(2456, 0, 0);
        }
        public static String CachedString2457()
        {
            return StringCache[2457] ?? Decode(2457, 0, 0);
        }
        public static String CachedString2458()
        {
            return StringCache[2458] ?? Decode(2458, 0, 0);
        }
        public static String CachedString2459()
        {
            return StringCache[2459] ?? Decode(2459, 0, 0);
        }
        public static String CachedString2460()
        {
            return StringCache[2460] ?? Decode(2460, 0, 0);
        }
        public static String CachedString2461()
        {
            return StringCache[2461] ?? Decode(2461, 0, 0);
        }
        public static String CachedString2462()
        {
            return StringCache[2462] ?? Decode(2462, 0, 0);
        }
        public static String CachedString2463()
        {
            return StringCache[2463] ?? Decode(2463, 0, 0);
        }
        public static String CachedString2464()
        {
            return StringCache[2464] ?? Decode(2464, 0, 0);
        }
        public static String CachedString2465()
        {
            return StringCache[2465] ?? Decode(2465, 0, 0);
        }
        public static String CachedString2466()
        {
            return StringCache[2466] ?? Decode(2466, 0, 0);
        }
        public static String CachedString2467()
        {
            return StringCache[2467] ?? Decode(2467, 0, 0);
        }
        public static String CachedString2468()
        {
            return StringCache[2468] ?? Decode(2468, 0, 0);
        }
        public static String CachedString2469()
        {
            return StringCache[2469] ?? Decode(2469, 0, 0);
        }
        public static String CachedString2470()
        {
            return StringCache[2470] ?? Decode(2470, 0, 0);
        }
        public static String CachedString2471()
        {
            return StringCache[2471] ?? Decode(2471, 0, 0);
        }
        public static String CachedString2472()
        {
            return StringCache[2472] ?? Decode(2472, 0, 0);
        }
        public static String CachedString2473()
        {
            return StringCache[2473] ?? Decode(2473, 0, 0);
        }
        public static String CachedString2474()
        {
            return StringCache[2474] ?? Decode(2474, 0, 0);
        }
        public static String CachedString2475()
        {
            return StringCache[2475] ?? Decode(2475, 0, 0);
        }
        public static String CachedString2476()
        {
            return StringCache[2476] ?? Decode(2476, 0, 0);
        }
        public static String CachedString2477()
        {
            return StringCache[2477] ?? Decode(2477, 0, 0);
        }
        public static String CachedString2478()
        {
            return StringCache[2478] ?? Decode(2478, 0, 0);
        }
        public static String CachedString2479()
        {
            return StringCache[2479] ?? Decode(2479, 0, 0);
        }
        public static String CachedString2480()
        {
            return StringCache[2480] ?? Decode(2480, 0, 0);
        }
        public static String CachedString2481()
        {
            return StringCache[2481] ?? Decode(2481, 0, 0);
        }
        public static String CachedString2482()
        {
            return StringCache[2482] ?? Decode(2482, 0, 0);
        }
        public static String CachedString2483()
        {
            return StringCache[2483] ?? Decode(2483, 0, 0);
        }
        public static String CachedString2484()
        {
            return StringCache[2484] ?? Decode(2484, 0, 0);
        }
        public static String CachedString2485()
        {
            return StringCache[2485] ?? Decode(2485, 0, 0);
        }
        public static String CachedString2486()
        {
            return StringCache[2486] ?? Decode(2486, 0, 0);
        }
        public static String CachedString2487()
        {
            return StringCache[2487] ?? Decode(2487, 0, 0);
        }
        public static String CachedString2488()
        {
            return StringCache[2488] ?? Decode(2488, 0, 0);
        }
        public static String CachedString2489()
        {
            return StringCache[2489] ?? Decode(2489, 0, 0);
        }
        public static String CachedString2490()
        {
            return StringCache[2490] ?? Decode(2490, 0, 0);
        }
        public static String CachedString2491()
        {
            return StringCache[2491] ?? Decode(2491, 0, 0);
        }
        public static String CachedString2492()
        {
            return StringCache[2492] ?? Decode(2492, 0, 0);
        }
        public static String CachedString2493()
        {
            return StringCache[2493] ?? Decode(2493, 0, 0);
        }
        public static String CachedString2494()
        {
            return StringCache[2494] ?? Decode(2494, 0, 0);
        }
        public static String CachedString2495()
        {
            return StringCache[2495] ?? Decode(2495, 0, 0);
        }
        public static String CachedString2496()
        {
            return StringCache[2496] ?? Decode(2496, 0, 0);
        }
        public static String CachedString2497()
        {
            return StringCache[2497] ?? Decode(2497, 0, 0);
        }
        public static String CachedString2498()
        {
            return StringCache[2498] ?? Decode(2498, 0, 0);
        }
        public static String CachedString2499()
        {
            return StringCache[2499] ?? Decode(2499, 0, 0);
        }
        public static String CachedString2500()
        {
            return StringCache[2500] ?? Decode(2500, 0, 0);
        }
        public static String CachedString2501()
        {
            return StringCache[2501] ?? Decode(2501, 0, 0);
        }
        public static String CachedString2502()
        {
            return StringCache[2502] ?? Decode(2502, 0, 0);
        }
        public static String CachedString2503()
        {
            return StringCache[2503] ?? Decode(2503, 0, 0);
        }
        public static String CachedString2504()
        {
            return StringCache[2504] ?? Decode(2504, 0, 0);
        }
        public static String CachedString2505()
        {
            return StringCache[2505] ?? Decode(2505, 0, 0);
        }
        public static String CachedString2506()
        {
            return StringCache[2506] ?? Decode(2506, 0, 0);
        }
        public static String CachedString2507()
        {
            return StringCache[2507] ?? Decode(2507, 0, 0);
        }
        public static String CachedString2508()
        {
            return StringCache[2508] ?? Decode(2508, 0, 0);
        }
        public static String CachedString2509()
        {
            return StringCache[2509] ?? Decode(2509, 0, 0);
        }
        public static String CachedString2510()
        {
            return StringCache[2510] ?? Decode(2510, 0, 0);
        }
        public static String CachedString2511()
        {
            return StringCache[2511] ?? Decode(2511, 0, 0);
        }
        public static String CachedString2512()
        {
            return StringCache[2512] ?? Decode(2512, 0, 0);
        }
        public static String CachedString2513()
        {
            return StringCache[2513] ?? Decode(2513, 0, 0);
        }
        public static String CachedString2514()
        {
            return StringCache[2514] ?? Decode(2514, 0, 0);
        }
        public static String CachedString2515()
        {
            return StringCache[2515] ?? Decode(2515, 0, 0);
        }
        public static String CachedString2516()
        {
            return StringCache[2516] ?? Decode(2516, 0, 0);
        }
        public static String CachedString2517()
        {
            return StringCache[2517] ?? Decode(2517, 0, 0);
        }
        public static String CachedString2518()
        {
            return StringCache[2518] ?? Decode(2518, 0, 0);
        }
        public static String CachedString2519()
        {
            return StringCache[2519] ?? Decode(2519, 0, 0);
        }
        public static String CachedString2520()
        {
            return StringCache[2520] ?? Decode(2520, 0, 0);
        }
        /// <summary>
        /// The return type String is resolved through the using System directive to System.String,
        /// the same type as the string keyword.
        /// </summary>
        public static String CachedString2521()
        {
            return StringCache[2521] ?? Decode(2521, 0, 0);
        }
        public static String CachedString2522()
        {
            return StringCache[2522] ?? Decode(2522, 0, 0);
        }
        public static String CachedString2523()
        {
            return StringCache[2523] ?? Decode(2523, 0, 0);
        }
        public static String CachedString2524()
        {
            return StringCache[2524] ?? Decode(2524, 0, 0);
        }
        public static String CachedString2525()
        {
            return StringCache[2525] ?? Decode(2525, 0, 0);
        }
        public static String CachedString2526()
        {
            return StringCache[2526] ?? Decode(2526, 0, 0);
        }
        public static String CachedString2527()
        {
            return StringCache[2527] ?? Decode(2527, 0, 0);
        }
        public static String CachedString2528()
        {
            return StringCache[2528] ?? Decode(2528, 0, 0);
        }
        public static String CachedString2529()
        {
            return StringCache[2529] ?? Decode(2529, 0, 0);
        }
        public static String CachedString2530()
        {
            return StringCache[2530] ?? Decode(2530, 0, 0);
        }
        public static String CachedString2531()
        {
            return StringCache[2531] ?? Decode(2531, 0, 0);
        }
        public static String CachedString2532()
        {
            return StringCache[2532] ?? Decode(2532, 0, 0);
        }
        public static String CachedString2533()
        {
            return StringCache[2533] ?? Decode(2533, 0, 0);
        }
        public static String CachedString2534()
        {
            return StringCache[2534] ?? Decode(2534, 0, 0);
        }
        public static String CachedString2535()
        {
            return StringCache[2535] ?? Decode(2535, 0, 0);
        }
        public static String CachedString2536()
        {
            return StringCache[2536] ?? Decode(2536, 0, 0);
        }
        public static String CachedString2537()
        {
            return StringCache[2537] ?? Decode(2537, 0, 0);
        }
        public static String CachedString2538()
        {
            return StringCache[2538] ?? Decode(2538, 0, 0);
        }
        public static String CachedString2539()
        {
            return StringCache[2539] ?? Decode(2539, 0, 0);
        }
        public static String CachedString2540()
        {
            return StringCache[2540] ?? Decode(2540, 0, 0);
        }
        public static String CachedString2541()
        {
            return StringCache[2541] ?? Decode(2541, 0, 0);
        }
        public static String CachedString2542()
        {
            return StringCache[2542] ?? Decode(2542, 0, 0);
        }
        public static String CachedString2543()
        {
            return StringCache[2543] ?? Decode(2543, 0, 0);
        }
        public static String CachedString2544()
        {
            return StringCache[2544] ?? Decode(2544, 0, 0);
        }
        public static String CachedString2545()
        {
            return StringCache[2545] ?? Decode(2545, 0, 0);
        }
        public static String CachedString2546()
        {
            return StringCache[2546] ?? Decode(2546, 0, 0);
        }
        public static String CachedString2547()
        {
            return StringCache[2547] ?? Decode(2547, 0, 0);
        }
        public static String CachedString2548()
        {
            return StringCache[2548] ?? Decode(2548, 0, 0);
        }
        public static String CachedString2549()
        {
            return StringCache[2549] ?? Decode(2549, 0, 0);
        }
        public static String CachedString2550()
        {
            return StringCache[2550] ?? Decode(2550, 0, 0);
        }
        public static String CachedString2551()
        {
            return StringCache[2551] ?? Decode(2551, 0, 0);
        }
        public static String CachedString2552()
        {
            return StringCache[2552] ?? Decode(2552, 0, 0);
        }
        public static String CachedString2553()
        {
            return StringCache[2553] ?? Decode(2553, 0, 0);
        }
        public static String CachedString2554()
        {
            return StringCache[2554] ?? Decode(2554, 0, 0);
        }
        public static String CachedString2555()
        {
            return StringCache[2555] ?? Decode(2555, 0, 0);
        }
        public static String CachedString2556()
        {
            return StringCache[2556] ?? Decode(2556, 0, 0);
        }
        public static String CachedString2557()
        {
            return StringCache[2557] ?? Decode(2557, 0, 0);
        }
        public static String CachedString2558()
        {
            return StringCache[2558] ?? Decode(2558, 0, 0);
        }
        public static String CachedString2559()
        {
            return StringCache[2559] ?? Decode(2559, 0, 0);
        }
        public static String CachedString2560()
        {
            return StringCache[2560] ?? Decode(2560, 0, 0);
        }
        public static String CachedString2561()
        {
            return StringCache[2561] ?? Decode(2561, 0, 0);
        }
        public static String CachedString2562()
        {
            return StringCache[2562] ?? Decode(2562, 0, 0);
        }
        public static String CachedString2563()
        {
            return StringCache[2563] ?? Decode(2563, 0, 0);
        }
        public static String CachedString2564()
        {
            return StringCache[2564] ?? Decode(2564, 0, 0);
        }
        public static String CachedString2565()
        {
            return StringCache[2565] ?? Decode(2565, 0, 0);
        }
        public static String CachedString2566()
        {
            return StringCache[2566] ?? Decode(2566, 0, 0);
        }
        public static String CachedString2567()
        {
            return StringCache[2567] ?? Decode(2567, 0, 0);
        }
        public static String CachedString2568()
        {
            return StringCache[2568] ?? Decode(2568, 0, 0);
        }
        public static String CachedString2569()
        {
            return StringCache[2569] ?? Decode(2569, 0, 0);
        }
        public static String CachedString2570()
        {
            return StringCache[2570] ?? Decode(2570, 0, 0);
        }
        public static String CachedString2571()
        {
            return StringCache[2571] ?? Decode(2571, 0, 0);
        }
        public static String CachedString2572()
        {
            return StringCache[2572] ?? Decode(2572, 0, 0);
        }
        public static String CachedString2573()
        {
            return StringCache[2573] ?? Decode(2573, 0, 0);
        }
        public static String CachedString2574()
        {
            return StringCache[2574] ?? Decode(2574, 0, 0);
        }
        public static String CachedString2575()
        {
            return StringCache[2575] ?? Decode(2575, 0, 0);
        }
        public static String CachedString2576()
        {
            return StringCache[2576] ?? Decode(2576, 0, 0);
        }
        public static String CachedString2577()
        {
            return StringCache[2577] ?? Decode(2577, 0, 0);
        }
        public static String CachedString2578()
        {
            return StringCache[2578] ?? Decode(2578, 0, 0);
        }
        public static String CachedString2579()
        {
            return StringCache[2579] ?? Decode(2579, 0, 0);
        }
        public static String CachedString2580()
        {
            return StringCache[2580] ?? Decode(2580, 0, 0);
        }
        public static String CachedString2581()
        {
            return StringCache[2581] ?? Decode(2581, 0, 0);
        }
        public static String CachedString2582()
        {
            return StringCache[2582] ?? Decode(2582, 0, 0);
        }
        public static String CachedString2583()
        {
            return StringCache[2583] ?? Decode(2583, 0, 0);
        }
        public static String CachedString2584()
        {
            return StringCache[2584] ?? Decode(2584, 0, 0);
        }
        public static String CachedString2585()
        {
            return StringCache[2585] ?? Decode(2585, 0, 0);
        }
        public static String CachedString2586()
        {
            return StringCache[2586] ?? Decode(2586, 0, 0);
        }
        public static String CachedString2587()
        {
            return StringCache[2587] ?? Decode(2587, 0, 0);
        }
        public static String CachedString2588()
        {
            return StringCache[2588] ?? Decode(2588, 0, 0);
        }
        public static String CachedString2589()
        {
            return StringCache[2589] ?? Decode(2589, 0, 0);
        }
        public static String CachedString2590()
        {
            return StringCache[2590] ?? Decode(2590, 0, 0);
        }
        public static String CachedString2591()
        {
            return StringCache[2591] ?? Decode(2591, 0, 0);
        }
        public static String CachedString2592()
        {
            return StringCache[2592] ?? Decode(2592, 0, 0);
        }
        public static String CachedString2593()
        {
            return StringCache[2593] ?? Decode(2593, 0, 0);
        }
        public static String CachedString2594()
        {
            return StringCache[2594] ?? Decode(2594, 0, 0);
        }
        public static String CachedString2595()
        {
            return StringCache[2595] ?? Decode(2595, 0, 0);
        }
        public static String CachedString2596()
        {
            return StringCache[2596] ?? Decode(2596, 0, 0);
        }
        public static String CachedString2597()
        {
            return StringCache[2597] ?? Decode(2597, 0, 0);
        }
        public static String CachedString2598()
        {
            return StringCache[2598] ?? Decode(2598, 0, 0);
        }
        public static String CachedString2599()
        {
            return StringCache[2599] ?? Decode(2599, 0, 0);
        }
        /// <summary>
        /// Worked bound: a StringCache of 2601 elements serves this call, but the six accessors
        /// above it, 2601 to 2606, would throw on indexing.
        /// </summary>
        public static String CachedString2600()
        {
            return StringCache[2600] ?? Decode(2600, 0, 0);
        }
        public static String CachedString2601()
        {
            return StringCache[2601] ?? Decode(2601, 0, 0);
        }
        public static String CachedString2602()
        {
            return StringCache[2602] ?? Decode(2602, 0, 0);
        }
        public static String CachedString2603()
        {
            return StringCache[2603] ?? Decode(2603, 0, 0);
        }
        public static String CachedString2604()
        {
            return StringCache[2604] ?? Decode(2604, 0, 0);
        }
        public static String CachedString2605()
        {
            return StringCache[2605] ?? Decode(2605, 0, 0);
        }
        /// <summary>
        /// Highest slot read in this list, 2606, one below SlotCount's 2607: an array of 2607
        /// elements has indexes 0 to 2606.
        /// </summary>
        public static String CachedString2606()
        {
            return StringCache[2606] ?? Decode(2606, 0, 0);
        }
    }
}
