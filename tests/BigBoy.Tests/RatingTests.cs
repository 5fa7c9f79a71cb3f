/*
 * Runs the whole program through RecordingView and MainController, using the site files that
 * StandIn serves and the shipped Data, and checks the ratings shown and the three export forms.
 * The last test drives RatingCalculator directly with one runner built in code. Expected counts
 * such as five runners, three and two races today, four races tomorrow and 25 runners in the day
 * come from the site files, and expected factors come from the Data tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BigBoy.Core.Data;
using BigBoy.LookupTables;
using BigBoy.Properties;
using Xunit;

namespace BigBoy.Tests
{
    public class RatingTests
    {
        /// <summary>
        /// Column order of every export; after a split, index 2 is Horse and index 5 is Rank, which
        /// the asserts below read.
        /// </summary>
        private const string HEADER = "Tab No,Form,Horse,Jockey,Rating,Rank,Last Start Rating,Last Start Rank,Average Rating,Average Rank,Rated Price";

        [Fact]
        public void ControllerRatesEachRunnerFromTheShippedData()
        {
            // StandIn is created first so its Url can go into TestSettings; the using statements
            // dispose of them in reverse order.
            using (var site = new StandIn())
            using (new TestSettings(site.Url))
            {
                RecordingView view = RecordingView.Load(Date.Today);
                // Sand is the only last-start venue without a long name and is asked for with an
                // empty long name; RecordingView answers "Sandown", which the race 2 check relies
                // on.
                Assert.Equal(new[] { Tuple.Create("Sand", string.Empty) }, view.MissingNames);

                // Flemington race 3: the last start of runner 3 was on a heavy track, which has no
                // par time.
                view.ShowRace(Date.Today, 0, 2);
                List<ParticipantRating> ratings = view.Ratings;
                Assert.Equal(5, ratings.Count);
                // With all five ratings distinct, ranks 1 to 5 follow the ratings in descending
                // order without ties.
                Assert.All(ratings, rating => Assert.InRange(rating.Rating, 50, 200));
                Assert.True(ratings.Select(rating => rating.Rating).Distinct().Count() == 5);
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, ratings.OrderByDescending(r => r.Rating).Select(r => r.RatingRank));
                // The inverses of the rated prices add up to 1, as when five equal runners are
                // each priced 5.
                Assert.Equal(1, ratings.Sum(rating => 1 / rating.RatedPrice), 6);
                // Only runner 3's calculation failed; its start with no par time gets a rating of
                // 0, and every runner still gets a graph.
                Assert.Equal(new[] { 3 }, ratings.Where(rating => rating.CalculationFailed).Select(rating => rating.TabNo));
                Assert.Equal(0, ratings[2].LastStartRatings[0]);
                Assert.All(ratings, rating => Assert.NotNull(rating.Graph));

                // Race 2: runner 2's second start was at the track whose short name was typed in.
                view.ShowRace(Date.Today, 0, 1);
                Assert.InRange(view.Ratings[1].LastStartRatings[1], 50, 150);
                Assert.Empty(view.Errors);
            }
        }

        [Fact]
        public void ExportRaceWritesTheShownRaceHighestRatingFirst()
        {
            using (var site = new StandIn())
            using (var settings = new TestSettings(site.Url))
            {
                RecordingView view = RecordingView.Load(Date.Today);
                view.ShowRace(Date.Today, 1, 0);
                string file = settings.PathOf("race.csv");
                // The ';' separator turns the header's commas into semicolons in the file.
                view.Export(file, ExportType.CurrentRace, ';');

                string[] lines = File.ReadAllLines(file);
                Assert.Equal(HEADER.Replace(',', ';'), lines[0]);
                // The rank column reads 1 to 5 down the file, and the horses follow the view's
                // ratings sorted highest first.
                Assert.Equal(new[] { "1", "2", "3", "4", "5" }, lines.Skip(1).Select(line => line.Split(';')[5]));
                Assert.Equal(view.Ratings.OrderByDescending(r => r.Rating).Select(r => r.HorseName), lines.Skip(1).Select(line => line.Split(';')[2]));
                Assert.Empty(view.Errors);
            }
        }

        [Fact]
        public void ExportAllRacesWritesAFileForEachRaceOfBothDays()
        {
            using (var site = new StandIn())
            using (var settings = new TestSettings(site.Url))
            {
                // Both days are asked for in one load by combining the Date values with |.
                RecordingView view = RecordingView.Load(Date.Today | Date.Tomorrow);
                view.Export(settings.Folder, ExportType.AllRaces, ',');

                // Exporting all races writes a folder for each day, then one for each track's full
                // name, with a CSV for each race named "Race n - class".
                string flemington = Path.Combine(settings.Folder, "Today", "Flemington (VIC)");
                Assert.Equal(3, Directory.GetFiles(flemington).Length);
                Assert.Equal(2, Directory.GetFiles(Path.Combine(settings.Folder, "Today", "Ballarat (VIC)")).Length);
                Assert.Equal(4, Directory.GetFiles(Path.Combine(settings.Folder, "Tomorrow"), "*.csv", SearchOption.AllDirectories).Length);
                string[] lines = File.ReadAllLines(Path.Combine(flemington, "Race 1 - Maiden Plate.csv"));
                Assert.Equal(HEADER, lines[0]);
                // One header line, then one line for each of the race's five runners.
                Assert.Equal(6, lines.Length);
                Assert.Equal("1", lines[1].Split(',')[5]);
                Assert.Empty(view.Errors);
            }
        }

        [Fact]
        public void ExportToSingleFileListsEveryRunnerOfTheDayAndExtendingAddsThem()
        {
            using (var site = new StandIn())
            using (var settings = new TestSettings(site.Url))
            {
                RecordingView view = RecordingView.Load(Date.Today);
                string file = settings.PathOf("day.csv");
                view.Export(file, ExportType.AllRaceAsSingleFile, ',');

                string[] lines = File.ReadAllLines(file);
                Assert.Equal("Date,Track,Race," + HEADER, lines[0]);
                // One header line, then a row for each of the day's 25 runners, each row starting
                // with the date, track and race.
                Assert.Equal(1 + 25, lines.Length);
                Assert.StartsWith(DateTime.Today.ToShortDateString() + ",Flemington (VIC),Race 1 - Maiden Plate,", lines[1]);
                Assert.StartsWith(DateTime.Today.ToShortDateString() + ",Ballarat (VIC),Race 2 - Benchmark 64 Handicap,", lines[25]);

                view.Export(file, ExportType.AllRaceAsSingleFileExtending, ',');
                string[] extended = File.ReadAllLines(file);
                // The file already exists, so extending appends only the rows, without a second
                // header.
                Assert.Equal(lines.Concat(lines.Skip(1)), extended);
                Assert.Empty(view.Errors);
            }
        }

        /// <summary>
        /// A flat race runner with a jump start among its last starts has its margin, weight and
        /// distance factors reset to 1; in a jump race they stay.
        /// </summary>
        [Fact]
        public void JumpStartResetsMarginWeightAndDistanceFactorsInAFlatRaceOnly()
        {
            using (new TestSettings())
            {
                var tables = new LookupTableCollection(new ShortNamesList());
                tables.Load();
                var calculator = new RatingCalculator(tables);
                var meeting = new Meeting { Name = "Flemington", FullName = "Flemington (VIC)" };
                DateTime saturday = new DateTime(2026, 11, 28);
                // Each call builds the same runner and race; only the race class and the last
                // start's class change, so any difference in rating comes from those two classes.
                Func<string, string, double> rate = (raceClass, startClass) =>
                {
                    var race = new Race { Name = "Race 1", Date = saturday.AddDays(14), Distance = 2000, Class = raceClass };
                    var runner = new Participant { Horse = "Test", Jokey = "T. Baker", Barrier = 2, Weight = 60, TotalStarts = 4, TotalPrizemoney = 4000, PlaceStrikeRate = 50 };
                    runner.LastStarts.Add(new LastStartInfo { Date = saturday, Venue = "Flem", Track = "Good", Distance = 1400, Class = startClass, Weight = 56, Margin = 0, TimeSeconds = 85 });
                    return calculator.Calculate(runner, race, meeting, 1000).Rating;
                };
                // Product of the three factors that a jump start resets, for the first start:
                // margin 0, weight change 4 (60 minus 56) and distance change 600 (2000 minus
                // 1400). It must differ from 1 for the comparisons below to show anything.
                double factors = tables.BeatenDistanceTable.GetFactor(0, 2000, 0)
                    * tables.AllocatedWeightTable.GetFactor(4, 2000, 0)
                    * tables.DistanceChangeTable.GetFactor(600, 2000, 0);
                Assert.NotEqual(1, factors, 3);

                double flatStart = rate("BM78", "BM78");
                // A hurdle last start in a flat race divides out exactly these factors; in a
                // hurdle race they stay, so the rating equals the flat-start rating.
                Assert.Equal(flatStart / factors, rate("BM78", "Maiden Hurdle"), 9);
                Assert.Equal(flatStart, rate("Maiden Hurdle", "Maiden Hurdle"), 9);
            }
        }
    }
}
