using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using BigBoy.Core.Data;
using BigBoy.Properties;
using HtmlAgilityPack;

namespace BigBoy.Core.Scrappers
{
    /// <summary>
    /// Fetches the meetings of today and tomorrow from the racing web site that the WebSiteUrl
    /// setting names: each day's meeting list at "today/" or "tomorrow/", then each listed
    /// meeting's page with its races and runners' form.
    /// </summary>
    public class WebDataScrapper
    {
        #region Fields and Properties

        private static readonly Date[] DAYS = { Date.Today, Date.Tomorrow };
        private RacePageReader mPageReader;
        private Meeting mCurrentMeeting;

        public event EventHandler<ErrorEventArgs> ErrorOccured;
        public event EventHandler<ErrorEventArgs> WebSiteProblems;
        public event EventHandler StateChanged;
        public event EventHandler ScrapeCompleted;

        public ScrapperState State { get; private set; }
        public List<Meeting> TodayMeetings { get; private set; }
        public List<Meeting> TomorrowMeetings { get; private set; }

        #endregion

        #region Constructors

        public WebDataScrapper()
        {
            State = new ScrapperState();
            TodayMeetings = new List<Meeting>();
            TomorrowMeetings = new List<Meeting>();
            mPageReader = new RacePageReader();
            mPageReader.RaceRead += mPageReader_RaceRead;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns at once and fetches the days in the flags on a background thread. A meeting
        /// whose listed name contains one of the exclude entries is skipped with its races.
        /// </summary>
        public void FetchWebData(string[] excludeRaces, Date date)
        {
            var thread = new Thread(() => Fetch(excludeRaces, date));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// The first day fetched runs the progress from 0 to 50 percent, the second from 50 to
        /// 100. A meeting list that can't be had ends the fetch with ErrorOccured; a meeting page
        /// that fails is reported with WebSiteProblems and the rest are still fetched.
        /// </summary>
        private void Fetch(string[] excludeRaces, Date date)
        {
            TodayMeetings = new List<Meeting>();
            TomorrowMeetings = new List<Meeting>();
            Date[] days = DAYS.Where(day => date.HasFlag(day)).ToArray();
            try
            {
                for (int i = 0; i < days.Length; ++i)
                {
                    List<Meeting> meetings = days[i] == Date.Today ? TodayMeetings : TomorrowMeetings;
                    FetchDay(days[i], excludeRaces, meetings, i * 50);
                }
            }
            catch (Exception e)
            {
                SetState(ScrapperStateType.Idle, e.Message, 0);
                if (ErrorOccured != null)
                {
                    ErrorOccured(this, new ErrorEventArgs(e.Message));
                }
                return;
            }
            SetState(ScrapperStateType.Idle, string.Empty, 100);
            if (ScrapeCompleted != null)
            {
                ScrapeCompleted(this, EventArgs.Empty);
            }
        }

        private void FetchDay(Date day, string[] excludeRaces, List<Meeting> meetings, double startPercent)
        {
            string dayName = day.ToString().ToLower();
            var dayUri = new Uri(new Uri(Settings.Default.WebSiteUrl), dayName + "/");
            SetState(ScrapperStateType.FetchingData, string.Format("Loading {0}'s meetings...", dayName), startPercent);
            var document = new HtmlDocument();
            try
            {
                document.LoadHtml(Download(dayUri));
            }
            catch (Exception e)
            {
                throw new WebException(string.Format("Can't load {0}'s meetings from {1}: {2}", dayName, dayUri, e.Message), e);
            }
            var links = (document.DocumentNode.SelectNodes("//a[@class='meeting']") ?? Enumerable.Empty<HtmlNode>())
                .Where(link => !excludeRaces.Any(entry => RacePageReader.GetText(link).ToLower().Contains(entry)))
                .ToList();
            DateTime raceDate = DateTime.Today.AddDays(day == Date.Today ? 0 : 1);
            for (int i = 0; i < links.Count; ++i)
            {
                string fullName = RacePageReader.GetText(links[i]);
                SetState(ScrapperStateType.FetchingData, string.Format("Loading {0} ({1})...", fullName, dayName),
                         startPercent + 50.0 * i / links.Count);
                mCurrentMeeting = new Meeting();
                mCurrentMeeting.FullName = fullName;
                mCurrentMeeting.Name = fullName.Split('(')[0].Trim();
                try
                {
                    var pageUri = new Uri(dayUri, links[i].GetAttributeValue("href", string.Empty));
                    mPageReader.Read(Download(pageUri), raceDate);
                    meetings.Add(mCurrentMeeting);
                }
                catch (Exception e)
                {
                    if (WebSiteProblems != null)
                    {
                        WebSiteProblems(this, new ErrorEventArgs(string.Format("Can't load {0}: {1}", fullName, e.Message)));
                    }
                }
            }
        }

        private static string Download(Uri uri)
        {
            using (var client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(uri);
            }
        }

        private void mPageReader_RaceRead(object sender, RaceEventArgs e)
        {
            mCurrentMeeting.Races.Add(e.Race);
        }

        /// <summary>
        /// Each change replaces the state object, so that a reader on another thread never sees
        /// half of one.
        /// </summary>
        private void SetState(ScrapperStateType type, string message, double percentCompleted)
        {
            var state = new ScrapperState();
            state.State = type;
            state.Message = message;
            state.PercentCompleted = percentCompleted;
            State = state;
            if (StateChanged != null)
            {
                StateChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
