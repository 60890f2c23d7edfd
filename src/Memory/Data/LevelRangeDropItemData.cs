/*
 * Builds a hard-coded table of 285 LevelRangeDropItemModel rows and returns it as a list through
 * the protected GetData, so only this class and classes derived from it can read it. The rows are
 * grouped by their second argument, which climbs from 1 to 100. Values 1 to 15 each get two rows
 * and values 16 to 100 each get three. Every group has one row whose third argument is 1, plus
 * rows whose third argument comes from a rotating set (2, 7, 4, 5, 6) that enter and leave at
 * fixed group boundaries. No state is kept, so each call rebuilds the whole table from scratch.
 */
using Memory.Models;
using System.Collections.Generic;

namespace Memory.Data
{
    /// <summary>
    /// Holds no fields and no constructor logic, so all of its data lives in the literal arguments
    /// inside GetData, and changing the table means editing those calls.
    /// </summary>
    public class LevelRangeDropItemData
    {
        /// <summary>
        /// Allocates a new list and 285 new model instances on every call, so a caller that sorts,
        /// filters or edits the result cannot affect what the next call returns. The first
        /// constructor argument equals the row's position plus one, from 1 to 285 with no gaps or
        /// repeats. Anything added, removed or reordered here should keep that numbering
        /// continuous. Across all rows the fifth argument is never larger than the sixth, so each
        /// pair forms a non-empty lower-to-upper span.
        /// </summary>
        protected List<LevelRangeDropItemModel> GetData()
        {
            // Starts empty and only ever grows by Add, so the order of the Add calls below is
            // exactly the order of the returned list.
            List<LevelRangeDropItemModel> ret = new List<LevelRangeDropItemModel>();
            // In every row whose third argument is 1, the fourth argument is 100, and the fifth
            // and sixth follow 85 + 15n and 125 + 25n, where n is the second argument. For n = 1
            // that gives 100 and 150, as here.
            ret.Add(new LevelRangeDropItemModel(1, 1, 1, 100, 100, 150));
            // Rows with third argument 2 exist only for second-argument values 1 to 30, and their
            // fourth argument is 6 + 4n. For n = 1 that gives 10, and the pattern ends at n = 30
            // with 126. Their fifth and sixth arguments stay at 1 and 3 for n = 1 to 8 before
            // stepping up.
            ret.Add(new LevelRangeDropItemModel(2, 1, 2, 10, 1, 3));
            ret.Add(new LevelRangeDropItemModel(3, 2, 1, 100, 115, 175));
            ret.Add(new LevelRangeDropItemModel(4, 2, 2, 14, 1, 3));
            ret.Add(new LevelRangeDropItemModel(5, 3, 1, 100, 130, 200));
            ret.Add(new LevelRangeDropItemModel(6, 3, 2, 18, 1, 3));
            ret.Add(new LevelRangeDropItemModel(7, 4, 1, 100, 145, 225));
            ret.Add(new LevelRangeDropItemModel(8, 4, 2, 22, 1, 3));
            ret.Add(new LevelRangeDropItemModel(9, 5, 1, 100, 160, 250));
            ret.Add(new LevelRangeDropItemModel(10, 5, 2, 26, 1, 3));
            ret.Add(new LevelRangeDropItemModel(11, 6, 1, 100, 175, 275));
            ret.Add(new LevelRangeDropItemModel(12, 6, 2, 30, 1, 3));
            ret.Add(new LevelRangeDropItemModel(13, 7, 1, 100, 190, 300));
            ret.Add(new LevelRangeDropItemModel(14, 7, 2, 34, 1, 3));
            ret.Add(new LevelRangeDropItemModel(15, 8, 1, 100, 205, 325));
            ret.Add(new LevelRangeDropItemModel(16, 8, 2, 38, 1, 3));
            ret.Add(new LevelRangeDropItemModel(17, 9, 1, 100, 220, 350));
            // From second-argument value 9, the third-argument-2 rows switch from the 1–3 span to
            // 2–4, while their fourth argument keeps its steady +4 per group (42 here, 6 + 4·9).
            ret.Add(new LevelRangeDropItemModel(18, 9, 2, 42, 2, 4));
            ret.Add(new LevelRangeDropItemModel(19, 10, 1, 100, 235, 375));
            ret.Add(new LevelRangeDropItemModel(20, 10, 2, 46, 2, 4));
            ret.Add(new LevelRangeDropItemModel(21, 11, 1, 100, 250, 400));
            ret.Add(new LevelRangeDropItemModel(22, 11, 2, 50, 2, 4));
            ret.Add(new LevelRangeDropItemModel(23, 12, 1, 100, 265, 425));
            ret.Add(new LevelRangeDropItemModel(24, 12, 2, 54, 2, 4));
            ret.Add(new LevelRangeDropItemModel(25, 13, 1, 100, 280, 450));
            ret.Add(new LevelRangeDropItemModel(26, 13, 2, 58, 2, 4));
            ret.Add(new LevelRangeDropItemModel(27, 14, 1, 100, 295, 475));
            ret.Add(new LevelRangeDropItemModel(28, 14, 2, 62, 2, 4));
            ret.Add(new LevelRangeDropItemModel(29, 15, 1, 100, 310, 500));
            ret.Add(new LevelRangeDropItemModel(30, 15, 2, 66, 2, 4));
            ret.Add(new LevelRangeDropItemModel(31, 16, 1, 100, 325, 525));
            ret.Add(new LevelRangeDropItemModel(32, 16, 2, 70, 2, 4));
            // Second-argument value 16 is the first group with three rows, because the
            // third-argument-7 series starts here alongside the 1 and 2 rows. Its fourth argument
            // follows 10 + 4(n − 16), so it starts at 10 and reaches 146 at n = 50, its last
            // group.
            ret.Add(new LevelRangeDropItemModel(33, 16, 7, 10, 1, 3));
            ret.Add(new LevelRangeDropItemModel(34, 17, 1, 100, 340, 550));
            // At second-argument value 17 the third-argument-2 span steps again, from 2–4 to 3–5,
            // one group after its 2–4 run of n = 9 to 16.
            ret.Add(new LevelRangeDropItemModel(35, 17, 2, 74, 3, 5));
            ret.Add(new LevelRangeDropItemModel(36, 17, 7, 14, 1, 3));
            ret.Add(new LevelRangeDropItemModel(37, 18, 1, 100, 355, 575));
            ret.Add(new LevelRangeDropItemModel(38, 18, 2, 78, 3, 5));
            ret.Add(new LevelRangeDropItemModel(39, 18, 7, 18, 1, 3));
            ret.Add(new LevelRangeDropItemModel(40, 19, 1, 100, 370, 600));
            ret.Add(new LevelRangeDropItemModel(41, 19, 2, 82, 3, 5));
            // The third-argument-7 span moves from 1–3 to 2–4 at n = 19, after only three groups
            // (16 to 18) at the lower span.
            ret.Add(new LevelRangeDropItemModel(42, 19, 7, 22, 2, 4));
            ret.Add(new LevelRangeDropItemModel(43, 20, 1, 100, 385, 625));
            ret.Add(new LevelRangeDropItemModel(44, 20, 2, 86, 3, 5));
            ret.Add(new LevelRangeDropItemModel(45, 20, 7, 26, 2, 4));
            ret.Add(new LevelRangeDropItemModel(46, 21, 1, 100, 400, 650));
            ret.Add(new LevelRangeDropItemModel(47, 21, 2, 90, 3, 5));
            ret.Add(new LevelRangeDropItemModel(48, 21, 7, 30, 2, 4));
            ret.Add(new LevelRangeDropItemModel(49, 22, 1, 100, 415, 675));
            ret.Add(new LevelRangeDropItemModel(50, 22, 2, 94, 3, 5));
            ret.Add(new LevelRangeDropItemModel(51, 22, 7, 34, 2, 4));
            ret.Add(new LevelRangeDropItemModel(52, 23, 1, 100, 430, 700));
            ret.Add(new LevelRangeDropItemModel(53, 23, 2, 98, 3, 5));
            ret.Add(new LevelRangeDropItemModel(54, 23, 7, 38, 2, 4));
            ret.Add(new LevelRangeDropItemModel(55, 24, 1, 100, 445, 725));
            ret.Add(new LevelRangeDropItemModel(56, 24, 2, 102, 3, 5));
            ret.Add(new LevelRangeDropItemModel(57, 24, 7, 42, 2, 4));
            ret.Add(new LevelRangeDropItemModel(58, 25, 1, 100, 460, 750));
            ret.Add(new LevelRangeDropItemModel(59, 25, 2, 106, 3, 5));
            ret.Add(new LevelRangeDropItemModel(60, 25, 7, 46, 2, 4));
            ret.Add(new LevelRangeDropItemModel(61, 26, 1, 100, 475, 775));
            ret.Add(new LevelRangeDropItemModel(62, 26, 2, 110, 3, 5));
            ret.Add(new LevelRangeDropItemModel(63, 26, 7, 50, 2, 4));
            ret.Add(new LevelRangeDropItemModel(64, 27, 1, 100, 490, 800));
            ret.Add(new LevelRangeDropItemModel(65, 27, 2, 114, 3, 5));
            ret.Add(new LevelRangeDropItemModel(66, 27, 7, 54, 2, 4));
            ret.Add(new LevelRangeDropItemModel(67, 28, 1, 100, 505, 825));
            ret.Add(new LevelRangeDropItemModel(68, 28, 2, 118, 3, 5));
            // From n = 28 the third-argument-7 rows use the 3–5 span and keep it until their
            // series stops at n = 50. Here the fourth argument is 58, which is 10 + 4·12.
            ret.Add(new LevelRangeDropItemModel(69, 28, 7, 58, 3, 5));
            ret.Add(new LevelRangeDropItemModel(70, 29, 1, 100, 520, 850));
            ret.Add(new LevelRangeDropItemModel(71, 29, 2, 122, 3, 5));
            ret.Add(new LevelRangeDropItemModel(72, 29, 7, 62, 3, 5));
            // With n = 30 the third-argument-2 series ends at fourth argument 126, so from the
            // next group its slot is taken by a row with third argument 4.
            ret.Add(new LevelRangeDropItemModel(73, 30, 1, 100, 535, 875));
            ret.Add(new LevelRangeDropItemModel(74, 30, 2, 126, 3, 5));
            ret.Add(new LevelRangeDropItemModel(75, 30, 7, 66, 3, 5));
            ret.Add(new LevelRangeDropItemModel(76, 31, 1, 100, 550, 900));
            // The third-argument-4 series runs from n = 31 to n = 80 with fourth argument 10 + 3(n
            // − 31). That gives 10 here and 157 at n = 80. Its span is 1–3 for n = 31 to 40.
            ret.Add(new LevelRangeDropItemModel(77, 31, 4, 10, 1, 3));
            ret.Add(new LevelRangeDropItemModel(78, 31, 7, 70, 3, 5));
            ret.Add(new LevelRangeDropItemModel(79, 32, 1, 100, 565, 925));
            ret.Add(new LevelRangeDropItemModel(80, 32, 4, 13, 1, 3));
            ret.Add(new LevelRangeDropItemModel(81, 32, 7, 74, 3, 5));
            ret.Add(new LevelRangeDropItemModel(82, 33, 1, 100, 580, 950));
            ret.Add(new LevelRangeDropItemModel(83, 33, 4, 16, 1, 3));
            ret.Add(new LevelRangeDropItemModel(84, 33, 7, 78, 3, 5));
            ret.Add(new LevelRangeDropItemModel(85, 34, 1, 100, 595, 975));
            ret.Add(new LevelRangeDropItemModel(86, 34, 4, 19, 1, 3));
            ret.Add(new LevelRangeDropItemModel(87, 34, 7, 82, 3, 5));
            ret.Add(new LevelRangeDropItemModel(88, 35, 1, 100, 610, 1000));
            ret.Add(new LevelRangeDropItemModel(89, 35, 4, 22, 1, 3));
            ret.Add(new LevelRangeDropItemModel(90, 35, 7, 86, 3, 5));
            ret.Add(new LevelRangeDropItemModel(91, 36, 1, 100, 625, 1025));
            ret.Add(new LevelRangeDropItemModel(92, 36, 4, 25, 1, 3));
            ret.Add(new LevelRangeDropItemModel(93, 36, 7, 90, 3, 5));
            ret.Add(new LevelRangeDropItemModel(94, 37, 1, 100, 640, 1050));
            ret.Add(new LevelRangeDropItemModel(95, 37, 4, 28, 1, 3));
            ret.Add(new LevelRangeDropItemModel(96, 37, 7, 94, 3, 5));
            ret.Add(new LevelRangeDropItemModel(97, 38, 1, 100, 655, 1075));
            ret.Add(new LevelRangeDropItemModel(98, 38, 4, 31, 1, 3));
            ret.Add(new LevelRangeDropItemModel(99, 38, 7, 98, 3, 5));
            ret.Add(new LevelRangeDropItemModel(100, 39, 1, 100, 670, 1100));
            ret.Add(new LevelRangeDropItemModel(101, 39, 4, 34, 1, 3));
            ret.Add(new LevelRangeDropItemModel(102, 39, 7, 102, 3, 5));
            ret.Add(new LevelRangeDropItemModel(103, 40, 1, 100, 685, 1125));
            ret.Add(new LevelRangeDropItemModel(104, 40, 4, 37, 1, 3));
            ret.Add(new LevelRangeDropItemModel(105, 40, 7, 106, 3, 5));
            ret.Add(new LevelRangeDropItemModel(106, 41, 1, 100, 700, 1150));
            // At n = 41 the third-argument-4 span steps from 1–3 to 2–4 and stays there for the
            // rest of that series. The fourth argument here is 40, which is 10 + 3·10.
            ret.Add(new LevelRangeDropItemModel(107, 41, 4, 40, 2, 4));
            ret.Add(new LevelRangeDropItemModel(108, 41, 7, 110, 3, 5));
            ret.Add(new LevelRangeDropItemModel(109, 42, 1, 100, 715, 1175));
            ret.Add(new LevelRangeDropItemModel(110, 42, 4, 43, 2, 4));
            ret.Add(new LevelRangeDropItemModel(111, 42, 7, 114, 3, 5));
            ret.Add(new LevelRangeDropItemModel(112, 43, 1, 100, 730, 1200));
            ret.Add(new LevelRangeDropItemModel(113, 43, 4, 46, 2, 4));
            ret.Add(new LevelRangeDropItemModel(114, 43, 7, 118, 3, 5));
            ret.Add(new LevelRangeDropItemModel(115, 44, 1, 100, 745, 1225));
            ret.Add(new LevelRangeDropItemModel(116, 44, 4, 49, 2, 4));
            ret.Add(new LevelRangeDropItemModel(117, 44, 7, 122, 3, 5));
            ret.Add(new LevelRangeDropItemModel(118, 45, 1, 100, 760, 1250));
            ret.Add(new LevelRangeDropItemModel(119, 45, 4, 52, 2, 4));
            ret.Add(new LevelRangeDropItemModel(120, 45, 7, 126, 3, 5));
            ret.Add(new LevelRangeDropItemModel(121, 46, 1, 100, 775, 1275));
            ret.Add(new LevelRangeDropItemModel(122, 46, 4, 55, 2, 4));
            ret.Add(new LevelRangeDropItemModel(123, 46, 7, 130, 3, 5));
            ret.Add(new LevelRangeDropItemModel(124, 47, 1, 100, 790, 1300));
            ret.Add(new LevelRangeDropItemModel(125, 47, 4, 58, 2, 4));
            ret.Add(new LevelRangeDropItemModel(126, 47, 7, 134, 3, 5));
            ret.Add(new LevelRangeDropItemModel(127, 48, 1, 100, 805, 1325));
            ret.Add(new LevelRangeDropItemModel(128, 48, 4, 61, 2, 4));
            ret.Add(new LevelRangeDropItemModel(129, 48, 7, 138, 3, 5));
            ret.Add(new LevelRangeDropItemModel(130, 49, 1, 100, 820, 1350));
            ret.Add(new LevelRangeDropItemModel(131, 49, 4, 64, 2, 4));
            ret.Add(new LevelRangeDropItemModel(132, 49, 7, 142, 3, 5));
            ret.Add(new LevelRangeDropItemModel(133, 50, 1, 100, 835, 1375));
            ret.Add(new LevelRangeDropItemModel(134, 50, 4, 67, 2, 4));
            ret.Add(new LevelRangeDropItemModel(135, 50, 7, 146, 3, 5));
            ret.Add(new LevelRangeDropItemModel(136, 51, 1, 100, 850, 1400));
            ret.Add(new LevelRangeDropItemModel(137, 51, 4, 70, 2, 4));
            // At n = 51 the third-argument-7 series has ended, and a third-argument-5 series
            // begins with fourth argument 10 + 2(n − 51). Its span stays at 1–3 for every group up
            // to n = 100, where the fourth argument reaches 108.
            ret.Add(new LevelRangeDropItemModel(138, 51, 5, 10, 1, 3));
            ret.Add(new LevelRangeDropItemModel(139, 52, 1, 100, 865, 1425));
            ret.Add(new LevelRangeDropItemModel(140, 52, 4, 73, 2, 4));
            ret.Add(new LevelRangeDropItemModel(141, 52, 5, 12, 1, 3));
            ret.Add(new LevelRangeDropItemModel(142, 53, 1, 100, 880, 1450));
            ret.Add(new LevelRangeDropItemModel(143, 53, 4, 76, 2, 4));
            ret.Add(new LevelRangeDropItemModel(144, 53, 5, 14, 1, 3));
            ret.Add(new LevelRangeDropItemModel(145, 54, 1, 100, 895, 1475));
            ret.Add(new LevelRangeDropItemModel(146, 54, 4, 79, 2, 4));
            ret.Add(new LevelRangeDropItemModel(147, 54, 5, 16, 1, 3));
            ret.Add(new LevelRangeDropItemModel(148, 55, 1, 100, 910, 1500));
            ret.Add(new LevelRangeDropItemModel(149, 55, 4, 82, 2, 4));
            ret.Add(new LevelRangeDropItemModel(150, 55, 5, 18, 1, 3));
            ret.Add(new LevelRangeDropItemModel(151, 56, 1, 100, 925, 1525));
            ret.Add(new LevelRangeDropItemModel(152, 56, 4, 85, 2, 4));
            ret.Add(new LevelRangeDropItemModel(153, 56, 5, 20, 1, 3));
            ret.Add(new LevelRangeDropItemModel(154, 57, 1, 100, 940, 1550));
            ret.Add(new LevelRangeDropItemModel(155, 57, 4, 88, 2, 4));
            ret.Add(new LevelRangeDropItemModel(156, 57, 5, 22, 1, 3));
            ret.Add(new LevelRangeDropItemModel(157, 58, 1, 100, 955, 1575));
            ret.Add(new LevelRangeDropItemModel(158, 58, 4, 91, 2, 4));
            ret.Add(new LevelRangeDropItemModel(159, 58, 5, 24, 1, 3));
            ret.Add(new LevelRangeDropItemModel(160, 59, 1, 100, 970, 1600));
            ret.Add(new LevelRangeDropItemModel(161, 59, 4, 94, 2, 4));
            ret.Add(new LevelRangeDropItemModel(162, 59, 5, 26, 1, 3));
            ret.Add(new LevelRangeDropItemModel(163, 60, 1, 100, 985, 1625));
            ret.Add(new LevelRangeDropItemModel(164, 60, 4, 97, 2, 4));
            ret.Add(new LevelRangeDropItemModel(165, 60, 5, 28, 1, 3));
            // A worked check for n = 61: the third-argument-1 row gives 85 + 15·61 = 1000 and 125
            // + 25·61 = 1650. The third-argument-4 row that follows gives 10 + 3·30 = 100.
            ret.Add(new LevelRangeDropItemModel(166, 61, 1, 100, 1000, 1650));
            ret.Add(new LevelRangeDropItemModel(167, 61, 4, 100, 2, 4));
            ret.Add(new LevelRangeDropItemModel(168, 61, 5, 30, 1, 3));
            ret.Add(new LevelRangeDropItemModel(169, 62, 1, 100, 1015, 1675));
            ret.Add(new LevelRangeDropItemModel(170, 62, 4, 103, 2, 4));
            ret.Add(new LevelRangeDropItemModel(171, 62, 5, 32, 1, 3));
            ret.Add(new LevelRangeDropItemModel(172, 63, 1, 100, 1030, 1700));
            ret.Add(new LevelRangeDropItemModel(173, 63, 4, 106, 2, 4));
            ret.Add(new LevelRangeDropItemModel(174, 63, 5, 34, 1, 3));
            ret.Add(new LevelRangeDropItemModel(175, 64, 1, 100, 1045, 1725));
            ret.Add(new LevelRangeDropItemModel(176, 64, 4, 109, 2, 4));
            ret.Add(new LevelRangeDropItemModel(177, 64, 5, 36, 1, 3));
            ret.Add(new LevelRangeDropItemModel(178, 65, 1, 100, 1060, 1750));
            ret.Add(new LevelRangeDropItemModel(179, 65, 4, 112, 2, 4));
            ret.Add(new LevelRangeDropItemModel(180, 65, 5, 38, 1, 3));
            ret.Add(new LevelRangeDropItemModel(181, 66, 1, 100, 1075, 1775));
            ret.Add(new LevelRangeDropItemModel(182, 66, 4, 115, 2, 4));
            ret.Add(new LevelRangeDropItemModel(183, 66, 5, 40, 1, 3));
            ret.Add(new LevelRangeDropItemModel(184, 67, 1, 100, 1090, 1800));
            ret.Add(new LevelRangeDropItemModel(185, 67, 4, 118, 2, 4));
            ret.Add(new LevelRangeDropItemModel(186, 67, 5, 42, 1, 3));
            ret.Add(new LevelRangeDropItemModel(187, 68, 1, 100, 1105, 1825));
            ret.Add(new LevelRangeDropItemModel(188, 68, 4, 121, 2, 4));
            ret.Add(new LevelRangeDropItemModel(189, 68, 5, 44, 1, 3));
            ret.Add(new LevelRangeDropItemModel(190, 69, 1, 100, 1120, 1850));
            ret.Add(new LevelRangeDropItemModel(191, 69, 4, 124, 2, 4));
            ret.Add(new LevelRangeDropItemModel(192, 69, 5, 46, 1, 3));
            ret.Add(new LevelRangeDropItemModel(193, 70, 1, 100, 1135, 1875));
            ret.Add(new LevelRangeDropItemModel(194, 70, 4, 127, 2, 4));
            ret.Add(new LevelRangeDropItemModel(195, 70, 5, 48, 1, 3));
            ret.Add(new LevelRangeDropItemModel(196, 71, 1, 100, 1150, 1900));
            ret.Add(new LevelRangeDropItemModel(197, 71, 4, 130, 2, 4));
            ret.Add(new LevelRangeDropItemModel(198, 71, 5, 50, 1, 3));
            ret.Add(new LevelRangeDropItemModel(199, 72, 1, 100, 1165, 1925));
            ret.Add(new LevelRangeDropItemModel(200, 72, 4, 133, 2, 4));
            ret.Add(new LevelRangeDropItemModel(201, 72, 5, 52, 1, 3));
            ret.Add(new LevelRangeDropItemModel(202, 73, 1, 100, 1180, 1950));
            ret.Add(new LevelRangeDropItemModel(203, 73, 4, 136, 2, 4));
            ret.Add(new LevelRangeDropItemModel(204, 73, 5, 54, 1, 3));
            ret.Add(new LevelRangeDropItemModel(205, 74, 1, 100, 1195, 1975));
            ret.Add(new LevelRangeDropItemModel(206, 74, 4, 139, 2, 4));
            ret.Add(new LevelRangeDropItemModel(207, 74, 5, 56, 1, 3));
            ret.Add(new LevelRangeDropItemModel(208, 75, 1, 100, 1210, 2000));
            ret.Add(new LevelRangeDropItemModel(209, 75, 4, 142, 2, 4));
            ret.Add(new LevelRangeDropItemModel(210, 75, 5, 58, 1, 3));
            ret.Add(new LevelRangeDropItemModel(211, 76, 1, 100, 1225, 2025));
            ret.Add(new LevelRangeDropItemModel(212, 76, 4, 145, 2, 4));
            ret.Add(new LevelRangeDropItemModel(213, 76, 5, 60, 1, 3));
            ret.Add(new LevelRangeDropItemModel(214, 77, 1, 100, 1240, 2050));
            ret.Add(new LevelRangeDropItemModel(215, 77, 4, 148, 2, 4));
            ret.Add(new LevelRangeDropItemModel(216, 77, 5, 62, 1, 3));
            ret.Add(new LevelRangeDropItemModel(217, 78, 1, 100, 1255, 2075));
            ret.Add(new LevelRangeDropItemModel(218, 78, 4, 151, 2, 4));
            ret.Add(new LevelRangeDropItemModel(219, 78, 5, 64, 1, 3));
            ret.Add(new LevelRangeDropItemModel(220, 79, 1, 100, 1270, 2100));
            ret.Add(new LevelRangeDropItemModel(221, 79, 4, 154, 2, 4));
            ret.Add(new LevelRangeDropItemModel(222, 79, 5, 66, 1, 3));
            ret.Add(new LevelRangeDropItemModel(223, 80, 1, 100, 1285, 2125));
            ret.Add(new LevelRangeDropItemModel(224, 80, 4, 157, 2, 4));
            // Third-argument-4 rows stop at n = 80 with fourth argument 157. The next group
            // replaces them with a third-argument-6 series.
            ret.Add(new LevelRangeDropItemModel(225, 80, 5, 68, 1, 3));
            ret.Add(new LevelRangeDropItemModel(226, 81, 1, 100, 1300, 2150));
            // From n = 81 each group's middle row has third argument 6, with fourth argument 10 +
            // (n − 81) and a fixed 1–2 span, the narrowest in the table. In these groups the
            // third-argument-6 row is placed before the third-argument-5 row, the reverse of the
            // order used for n = 51 to 80. Code that reads rows by list position rather than by
            // the third argument would see a different layout from here on.
            ret.Add(new LevelRangeDropItemModel(227, 81, 6, 10, 1, 2));
            ret.Add(new LevelRangeDropItemModel(228, 81, 5, 70, 1, 3));
            ret.Add(new LevelRangeDropItemModel(229, 82, 1, 100, 1315, 2175));
            ret.Add(new LevelRangeDropItemModel(230, 82, 6, 11, 1, 2));
            ret.Add(new LevelRangeDropItemModel(231, 82, 5, 72, 1, 3));
            ret.Add(new LevelRangeDropItemModel(232, 83, 1, 100, 1330, 2200));
            ret.Add(new LevelRangeDropItemModel(233, 83, 6, 12, 1, 2));
            ret.Add(new LevelRangeDropItemModel(234, 83, 5, 74, 1, 3));
            ret.Add(new LevelRangeDropItemModel(235, 84, 1, 100, 1345, 2225));
            ret.Add(new LevelRangeDropItemModel(236, 84, 6, 13, 1, 2));
            ret.Add(new LevelRangeDropItemModel(237, 84, 5, 76, 1, 3));
            ret.Add(new LevelRangeDropItemModel(238, 85, 1, 100, 1360, 2250));
            ret.Add(new LevelRangeDropItemModel(239, 85, 6, 14, 1, 2));
            ret.Add(new LevelRangeDropItemModel(240, 85, 5, 78, 1, 3));
            ret.Add(new LevelRangeDropItemModel(241, 86, 1, 100, 1375, 2275));
            ret.Add(new LevelRangeDropItemModel(242, 86, 6, 15, 1, 2));
            ret.Add(new LevelRangeDropItemModel(243, 86, 5, 80, 1, 3));
            ret.Add(new LevelRangeDropItemModel(244, 87, 1, 100, 1390, 2300));
            ret.Add(new LevelRangeDropItemModel(245, 87, 6, 16, 1, 2));
            ret.Add(new LevelRangeDropItemModel(246, 87, 5, 82, 1, 3));
            ret.Add(new LevelRangeDropItemModel(247, 88, 1, 100, 1405, 2325));
            ret.Add(new LevelRangeDropItemModel(248, 88, 6, 17, 1, 2));
            ret.Add(new LevelRangeDropItemModel(249, 88, 5, 84, 1, 3));
            ret.Add(new LevelRangeDropItemModel(250, 89, 1, 100, 1420, 2350));
            ret.Add(new LevelRangeDropItemModel(251, 89, 6, 18, 1, 2));
            ret.Add(new LevelRangeDropItemModel(252, 89, 5, 86, 1, 3));
            ret.Add(new LevelRangeDropItemModel(253, 90, 1, 100, 1435, 2375));
            ret.Add(new LevelRangeDropItemModel(254, 90, 6, 19, 1, 2));
            ret.Add(new LevelRangeDropItemModel(255, 90, 5, 88, 1, 3));
            ret.Add(new LevelRangeDropItemModel(256, 91, 1, 100, 1450, 2400));
            ret.Add(new LevelRangeDropItemModel(257, 91, 6, 20, 1, 2));
            ret.Add(new LevelRangeDropItemModel(258, 91, 5, 90, 1, 3));
            ret.Add(new LevelRangeDropItemModel(259, 92, 1, 100, 1465, 2425));
            ret.Add(new LevelRangeDropItemModel(260, 92, 6, 21, 1, 2));
            ret.Add(new LevelRangeDropItemModel(261, 92, 5, 92, 1, 3));
            ret.Add(new LevelRangeDropItemModel(262, 93, 1, 100, 1480, 2450));
            ret.Add(new LevelRangeDropItemModel(263, 93, 6, 22, 1, 2));
            ret.Add(new LevelRangeDropItemModel(264, 93, 5, 94, 1, 3));
            ret.Add(new LevelRangeDropItemModel(265, 94, 1, 100, 1495, 2475));
            ret.Add(new LevelRangeDropItemModel(266, 94, 6, 23, 1, 2));
            ret.Add(new LevelRangeDropItemModel(267, 94, 5, 96, 1, 3));
            ret.Add(new LevelRangeDropItemModel(268, 95, 1, 100, 1510, 2500));
            ret.Add(new LevelRangeDropItemModel(269, 95, 6, 24, 1, 2));
            ret.Add(new LevelRangeDropItemModel(270, 95, 5, 98, 1, 3));
            ret.Add(new LevelRangeDropItemModel(271, 96, 1, 100, 1525, 2525));
            ret.Add(new LevelRangeDropItemModel(272, 96, 6, 25, 1, 2));
            ret.Add(new LevelRangeDropItemModel(273, 96, 5, 100, 1, 3));
            ret.Add(new LevelRangeDropItemModel(274, 97, 1, 100, 1540, 2550));
            ret.Add(new LevelRangeDropItemModel(275, 97, 6, 26, 1, 2));
            ret.Add(new LevelRangeDropItemModel(276, 97, 5, 102, 1, 3));
            ret.Add(new LevelRangeDropItemModel(277, 98, 1, 100, 1555, 2575));
            ret.Add(new LevelRangeDropItemModel(278, 98, 6, 27, 1, 2));
            ret.Add(new LevelRangeDropItemModel(279, 98, 5, 104, 1, 3));
            ret.Add(new LevelRangeDropItemModel(280, 99, 1, 100, 1570, 2600));
            ret.Add(new LevelRangeDropItemModel(281, 99, 6, 28, 1, 2));
            ret.Add(new LevelRangeDropItemModel(282, 99, 5, 106, 1, 3));
            // The final group, n = 100: 85 + 15·100 = 1585 and 125 + 25·100 = 2625 for the
            // third-argument-1 row, 10 + 19 = 29 for the third-argument-6 row, and 10 + 2·49 = 108
            // for the third-argument-5 row. No row has a second argument above 100, so any lookup
            // by that value beyond 100 finds nothing in this list.
            ret.Add(new LevelRangeDropItemModel(283, 100, 1, 100, 1585, 2625));
            ret.Add(new LevelRangeDropItemModel(284, 100, 6, 29, 1, 2));
            ret.Add(new LevelRangeDropItemModel(285, 100, 5, 108, 1, 3));


            // Returns the list itself with 285 entries. Since the list is built fresh on each
            // call, the caller owns it outright.
            return ret;
        }
    }
}
