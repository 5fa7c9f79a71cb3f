using System;
using System.Collections.Generic;

namespace BigBoy.LookupTables
{
    /// <summary>
    /// Factor by jockey name, with the columns Jockey and Factor. Names match without regard to
    /// case; a jockey who is not listed gets the factor 1.
    /// </summary>
    internal class JockeyTable : CsvLookupTable
    {
        #region Fields

        private Dictionary<string, double> mFactors = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Methods

        protected override void ReadLine(string[] columns)
        {
            mFactors.Add(columns[0].Trim(), ParseNumber(columns[1]));
        }

        public double GetFactor(string jockey)
        {
            double factor;
            if (jockey == null || !mFactors.TryGetValue(jockey.Trim(), out factor))
            {
                return 1;
            }
            return factor;
        }

        #endregion
    }
}
