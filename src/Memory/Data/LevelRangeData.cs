/*
 * Builds an in-memory table of 100 LevelRangeModel rows from hard-coded literals and returns it as
 * a list. The only method, GetData, is protected, so only LevelRangeData itself or a class
 * deriving from it can reach the table. It takes no parameters and keeps no state between calls.
 * Each row comes from an 18-argument positional constructor, so a value's meaning is fixed purely
 * by its slot. The rows are appended in ascending order of their first argument, from 1 to 100,
 * and most slots follow arithmetic steps or stay flat across bands of rows, as traced below.
 */
using Memory.Models;
using System.Collections.Generic;

namespace Memory.Data
{
    /// <summary>
    /// Has no fields or constructor of its own; all data lives as literals inside GetData, so any
    /// change to the table is made there.
    /// </summary>
    public class LevelRangeData
	{
        /// <summary>
        /// Allocates the list inside the method, so each call returns a new list holding newly
        /// constructed LevelRangeModel objects. A caller that adds, removes or edits entries does
        /// not change what the next call returns. The result holds exactly 100 entries, and list
        /// index i holds the row whose first argument is i + 1: index 0 holds row 1 and index 99
        /// holds row 100.
        /// </summary>
        protected List<LevelRangeModel> GetData()
        {
            // Used only in the sixteenth slot of row 1. Rows 2 to 100 write that slot as a literal
            // that continues 200 + 50 × (row − 1), so row 2 gets 250 and row 100 gets 200 + 50 ×
            // 99 = 5150. Changing startXp alters row 1 alone and breaks that step.
            var startXp = 200;
            // Passed in the seventeenth slot of every row, so all 100 rows carry 0 there, and
            // changing this one value changes that slot across the whole table at once.
            var xpStep = 0;

            // Entries go in with Add in source order and nothing sorts them before the return, so
            // reordering the Add lines below changes list positions.
            var levelRanges = new List<LevelRangeModel>();
            // Slot 1 is the row number. Slot 2 grows by 9 per row from 20 (row 100: 20 + 9 × 99 =
            // 911), and slot 3 grows by 4 from 5 (row 100: 5 + 4 × 99 = 401). Slot 7 is 0.5 and
            // slot 11 is 4 in every row. When inserting or removing a row, keep these steps, since
            // each later row continues the sequence.
            levelRanges.Add(new LevelRangeModel(1, 20, 5, 2, (decimal)14, (decimal)0.5, (decimal)0.5, 2, (decimal)1.0, 4, 4, 200, (decimal)115, 3, 3, startXp, xpStep, 5));
            // Slot 14 cycles 3, 4, 1, 2 across consecutive rows, starting with 3 at row 1, and
            // slot 12 tracks that cycle. Rows with 4 in slot 14, like this one, hold 0 in slot 12.
            // Rows with 3 climb by 45 from 200 (row 97: 200 + 45 × 24 = 1280), rows with 1 climb
            // by 2 from 5, and rows with 2 climb by 4 from 11 (row 100: 11 + 4 × 24 = 107).
            levelRanges.Add(new LevelRangeModel(2, 29, 9, 2, (decimal)14, (decimal)0.5, (decimal)0.5, 2, (decimal)1.0, 4, 4, 0, (decimal)58, 4, 3, 250, xpStep, 5));
            // Slot 13 follows the same cycle. Rows with 3 in slot 14 drop by exactly 1 per
            // occurrence, from 115 at row 1 to 91 at row 97. The other three groups shrink more
            // slowly and unevenly: rows 3, 7, 11 and 15, which hold 1 in slot 14, read 28, 28, 28,
            // 27.
            levelRanges.Add(new LevelRangeModel(3, 38, 13, 3, (decimal)14, (decimal)0.5, (decimal)0.5, 2, (decimal)1.0, 4, 4, 5, (decimal)28, 1, 3, 300, xpStep, 5));
            // Slot 15 rises by 1 every three rows, as 3 + (row − 1) / 3 with integer division.
            // Rows 1 to 3 hold 3, rows 4 to 6 hold 4, and row 100 holds 3 + 99 / 3 = 36.
            levelRanges.Add(new LevelRangeModel(4, 47, 17, 3, (decimal)14, (decimal)0.5, (decimal)0.5, 2, (decimal)1.0, 4, 4, 11, (decimal)23, 2, 4, 350, xpStep, 5));
            // Slot 4 repeats each value for two consecutive rows and rises by 1 between pairs. At
            // rows 11, 21, 31 and every tenth row after, it jumps by 2 instead, so rows 9 and 10
            // hold 6 and row 11 holds 8.
            levelRanges.Add(new LevelRangeModel(5, 56, 21, 4, (decimal)14, (decimal)0.5, (decimal)0.5, 2, (decimal)1.0, 4, 4, 245, (decimal)114, 3, 4, 400, xpStep, 5));
            levelRanges.Add(new LevelRangeModel(6, 65, 25, 4, (decimal)14, (decimal)0.5, (decimal)0.5, 2, (decimal)1.0, 4, 4, 0, (decimal)56, 4, 4, 450, xpStep, 5));
            // Slot 8 rises by 1 every six rows, as 2 + (row − 1) / 6 with integer division. Rows 1
            // to 6 hold 2, rows 7 to 12 hold 3, and row 100 holds 2 + 99 / 6 = 18.
            levelRanges.Add(new LevelRangeModel(7, 74, 29, 5, (decimal)14, (decimal)0.5, (decimal)0.5, 3, (decimal)1.0, 4, 4, 7, (decimal)28, 1, 5, 500, xpStep, 5));
            levelRanges.Add(new LevelRangeModel(8, 83, 33, 5, (decimal)14, (decimal)0.5, (decimal)0.5, 3, (decimal)1.0, 4, 4, 15, (decimal)23, 2, 5, 550, xpStep, 5));
            levelRanges.Add(new LevelRangeModel(9, 92, 37, 6, (decimal)14, (decimal)0.5, (decimal)0.5, 3, (decimal)1.0, 4, 4, 290, (decimal)113, 3, 5, 600, xpStep, 5));
            levelRanges.Add(new LevelRangeModel(10, 101, 41, 6, (decimal)14, (decimal)0.5, (decimal)0.5, 3, (decimal)1.0, 4, 4, 0, (decimal)55, 4, 6, 650, xpStep, 5));
            // Slot 18 first rises here, from 5 to 6 at row 11. It then steps to 7 at row 31, 8 at
            // row 71 and 10 at row 91, and holds steady between those rows.
            levelRanges.Add(new LevelRangeModel(11, 110, 45, 8, (decimal)14, (decimal)0.5, (decimal)0.5, 3, (decimal)1.0, 4, 4, 9, (decimal)28, 1, 6, 700, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(12, 119, 49, 8, (decimal)14, (decimal)0.5, (decimal)0.5, 3, (decimal)1.0, 4, 4, 19, (decimal)23, 2, 6, 750, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(13, 128, 53, 9, (decimal)14, (decimal)0.5, (decimal)0.5, 4, (decimal)1.0, 4, 4, 335, (decimal)112, 3, 7, 800, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(14, 137, 57, 9, (decimal)14, (decimal)0.5, (decimal)0.5, 4, (decimal)1.0, 4, 4, 0, (decimal)54, 4, 7, 850, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(15, 146, 61, 10, (decimal)14, (decimal)0.5, (decimal)0.5, 4, (decimal)1.0, 4, 4, 11, (decimal)27, 1, 7, 900, xpStep, 6));
            // From this row slots 6 and 9 rise together in bands of 15 rows: 1–15, 16–30 and so on
            // up to 91–100. Slot 6 climbs by 1 per band from 0.5 to 6.5, and in every row slot 9
            // equals slot 6 plus 0.5, such as 1.5 and 2.0 here.
            levelRanges.Add(new LevelRangeModel(16, 155, 65, 10, (decimal)14, (decimal)1.5, (decimal)0.5, 4, (decimal)2.0, 4, 4, 23, (decimal)22, 2, 8, 950, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(17, 164, 69, 11, (decimal)14, (decimal)1.5, (decimal)0.5, 4, (decimal)2.0, 4, 4, 380, (decimal)111, 3, 8, 1000, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(18, 173, 73, 11, (decimal)14, (decimal)1.5, (decimal)0.5, 4, (decimal)2.0, 4, 4, 0, (decimal)52, 4, 8, 1050, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(19, 182, 77, 12, (decimal)14, (decimal)1.5, (decimal)0.5, 5, (decimal)2.0, 4, 4, 13, (decimal)27, 1, 9, 1100, xpStep, 6));
            // Slot 5 drops by 1 at row 20 and again at rows 40, 60, 80 and 100, going from 14 down
            // to 9. Row 100 is the only row holding 9.
            levelRanges.Add(new LevelRangeModel(20, 191, 81, 12, (decimal)13, (decimal)1.5, (decimal)0.5, 5, (decimal)2.0, 4, 4, 27, (decimal)22, 2, 9, 1150, xpStep, 6));
            // Slot 10 rises from 4 to 5 at this row, then to 6 at row 51 and to 7 at row 81.
            levelRanges.Add(new LevelRangeModel(21, 200, 85, 14, (decimal)13, (decimal)1.5, (decimal)0.5, 5, (decimal)2.0, 5, 4, 425, (decimal)110, 3, 9, 1200, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(22, 209, 89, 14, (decimal)13, (decimal)1.5, (decimal)0.5, 5, (decimal)2.0, 5, 4, 0, (decimal)51, 4, 10, 1250, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(23, 218, 93, 15, (decimal)13, (decimal)1.5, (decimal)0.5, 5, (decimal)2.0, 5, 4, 15, (decimal)27, 1, 10, 1300, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(24, 227, 97, 15, (decimal)13, (decimal)1.5, (decimal)0.5, 5, (decimal)2.0, 5, 4, 31, (decimal)22, 2, 10, 1350, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(25, 236, 101, 16, (decimal)13, (decimal)1.5, (decimal)0.5, 6, (decimal)2.0, 5, 4, 470, (decimal)109, 3, 11, 1400, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(26, 245, 105, 16, (decimal)13, (decimal)1.5, (decimal)0.5, 6, (decimal)2.0, 5, 4, 0, (decimal)50, 4, 11, 1450, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(27, 254, 109, 17, (decimal)13, (decimal)1.5, (decimal)0.5, 6, (decimal)2.0, 5, 4, 17, (decimal)26, 1, 11, 1500, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(28, 263, 113, 17, (decimal)13, (decimal)1.5, (decimal)0.5, 6, (decimal)2.0, 5, 4, 35, (decimal)22, 2, 12, 1550, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(29, 272, 117, 18, (decimal)13, (decimal)1.5, (decimal)0.5, 6, (decimal)2.0, 5, 4, 515, (decimal)108, 3, 12, 1600, xpStep, 6));
            levelRanges.Add(new LevelRangeModel(30, 281, 121, 18, (decimal)13, (decimal)1.5, (decimal)0.5, 6, (decimal)2.0, 5, 4, 0, (decimal)48, 4, 12, 1650, xpStep, 6));
            // Row 31 is where several steps line up: slot 4 jumps by 2 to 20, slots 6 and 9 enter
            // their third band at 2.5 and 3.0, and slot 18 rises to 7.
            levelRanges.Add(new LevelRangeModel(31, 290, 125, 20, (decimal)13, (decimal)2.5, (decimal)0.5, 7, (decimal)3.0, 5, 4, 19, (decimal)26, 1, 13, 1700, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(32, 299, 129, 20, (decimal)13, (decimal)2.5, (decimal)0.5, 7, (decimal)3.0, 5, 4, 39, (decimal)21, 2, 13, 1750, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(33, 308, 133, 21, (decimal)13, (decimal)2.5, (decimal)0.5, 7, (decimal)3.0, 5, 4, 560, (decimal)107, 3, 13, 1800, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(34, 317, 137, 21, (decimal)13, (decimal)2.5, (decimal)0.5, 7, (decimal)3.0, 5, 4, 0, (decimal)47, 4, 14, 1850, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(35, 326, 141, 22, (decimal)13, (decimal)2.5, (decimal)0.5, 7, (decimal)3.0, 5, 4, 21, (decimal)26, 1, 14, 1900, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(36, 335, 145, 22, (decimal)13, (decimal)2.5, (decimal)0.5, 7, (decimal)3.0, 5, 4, 43, (decimal)21, 2, 14, 1950, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(37, 344, 149, 23, (decimal)13, (decimal)2.5, (decimal)0.5, 8, (decimal)3.0, 5, 4, 605, (decimal)106, 3, 15, 2000, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(38, 353, 153, 23, (decimal)13, (decimal)2.5, (decimal)0.5, 8, (decimal)3.0, 5, 4, 0, (decimal)46, 4, 15, 2050, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(39, 362, 157, 24, (decimal)13, (decimal)2.5, (decimal)0.5, 8, (decimal)3.0, 5, 4, 23, (decimal)25, 1, 15, 2100, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(40, 371, 161, 24, (decimal)12, (decimal)2.5, (decimal)0.5, 8, (decimal)3.0, 5, 4, 47, (decimal)21, 2, 16, 2150, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(41, 380, 165, 26, (decimal)12, (decimal)2.5, (decimal)0.5, 8, (decimal)3.0, 5, 4, 650, (decimal)105, 3, 16, 2200, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(42, 389, 169, 26, (decimal)12, (decimal)2.5, (decimal)0.5, 8, (decimal)3.0, 5, 4, 0, (decimal)44, 4, 16, 2250, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(43, 398, 173, 27, (decimal)12, (decimal)2.5, (decimal)0.5, 9, (decimal)3.0, 5, 4, 25, (decimal)25, 1, 17, 2300, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(44, 407, 177, 27, (decimal)12, (decimal)2.5, (decimal)0.5, 9, (decimal)3.0, 5, 4, 51, (decimal)21, 2, 17, 2350, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(45, 416, 181, 28, (decimal)12, (decimal)2.5, (decimal)0.5, 9, (decimal)3.0, 5, 4, 695, (decimal)104, 3, 17, 2400, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(46, 425, 185, 28, (decimal)12, (decimal)3.5, (decimal)0.5, 9, (decimal)4.0, 5, 4, 0, (decimal)43, 4, 18, 2450, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(47, 434, 189, 29, (decimal)12, (decimal)3.5, (decimal)0.5, 9, (decimal)4.0, 5, 4, 27, (decimal)25, 1, 18, 2500, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(48, 443, 193, 29, (decimal)12, (decimal)3.5, (decimal)0.5, 9, (decimal)4.0, 5, 4, 55, (decimal)20, 2, 18, 2550, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(49, 452, 197, 30, (decimal)12, (decimal)3.5, (decimal)0.5, 10, (decimal)4.0, 5, 4, 740, (decimal)103, 3, 19, 2600, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(50, 461, 201, 30, (decimal)12, (decimal)3.5, (decimal)0.5, 10, (decimal)4.0, 5, 4, 0, (decimal)42, 4, 19, 2650, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(51, 470, 205, 32, (decimal)12, (decimal)3.5, (decimal)0.5, 10, (decimal)4.0, 6, 4, 29, (decimal)24, 1, 19, 2700, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(52, 479, 209, 32, (decimal)12, (decimal)3.5, (decimal)0.5, 10, (decimal)4.0, 6, 4, 59, (decimal)20, 2, 20, 2750, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(53, 488, 213, 33, (decimal)12, (decimal)3.5, (decimal)0.5, 10, (decimal)4.0, 6, 4, 785, (decimal)102, 3, 20, 2800, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(54, 497, 217, 33, (decimal)12, (decimal)3.5, (decimal)0.5, 10, (decimal)4.0, 6, 4, 0, (decimal)40, 4, 20, 2850, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(55, 506, 221, 34, (decimal)12, (decimal)3.5, (decimal)0.5, 11, (decimal)4.0, 6, 4, 31, (decimal)24, 1, 21, 2900, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(56, 515, 225, 34, (decimal)12, (decimal)3.5, (decimal)0.5, 11, (decimal)4.0, 6, 4, 63, (decimal)20, 2, 21, 2950, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(57, 524, 229, 35, (decimal)12, (decimal)3.5, (decimal)0.5, 11, (decimal)4.0, 6, 4, 830, (decimal)101, 3, 21, 3000, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(58, 533, 233, 35, (decimal)12, (decimal)3.5, (decimal)0.5, 11, (decimal)4.0, 6, 4, 0, (decimal)39, 4, 22, 3050, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(59, 542, 237, 36, (decimal)12, (decimal)3.5, (decimal)0.5, 11, (decimal)4.0, 6, 4, 33, (decimal)24, 1, 22, 3100, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(60, 551, 241, 36, (decimal)11, (decimal)3.5, (decimal)0.5, 11, (decimal)4.0, 6, 4, 67, (decimal)19, 2, 22, 3150, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(61, 560, 245, 38, (decimal)11, (decimal)4.5, (decimal)0.5, 12, (decimal)5.0, 6, 4, 875, (decimal)100, 3, 23, 3200, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(62, 569, 249, 38, (decimal)11, (decimal)4.5, (decimal)0.5, 12, (decimal)5.0, 6, 4, 0, (decimal)38, 4, 23, 3250, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(63, 578, 253, 39, (decimal)11, (decimal)4.5, (decimal)0.5, 12, (decimal)5.0, 6, 4, 35, (decimal)23, 1, 23, 3300, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(64, 587, 257, 39, (decimal)11, (decimal)4.5, (decimal)0.5, 12, (decimal)5.0, 6, 4, 71, (decimal)19, 2, 24, 3350, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(65, 596, 261, 40, (decimal)11, (decimal)4.5, (decimal)0.5, 12, (decimal)5.0, 6, 4, 920, (decimal)99, 3, 24, 3400, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(66, 605, 265, 40, (decimal)11, (decimal)4.5, (decimal)0.5, 12, (decimal)5.0, 6, 4, 0, (decimal)36, 4, 24, 3450, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(67, 614, 269, 41, (decimal)11, (decimal)4.5, (decimal)0.5, 13, (decimal)5.0, 6, 4, 37, (decimal)23, 1, 25, 3500, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(68, 623, 273, 41, (decimal)11, (decimal)4.5, (decimal)0.5, 13, (decimal)5.0, 6, 4, 75, (decimal)19, 2, 25, 3550, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(69, 632, 277, 42, (decimal)11, (decimal)4.5, (decimal)0.5, 13, (decimal)5.0, 6, 4, 965, (decimal)98, 3, 25, 3600, xpStep, 7));
            levelRanges.Add(new LevelRangeModel(70, 641, 281, 42, (decimal)11, (decimal)4.5, (decimal)0.5, 13, (decimal)5.0, 6, 4, 0, (decimal)35, 4, 26, 3650, xpStep, 7));
            // Row 71 moves slot 18 up to 8, and slot 4 jumps by 2 to 44 here, following its
            // ten-row pattern.
            levelRanges.Add(new LevelRangeModel(71, 650, 285, 44, (decimal)11, (decimal)4.5, (decimal)0.5, 13, (decimal)5.0, 6, 4, 39, (decimal)23, 1, 26, 3700, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(72, 659, 289, 44, (decimal)11, (decimal)4.5, (decimal)0.5, 13, (decimal)5.0, 6, 4, 79, (decimal)19, 2, 26, 3750, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(73, 668, 293, 45, (decimal)11, (decimal)4.5, (decimal)0.5, 14, (decimal)5.0, 6, 4, 1010, (decimal)97, 3, 27, 3800, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(74, 677, 297, 45, (decimal)11, (decimal)4.5, (decimal)0.5, 14, (decimal)5.0, 6, 4, 0, (decimal)34, 4, 27, 3850, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(75, 686, 301, 46, (decimal)11, (decimal)4.5, (decimal)0.5, 14, (decimal)5.0, 6, 4, 41, (decimal)22, 1, 27, 3900, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(76, 695, 305, 46, (decimal)11, (decimal)5.5, (decimal)0.5, 14, (decimal)6.0, 6, 4, 83, (decimal)18, 2, 28, 3950, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(77, 704, 309, 47, (decimal)11, (decimal)5.5, (decimal)0.5, 14, (decimal)6.0, 6, 4, 1055, (decimal)96, 3, 28, 4000, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(78, 713, 313, 47, (decimal)11, (decimal)5.5, (decimal)0.5, 14, (decimal)6.0, 6, 4, 0, (decimal)32, 4, 28, 4050, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(79, 722, 317, 48, (decimal)11, (decimal)5.5, (decimal)0.5, 15, (decimal)6.0, 6, 4, 43, (decimal)22, 1, 29, 4100, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(80, 731, 321, 48, (decimal)10, (decimal)5.5, (decimal)0.5, 15, (decimal)6.0, 6, 4, 87, (decimal)18, 2, 29, 4150, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(81, 740, 325, 50, (decimal)10, (decimal)5.5, (decimal)0.5, 15, (decimal)6.0, 7, 4, 1100, (decimal)95, 3, 29, 4200, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(82, 749, 329, 50, (decimal)10, (decimal)5.5, (decimal)0.5, 15, (decimal)6.0, 7, 4, 0, (decimal)31, 4, 30, 4250, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(83, 758, 333, 51, (decimal)10, (decimal)5.5, (decimal)0.5, 15, (decimal)6.0, 7, 4, 45, (decimal)22, 1, 30, 4300, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(84, 767, 337, 51, (decimal)10, (decimal)5.5, (decimal)0.5, 15, (decimal)6.0, 7, 4, 91, (decimal)18, 2, 30, 4350, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(85, 776, 341, 52, (decimal)10, (decimal)5.5, (decimal)0.5, 16, (decimal)6.0, 7, 4, 1145, (decimal)94, 3, 31, 4400, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(86, 785, 345, 52, (decimal)10, (decimal)5.5, (decimal)0.5, 16, (decimal)6.0, 7, 4, 0, (decimal)30, 4, 31, 4450, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(87, 794, 349, 53, (decimal)10, (decimal)5.5, (decimal)0.5, 16, (decimal)6.0, 7, 4, 47, (decimal)21, 1, 31, 4500, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(88, 803, 353, 53, (decimal)10, (decimal)5.5, (decimal)0.5, 16, (decimal)6.0, 7, 4, 95, (decimal)18, 2, 32, 4550, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(89, 812, 357, 54, (decimal)10, (decimal)5.5, (decimal)0.5, 16, (decimal)6.0, 7, 4, 1190, (decimal)93, 3, 32, 4600, xpStep, 8));
            levelRanges.Add(new LevelRangeModel(90, 821, 361, 54, (decimal)10, (decimal)5.5, (decimal)0.5, 16, (decimal)6.0, 7, 4, 0, (decimal)28, 4, 32, 4650, xpStep, 8));
            // Row 91 starts the last band for slots 6 and 9 (6.5 and 7.0). Slot 18 jumps by 2
            // here, from 8 to 10, unlike its earlier single steps.
            levelRanges.Add(new LevelRangeModel(91, 830, 365, 56, (decimal)10, (decimal)6.5, (decimal)0.5, 17, (decimal)7.0, 7, 4, 49, (decimal)21, 1, 33, 4700, xpStep, 10));
            levelRanges.Add(new LevelRangeModel(92, 839, 369, 56, (decimal)10, (decimal)6.5, (decimal)0.5, 17, (decimal)7.0, 7, 4, 99, (decimal)17, 2, 33, 4750, xpStep, 10));
            levelRanges.Add(new LevelRangeModel(93, 848, 373, 57, (decimal)10, (decimal)6.5, (decimal)0.5, 17, (decimal)7.0, 7, 4, 1235, (decimal)92, 3, 33, 4800, xpStep, 10));
            levelRanges.Add(new LevelRangeModel(94, 857, 377, 57, (decimal)10, (decimal)6.5, (decimal)0.5, 17, (decimal)7.0, 7, 4, 0, (decimal)27, 4, 34, 4850, xpStep, 10));
            levelRanges.Add(new LevelRangeModel(95, 866, 381, 58, (decimal)10, (decimal)6.5, (decimal)0.5, 17, (decimal)7.0, 7, 4, 51, (decimal)21, 1, 34, 4900, xpStep, 10));
            levelRanges.Add(new LevelRangeModel(96, 875, 385, 58, (decimal)10, (decimal)6.5, (decimal)0.5, 17, (decimal)7.0, 7, 4, 103, (decimal)17, 2, 34, 4950, xpStep, 10));
            levelRanges.Add(new LevelRangeModel(97, 884, 389, 59, (decimal)10, (decimal)6.5, (decimal)0.5, 18, (decimal)7.0, 7, 4, 1280, (decimal)91, 3, 35, 5000, xpStep, 10));
            levelRanges.Add(new LevelRangeModel(98, 893, 393, 59, (decimal)10, (decimal)6.5, (decimal)0.5, 18, (decimal)7.0, 7, 4, 0, (decimal)26, 4, 35, 5050, xpStep, 10));
            levelRanges.Add(new LevelRangeModel(99, 902, 397, 60, (decimal)10, (decimal)6.5, (decimal)0.5, 18, (decimal)7.0, 7, 4, 53, (decimal)20, 1, 35, 5100, xpStep, 10));
            // This is the last entry, so 100 is the highest first-argument value in the list and
            // index 99 is the last valid position.
            levelRanges.Add(new LevelRangeModel(100, 911, 401, 60, (decimal)9, (decimal)6.5, (decimal)0.5, 18, (decimal)7.0, 7, 4, 107, (decimal)17, 2, 36, 5150, xpStep, 10));

            // Returns the List itself rather than a read-only wrapper, so the caller can modify
            // the list it receives from this call.
            return levelRanges;
        }
	}
}
