/*
 * Tracks a player's progress on one mission: completed quantity, completion and received flags,
 * and a start date.
 */
using System;

namespace Assets.Scripts.Models
{
    public class PlayerMission
    {
        public int MissionID { get; set; }

        public int CompleteQty { get; set; }

        public bool Received { get; set; }

        public bool Completed { get; set; }

        public DateTime startDate { get; set; }
    }
}
