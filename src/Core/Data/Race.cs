using System;
using System.Collections.Generic;

namespace BigBoy.Core.Data
{
    /// <summary>
    /// One race of a meeting with its runners. Date is the day the race was fetched for.
    /// </summary>
    public class Race
    {
        public string Name { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Race distance in meters.
        /// </summary>
        public double Distance { get; set; }
        public string Class { get; set; }
        public int Prizemoney { get; set; }
        public List<Participant> Participants { get; set; }

        public Race()
        {
            Participants = new List<Participant>();
        }
    }
}
