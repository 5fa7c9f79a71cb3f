using System;

namespace BigBoy.Core.Data
{
    /// <summary>
    /// One earlier start of a runner. Venue is the track code that the form writes, Track the
    /// track condition such as "good".
    /// </summary>
    public class LastStartInfo
    {
        public DateTime Date { get; set; }
        public string Venue { get; set; }
        public string Track { get; set; }
        public double Distance { get; set; }
        public string Class { get; set; }
        public int Barrier { get; set; }
        public double Weight { get; set; }
        /// <summary>
        /// Lengths the runner was beaten by, 0 for a win.
        /// </summary>
        public double Margin { get; set; }
        public double TimeSeconds { get; set; }
    }
}
