/*
 * Each test points Settings.Default, through TestSettings, at the shipped Data files or at small
 * files it writes into its temporary folder. It then loads a table and checks the values the table
 * gives back. Expected values such as 1.04 or 1.045 therefore come from the shipped Data content,
 * while the written files give exact inputs for parsing, quoting and failure cases.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using BigBoy.LookupTables;
using BigBoy.Properties;
using Xunit;

namespace BigBoy.Tests
{
    public class LookupTableTests
    {
        [Fact]
        public void CsvTableSkipsHeaderAndBlankLinesAndQuotesOnSave()
        {
            using (var settings = new TestSettings())
            {
                var loaded = new CsvTable();
                // The header line and the blank line between the rows are dropped, which leaves
                // two rows, so index 1 is the Caulfield row.
                loaded.Load(settings.Write("in.csv", "Code,Name\nFlem,Flemington\n\nCaul,Caulfield\n"));
                Assert.Equal(2, loaded.LinesCount);
                Assert.Equal(new[] { "Caul", "Caulfield" }, loaded.GetLine(1));

                // Extending a file that is not there yet writes its header too.
                var table = new CsvTable(new[] { "Horse", "Price" }, ';');
                table.Extend = true;
                // The first value holds quotes, which are doubled inside quotes; the price holds
                // the ';' separator, so it is quoted as well.
                table.AddLine(new List<string> { "Say \"When\"", "$1;234.00" });
                string file = settings.PathOf("out.csv");
                table.Save(file);
                Assert.Equal(new[] { "Horse;Price", "\"Say \"\"When\"\"\";\"$1;234.00\"" }, File.ReadAllLines(file));
            }
        }

        [Fact]
        public void ShortNamesKeepTheirPairsInLowerCaseThroughSaveAndLoad()
        {
            using (var settings = new TestSettings())
            {
                var names = new ShortNamesList();
                // This loads the test's own copy, so the Save below does not touch the shipped
                // file.
                names.Load(Settings.Default.ShortNamesTable);
                Assert.False(names.Contains("Sand"));
                // Add trims and lowers both names, so "Sand " is stored as "sand" with "sandown",
                // and it is found later as "SAND".
                names.Add("Sand ", "Sandown");
                names.Save(Settings.Default.ShortNamesTable);

                var reloaded = new ShortNamesList();
                reloaded.Load(Settings.Default.ShortNamesTable);
                Assert.True(reloaded.Contains("SAND"));
                Assert.Equal("sandown", reloaded.GetLongName("sand"));
                // An entry from the shipped file, written back by Save together with the new entry
                // and read again.
                Assert.Equal("flemington", reloaded.GetLongName("Flem"));
            }
        }

        [Fact]
        public void RangeTablesTakeTheLowerEdgeOnlyAndGiveOneOutsideEveryRow()
        {
            using (new TestSettings())
            {
                var barriers = new RangeTable();
                barriers.Load(Settings.Default.TodayBarrierDB);
                Assert.Equal(1.04, barriers.GetFactor(1));
                Assert.Equal(1.00, barriers.GetFactor(4));
                Assert.Equal(1, barriers.GetFactor(25));
                Assert.Equal(1, barriers.GetFactor(0));

                var days = new StartRangeTable();
                days.Load(Settings.Default.DaysSinceStartDB);
                // 1399 and 1400 land in different distance rows because a row's upper edge is
                // excluded; startIndex 1 reads the Start 2 factor column.
                Assert.Equal(1.03, days.GetFactor(7, 1399, 0));
                Assert.Equal(1.045, days.GetFactor(7, 1400, 0));
                Assert.Equal(0.99, days.GetFactor(6.9, 1200, 1));
                Assert.Equal(1, days.GetFactor(-1, 1200, 0));
            }
        }

        [Fact]
        public void ParTimeIsEstimatedUpTo20MetersPastAListedDistance()
        {
            using (var settings = new TestSettings())
            {
                // "1.10.1" reads as 1 minute 10.1 seconds, so 70.1; the asserts show 0.5 seconds
                // added for each 10 metres past 1200, up to 1220 and no further.
                Settings.Default["VLookupTable"] = settings.Write("vlookup.csv", "Flemington\n1200(good)1.10.1\n1400(good)1.23.0\n1000(soft)59.05\n1200(soft)1.10.05\n");
                var names = new ShortNamesList();
                names.Add("Flem", "Flemington");
                var table = new VLookupTable(names);
                table.Load();

                Assert.Equal(70.1, table.GetRaceParTime("Flem", "Good", 1200).Value, 6);
                Assert.Equal(70.6, table.GetRaceParTime("Flem", "Good", 1210).Value, 6);
                Assert.Equal(71.1, table.GetRaceParTime("Flem", "Good", 1220).Value, 6);
                Assert.Null(table.GetRaceParTime("Flem", "Good", 1221));
                Assert.Null(table.GetRaceParTime("Flem", "Good", 1190));
                Assert.Null(table.GetRaceParTime("Flem", "Heavy", 1200));
                // The fraction's digits stand as written, leading zeros too, in both forms.
                Assert.Equal(59.05, table.GetRaceParTime("Flem", "Soft", 1000).Value, 6);
                Assert.Equal(70.05, table.GetRaceParTime("Flem", "Soft", 1200).Value, 6);
                // Only Flem has a short name entry in this list, so Caul gets no par time.
                Assert.Null(table.GetRaceParTime("Caul", "Good", 1200));
            }
        }

        [Fact]
        public void BrokenOrMissingDataFileStopsTheStartWithAnErrorNamingIt()
        {
            using (var settings = new TestSettings())
            {
                // "fast" is not a number, so loading the jockey file fails, and Initialize reports
                // a single error through ShowError that names the file and asks for a restart.
                Settings.Default["JockeyDB"] = settings.Write("BrokenJockeys.csv", "Jockey,Factor\nT. Baker,fast\n");
                var view = new RecordingView(Date.Today);
                new MainController().Initialize(view);
                Assert.Contains("Problem with BrokenJockeys.csv file.", view.Errors.Single());
                Assert.Contains("Please, fix an error and restart the program", view.Errors.Single());

                // The good jockey file is put back so that the load runs on to CpmDB, the last
                // table, whose file does not exist.
                Settings.Default["JockeyDB"] = "Data/JockeyDB.csv";
                Settings.Default["CpmDB"] = settings.PathOf("MissingCpm.csv");
                Assert.Contains("MissingCpm.csv", Assert.Throws<FileLoadException>(() => new LookupTableCollection(new ShortNamesList()).Load()).Message);
                // CpmDB is still missing, but VLookupTable loads earlier, so this exception names
                // the pars file, whose line is not in the 1200(good)1.10.1 form.
                Settings.Default["VLookupTable"] = settings.Write("BrokenPars.csv", "Flemington\n1200 good 1.10.1\n");
                Assert.Contains("BrokenPars.csv", Assert.Throws<FileLoadException>(() => new LookupTableCollection(new ShortNamesList()).Load()).Message);
            }
        }
    }
}
