/*
 * Builds a fixed table of 42 ItemClassEffectModel rows in code, with a new list returned by the
 * protected GetData on each call. Rows are added in ascending order of their first argument. That
 * argument is unique but has gaps (3, 4, 5, 6, 7, 9, …), so it cannot serve as a list index.
 */
using UnityEngine;
using System.Collections.Generic;

using Memory.Models;

namespace Memory.Data
{
    public class ItemClassEffectData
    {
        protected List<ItemClassEffectModel> GetData()
        {
            // A new list is built on every call, so a caller that sorts or edits the result
            // changes nothing for later calls.
            List<ItemClassEffectModel> list = new List<ItemClassEffectModel>();

            // Rows with second argument 3 (ids 3, 6, 7, 9, 12) step upward together: as the last
            // argument goes 10, 25, 50, 75, 100, the first decimal goes 10 to 50 and the second
            // goes 10 to 20. The fifth argument is null in every row of the table.
            list.Add(new ItemClassEffectModel(3, 3, 10.00m, 10.00m, null, 10));

            // Second argument 11 has five rows (4, 10, 14, 15, 17), whose last values come in the
            // order 10, 100, 25, 50, 75, so rows within a group are not sorted by that value.
            list.Add(new ItemClassEffectModel(4, 11, null, null, null, 10));

            list.Add(new ItemClassEffectModel(5, 14, null, null, null, 10));

            list.Add(new ItemClassEffectModel(6, 3, 20.00m, 10.00m, null, 25));

            list.Add(new ItemClassEffectModel(7, 3, 30.00m, 15.00m, null, 50));

            list.Add(new ItemClassEffectModel(9, 3, 40.00m, 15.00m, null, 75));

            list.Add(new ItemClassEffectModel(10, 11, null, null, null, 100));

            list.Add(new ItemClassEffectModel(12, 3, 50.00m, 20.00m, null, 100));

            list.Add(new ItemClassEffectModel(14, 11, null, null, null, 25));

            list.Add(new ItemClassEffectModel(15, 11, null, null, null, 50));

            list.Add(new ItemClassEffectModel(17, 11, null, null, null, 75));

            list.Add(new ItemClassEffectModel(18, 14, null, null, null, 100));

            list.Add(new ItemClassEffectModel(22, 14, null, null, null, 25));

            list.Add(new ItemClassEffectModel(23, 14, null, null, null, 50));

            list.Add(new ItemClassEffectModel(24, 14, null, null, null, 75));

            // Row 45 repeats the decimals and last value of row 60 (50, 30, 100) under the same
            // second argument, 8.
            list.Add(new ItemClassEffectModel(45, 8, 50.00m, 30.00m, null, 100));

            // Rows with second argument 4 leave the first decimal null and set only the second
            // one.
            list.Add(new ItemClassEffectModel(47, 4, null, 3.00m, null, 100));

            list.Add(new ItemClassEffectModel(49, 4, null, 6.00m, null, 100));

            list.Add(new ItemClassEffectModel(52, 13, null, null, null, 100));

            list.Add(new ItemClassEffectModel(53, 13, null, null, null, 100));

            list.Add(new ItemClassEffectModel(54, 1, null, null, null, 100));

            list.Add(new ItemClassEffectModel(55, 1, null, null, null, 100));

            // Rows 56 to 60 under second argument 8 copy the decimal and last-value ladder of the
            // group with second argument 3.
            list.Add(new ItemClassEffectModel(56, 8, 10.00m, 10.00m, null, 10));

            list.Add(new ItemClassEffectModel(57, 8, 20.00m, 10.00m, null, 25));

            list.Add(new ItemClassEffectModel(58, 8, 30.00m, 15.00m, null, 50));

            list.Add(new ItemClassEffectModel(59, 8, 40.00m, 15.00m, null, 75));

            list.Add(new ItemClassEffectModel(60, 8, 50.00m, 30.00m, null, 100));

            list.Add(new ItemClassEffectModel(61, 2, 5.00m, 10.00m, null, 10));

            list.Add(new ItemClassEffectModel(62, 2, 10.00m, 10.00m, null, 25));

            list.Add(new ItemClassEffectModel(64, 2, 15.00m, 10.00m, null, 50));

            list.Add(new ItemClassEffectModel(65, 2, 20.00m, 15.00m, null, 75));

            list.Add(new ItemClassEffectModel(66, 2, 30.00m, 20.00m, null, 100));

            list.Add(new ItemClassEffectModel(69, 10, null, null, null, 10));

            list.Add(new ItemClassEffectModel(70, 10, null, null, null, 25));

            list.Add(new ItemClassEffectModel(71, 10, null, null, null, 50));

            list.Add(new ItemClassEffectModel(72, 10, null, null, null, 75));

            list.Add(new ItemClassEffectModel(73, 9, null, null, null, 10));

            list.Add(new ItemClassEffectModel(74, 9, null, null, null, 25));

            list.Add(new ItemClassEffectModel(75, 9, null, null, null, 50));

            list.Add(new ItemClassEffectModel(77, 9, null, null, null, 75));

            list.Add(new ItemClassEffectModel(78, 10, null, null, null, 100));

            list.Add(new ItemClassEffectModel(79, 9, null, null, null, 100));

            return list;
        }
    }
}
