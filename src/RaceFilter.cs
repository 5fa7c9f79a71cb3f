/*
 * Loads the race exclusion list, whose path comes from the application settings, into an array of
 * lowercased entries wrapped in parentheses. Load reads the file line by line and replaces Filter
 * only after the whole file has been read. A missing file gives an empty list rather than an
 * error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BigBoy
{
    class RaceFilter
    {
        #region Fields and Properties 

        public string[] Filter { get; private set; }

        #endregion

        #region Constructors 

        /// <summary>
        /// Starts empty so Filter is never null before Load runs.
        /// </summary>
        public RaceFilter()
        {
            Filter = new string[0];
        }

        #endregion

        #region Methods

        public void Load()
        {
            try
            {
                string fileName = BigBoy.Properties.Settings.Default.RaceFilter;

                List<string> filters = new List<string>();

                if (File.Exists(fileName))
                {
                    using (StreamReader reader = File.OpenText(fileName))
                    {
                        while (!reader.EndOfStream)
                        {
                            string line = reader.ReadLine();
                            // Each line is trimmed, lowercased and wrapped, e.g. " Maiden "
                            // becomes "(maiden)"; a blank line becomes "()".
                            string filter = string.Format("({0})", line.Trim().ToLower());
                            filters.Add(filter);
                        }
                    }
                }

                Filter = filters.ToArray();
            }
            catch (Exception ex)
            {
                // Any failure while opening or reading is rethrown as FileLoadException with the
                // cause inside, and Filter keeps its previous value.
                throw new FileLoadException("Can't load race filter", ex);
            }
        }

        #endregion
    }
}
