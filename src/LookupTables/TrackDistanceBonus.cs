namespace BigBoy.LookupTables
{
    /// <summary>
    /// Bonuses for a horse's wins at today's track and distance, read from the one data line of
    /// a file with the columns Track and Distance, Distance, Track and None.
    /// </summary>
    internal class TrackDistanceBonus : CsvLookupTable
    {
        #region Properties

        public double TrackAndDistanceBonus { get; private set; }
        public double DistanceBounus { get; private set; }
        public double TrackBonus { get; private set; }
        public double NoBonus { get; private set; }

        #endregion

        #region Methods

        protected override void ReadLine(string[] columns)
        {
            TrackAndDistanceBonus = ParseNumber(columns[0]);
            DistanceBounus = ParseNumber(columns[1]);
            TrackBonus = ParseNumber(columns[2]);
            NoBonus = ParseNumber(columns[3]);
        }

        #endregion
    }
}
