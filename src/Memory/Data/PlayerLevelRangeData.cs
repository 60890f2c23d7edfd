/*
 * Supplies a one-row table to PlayerLevelRangeDataManager.
 */
using System;
using System.Collections.Generic;
using Memory.Models;

namespace Memory.Data
{
    public class PlayerLevelRangeData
    {
        protected List<PlayerLevelRangeModel> GetData()
        {
            List<PlayerLevelRangeModel> playerlevelranges = new List<PlayerLevelRangeModel>();

			// With only this row, any lookup can find at most one match.
			playerlevelranges.Add(new PlayerLevelRangeModel(1, 1, 20, 30, 1000, 30, 5, 500, 1));

			return playerlevelranges;
        }
    }
}
