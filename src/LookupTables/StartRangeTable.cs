using System.Collections.Generic;

namespace BigBoy.LookupTables
{
    /// <summary>
    /// Factor by value range and today's distance range, with one factor column for each of the
    /// last four starts: From, To, Distance From, Distance To, Start 1 to Start 4. Both ranges
    /// include their lower edge and not their upper one; a value that no row covers gives 1.
    /// </summary>
    internal class StartRangeTable : CsvLookupTable
    {
        #region Fields

        private const int FIRST_FACTOR_COLUMN = 4;
        private List<double[]> mRows = new List<double[]>();

        #endregion

        #region Methods

        protected override void ReadLine(string[] columns)
        {
            var row = new double[columns.Length];
            for (int i = 0; i < columns.Length; ++i)
            {
                row[i] = ParseNumber(columns[i]);
            }
            mRows.Add(row);
        }

        /// <summary>
        /// The start index counts from 0 for the most recent start.
        /// </summary>
        public double GetFactor(double value, int distance, int startIndex)
        {
            for (int i = 0; i < mRows.Count; ++i)
            {
                double[] row = mRows[i];
                if (value >= row[0] && value < row[1] && distance >= row[2] && distance < row[3])
                {
                    return row[FIRST_FACTOR_COLUMN + startIndex];
                }
            }
            return 1;
        }

        #endregion
    }
}
