/*
 * Drives the main window end to end on its own STA thread, and checks the two dialogs it opens by
 * themselves. The end-to-end test runs FormMain with MainController under Application.Run and lets
 * a 100 ms WinForms timer act as the user. Each tick answers whichever dialog is open. Once the
 * status reads Ready with rows in the grid, the tick records the boxes' contents, switches track,
 * race and date, then opens About and finally clicks Exit. Values are gathered in captured locals
 * and asserted on the test thread only after the UI thread has ended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BigBoy.LookupTables;
using BigBoy.Properties;
using Xunit;

namespace BigBoy.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Searches one level below each top-level menu of the form's single MenuStrip; Single
        /// throws when the name matches no item or more than one, so a renamed or deeper-nested
        /// item fails the test here.
        /// </summary>
        private static ToolStripItem MenuItem(Form form, string name)
        {
            return form.Controls.OfType<MenuStrip>().Single().Items.OfType<ToolStripMenuItem>()
                .SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>()).Single(item => item.Name == name);
        }

        /// <summary>
        /// The true argument searches all nested controls, and Single demands exactly one match.
        /// </summary>
        private static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Sorting by name makes the comparison independent of the grid's row order, so the
        /// expected lists below are alphabetical.
        /// </summary>
        private static List<string> Horses(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells["ColumnHorse"].Value).OrderBy(name => name).ToList();
        }

        /// <summary>
        /// Starts the window as Program.Main does and clicks through it as a user would: both days
        /// in the date dialog, the missing short name typed, then, once the ratings show, the second
        /// track, its second race and Tomorrow picked in the boxes, Help > About and File > Exit.
        /// </summary>
        [Fact]
        public void ProgramLoadsTheChosenDaysShowsAboutAndExits()
        {
            // TestSettings gets the StandIn's Url so the program reads its meetings from there;
            // both are disposed only after the asserts, including the short-names check at the
            // end.
            using (var site = new StandIn())
            using (var settings = new TestSettings(site.Url))
            {
                // These locals are written on the UI thread and read only after Join returns, so
                // the asserts see their final values.
                FormMain form = null;
                Exception failure = null;
                var otherForms = new List<string>();
                var tracks = new List<string>();
                List<string> races = null, firstRaceHorses = null, secondRaceHorses = null, tomorrowTracks = null;
                int dates = 0;
                int rows = 0;
                bool aboutShown = false;
                var thread = new Thread(() =>
                {
                    try
                    {
                        form = new FormMain();
                        new MainController().Initialize(form);
                        // A WinForms timer ticks on the UI thread, so the handler may touch
                        // controls directly without Invoke.
                        var timer = new System.Windows.Forms.Timer();
                        timer.Interval = 100;
                        // Set on the first tick that finds the results loaded, so the boxes are
                        // switched and About is requested once; later ticks only close dialogs
                        // until aboutShown is set.
                        bool exiting = false;
                        timer.Tick += (s, e) =>
                        {
                            // Exit waits for the tick after the About box closed, since the quit
                            // would otherwise end only the About box's message loop.
                            if (aboutShown)
                            {
                                timer.Stop();
                                MenuItem(form, "tsmiExit").PerformClick();
                                return;
                            }
                            // The list is copied first because closing a form changes
                            // Application.OpenForms while it is being walked.
                            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                            {
                                var dateSelect = open as FormDateSelect;
                                var shortNames = open as FormShortNames;
                                if (dateSelect != null)
                                {
                                    // Setting DialogResult on a modal dialog closes it; ticking
                                    // Tomorrow first makes the load cover Today | Tomorrow, which
                                    // the VisibleDate assert checks.
                                    dateSelect.chTomorrow.Checked = true;
                                    dateSelect.DialogResult = DialogResult.OK;
                                }
                                else if (shortNames != null)
                                {
                                    // Every listed short name gets the long name Sandown; the last
                                    // assert shows it was saved lowercased, since
                                    // GetLongName("Sand") returns "sandown".
                                    shortNames.SetNames(shortNames.GetNames().Select(n => Tuple.Create(n.Item1, "Sandown")).ToList());
                                    shortNames.DialogResult = DialogResult.OK;
                                }
                                else if (open is AboutBox1)
                                {
                                    aboutShown = true;
                                    open.Close();
                                }
                                else if (open != form)
                                {
                                    // Any other window is unexpected: its title is kept so
                                    // Assert.Empty can report it, and closing it stops it from
                                    // blocking the run.
                                    otherForms.Add(open.Text);
                                    open.Close();
                                }
                            }
                            var grid = (DataGridView)Find(form, "dgvResults");
                            // Ready alone is not enough, since the grid may still be empty; both
                            // conditions together mark the first race of the first track as shown.
                            if (!exiting && form.Controls.OfType<StatusStrip>().Single().Items["tsssStatusMessage"].Text == "Ready" && grid.RowCount > 0)
                            {
                                exiting = true;
                                // Read before any box changes, so 5 is the row count of
                                // Flemington's first race.
                                rows = grid.RowCount;
                                var trackBox = (ComboBox)Find(form, "cbTracks");
                                var raceBox = (ComboBox)Find(form, "cbRaces");
                                var dateBox = (ComboBox)Find(form, "cbDate");
                                tracks = trackBox.Items.Cast<string>().ToList();
                                dates = dateBox.Items.Count;
                                // The reads right after each change rely on the form refreshing
                                // the dependent box and grid within the SelectedIndex setter:
                                // index 1 of cbTracks gives Ballarat's races, then index 1 of
                                // cbRaces its second race, and index 1 of cbDate Tomorrow's
                                // tracks.
                                trackBox.SelectedIndex = 1;
                                races = raceBox.Items.Cast<string>().ToList();
                                // Taken after the track switch, so these are the horses of
                                // Ballarat's first race.
                                firstRaceHorses = Horses(grid);
                                raceBox.SelectedIndex = 1;
                                secondRaceHorses = Horses(grid);
                                dateBox.SelectedIndex = 1;
                                tomorrowTracks = trackBox.Items.Cast<string>().ToList();
                                // Mono's timer does not tick inside its own handler, so the About
                                // box is opened outside it.
                                form.BeginInvoke(new Action(() => MenuItem(form, "tsmiAbout").PerformClick()));
                            }
                        };
                        timer.Start();
                        Application.Run(form);
                    }
                    catch (Exception e)
                    {
                        // An exception on this thread would not reach xUnit, so it is kept and
                        // asserted null after the join.
                        failure = e;
                    }
                });
                // WinForms needs a single-threaded apartment, and a background thread does not
                // keep the test process alive if the window never closes and Join times out.
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();

                // Exit ends Application.Run, which ends the thread; hitting the 60-second timeout
                // means the click sequence stalled somewhere.
                Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "The program did not exit");
                Assert.Null(failure);
                Assert.Empty(otherForms);
                Assert.True(aboutShown);
                Assert.Equal(Date.Today | Date.Tomorrow, form.VisibleDate);
                Assert.Equal(2, dates);
                Assert.Equal(new[] { "Flemington (VIC)", "Ballarat (VIC)" }, tracks);
                Assert.Equal(5, rows);
                Assert.Equal(new[] { "Race 1 - Class 1 Handicap", "Race 2 - Benchmark 64 Handicap" }, races);
                Assert.Equal(new[] { "Gully Wind", "Outback Comet", "River Rush", "Sandstone Belle", "Star of Eden" }, firstRaceHorses);
                Assert.Equal(new[] { "Cinder Track", "Golden Wattle", "Highland Piper", "Mister Magpie", "Paper Tiger" }, secondRaceHorses);
                Assert.Equal(new[] { "Randwick (NSW)", "Warrnambool (VIC)" }, tomorrowTracks);
                // Reloads the short-names table from settings to confirm that the dialog's answer
                // was saved, not just shown.
                var names = new ShortNamesList();
                names.Load(Settings.Default.ShortNamesTable);
                Assert.Equal("sandown", names.GetLongName("Sand"));
            }
        }

        [Fact]
        public void DateDialogReturnsTheTickedDays()
        {
            // A new dialog has only Today ticked; each check box adds or removes its own flag in
            // Date.
            using (var dialog = new FormDateSelect())
            {
                Assert.Equal(Date.Today, dialog.Date);
                dialog.chTomorrow.Checked = true;
                Assert.Equal(Date.Today | Date.Tomorrow, dialog.Date);
                dialog.chToday.Checked = false;
                Assert.Equal(Date.Tomorrow, dialog.Date);
            }
        }

        [Fact]
        public void ShortNamesDialogReturnsThePairsItWasGiven()
        {
            // The empty long name checks that an unfilled entry comes back unchanged.
            var names = new List<Tuple<string, string>> { Tuple.Create("Sand", "sandown"), Tuple.Create("Echu", "") };
            using (var dialog = new FormShortNames())
            {
                dialog.SetNames(names);
                Assert.Equal(names, dialog.GetNames());
            }
        }
    }
}
