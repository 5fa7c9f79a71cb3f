/*
 * Tests the web scraper and the race-page reader against StandIn sites, and the controller's error
 * path when nothing answers. The Fetch helper subscribes to the scraper's events before starting a
 * fetch. It then blocks until ErrorOccured or ScrapeCompleted fires, so each test reads States,
 * Problems, Errors and the meeting lists only after the fetch has ended. The scraper's source is
 * set through TestSettings, either from a StandIn's Url or by writing WebSiteUrl directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BigBoy.Core.Data;
using BigBoy.Core.Scrappers;
using Xunit;

namespace BigBoy.Tests
{
    public class WebDataTests
    {
        /// <summary>
        /// One fetch of the scraper, waited for, with what it raised.
        /// </summary>
        private sealed class Fetch
        {
            public WebDataScrapper Scrapper = new WebDataScrapper();
            /// <summary>
            /// Holds the State object read at each StateChanged, in order; the progress test
            /// filters these by type and message.
            /// </summary>
            public List<ScrapperState> States = new List<ScrapperState>();
            public List<string> Problems = new List<string>();
            public List<string> Errors = new List<string>();
            /// <summary>
            /// True only when ScrapeCompleted fired; a fetch that ended through ErrorOccured leaves
            /// it false.
            /// </summary>
            public bool Completed;

            public Fetch(string[] excludeRaces, Date date)
            {
                // Either ending event sets this, so the constructor returns after success or
                // failure alike; the 30-second wait fails the test if neither comes.
                var done = new ManualResetEventSlim();
                // Handlers are attached before FetchWebData so that no event raised early is
                // missed.
                Scrapper.StateChanged += (s, e) => States.Add(Scrapper.State);
                Scrapper.WebSiteProblems += (s, e) => Problems.Add(e.Error);
                Scrapper.ErrorOccured += (s, e) => { Errors.Add(e.Error); done.Set(); };
                Scrapper.ScrapeCompleted += (s, e) => { Completed = true; done.Set(); };
                Scrapper.FetchWebData(excludeRaces, date);
                Assert.True(done.Wait(TimeSpan.FromSeconds(30)), "The fetch did not end");
            }

            /// <summary>
            /// FullName carries the region, as in "Flemington (VIC)", while Name alone is
            /// "Flemington", as the asserts below show.
            /// </summary>
            public string[] Today
            {
                get { return Scrapper.TodayMeetings.Select(meeting => meeting.FullName).ToArray(); }
            }
        }

        [Fact]
        public void MeetingsNamedInTheExcludeFileAreSkipped()
        {
            using (var site = new StandIn())
            using (new TestSettings(site.Url))
            {
                // Without exclusions all three of today's meetings come back; this baseline shows
                // that the drop below comes from the filter.
                Assert.Equal(new[] { "Flemington (VIC)", "Ballarat (VIC)", "Sha Tin (HK)" }, new Fetch(new string[0], Date.Today).Today);

                // RaceFilter.Load fills Filter, which is passed as the exclusions; the asserted
                // result shows it removes Sha Tin (HK).
                var filter = new RaceFilter();
                filter.Load();
                var fetch = new Fetch(filter.Filter, Date.Today);
                Assert.Equal(new[] { "Flemington (VIC)", "Ballarat (VIC)" }, fetch.Today);
                Assert.Equal("Flemington", fetch.Scrapper.TodayMeetings[0].Name);
            }
        }

        [Fact]
        public void EachDayFillsHalfTheProgressAndDatesItsRaces()
        {
            using (var site = new StandIn())
            using (new TestSettings(site.Url))
            {
                // With both days the progress is split: the first FetchingData state is 0, today's
                // states stay below 50, tomorrow's run from 50 to below 100, and the last state is
                // Idle.
                var both = new Fetch(new string[0], Date.Today | Date.Tomorrow);
                Assert.True(both.Completed);
                Assert.Equal(ScrapperStateType.Idle, both.States.Last().State);
                List<ScrapperState> fetching = both.States.Where(state => state.State == ScrapperStateType.FetchingData).ToList();
                Assert.Equal(0, fetching[0].PercentCompleted);
                Assert.All(fetching.Where(state => state.Message.Contains("today")), state => Assert.InRange(state.PercentCompleted, 0, 49.9));
                Assert.All(fetching.Where(state => state.Message.Contains("tomorrow")), state => Assert.InRange(state.PercentCompleted, 50, 99.9));
                // Each race carries the date of the day it was fetched for: today's races have
                // DateTime.Today, and tomorrow's have the day after.
                Assert.All(both.Scrapper.TodayMeetings.SelectMany(m => m.Races), race => Assert.Equal(DateTime.Today, race.Date));
                Assert.All(both.Scrapper.TomorrowMeetings.SelectMany(m => m.Races), race => Assert.Equal(DateTime.Today.AddDays(1), race.Date));
                Assert.Equal(new[] { "Randwick (NSW)", "Warrnambool (VIC)" }, both.Scrapper.TomorrowMeetings.Select(m => m.FullName));

                // A Tomorrow-only fetch still begins at 0 rather than 50, and it leaves
                // TodayMeetings empty.
                var tomorrow = new Fetch(new string[0], Date.Tomorrow);
                Assert.Equal(0, tomorrow.States[0].PercentCompleted);
                Assert.Empty(tomorrow.Scrapper.TodayMeetings);
                Assert.Equal(2, tomorrow.Scrapper.TomorrowMeetings.Count);
            }
        }

        [Fact]
        public void SiteDownGivesAnErrorAndReloadLoadsOnceTheSiteIsUp()
        {
            // A free port with no StandIn on it yet makes the first load fail, which gives the
            // error path.
            int port = StandIn.FreePort();
            using (new TestSettings(StandIn.UrlOf(port)))
            {
                // Failed is waited on so the asserts run only once the error has been reported.
                var view = new RecordingView(Date.Today);
                new MainController().Initialize(view);
                view.LoadData();
                Assert.True(view.Failed.Wait(TimeSpan.FromSeconds(30)));
                Assert.Contains("Can't load today's meetings", view.Errors.Single());
                // Compared exactly, including the trailing space.
                Assert.Equal("Error occurred while loading data ", view.ErrorStatus);

                // A StandIn started on the same port makes the URL answer, so Reload on the same
                // view and controller now loads the tracks.
                using (new StandIn(null, port))
                {
                    view.Reload();
                    view.WaitLoaded();
                    Assert.Equal(new[] { "Flemington (VIC)", "Ballarat (VIC)" }, view.Tracks);
                }
            }
        }

        [Fact]
        public void FailingMeetingPageIsReportedAndTheRestStillLoad()
        {
            using (var settings = new TestSettings())
            {
                // The today pages are copied under the settings folder, so one page can be removed
                // without touching StandIn.SiteFolder.
                string site = Path.Combine(settings.Folder, "site");
                Directory.CreateDirectory(Path.Combine(site, "today"));
                foreach (string file in Directory.GetFiles(Path.Combine(StandIn.SiteFolder, "today")))
                {
                    File.Copy(file, Path.Combine(site, "today", Path.GetFileName(file)));
                }
                // Without ballarat.html, the Ballarat (VIC) page fails; that failure arrives as a
                // single WebSiteProblems entry, and the fetch still completes with Flemington's 3
                // races.
                File.Delete(Path.Combine(site, "today", "ballarat.html"));
                using (var standIn = new StandIn(site))
                {
                    // This TestSettings was given no URL, so WebSiteUrl is pointed at this StandIn
                    // by hand.
                    Properties.Settings.Default["WebSiteUrl"] = standIn.Url;
                    // The lower-case "(hk)" exclusion is enough to leave Sha Tin (HK) out, as the
                    // single remaining track shows.
                    var fetch = new Fetch(new[] { "(hk)" }, Date.Today);
                    Assert.True(fetch.Completed);
                    Assert.Contains("Ballarat (VIC)", fetch.Problems.Single());
                    Assert.Equal(new[] { "Flemington (VIC)" }, fetch.Today);
                    Assert.Equal(3, fetch.Scrapper.TodayMeetings[0].Races.Count);
                }
            }
        }

        [Fact]
        public void ReaderKeepsTheFourLatestStartsOfEachRunner()
        {
            // Each runner row is followed by its start rows; the reader keeps the first four, so
            // the fifth start is dropped.
            const string page = @"<section class=""race"" data-distance=""1400"" data-class=""BM78"" data-prizemoney=""75000""><h2>Race 2 - Handicap</h2><table>
<tr class=""runner""><td>1</td><td>Bold &amp; Brave</td><td>S. Ferris</td><td>2371</td><td>6</td><td>58.5</td><td>24</td><td>360000</td><td>17</td><td>1</td><td>0</td></tr>
<tr class=""start""><td>2026-12-01</td><td>Geel</td><td>Good</td><td>1200</td><td>Maiden</td><td>1</td><td>54</td><td>0</td><td>1:10.56</td></tr>
<tr class=""start""><td>2026-11-11</td><td>MVal</td><td>Soft</td><td>1000</td><td>BM64</td><td>8</td><td>56.5</td><td>1.5</td><td>57.72</td></tr>
<tr class=""start""><td>2026-10-20</td><td>Caul</td><td>Good</td><td>1100</td><td>BM64</td><td>6</td><td>58</td><td>4.5</td><td>1:04.91</td></tr>
<tr class=""start""><td>2026-10-01</td><td>Flem</td><td>Good</td><td>1400</td><td>BM70</td><td>3</td><td>57</td><td>2</td><td>1:23.10</td></tr>
<tr class=""start""><td>2026-09-01</td><td>Flem</td><td>Good</td><td>1400</td><td>BM70</td><td>3</td><td>57</td><td>2</td><td>1:23.10</td></tr>
<tr class=""runner""><td>2</td><td>First Go</td><td>A. Pike</td><td></td><td>3</td><td>57</td><td>0</td><td>0</td><td>0</td><td>0</td><td>0</td></tr>
</table></section>";
            var races = new List<Race>();
            var reader = new RacePageReader();
            reader.RaceRead += (s, e) => races.Add(e.Race);
            // The date passed here becomes the race's Date, and each race read is handed out
            // through RaceRead rather than returned.
            reader.Read(page, new DateTime(2026, 12, 14));

            Race race = races.Single();
            Assert.Equal("Race 2 - Handicap", race.Name);
            Assert.Equal(1400, race.Distance);
            Assert.Equal(new DateTime(2026, 12, 14), race.Date);
            Participant runner = race.Participants[0];
            // The &amp; in the cell is decoded to &.
            Assert.Equal("Bold & Brave", runner.Horse);
            Assert.Equal(58.5, runner.Weight);
            Assert.Equal(17, runner.PlaceStrikeRate);
            // Starts keep page order, so index 3 is the oldest of the four kept.
            Assert.Equal(new[] { "Geel", "MVal", "Caul", "Flem" }, runner.LastStarts.Select(start => start.Venue));
            Assert.Equal(new DateTime(2026, 10, 1), runner.LastStarts[3].Date);
            LastStartInfo last = runner.LastStarts[1];
            Assert.Equal("Soft", last.Track);
            Assert.Equal(1000, last.Distance);
            Assert.Equal(8, last.Barrier);
            Assert.Equal(56.5, last.Weight);
            Assert.Equal(1.5, last.Margin);
            // Times are converted to seconds: 57.72 stays 57.72, and 1:10.56 becomes 60 + 10.56 =
            // 70.56; both are compared to 6 decimal places.
            Assert.Equal(57.72, last.TimeSeconds, 6);
            Assert.Equal(70.56, runner.LastStarts[0].TimeSeconds, 6);
            // A runner with no start rows before the table ends gets an empty list.
            Assert.Empty(race.Participants[1].LastStarts);
        }
    }
}
