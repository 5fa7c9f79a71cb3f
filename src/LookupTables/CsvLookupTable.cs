using System;
using System.IO;

namespace BigBoy.LookupTables
{
    /// <summary>
    /// A lookup table read from a CSV file of the Data folder, one row at a time. Any failure is
    /// rethrown as FileLoadException naming the file, as TrackTable does.
    /// </summary>
    internal abstract class CsvLookupTable
    {
        #region Methods

        public void Load(string filename)
        {
            try
            {
                var csv = new CsvTable();
                csv.Load(filename);
                for (int i = 0; i < csv.LinesCount; ++i)
                {
                    ReadLine(csv.GetLine(i));
                }
            }
            catch (Exception e)
            {
                throw LoadError(filename, e);
            }
        }

        /// <summary>
        /// The error that a Data file which can't be read gives, naming the file.
        /// </summary>
        public static FileLoadException LoadError(string filename, Exception e)
        {
            string message = string.Format("Problem with {0} file.\r\nDetails: {1}", Path.GetFileName(filename), e.Message);
            return new FileLoadException(message, e);
        }

        /// <summary>
        /// Takes one data line of the file, split into its columns.
        /// </summary>
        protected abstract void ReadLine(string[] columns);

        protected static double ParseNumber(string value)
        {
            return double.Parse(value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
