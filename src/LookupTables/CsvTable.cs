using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace BigBoy.LookupTables
{
    /// <summary>
    /// A table of separated values. The first line of a file is its header and not a data line;
    /// a saved file gets the header first, then a line per row.
    /// </summary>
    internal class CsvTable
    {
        #region Fields and Properties

        private string[] mHeader;
        private char mSeparator;
        private List<string[]> mLines;

        /// <summary>
        /// When set, Save adds the lines to an existing file instead of replacing it.
        /// </summary>
        public bool Extend { get; set; }

        public int LinesCount
        {
            get { return mLines.Count; }
        }

        #endregion

        #region Constructors

        public CsvTable() : this(new string[0], ',')
        {
        }

        public CsvTable(string[] header, char separator)
        {
            mHeader = header;
            mSeparator = separator;
            mLines = new List<string[]>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the header and the data lines of a file; blank lines are skipped.
        /// </summary>
        public void Load(string filename)
        {
            string[] lines = File.ReadAllLines(filename);
            mLines = new List<string[]>();
            mHeader = lines.Length > 0 ? lines[0].Split(mSeparator) : new string[0];
            for (int i = 1; i < lines.Length; ++i)
            {
                if (!string.IsNullOrWhiteSpace(lines[i]))
                {
                    mLines.Add(lines[i].Split(mSeparator));
                }
            }
        }

        public string[] GetLine(int index)
        {
            return mLines[index];
        }

        public void AddLine(List<string> line)
        {
            mLines.Add(line.ToArray());
        }

        /// <summary>
        /// Writes the header and the lines, or with Extend set and the file present, adds only
        /// the lines to its end.
        /// </summary>
        public void Save(string filename)
        {
            bool append = Extend && File.Exists(filename);
            var text = new StringBuilder();
            if (!append)
            {
                text.AppendLine(JoinLine(mHeader));
            }
            for (int i = 0; i < mLines.Count; ++i)
            {
                text.AppendLine(JoinLine(mLines[i]));
            }
            if (append)
            {
                File.AppendAllText(filename, text.ToString());
            }
            else
            {
                File.WriteAllText(filename, text.ToString());
            }
        }

        /// <summary>
        /// Quotes a value that holds the separator or a quote, so that "$1,234.00" stays one
        /// column of a comma file.
        /// </summary>
        private string JoinLine(string[] values)
        {
            var quoted = values.Select(value => value.IndexOf(mSeparator) >= 0 || value.Contains("\"")
                ? "\"" + value.Replace("\"", "\"\"") + "\""
                : value);
            return string.Join(mSeparator.ToString(), quoted);
        }

        #endregion
    }
}
