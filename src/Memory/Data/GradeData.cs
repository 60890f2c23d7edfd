/*
 * Builds the ten grade rows anew on each GetData call; arguments run grade ID, levels, XP per
 * level, drop item ID, drop item quantity, enhance cost.
 */
namespace Memory.Data
{
    using Memory.Models;
    using System;
    using System.Collections.Generic;

    public class GradeData
    {
        protected List<GradeModel> GetData()
        {
            var items = new List<GradeModel>();

            // Levels, XP per level and enhance cost never decrease down the rows; grade 1 has 3,
            // 500 and 50.
            items.Add(new GradeModel(1, 3, 500, 2, 3, 50));
            items.Add(new GradeModel(2, 3, 750, 2, 5, 75));
            items.Add(new GradeModel(3, 4, 800, 7, 3, 125));
            items.Add(new GradeModel(4, 4, 1000, 7, 6, 175));
            items.Add(new GradeModel(5, 5, 1200, 4, 5, 225));
            items.Add(new GradeModel(6, 6, 1300, 4, 8, 300));
            items.Add(new GradeModel(7, 7, 1400, 5, 6, 375));
            items.Add(new GradeModel(8, 8, 1500, 5, 10, 450));
            items.Add(new GradeModel(9, 9, 2000, 6, 12, 550));
            items.Add(new GradeModel(10, 10, 2500, 6, 15, 750));

            return items;
        }
    }
}
