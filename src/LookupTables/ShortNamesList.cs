using System.Collections.Generic;

namespace BigBoy.LookupTables
{
    /// <summary>
    /// Maps the track name that a last start carries to the name heading its column of the
    /// vlookup table, with the columns Short Name and Long Name. Both are kept trimmed and in
    /// lower case, as VLookupTable keys its table.
    /// </summary>
    internal class ShortNamesList : CsvLookupTable
    {
        #region Fields

        private static readonly string[] HEADER = { "Short Name", "Long Name" };
        private Dictionary<string, string> mNames = new Dictionary<string, string>();

        #endregion

        #region Methods

        protected override void ReadLine(string[] columns)
        {
            Add(columns[0], columns[1]);
        }

        public bool Contains(string shortName)
        {
            return mNames.ContainsKey(shortName.Trim().ToLower());
        }

        public string GetLongName(string shortName)
        {
            return mNames[shortName.Trim().ToLower()];
        }

        /// <summary>
        /// A short name that is listed already takes the new long name.
        /// </summary>
        public void Add(string shortName, string longName)
        {
            mNames[shortName.Trim().ToLower()] = longName.Trim().ToLower();
        }

        public void Save(string filename)
        {
            var table = new CsvTable(HEADER, ',');
            foreach (KeyValuePair<string, string> pair in mNames)
            {
                table.AddLine(new List<string> { pair.Key, pair.Value });
            }
            table.Save(filename);
        }

        #endregion
    }
}
