/*
 * Connects the main window to the web scraper and to the rating lookups. Initialize wires the view
 * events and loads short names, lookup tables, the rating calculator and the race filter in that
 * order, since each later object takes an earlier one. A fetch starts a polling timer and the
 * scraper. When the fetch finishes, ratings, track names and races for today and tomorrow are
 * built into parallel jagged arrays indexed by day, track and race. Date, track and race events
 * from the view then show slices of those arrays, and export events write them to CSV files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BigBoy.Core.Data;
using BigBoy.Core.Scrappers;
using BigBoy.LookupTables;
using NLog;
using ErrorEventArgs = BigBoy.Core.Scrappers.ErrorEventArgs;

namespace BigBoy
{
    internal class MainController
    {
        /// <summary>
        /// Milliseconds before the first progress poll of the scraper state and between later
        /// polls.
        /// </summary>
        private const int UPDATE_STATE_INTERVAL = 300;
        private WebDataScrapper mDataScrapper;
        private RatingCalculator mRatingCalculator;
        private IMainView mMainView;
        /// <summary>
        /// Indexed [day][track][race][participant], with day 0 holding today's meetings and day 1
        /// tomorrow's. It is built in the same order as mTracks and mRaces so their indexes line
        /// up.
        /// </summary>
        private ParticipantRating[][][][] mRatings;
        private string[][] mTracks;
        private Race[][][] mRaces;
        private Timer mUpdateTimer;
        /// <summary>
        /// Column order must match the eleven values built per row in ExportAllTracks and
        /// ExportCurrentRace.
        /// </summary>
        private string[] CSV_HEADER = {"Tab No", "Form", "Horse", "Jockey", "Rating", "Rank", 
                                                "Last Start Rating", "Last Start Rank", 
                                                "Average Rating", "Average Rank", "Rated Price"};
        private LookupTableCollection mLookupTableCollection;
        /// <summary>
        /// Loaded in Initialize; its Filter goes with every fetch to the scraper.
        /// </summary>
        private RaceFilter mExcludeRacesList;
        /// <summary>
        /// The same instance is given to LookupTableCollection, so names added in CheckShortNames
        /// reach it without a reload.
        /// </summary>
        private ShortNamesList mShortNamesList;
        private Logger mLogger = LogManager.GetCurrentClassLogger();

        public MainController()
        {
            // Handlers are attached once here, but Initialize must still run before any scraper
            // event because every handler uses mMainView.
            mDataScrapper = new WebDataScrapper();
            mDataScrapper.ErrorOccured += mDataScrapper_ErrorOccured;
            mDataScrapper.ScrapeCompleted += mDataScrapper_ScrapeCompleted;
            mDataScrapper.StateChanged += mDataScrapper_StateChanged;
            mDataScrapper.WebSiteProblems += mDataScrapper_WebSiteProblems;
        }


        private void mDataScrapper_WebSiteProblems(object sender, ErrorEventArgs e)
        {
           // Site problems only show the message; unlike ErrorOccured, the timer keeps running and
           // the status line is not reset.
           mMainView.ShowError(e.Error);
        }

        void mDataScrapper_StateChanged(object sender, EventArgs e)
        {
            try
            {
                ScrapperState state = mDataScrapper.State;
                string message = state.Message;
                // Progress and its percentage are shown only while data is being fetched; other
                // states show just the message.
                if (state.State == ScrapperStateType.FetchingData)
                {
                    mMainView.SetStatusMessage(message, false, state.PercentCompleted, true);
                }
                else
                {
                    mMainView.SetStatusMessage(message, false, 0, false);
                }
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                mMainView.ShowError(ex.Message);
            }
        }

        public void Initialize(IMainView mainView)
        {
            try
            {
                mLogger.Debug("Initialize");
                mMainView = mainView;
                mMainView.TrackChanged += mMainView_TrackChanged;
                mMainView.RaceChanged += mMainView_RaceChanged;
                mMainView.DateChanged += mMainView_DateChanged;
                mMainView.ReloadeDataNeed += mMainView_ReloadeDataNeed;
                mMainView.ExportRacesNeeded += MainViewExportRacesNeeded;
                mainView.NeedLoadData += mainView_NeedLoadData;
                // Order matters: the lookup tables take the short-names list and the calculator
                // takes the lookup tables, so each must be loaded before the next is built.
                mShortNamesList = new ShortNamesList();
                string shortNamesPath = Properties.Settings.Default.ShortNamesTable;
                mShortNamesList.Load(shortNamesPath);
                mMainView.SetStatusMessage("Loading vlookup tables...", false, 0, false);
                mLookupTableCollection = new LookupTableCollection(mShortNamesList);
                mLookupTableCollection.Load();
                mRatingCalculator = new RatingCalculator(mLookupTableCollection);
                mExcludeRacesList = new RaceFilter();
                mExcludeRacesList.Load();
            }
            catch(Exception e)
            {
                // A failure part way through leaves later fields unset, so the message asks for a
                // restart rather than letting the user carry on.
                mLogger.Error("Initialize {0} {1}", e.Message, e.StackTrace);
                string message = string.Format("{0}\r\nPlease, fix an error and restart the program", e.Message);
                mMainView.ShowError(message);
            }
        }

        void mainView_NeedLoadData(object sender, EventArgs e)
        {
            StartLoadingData();
        }

        private void MainViewExportRacesNeeded(object sender, FileNameEventArgs e)
        {
            try
            {
                // Any ExportType not handled here throws and is shown as an error like any other
                // export failure.
                switch (e.ExportType)
                {
                    case ExportType.AllRaces:
                        ExportAllRaces(e.Filename);
                        break;
                    case ExportType.AllRaceAsSingleFile:
                        ExportAllRacesSingleFile(e.Filename, e.Commas, false);
                        break;
                    case ExportType.AllRaceAsSingleFileExtending:
                        ExportAllRacesSingleFile(e.Filename, e.Commas, true);
                        break;
                    case ExportType.CurrentRace:
                        ExportCurrentRace(e.Filename, e.Commas);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                mMainView.ShowError(ex.Message);
            }
        }

        private void ExportAllRacesSingleFile(string filename, char commas, bool extend)
        {
            // Three leading columns for date, track and race, then the same eleven as CSV_HEADER.
            var header = new[] { "Date", "Track", "Race", "Tab No", "Form", "Horse", "Jockey", "Rating", "Rank", "Last Start Rating", 
                    "Last Start Rank","Average Rating", "Average Rank", "Rated Price" };
            CsvTable result = new CsvTable(header, commas);
            // The extend value is passed straight to CsvTable.Extend and is true only for the
            // AllRaceAsSingleFileExtending case.
            result.Extend = extend;
            var currentFilter = mMainView.Filter;
            // The filter's Date value minus one is the day index, so 0 is today and 1 is tomorrow.
            // The Date column adds that many days to today's date, written in the current
            // culture's short format.
            int dayIndex = (int)currentFilter.Date - 1;
            DateTime now = DateTime.Today;
            now = now.AddDays(dayIndex);
            string today = now.ToShortDateString();
            for (int trackIndex = 0; trackIndex < mRatings[dayIndex].Length; ++trackIndex)
            {
                for (int raceIndex = 0; raceIndex < mRatings[dayIndex][trackIndex].Length; ++raceIndex)
                {
                    ParticipantRating[] ratings = mRatings[dayIndex][trackIndex][raceIndex];
                    var sortedRatings = new List<ParticipantRating>(ratings);
                    // The race's array is copied before sorting, so the order in mRatings is kept.
                    // Comparing r2 to r1 puts the highest rating first.
                    sortedRatings.Sort((r1, r2) => r2.Rating.CompareTo(r1.Rating));
                    for (int i = 0; i < sortedRatings.Count; ++i)
                    {
                        var rating = sortedRatings[i];
                        var track = mTracks[dayIndex][trackIndex];
                        var race = mRaces[dayIndex][trackIndex][raceIndex].Name;
                        // Values follow the header order. Only the first last-start rating and
                        // rank are written, and the rated price uses a literal dollar sign rather
                        // than the culture's currency format.
                        var line = new List<string>(new[]
                                            {
                                                today,
                                                track,
                                                race,
                                                rating.TabNo.ToString(),
                                                rating.FormLine,
                                                rating.HorseName,
                                                rating.HorseJockey,
                                                rating.Rating.ToString("N0"),
                                                rating.RatingRank.ToString(),
                                                rating.LastStartRatings[0].ToString("N2"),
                                                rating.LastStartRanks[0].ToString(),
                                                rating.AverageRating.ToString("N2"),
                                                rating.AverageRatingRank.ToString(),
                                                string.Format("${0:N2}",rating.RatedPrice)
                                            });
                        result.AddLine(line);
                    }
                }
            }
            result.Save(filename);
        }

        private void ExportAllRaces(string filename)
        {
            // The filename is used as a folder: each day gets a subfolder, each track a folder
            // below that, and each race its own CSV file.
            var today = Path.Combine(filename, "Today");
            var tomorrow = Path.Combine(filename, "Tomorrow");
            
            // Today's data goes under Today and tomorrow's under Tomorrow, using day indexes 0 and
            // 1.
            ExportAllTracks(today, 0);
            ExportAllTracks(tomorrow, 1);
        }

        private void ExportAllTracks(string filename, int dayIndex)
        {
            if (!Directory.Exists(filename))
            {
                Directory.CreateDirectory(filename);
            }
            // Track folders take the track name as it is, while race names go through GetFilename.
            // These files always use a comma separator, unlike the other exports.
            for (int i = 0; i < mRatings[dayIndex].Length; ++i)
            {
                var track = mTracks[dayIndex][i];
                var trackFilename = Path.Combine(filename, track);
                if (!Directory.Exists(trackFilename))
                {
                    Directory.CreateDirectory(trackFilename);
                }
                for (int j = 0; j < mRatings[dayIndex][i].Length; ++j)
                {
                    var race = mRaces[dayIndex][i][j].Name;
                    var result = new CsvTable(CSV_HEADER, ',');
                    ParticipantRating[] ratings = mRatings[dayIndex][i][j];
                    var sortedRatings = new List<ParticipantRating>(ratings);
                    sortedRatings.Sort((r1, r2) => r2.Rating.CompareTo(r1.Rating));
                    for (int k = 0; k < sortedRatings.Count; ++k)
                    {
                        var rating = sortedRatings[k];
                        var line = new List<string>(new[]
                                            {
                                                rating.TabNo.ToString(),
                                                rating.FormLine,
                                                rating.HorseName,
                                                rating.HorseJockey,
                                                rating.Rating.ToString("N0"),
                                                rating.RatingRank.ToString(),
                                                rating.LastStartRatings[0].ToString("N2"),
                                                rating.LastStartRanks[0].ToString(),
                                                rating.AverageRating.ToString("N2"),
                                                rating.AverageRatingRank.ToString(),
                                                rating.RatedPrice.ToString("C2")
                                            });
                        result.AddLine(line);
                    }
                    var name = GetFilename(race);
                    var raceFilename = Path.Combine(trackFilename, name);
                    result.Save(raceFilename);
                }
            }
        }

        private string GetFilename(string race)
        {
            // Characters that Windows rejects in file names become spaces, so "Race 1: Maiden"
            // becomes "Race 1  Maiden.csv".
            var forbiddenSymbols = new[] {':', '\\', '?', '/', '*', '<', '>', '"','|'};
            var result = race;
            foreach (char symbol in forbiddenSymbols)
            {
                result = result.Replace(symbol, ' ');
            }
            result = result.Trim() + ".csv";

            return result;
        }

        private void ExportCurrentRace(string filename, char commas)
        {
            var filter = mMainView.Filter;
            int day = (int) filter.Date - 1;
            // Exports the race currently selected in the view, so the day, track and race indexes
            // must fit the loaded arrays.
            var ratings = new List<ParticipantRating>(mRatings[day][filter.TrackIndex][filter.RaceIndex]);

            ratings.Sort((r1, r2) => r2.Rating.CompareTo(r1.Rating));
            CsvTable result = new CsvTable(CSV_HEADER, commas);
            for (int i = 0; i < ratings.Count; ++i)
            {
                var rating = ratings[i];
                var line = new List<string>(new[]
                                                {
                                                    rating.TabNo.ToString(),
                                                    rating.FormLine,
                                                    rating.HorseName,
                                                    rating.HorseJockey,
                                                    rating.Rating.ToString("N0"),
                                                    rating.RatingRank.ToString(),
                                                    rating.LastStartRatings[0].ToString("N2"),
                                                    rating.LastStartRanks[0].ToString(),
                                                    rating.AverageRating.ToString("N2"),
                                                    rating.AverageRatingRank.ToString(),
                                                    rating.RatedPrice.ToString("C2")
                                                });
                result.AddLine(line);
            }
            result.Save(filename);
        }

        void mMainView_ReloadeDataNeed(object sender, EventArgs e)
        {
            try
            {
                StartLoadingData();
            }
            catch (Exception ex)
            {
                mLogger.Error("Initialize {0} {1}", ex.Message, ex.StackTrace);
                mMainView.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Starts a timer that polls the scraper state every UPDATE_STATE_INTERVAL ms from a
        /// thread-pool thread; it is disposed when the scrape completes or fails. A reload disposes
        /// the timer of the fetch before it.
        /// </summary>
        private void StartLoadingData()
        {
            if (mUpdateTimer != null)
            {
                mUpdateTimer.Dispose();
            }
            mUpdateTimer = new Timer(stateObj =>
                                            {
                                                var state = mDataScrapper.State;
                                                mMainView.SetStatusMessage(state.Message, false, state.PercentCompleted, true);
                                            }, null, UPDATE_STATE_INTERVAL, UPDATE_STATE_INTERVAL);
            // Results come back later through the ScrapeCompleted or ErrorOccured handlers, and
            // both stop the timer.
            Date date = mMainView.VisibleDate;
            mDataScrapper.FetchWebData(mExcludeRacesList.Filter, date);
        }

        void mMainView_DateChanged(object sender, EventArgs e)
        {
            try
            {
                DateUpdated();
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                mMainView.ShowError(ex.Message);
            }
        }

        private void DateUpdated()
        {
            UpdateTracks();
            var filter = mMainView.Filter;
            // Selects the first track and its first race when they exist, or -1 for none, then
            // shows that race's ratings; a day with no meetings leaves both indexes at -1.
            int trackIndex = -1;
            int raceIndex = -1;
            int date = (int) filter.Date - 1;
            if (mTracks[date].Length > 0)
            {
                trackIndex = 0;
                if (mRaces[date][trackIndex].Length > 0)
                {
                    raceIndex = 0;
                }
            }
            var newFilter = new RatingsFilter(filter.Date, trackIndex, raceIndex);
            mMainView.UpdateFilter(newFilter);
            UpdateRatings();
        }

        void mMainView_TrackChanged(object sender, EventArgs e)
        {
            try
            {
                var filter = mMainView.Filter;
                int date = (int) filter.Date - 1;
                // A negative track index or a track without races clears both races and ratings;
                // otherwise the first race is selected and its ratings are shown.
                if (filter.TrackIndex >= 0 && mRaces[date][filter.TrackIndex].Length > 0)
                {
                    mMainView.SetRaces(new List<Race>(mRaces[date][filter.TrackIndex]));
                    var newFilter = new RatingsFilter(filter.Date, filter.TrackIndex, 0);
                    mMainView.UpdateFilter(newFilter);
                    UpdateRatings();
                }
                else
                {
                    mMainView.SetRaces(new List<Race>());
                    mMainView.SetRatings(new List<ParticipantRating>());
                }
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                mMainView.ShowError(ex.Message);
            }
        }

        void mMainView_RaceChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateRatings();
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                mMainView.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// On finish scrapping the source web site.
        /// </summary>
        void mDataScrapper_ScrapeCompleted(object sender, EventArgs e)
        {
            try
            {
                StopUpdateTimer();
                mMainView.SetStatusMessage("Calculating ratings...", false, 100, true);
                // Missing short names are resolved before ratings are computed, so names the user
                // enters are already in the shared ShortNamesList when the calculator runs.
                CheckShortNames();
                // All three arrays are rebuilt from the same meeting lists in the same order,
                // which keeps the day, track and race indexes aligned across them.
                mRatings = new ParticipantRating[2][][][];
                mRatings[0] = CalculateRatings(mDataScrapper.TodayMeetings);
                mRatings[1] = CalculateRatings(mDataScrapper.TomorrowMeetings);
                mTracks = new string[2][];
                mTracks[0] = GetTracks(mDataScrapper.TodayMeetings);
                mTracks[1] = GetTracks(mDataScrapper.TomorrowMeetings);
                mRaces = new Race[2][][];
                mRaces[0] = GetRaces(mDataScrapper.TodayMeetings);
                mRaces[1] = GetRaces(mDataScrapper.TomorrowMeetings);
                mMainView.SetStatusMessage("Ready", false, 0, false);
                mMainView.SetFilterEnables(true);
                // Refreshes tracks, selection and ratings for whichever day the view currently
                // shows.
                DateUpdated();
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                mMainView.ShowError(ex.Message);
            }
        }

        private string[] GetTracks(List<Meeting> meetings)
        {
            // Each meeting gives one display name, its FullName, at the same index as its ratings
            // and races.
            var result = new string[meetings.Count];
            for (int i = 0; i < meetings.Count; ++i)
            {
                result[i] = meetings[i].FullName;
            }
            return result;
        }

        private void UpdateTracks()
        {
            var filter = mMainView.Filter;
            int date = (int) filter.Date - 1;
            mMainView.SetTracks(new List<string>(mTracks[date]));
            // Races of the first track are shown by default; a day with no tracks clears both
            // races and ratings.
            if (mRaces[date].Length > 0)
            {
                mMainView.SetRaces(new List<Race>(mRaces[date][0]));
            }
            else
            {
                mMainView.SetRaces(new List<Race>());
                mMainView.SetRatings(new List<ParticipantRating>());
            }
        }

        private void UpdateRatings()
        {
            var ratings = new List<ParticipantRating>();
            var filter = mMainView.Filter;
            int date = (int) filter.Date - 1;
            int trackIndex = filter.TrackIndex;
            // Ratings are shown only when both indexes are non-negative and inside the loaded
            // arrays; otherwise the view keeps the ratings it already had.
            if (trackIndex >= 0 && filter.RaceIndex >= 0
                && mRatings[date].Length > trackIndex
                && mRaces[date][trackIndex].Length > filter.RaceIndex)
            {
                ratings = new List<ParticipantRating>(mRatings[date][trackIndex][filter.RaceIndex]);
                mMainView.SetRatings(ratings);
            }
        }

        private Race[][] GetRaces(List<Meeting> meetings)
        {
            var result = new Race[meetings.Count][];
            for (int i = 0; i < meetings.Count; ++i)
            {
                var meeting = meetings[i];
                var races = meeting.Races;
                result[i] = new Race[races.Count];
                for (int j = 0; j < races.Count; ++j)
                {
                    result[i][j] = races[j];
                }
            }
            return result;
        }

        private ParticipantRating[][][] CalculateRatings(List<Meeting> meetings)
        {
            // For each race the total APM over all runners comes first, then each runner's rating.
            // Ranks, total rating and rated prices follow; they take the whole race's array and so
            // run only after it is full.
            var ratings = new ParticipantRating[meetings.Count][][];
            for (int i = 0; i < meetings.Count; ++i)
            {
                var meeting = meetings[i];
                var races = meeting.Races;
                ratings[i] = new ParticipantRating[races.Count][];
                for (int j = 0; j < races.Count; ++j)
                {
                    var race = races[j];
                    var participants = race.Participants;
                    ratings[i][j] = new ParticipantRating[participants.Count];
                    double totalAPM = mRatingCalculator.CalculateTotalAPM(participants);
                    for (int k = 0; k < participants.Count; ++k)
                    {
                        var participant = participants[k];
                        var rating = mRatingCalculator.Calculate(participant, race, meeting, totalAPM);
                        ratings[i][j][k] = rating;
                    }
                    mRatingCalculator.CalculateRanks(ratings[i][j]);
                    double totalRating = mRatingCalculator.CalculateTotalRating(ratings[i][j]);
                    mRatingCalculator.CalculateRatedPrices(ratings[i][j], totalRating);
                }
            }
            return ratings;
        }

        void mDataScrapper_ErrorOccured(object sender, ErrorEventArgs e)
        {
            // An error stops polling and marks the status as an error; no arrays are rebuilt, so
            // the previously loaded data stays.
            StopUpdateTimer();
            mMainView.SetStatusMessage("Error occurred while loading data ", true, 0, false);
            mMainView.ShowError(e.Error);
        }

        /// <summary>
        /// Disposes the progress timer and waits for a callback that is already queued or running,
        /// so that it can't overwrite the status shown next. The scraper's thread calls this, and
        /// the callback only posts to the window, so the wait doesn't block the window.
        /// </summary>
        private void StopUpdateTimer()
        {
            using (var callbacksDone = new ManualResetEvent(false))
            {
                // A timer that a later reload or fetch already disposed signals nothing.
                if (mUpdateTimer.Dispose(callbacksDone))
                {
                    callbacksDone.WaitOne();
                }
            }
        }

        /// <summary>
        /// Lookup for all track names in the loaded meetings and call MainView routine to check, is all of the 
        /// tracks present in the ShortNames list.
        /// </summary>
        private void CheckShortNames()
        {
            var allTrackNames = new List<string>();
            var meetings = new List<Meeting>();
            meetings.AddRange(mDataScrapper.TodayMeetings);
            meetings.AddRange(mDataScrapper.TomorrowMeetings);
            for (int i = 0; i < meetings.Count; ++i)
            {
                var races = meetings[i].Races;
                for (int j = 0; j < races.Count; ++j)
                {
                    var participants = races[j].Participants;
                    for (int k = 0; k < participants.Count; ++k)
                    {
                        var lastStarts = participants[k].LastStarts;
                        for (int l = 0; l < lastStarts.Count; ++l)
                        {
                            var trackName = lastStarts[l].Venue;
                            // Each venue is collected once across both days and null or empty
                            // names are skipped; the list is then sorted so the view asks for
                            // names alphabetically.
                            if (!allTrackNames.Contains(trackName) && !string.IsNullOrEmpty(trackName))
                            {
                                allTrackNames.Add(trackName);
                            }
                        }
                    }
                }
            }
            allTrackNames.Sort();
            var missingTracks = new List<Tuple<string, string>>();
            for (int i = 0; i < allTrackNames.Count; ++i)
            {
                var name = allTrackNames[i];
                if (!mShortNamesList.Contains(name))
                {
                    // Each missing name is offered with an empty short name for the user to fill
                    // in.
                    missingTracks.Add(new Tuple<string, string>(name, string.Empty));
                }
            }
            if (missingTracks.Count > 0)
            {
                // Every pair the view returns is added and the list is saved to the
                // ShortNamesTable file; nothing is saved when no name is missing.
                var inputs = mMainView.SetMissingNames(missingTracks);
                for (int i = 0; i < inputs.Count; ++i)
                {
                    var tuple = inputs[i];
                    mShortNamesList.Add(tuple.Item1, tuple.Item2);
                }
                mShortNamesList.Save(Properties.Settings.Default.ShortNamesTable);
            }
        }

        /// <summary>
        /// Empty: no events are detached and the timer is not disposed here.
        /// </summary>
        public void Deinitialize()
        {
        }
    }
}
