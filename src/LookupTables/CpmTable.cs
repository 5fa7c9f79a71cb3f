using System;
using System.Collections.Generic;

namespace BigBoy.LookupTables
{
    /// <summary>
    /// Track class factor, with the columns Today, Start and Value: the location of today's track,
    /// the location of an earlier start's track (Country, Province or Metropolitan) and the
    /// factor. A pair that is not listed gives 1.
    /// </summary>
    internal class CpmTable : CsvLookupTable
    {
        #region Fields

        private Dictionary<Tuple<Location, Location>, double> mValues = new Dictionary<Tuple<Location, Location>, double>();

        #endregion

        #region Methods

        protected override void ReadLine(string[] columns)
        {
            var today = (Location)Enum.Parse(typeof(Location), columns[0].Trim(), true);
            var start = (Location)Enum.Parse(typeof(Location), columns[1].Trim(), true);
            mValues.Add(Tuple.Create(today, start), ParseNumber(columns[2]));
        }

        public double GetValue(Location today, Location start)
        {
            double value;
            if (!mValues.TryGetValue(Tuple.Create(today, start), out value))
            {
                return 1;
            }
            return value;
        }

        #endregion
    }
}
