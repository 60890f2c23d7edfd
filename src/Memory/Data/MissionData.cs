/*
 * Builds a fixed table of mission rows from literal constructor arguments and hands it to the
 * derived MissionDataManager, whose Data property calls GetData once and caches the list for later
 * lookups. The first four rows differ from the hundred after them, which follow a repeating
 * ten-row pattern. Row order matters, because lookups return the first match.
 */
using System;
using System.Collections.Generic;
using Memory.Models;

namespace Memory.Data
{
    public class MissionData
    {
        /// <summary>
        /// Protected, so only derived classes such as MissionDataManager can call it. Each call
        /// allocates and fills a fresh list, so callers should keep the first result rather than
        /// call it again.
        /// </summary>
        protected List<MissionModel> GetData()
        {
            List<MissionModel> missions = new List<MissionModel>();

			// These four rows have first arguments 1 to 4 and differing second arguments. Every
			// row below them has second argument 3 and third argument 0.
			missions.Add(new MissionModel(1, 1, 1, 5, 1, 500));
			missions.Add(new MissionModel(2, 2, 1, 3, 8, 5));
			missions.Add(new MissionModel(3, 4, 1, 5, 1, 1000));
			missions.Add(new MissionModel(4, 5, 1, 1, 9, 1));
			// From here the first argument equals the fourth plus 206 (207 = 1 + 206, 306 = 100 +
			// 206). The fourth argument runs from 1 to 100 without gaps, in ten blocks of ten
			// rows.
			missions.Add(new MissionModel(207, 3, 0, 1, 1, 1000));
			missions.Add(new MissionModel(208, 3, 0, 2, 1, 1000));
			// Positions 3, 4, 8 and 9 of each block share one fifth argument, which changes every
			// two blocks: 2, 2, 7, 7, 4, 4, 5, 5, 6, 6. Their sixth argument is 10 in odd-numbered
			// blocks and 15 in even ones, except that block one uses 5 at positions 3 and 4.
			missions.Add(new MissionModel(209, 3, 0, 3, 2, 5));
			missions.Add(new MissionModel(210, 3, 0, 4, 2, 5));
			// Position 5 of every block uses fifth argument 8 and sixth argument 50, as do the
			// rows at fourth arguments 15, 25 and so on up to 95.
			missions.Add(new MissionModel(211, 3, 0, 5, 8, 50));
			// Rows with fifth argument 1 come in pairs with equal sixth arguments. Positions 1 and
			// 2 of block k use 1000 times k, and positions 6 and 7 use 1500 times k. For example,
			// block 3 gives 3000 at fourth arguments 21 and 22, and 4500 at 26 and 27.
			missions.Add(new MissionModel(212, 3, 0, 6, 1, 1500));
			missions.Add(new MissionModel(213, 3, 0, 7, 1, 1500));
			missions.Add(new MissionModel(214, 3, 0, 8, 2, 10));
			missions.Add(new MissionModel(215, 3, 0, 9, 2, 10));
			// Position 10 takes fifth arguments 9, 10, 16, 10, 16, 11, 11, 12, 16, 12 across the
			// ten blocks, each with a sixth argument between 1 and 5.
			missions.Add(new MissionModel(216, 3, 0, 10, 9, 5));
			missions.Add(new MissionModel(217, 3, 0, 11, 1, 2000));
			missions.Add(new MissionModel(218, 3, 0, 12, 1, 2000));
			missions.Add(new MissionModel(219, 3, 0, 13, 2, 15));
			missions.Add(new MissionModel(220, 3, 0, 14, 2, 15));
			missions.Add(new MissionModel(221, 3, 0, 15, 8, 50));
			missions.Add(new MissionModel(222, 3, 0, 16, 1, 3000));
			missions.Add(new MissionModel(223, 3, 0, 17, 1, 3000));
			missions.Add(new MissionModel(224, 3, 0, 18, 2, 15));
			missions.Add(new MissionModel(225, 3, 0, 19, 2, 15));
			missions.Add(new MissionModel(226, 3, 0, 20, 10, 1));
			missions.Add(new MissionModel(227, 3, 0, 21, 1, 3000));
			missions.Add(new MissionModel(228, 3, 0, 22, 1, 3000));
			missions.Add(new MissionModel(229, 3, 0, 23, 7, 10));
			missions.Add(new MissionModel(230, 3, 0, 24, 7, 10));
			missions.Add(new MissionModel(231, 3, 0, 25, 8, 50));
			missions.Add(new MissionModel(232, 3, 0, 26, 1, 4500));
			missions.Add(new MissionModel(233, 3, 0, 27, 1, 4500));
			missions.Add(new MissionModel(234, 3, 0, 28, 7, 10));
			missions.Add(new MissionModel(235, 3, 0, 29, 7, 10));
			missions.Add(new MissionModel(236, 3, 0, 30, 16, 3));
			missions.Add(new MissionModel(237, 3, 0, 31, 1, 4000));
			missions.Add(new MissionModel(238, 3, 0, 32, 1, 4000));
			missions.Add(new MissionModel(239, 3, 0, 33, 7, 15));
			missions.Add(new MissionModel(240, 3, 0, 34, 7, 15));
			missions.Add(new MissionModel(241, 3, 0, 35, 8, 50));
			missions.Add(new MissionModel(242, 3, 0, 36, 1, 6000));
			missions.Add(new MissionModel(243, 3, 0, 37, 1, 6000));
			missions.Add(new MissionModel(244, 3, 0, 38, 7, 15));
			missions.Add(new MissionModel(245, 3, 0, 39, 7, 15));
			missions.Add(new MissionModel(246, 3, 0, 40, 10, 1));
			missions.Add(new MissionModel(247, 3, 0, 41, 1, 5000));
			missions.Add(new MissionModel(248, 3, 0, 42, 1, 5000));
			missions.Add(new MissionModel(249, 3, 0, 43, 4, 10));
			missions.Add(new MissionModel(250, 3, 0, 44, 4, 10));
			missions.Add(new MissionModel(251, 3, 0, 45, 8, 50));
			missions.Add(new MissionModel(252, 3, 0, 46, 1, 7500));
			missions.Add(new MissionModel(253, 3, 0, 47, 1, 7500));
			missions.Add(new MissionModel(254, 3, 0, 48, 4, 10));
			missions.Add(new MissionModel(255, 3, 0, 49, 4, 10));
			missions.Add(new MissionModel(256, 3, 0, 50, 16, 4));
			missions.Add(new MissionModel(257, 3, 0, 51, 1, 6000));
			missions.Add(new MissionModel(258, 3, 0, 52, 1, 6000));
			missions.Add(new MissionModel(259, 3, 0, 53, 4, 15));
			missions.Add(new MissionModel(260, 3, 0, 54, 4, 15));
			missions.Add(new MissionModel(261, 3, 0, 55, 8, 50));
			missions.Add(new MissionModel(262, 3, 0, 56, 1, 9000));
			missions.Add(new MissionModel(263, 3, 0, 57, 1, 9000));
			missions.Add(new MissionModel(264, 3, 0, 58, 4, 15));
			missions.Add(new MissionModel(265, 3, 0, 59, 4, 15));
			missions.Add(new MissionModel(266, 3, 0, 60, 11, 1));
			missions.Add(new MissionModel(267, 3, 0, 61, 1, 7000));
			missions.Add(new MissionModel(268, 3, 0, 62, 1, 7000));
			missions.Add(new MissionModel(269, 3, 0, 63, 5, 10));
			missions.Add(new MissionModel(270, 3, 0, 64, 5, 10));
			missions.Add(new MissionModel(271, 3, 0, 65, 8, 50));
			missions.Add(new MissionModel(272, 3, 0, 66, 1, 10500));
			missions.Add(new MissionModel(273, 3, 0, 67, 1, 10500));
			missions.Add(new MissionModel(274, 3, 0, 68, 5, 10));
			missions.Add(new MissionModel(275, 3, 0, 69, 5, 10));
			missions.Add(new MissionModel(276, 3, 0, 70, 11, 1));
			missions.Add(new MissionModel(277, 3, 0, 71, 1, 8000));
			missions.Add(new MissionModel(278, 3, 0, 72, 1, 8000));
			missions.Add(new MissionModel(279, 3, 0, 73, 5, 15));
			missions.Add(new MissionModel(280, 3, 0, 74, 5, 15));
			missions.Add(new MissionModel(281, 3, 0, 75, 8, 50));
			missions.Add(new MissionModel(282, 3, 0, 76, 1, 12000));
			missions.Add(new MissionModel(283, 3, 0, 77, 1, 12000));
			missions.Add(new MissionModel(284, 3, 0, 78, 5, 15));
			missions.Add(new MissionModel(285, 3, 0, 79, 5, 15));
			missions.Add(new MissionModel(286, 3, 0, 80, 12, 1));
			missions.Add(new MissionModel(287, 3, 0, 81, 1, 9000));
			missions.Add(new MissionModel(288, 3, 0, 82, 1, 9000));
			missions.Add(new MissionModel(289, 3, 0, 83, 6, 10));
			missions.Add(new MissionModel(290, 3, 0, 84, 6, 10));
			missions.Add(new MissionModel(291, 3, 0, 85, 8, 50));
			missions.Add(new MissionModel(292, 3, 0, 86, 1, 13500));
			missions.Add(new MissionModel(293, 3, 0, 87, 1, 13500));
			missions.Add(new MissionModel(294, 3, 0, 88, 6, 10));
			missions.Add(new MissionModel(295, 3, 0, 89, 6, 10));
			missions.Add(new MissionModel(296, 3, 0, 90, 16, 5));
			missions.Add(new MissionModel(297, 3, 0, 91, 1, 10000));
			missions.Add(new MissionModel(298, 3, 0, 92, 1, 10000));
			missions.Add(new MissionModel(299, 3, 0, 93, 6, 15));
			missions.Add(new MissionModel(300, 3, 0, 94, 6, 15));
			missions.Add(new MissionModel(301, 3, 0, 95, 8, 50));
			missions.Add(new MissionModel(302, 3, 0, 96, 1, 15000));
			missions.Add(new MissionModel(303, 3, 0, 97, 1, 15000));
			missions.Add(new MissionModel(304, 3, 0, 98, 6, 15));
			missions.Add(new MissionModel(305, 3, 0, 99, 6, 15));
			missions.Add(new MissionModel(306, 3, 0, 100, 12, 1));

			// The caller receives this new list itself; nothing here keeps a reference to it.
			return missions;
        }
    }
}
