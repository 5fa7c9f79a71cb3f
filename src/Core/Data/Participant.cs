using System.Collections.Generic;

namespace BigBoy.Core.Data
{
    /// <summary>
    /// A runner of a race with its career figures and its latest starts, the most recent first.
    /// </summary>
    public class Participant
    {
        public int TabNumber { get; set; }
        public string Horse { get; set; }
        public string Jokey { get; set; }
        public string FormLine { get; set; }
        public int Barrier { get; set; }
        public double Weight { get; set; }
        public int TotalStarts { get; set; }
        public int TotalPrizemoney { get; set; }
        /// <summary>
        /// Percentage of starts that ended in a place, from 0 to 100.
        /// </summary>
        public double PlaceStrikeRate { get; set; }
        public int DistaceWins { get; set; }
        public int TrackWins { get; set; }
        public List<LastStartInfo> LastStarts { get; set; }

        public Participant()
        {
            LastStarts = new List<LastStartInfo>();
        }
    }
}
