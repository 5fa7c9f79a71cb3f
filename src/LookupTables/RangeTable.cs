using System.Collections.Generic;

namespace BigBoy.LookupTables
{
    /// <summary>
    /// Factor by value range, with the columns From, To and Factor. A row covers From up to, but
    /// not including, To; a value that no row covers gives the factor 1.
    /// </summary>
    internal class RangeTable : CsvLookupTable
    {
        #region Fields

        private List<double[]> mRows = new List<double[]>();

        #endregion

        #region Methods

        protected override void ReadLine(string[] columns)
        {
            mRows.Add(new[] { ParseNumber(columns[0]), ParseNumber(columns[1]), ParseNumber(columns[2]) });
        }

        public double GetFactor(double value)
        {
            for (int i = 0; i < mRows.Count; ++i)
            {
                double[] row = mRows[i];
                if (value >= row[0] && value < row[1])
                {
                    return row[2];
                }
            }
            return 1;
        }

        #endregion
    }
}
