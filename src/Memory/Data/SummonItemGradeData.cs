/*
 * Supplies grade rows to a derived manager, grouped by the second argument.
 */
using System;
using System.Collections.Generic;
using Memory.Models;

namespace Memory.Data
{
    public class SummonItemGradeData
    {
        protected List<SummonItemGradeModel> GetData()
        {
            List<SummonItemGradeModel> summonitemgrades = new List<SummonItemGradeModel>();

			// Within groups 1 to 3 the third argument climbs by one per row, starting at the group
			// number, and the fourth arguments are 60, 35 and 5. Groups 4 and 5 have two rows
			// each, with 80 and 20. Group 6 has one row, with 100. Every group's fourth arguments
			// add up to 100; for example, group 2 gives 60 + 35 + 5.
			summonitemgrades.Add(new SummonItemGradeModel(1, 1, 1, 60));
			summonitemgrades.Add(new SummonItemGradeModel(2, 1, 2, 35));
			summonitemgrades.Add(new SummonItemGradeModel(3, 1, 3, 5));
			summonitemgrades.Add(new SummonItemGradeModel(4, 2, 2, 60));
			summonitemgrades.Add(new SummonItemGradeModel(5, 2, 3, 35));
			summonitemgrades.Add(new SummonItemGradeModel(6, 2, 4, 5));
			summonitemgrades.Add(new SummonItemGradeModel(7, 3, 3, 60));
			summonitemgrades.Add(new SummonItemGradeModel(8, 3, 4, 35));
			summonitemgrades.Add(new SummonItemGradeModel(9, 3, 5, 5));
			summonitemgrades.Add(new SummonItemGradeModel(10, 4, 1, 80));
			summonitemgrades.Add(new SummonItemGradeModel(11, 4, 2, 20));
			summonitemgrades.Add(new SummonItemGradeModel(12, 5, 3, 80));
			summonitemgrades.Add(new SummonItemGradeModel(13, 5, 4, 20));
			summonitemgrades.Add(new SummonItemGradeModel(14, 6, 5, 100));

			return summonitemgrades;
        }
    }
}
