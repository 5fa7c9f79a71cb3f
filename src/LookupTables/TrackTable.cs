/*
 * Reads a CSV file of track code, track name and one-letter location into two lookups, one keyed
 * by code and one by name, and answers location queries from them. The file is named by the
 * TrackDB setting. Keys are stored lowercased and trimmed. Both getters return Location.Country
 * for any key they don't hold, including every key before Load has run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using BigBoy.Properties;

namespace BigBoy.LookupTables
{
    /// <summary>
    /// Track location table component. Used to convert a track code to a location
    /// type.
    /// </summary>
    internal class TrackTable
    {
        /// <summary>
        /// Maps a lowercased, trimmed code to its location; each code may appear only once in the
        /// file.
        /// </summary>
        private Dictionary<string, Location> mCodeLocations;
        /// <summary>
        /// Maps a lowercased, trimmed name to its location; several codes can share one name as
        /// long as every row gives that name the same location.
        /// </summary>
        private Dictionary<string, Location> mTrackLocations;

        public TrackTable()
        {
            mTrackLocations = new Dictionary<string, Location>();
            mCodeLocations = new Dictionary<string, Location>();
        }

        public void Load()
        {
            string filename = Settings.Default.TrackDB;
            string errorLine = string.Empty;
            // Only the code map is rebuilt here; the name map keeps entries from an earlier Load,
            // and new rows are checked against them.
            mCodeLocations = new Dictionary<string, Location>();
            try
            {
                var csv = new CsvTable();
                csv.Load(filename);
                for (int i = 0; i < csv.LinesCount; ++i)
                {
                    string[] columns = csv.GetLine(i);
                    // Raw first column of the row being read, kept so the wrapped error can say
                    // which row failed; it stays empty if CsvTable.Load itself throws.
                    errorLine = columns[0];
                    string code = columns[0].ToLower().Trim();
                    string name = columns[1].ToLower().Trim();
                    string locationCode = columns[2].ToLower().Trim();
                    Location location = StringToLocation(locationCode);
                    if (mCodeLocations.ContainsKey(code))
                    {
                        throw new DuplicateNameException("Duplicate track code error");
                    }
                    // A repeated name with the same location is skipped, but a repeated name with
                    // a different location fails the whole load.
                    if (mTrackLocations.ContainsKey(name))
                    {
                        if (mTrackLocations[name] != location)
                        {
                            throw new DuplicateNameException("Duplicate track name error");
                        }
                    }
                    else
                    {
                        mTrackLocations.Add(name, location);
                    }
                    mCodeLocations.Add(code, location);
                }
            }
            catch (Exception e)
            {
                // Every failure, including a row with fewer than three columns or an unknown
                // location letter, is rethrown as FileLoadException naming the file and, when
                // known, the row's first column, with the original exception as inner.
                string filenameOnly = Path.GetFileName(filename);
                string message = string.Format("Problem with {0} file.\r\nDetails: {1}", filenameOnly, e.Message);
                if (!string.IsNullOrEmpty(errorLine))
                {
                    message += "\r\nin line: " + errorLine;
                }
                throw new FileLoadException(message, e);
            }
        }

        private Location StringToLocation(string locationCode)
        {
            // Input arrives lowercased and trimmed, so "c", "p" and "m" map to Country, Province
            // and Metropolitan; any other value throws.
            switch (locationCode)
            {
                    case "c":
                        return Location.Country;
                    case "p":
                        return Location.Province;
                    case "m":
                        return Location.Metropolitan;
            }
            throw new ArgumentException("Unrecognized track code");
        }

        public Location GetTrackLocationByCode(string trackCode)
        {
            Location location;
            // The code is lowercased but not trimmed before lookup, and a missing code yields
            // Country rather than an error.
            if (!mCodeLocations.TryGetValue(trackCode.ToLower(), out location))
            {
                return Location.Country;
            }
            return location;
        }

        public Location GetTrackLocationByTrackName(string trackName)
        {
            Location location;
            if (!mTrackLocations.TryGetValue(trackName.ToLower(), out location))
            {
                return Location.Country;
            }
            return location;
        }
    }
}
