/*
 * Loads a grid of par times by track, track state and distance from the CSV named by the
 * VLookupTable setting, and answers par-time queries. The header row holds track long names, one
 * per column, and every other cell is written as distance(state)time and filed under its column's
 * track. After reading, each track-and-state list is sorted by distance. GetRaceParTime relies on
 * that order to stop early and to interpolate from the nearest shorter distance. A query first
 * maps a short track name to its long name through the ShortNamesList passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

using BigBoy.Properties;

using NLog;

namespace BigBoy.LookupTables
{
    /// <summary>
    /// Vlookup table implementation.
    /// </summary>
    internal class VLookupTable
    {
        private Logger mLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Track long name, then lowercased state, then (distance, seconds) pairs, sorted ascending
        /// by distance once Load finishes.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<Tuple<int, double>>>> mTable;
        private ShortNamesList mShortNamesList;
        /// <summary>
        /// Seconds added to the nearest shorter tabled distance when a query lies 1 to 20 units
        /// beyond it; the index is the gap minus one.
        /// </summary>
        private double[] mCorrectionTimeTable;

        public VLookupTable(ShortNamesList shortNamesList)
        {
            mCorrectionTimeTable = new[] {0, 0, 0.1, 0.2, 0.2, 0.3, 0.3, 0.4, 0.45, 0.5, 0.5, 0.6, 0.6, 0.6, 0.7, 0.7, 0.7, 0.9, 0.9, 1.0};
            mShortNamesList = shortNamesList;
            mTable = new Dictionary<string, Dictionary<string, List<Tuple<int, double>>>>();
        }

        public void Load()
        {
            string filename = Settings.Default.VLookupTable;
            char separator = ',';
            using (StreamReader reader = File.OpenText(filename))
            {
                string header = reader.ReadLine();
                // The separator is whichever of ';' and ',' splits the header into more pieces; on
                // a tie the comma stays.
                int countWithSemicolon = header.Split(new[] {';'}).Length;
                int countWithComma = header.Split(new[] {','}).Length;
                if (countWithSemicolon > countWithComma)
                {
                    separator = ';';
                }
                string[] trackNames = SplitAndTrim(header, separator);
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    string[] values = SplitAndTrim(line, separator);
                    for (int i = 0; i < values.Length; ++i)
                    {
                        if (string.IsNullOrEmpty(values[i]))
                        {
                            continue;
                        }
                        // A cell such as 1200(good)1.12.45 splits on the brackets into exactly
                        // three parts: distance, state and time. Any other count is logged and
                        // aborts the load.
                        string[] cellParts = values[i].Split('(', ')');
                        if (cellParts.Length != 3)
                        {
                            string message = string.Format("Can't parse value around '{0}'", values[i]);
                            mLogger.Error(message);
                            throw new DataException(message);
                        }
                        int distance = int.Parse(cellParts[0]);
                        string trackState = cellParts[1].Trim().ToLower();
                        string timeString = cellParts[2];
                        string[] timeParts = timeString.Split('.');
                        int timeMinutes = int.Parse(timeParts[0]);
                        int timeSeconds = int.Parse(timeParts[1]);
                        int fractionSeconds = 0;
                        int fractionDigits = 0;
                        // Three time parts are minutes, seconds and fraction, so 1.12.45 gives 60
                        // + 12 + 0.45 = 72.45 seconds; an empty third part adds no fraction.
                        if (timeParts.Length == 3)
                        {
                            if (!string.IsNullOrEmpty(timeParts[2].Trim()))
                            {
                                fractionSeconds = int.Parse(timeParts[2]);
                                fractionDigits = timeParts[2].Trim().Length;
                            }
                        }
                        else if (timeMinutes > 30)
                        {
                            // With two parts and a first number above 30, the time is read as
                            // seconds and fraction instead, so 58.3 becomes 58.3 seconds while
                            // 1.12 stays 1 minute 12 seconds.
                            fractionSeconds = timeSeconds;
                            fractionDigits = timeParts[1].Trim().Length;
                            timeSeconds = timeMinutes;
                            timeMinutes = 0;
                        }
                        // Puts the fraction digits as written behind the decimal point, so "45"
                        // becomes 0.45, "5" becomes 0.5 and "05" becomes 0.05.
                        double frac = fractionSeconds / Math.Pow(10, fractionDigits);
                        double totalTime = timeMinutes*60 + timeSeconds + frac;
                        // Column position picks the track, so the i-th cell of a row belongs to
                        // the header's i-th name.
                        string trackLongName = trackNames[i];
                        AddValue(trackLongName, trackState, distance, totalTime);
                    }
                }
            }
            foreach (KeyValuePair<string, Dictionary<string, List<Tuple<int, double>>>> pair in mTable)
            {
                foreach (KeyValuePair<string, List<Tuple<int, double>>> statePair in pair.Value)
                {
                    // Ascending order lets the query loop stop at the first distance at or beyond
                    // the one asked for, with the previous entry being the nearest shorter one.
                    statePair.Value.Sort((pair1, pair2) => pair1.Item1.CompareTo(pair2.Item1));
                }
            }
        }

        /// <summary>
        /// Creates the track and state levels on first use. A second value for the same track,
        /// state and distance is logged and throws, which aborts Load.
        /// </summary>
        private void AddValue(string trackName, string trackState, int distance, double time)
        {
            Dictionary<string, List<Tuple<int, double>>> trackStates;
            if (!mTable.TryGetValue(trackName, out trackStates))
            {
                trackStates = new Dictionary<string, List<Tuple<int, double>>>();
                mTable.Add(trackName, trackStates);
            }
            List<Tuple<int, double>> trackStateList;
            if (!trackStates.TryGetValue(trackState, out trackStateList))
            {
                trackStateList = new List<Tuple<int, double>>();
                trackStates.Add(trackState, trackStateList);
            }
            if(trackStateList.FirstOrDefault(pair1 => distance == pair1.Item1) != null)
            {
                string message = string.Format("Data value for [{0}, {1}, {2}] already exists.", trackName, trackState, distance);
                mLogger.Error(message);
                throw new ArgumentException(message);
            }
            trackStateList.Add(new Tuple<int, double>(distance, time));
        }

        private static string[] SplitAndTrim(string line, char separator)
        {
            // Every header name and cell is trimmed and lowercased, so stored keys match the
            // lowercased query values.
            string[] values = line.Split(separator);
            for (int i = 0; i < values.Length; ++i)
            {
                values[i] = values[i].Trim().ToLower();
            }
            return values;
        }

        public double? GetRaceParTime(string track, string trackState, int distance)
        {
            // Only the text before any bracket in the track argument is used as the short name,
            // and it is mapped to a long name through ShortNamesList when the list holds it.
            string[] trackParts = track.ToLower().Split(new[] { '(', ')' });
            string trackName = trackParts[0].Trim();
            string trackLongName = string.Empty;
            if (mShortNamesList.Contains(trackName))
            {
                trackLongName = mShortNamesList.GetLongName(trackName);
            }
            trackState = trackState.ToLower();
            double result = 0;
            bool valueExists = false;
            Dictionary<string, List<Tuple<int, double>>> trackStates;
            if (mTable.TryGetValue(trackLongName, out trackStates))
            {
                List<Tuple<int, double>> distanceToTime;
                if (trackStates.TryGetValue(trackState, out distanceToTime))
                {
                    bool exists = false;
                    int prevDist = 0;
                    double prevTime = 0;
                    // Walks distances in ascending order and remembers the last one below the
                    // target; an exact match takes its time directly and ends the walk.
                    for (int i = 0; i < distanceToTime.Count; ++i)
                    {
                        Tuple<int, double> d = distanceToTime[i];
                        if (d.Item1 == distance)
                        {
                            result = d.Item2;
                            exists = true;
                            break;
                        }
                        if (d.Item1 >= distance)
                        {
                            break;
                        }
                        prevDist = d.Item1;
                        prevTime = d.Item2;
                    }
                    if (!exists)
                    {
                        // Interpolation needs a shorter tabled distance above zero. For example,
                        // asking for 1210 with 1200 listed at 72.45 gives a gap of 10, so
                        // mCorrectionTimeTable[9] = 0.5 is added for 72.95. A gap over 20 gives no
                        // value.
                        if (prevDist > 0)
                        {
                            int dif = distance - prevDist;
                            if (dif <= 20)
                            {
                                result = prevTime + mCorrectionTimeTable[dif-1];
                                exists = true;
                            }
                        }
                    }
                    // Every miss is logged with the level that failed (track, state or distance),
                    // and the method returns null instead of throwing.
                    if (!exists)
                    {
                        string message = string.Format("Can't find distance [{0}] in vlookup table (for [{1}] track and [{2}] state).", distance, trackLongName, trackState);
                        mLogger.Error(message);
                    }
                    else
                    {
                        valueExists = true;
                    }
                }
                else
                {
                    string message = string.Format("Can't find track state [{0}] in vlookup table (for [{1}] track).", trackState, trackLongName);
                    mLogger.Error(message);
                }
            }
            else
            {
                string message = string.Format("Can't find track [{0}] in vlookup table.", track);
                mLogger.Error(message);
            }
            if (valueExists)
            {
                return result;
            }            
            return null;
        }
    }
}
