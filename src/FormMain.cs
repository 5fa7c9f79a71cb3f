/*
 * A WinForms main window that acts as a passive view: user actions on the date, track and race
 * combo boxes, the export menu items and the Reload label are turned into events, and the listener
 * pushes tracks, races, ratings, filter state and progress back through the public Set and Update
 * methods. Those methods may be called from any thread; each one either queues itself onto the UI
 * thread with BeginInvoke or waits on it with Invoke. Filter, mRaces and mRatings are shared
 * between the pushed data and the combo handlers. On startup, FormMain_Shown fills the date list
 * from a modal dialog and only then raises NeedLoadData, so data loading never starts before a
 * date is chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using BigBoy.Core;
using BigBoy.Core.Data;
using NLog;

namespace BigBoy
{
    public partial class FormMain : Form, IMainView
    {
        /// <summary>
        /// Background colours for the cells ranked first and second; SetCellBackcolor also uses
        /// them as the selection colour.
        /// </summary>
        private readonly Color mTop1Color = Color.FromArgb(192, 255, 192);
        private readonly Color mTop2Color = Color.FromArgb(255, 224, 192);
        /// <summary>
        /// The current date, track and race selection. Each combo change replaces it with a new
        /// filter built from the combos, UpdateFilter(filter) can replace it from outside, and
        /// FormMain_Shown changes its Date in place.
        /// </summary>
        public RatingsFilter Filter { get; private set; }
        /// <summary>
        /// Holds the flags from the date dialog, which can include Today and Tomorrow together.
        /// </summary>
        public Date VisibleDate { get; private set; }
        public event EventHandler DateChanged;
        public event EventHandler TrackChanged;
        public event EventHandler RaceChanged;

        /// <summary>
        /// Raised from the Reload label through the delegate's BeginInvoke, so handlers run on a
        /// thread-pool thread and not on the UI thread.
        /// </summary>
        public event EventHandler ReloadeDataNeed;
        public event EventHandler<FileNameEventArgs> ExportRacesNeeded;
        /// <summary>
        /// Raised once, at the end of FormMain_Shown.
        /// </summary>
        public event EventHandler NeedLoadData;

        private Logger mLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The list last passed to SetRatings, kept by reference; UpdateRaceInfo reads its Count as
        /// the number of horses.
        /// </summary>
        private List<ParticipantRating> mRatings;
        /// <summary>
        /// A copy of the list passed to SetRaces, indexed by cbRaces.SelectedIndex, so its order
        /// must match the combo items one for one.
        /// </summary>
        private List<Race> mRaces;

        public FormMain()
        {
            InitializeComponent();
            // Clears the designer's sample text so the label stays empty until a race is selected.
            lRaceInfo.Text = string.Empty;
            // Track and race index -1 mean nothing is selected, the same value a ComboBox reports
            // with no selection.
            Filter = new RatingsFilter(Date.Today, -1, -1);

            mRaces = new List<Race>();
            mRatings = new List<ParticipantRating>();
            // Sorting the empty grid sets SortedColumn and SortOrder, so the first SetRatings call
            // re-sorts by rating, highest first.
            dgvResults.Sort(ColumnRating, ListSortDirection.Descending);
        }

        /// <summary>
        /// Calls made before the window handle exists are dropped. Calls from other threads are
        /// queued and return before the combo is updated.
        /// </summary>
        public void SetTracks(List<string> tracks)
        {
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new Action<List<string>>(SetTracks), tracks);
            }
            else
            {
                try
                {
                    cbTracks.Items.Clear();

                    for (int i = 0; i < tracks.Count; i++)
                    {
                        cbTracks.Items.Add(tracks[i]);
                    }

                    // An empty track list leaves the combo disabled.
                    cbTracks.Enabled = tracks.Count > 0;
                }
                catch (Exception e)
                {
                    mLogger.Error(string.Format("Error {0} {1}", e.Message, e.StackTrace));
                    ShowError(e.Message);
                }

            }
        }

        /// <summary>
        /// Same threading rules as SetTracks. The combo gets one name per race, so item i and
        /// mRaces[i] describe the same race.
        /// </summary>
        public void SetRaces(List<Race> races)
        {
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new Action<List<Race>>(SetRaces), races);
            }
            else
            {
                try
                {
                    mRaces = new List<Race>(races);
                    cbRaces.Items.Clear();

                    for (int i = 0; i < races.Count; i++)
                    {
                        cbRaces.Items.Add(races[i].Name);
                    }

                    cbRaces.Enabled = races.Count > 0;
                }
                catch (Exception e)
                {
                    mLogger.Error(string.Format("Error {0} {1}", e.Message, e.StackTrace));
                    ShowError(e.Message);
                }

            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch: one row per rating, the rank colours, and then a re-sort
        /// with the grid's current column and direction.
        /// </summary>
        public void SetRatings(List<ParticipantRating> ratings)
        {
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new Action<List<ParticipantRating>>(SetRatings), ratings);
            }
            else
            {
                try
                {
                    // Setting RowCount to zero removes every row left from the previous race.
                    dgvResults.RowCount = 0;

                    mRatings = ratings;

                    for (int i = 0; i < mRatings.Count; i++)
                    {
                        ParticipantRating rating = mRatings[i];

                        // Works on a copy so that clamping and rounding do not change the array
                        // inside the ParticipantRating. Indices 0 to 3 are read below, so each
                        // rating needs at least four last-start values and ranks.
                        double[] lastStartRatings = new double[rating.LastStartRatings.Length];
                        Array.Copy(rating.LastStartRatings, lastStartRatings, lastStartRatings.Length);

                        for (int j = 0; j < lastStartRatings.Length; j++)
                        {
                            double value = lastStartRatings[j];

                            // Negative values show as 0 and the rest are rounded to one decimal,
                            // e.g. -1.0 becomes 0 and 12.345 becomes 12.3.
                            value = value > 0 ? value : 0;
                            lastStartRatings[j] = Math.Round(value, 1);
                        }

                        var averageRating = rating.AverageRating > 0 ? rating.AverageRating : 0;
                        // For example, a RatedPrice of 3.5 becomes "$3.50", using the current
                        // culture's separators.
                        string priceString = string.Format("${0:N2}", rating.RatedPrice);
                        // Math.Round uses banker's rounding by default, so 72.5 becomes 72 and
                        // 73.5 becomes 74; the column's N0 format then shows no decimals.
                        double roundRating = Math.Round(rating.Rating, 0);
                        // Values must follow the designer column order: tab, form, horse, jockey,
                        // rating, then the 4th-last down to the last start, average, price and
                        // trend. That is why the last-start ratings are written in reverse, with
                        // index 0 as the most recent start.
                        dgvResults.Rows.Add(rating.TabNo, rating.FormLine, rating.HorseName, rating.HorseJockey,
                        roundRating,
                        lastStartRatings[3],
                        lastStartRatings[2],
                        lastStartRatings[1],
                        lastStartRatings[0],
                        Math.Round(averageRating, 1),
                        priceString,
                        rating.Graph);
                        // Rows.Add appends, and sorting waits until after the loop, so the new row
                        // is always the last one here.
                        int rowIndex = dgvResults.RowCount - 1;

                        // Rows whose rating is zero or whose calculation failed are drawn in red.
                        // The selection fore colour is set the same way so the row stays red when
                        // selected.
                        if (Math.Abs(rating.Rating) <= double.Epsilon || rating.CalculationFailed)
                        {
                            DataGridViewRow row = dgvResults.Rows[rowIndex];
                            row.DefaultCellStyle.ForeColor = Color.Red;
                            row.DefaultCellStyle.SelectionForeColor = row.DefaultCellStyle.ForeColor;
                        }
                        dgvResults.Rows[rowIndex].Height = 30;

                        // SetCellBackcolor colours the row at RowCount - 1, so these calls must
                        // come before the next Add and before the sort.
                        SetCellBackcolor(ColumnRating, rating.RatingRank);
                        SetCellBackcolor(ColumnAverageRating, rating.AverageRatingRank);
                        SetCellBackcolor(ColumnLast1Rating, rating.LastStartRanks[0]);
                        SetCellBackcolor(ColumnLast2Rating, rating.LastStartRanks[1]);
                        SetCellBackcolor(ColumnLast3Rating, rating.LastStartRanks[2]);
                        SetCellBackcolor(ColumnLast4Rating, rating.LastStartRanks[3]);
                    }

                    // Exporting the current race is allowed only when it has ratings. The other
                    // export items follow SetFilterEnables.
                    tsmiExportCSV.Enabled = mRatings.Count > 0;

                    // Rows go in in list order, so this re-applies the sort the user last picked
                    // (or the constructor's rating sort). That way the ordering carries over from
                    // one race to the next.
                    if (dgvResults.SortOrder != SortOrder.None)
                    {
                        ListSortDirection direction = ListSortDirection.Ascending;
                        if (dgvResults.SortOrder == SortOrder.Descending)
                        {
                            direction = ListSortDirection.Descending;
                        }

                        dgvResults.Sort(dgvResults.SortedColumn, direction);
                    }

                    // Refreshes the info label so its horse count matches the new ratings.
                    UpdateRaceInfo();
                }
                catch (Exception e)
                {
                    mLogger.Error(string.Format("Error {0} {1}", e.Message, e.StackTrace));
                    ShowError(e.Message);
                }

            }
        }

        /// <summary>
        /// Colours one cell in the last row by rank: rank 1 gets mTop1Color, rank 2 gets
        /// mTop2Color, and any other rank returns to the column's own background and the grid's
        /// default selection colour. The selection background is set too, so a highlighted row does
        /// not hide the rank colour.
        /// </summary>
        private void SetCellBackcolor(DataGridViewColumn column, int rank)
        {
            int rowIndex = dgvResults.RowCount - 1;

            if (rank == 1)
            {
                dgvResults[column.Name, rowIndex].Style.BackColor = mTop1Color;
                dgvResults[column.Name, rowIndex].Style.SelectionBackColor = mTop1Color;
            }
            else if (rank == 2)
            {
                dgvResults[column.Name, rowIndex].Style.BackColor = mTop2Color;
                dgvResults[column.Name, rowIndex].Style.SelectionBackColor = mTop2Color;
            }
            else
            {
                dgvResults[column.Name, rowIndex].Style.BackColor = column.DefaultCellStyle.BackColor;
                dgvResults[column.Name, rowIndex].Style.SelectionBackColor = dgvResults.DefaultCellStyle.SelectionBackColor;
            }
        }

        /// <summary>
        /// Same threading rules as the other Set methods. On an error, the progress bar is hidden
        /// and the Reload label is shown.
        /// </summary>
        public void SetStatusMessage(string message, bool isError, double percentCompleted, bool isProgressBarVisible)
        {
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, bool, double, bool>(SetStatusMessage), message, isError, percentCompleted, isProgressBarVisible);
            }

            else
            {
                try
                {
                    tsssStatusMessage.Text = message;

                    if (isProgressBarVisible && !isError)
                    {
                        // The percentage is truncated and then capped at the bar's Maximum; e.g.
                        // 73.9 becomes 73, and 120 becomes 100 with the default maximum (50 when
                        // only one date was chosen).
                        int progress = (int)percentCompleted;

                        if (progress > tspbProcessProgress.Maximum) progress = tspbProcessProgress.Maximum;

                        tspbProcessProgress.Value = progress;
                    }

                    tspbProcessProgress.Visible = isProgressBarVisible && !isError;
                    tsslReload.Visible = isError;
                }
                catch (Exception e)
                {
                    mLogger.Error(string.Format("Error {0} {1}", e.Message, e.StackTrace));
                    ShowError(e.Message);
                }

            }
        }

        /// <summary>
        /// Unlike the other public methods it does not check IsHandleCreated. An off-thread call is
        /// queued, and the message box then shows on the UI thread.
        /// </summary>
        public void ShowError(string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(ShowError), message);
            }
            else
                MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Uses the blocking Invoke, so an off-thread caller waits until the combos show the new
        /// filter. The three SelectedIndexChanged handlers are detached while the selection is set.
        /// Without that, each assignment would rebuild Filter from half-updated combos and raise
        /// DateChanged, TrackChanged or RaceChanged back to the caller.
        /// </summary>
        public void UpdateFilter(RatingsFilter filter)
        {
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                Invoke(new Action<RatingsFilter>(UpdateFilter), filter);
            }
            else
            {
                try
                {
                    Filter = filter;
                    cbDate.SelectedIndexChanged -= cbDate_SelectedIndexChanged;
                    cbTracks.SelectedIndexChanged -= cbTracks_SelectedIndexChanged;
                    cbRaces.SelectedIndexChanged -= cbRaces_SelectedIndexChanged;

                    cbDate.SelectedItem = Filter.Date;
                    cbTracks.SelectedIndex = Filter.TrackIndex;
                    cbRaces.SelectedIndex = Filter.RaceIndex;
                    cbRaces.Enabled = cbRaces.Items.Count > 0;

                    cbDate.SelectedIndexChanged += cbDate_SelectedIndexChanged;
                    cbTracks.SelectedIndexChanged += cbTracks_SelectedIndexChanged;
                    cbRaces.SelectedIndexChanged += cbRaces_SelectedIndexChanged;
                }
                catch (Exception e)
                {
                    mLogger.Error(string.Format("Error {0} {1}", e.Message, e.StackTrace));
                    ShowError(e.Message);
                }

            }
        }

        /// <summary>
        /// Turns the three combos and the three all-races export items on or off together. It does
        /// this whatever the combos contain, while tsmiExportCSV is managed by SetRatings.
        /// </summary>
        public void SetFilterEnables(bool isEnable)
        {
            if (!IsHandleCreated)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(SetFilterEnables), isEnable);
                return;
            }
            cbDate.Enabled = isEnable;
            cbTracks.Enabled = isEnable;
            cbRaces.Enabled = isEnable;
            tsmiExportAllRaces.Enabled = isEnable;
            tsmiExportAustralianRaces.Enabled = isEnable;
            tsmiExportWithExtending.Enabled = isEnable;
        }

        /// <summary>
        /// Rebuilds Filter from the combos' current selection. The cast needs a Date item to be
        /// selected in cbDate; those items are added in FormMain_Shown.
        /// </summary>
        private void UpdateFilter()
        {
            Date date = (Date)cbDate.SelectedItem;
            Filter = new RatingsFilter(date, cbTracks.SelectedIndex, cbRaces.SelectedIndex);
            UpdateRaceInfo();
        }

        /// <summary>
        /// Uses the selected race index into mRaces. With no races or no selection, the label keeps
        /// its previous text. The horse count comes from mRatings, so until SetRatings runs it
        /// shows the previous race's count.
        /// </summary>
        private void UpdateRaceInfo()
        {
            int index = cbRaces.SelectedIndex;

            if (mRaces.Count > 0 && index >= 0)
            {
                Race race = mRaces[index];
                lRaceInfo.Text = string.Format("Distance: {0} meters; Class: {1}; Prizemoney: ${2}; Horses in race: {3}", race.Distance, race.Class, race.Prizemoney, mRatings.Count);
            }
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            // Shown modally and disposed once it closes.
            var box = new AboutBox1();
            box.ShowDialog();
            box.Dispose();
        }

        /// <summary>
        /// Each combo handler rebuilds Filter before raising its event, so event handlers can read
        /// the new selection from Filter. Any exception is logged and shown rather than passed on.
        /// </summary>
        private void cbTracks_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateFilter();
                if (this.TrackChanged != null)
                    this.TrackChanged(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                ShowError(ex.Message);
            }
        }

        private void cbRaces_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                UpdateFilter();
                if (RaceChanged != null)
                    this.RaceChanged(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                ShowError(ex.Message);
            }
        }

        private void cbDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                UpdateFilter();
                if (this.DateChanged != null)
                    this.DateChanged(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                ShowError(ex.Message);
            }
        }

        private void tsslReload_Click(object sender, EventArgs e)
        {
            try
            {
                // The delegate's BeginInvoke works only when the event has exactly one subscriber;
                // with more, it throws and the catch below shows the error. The delegate itself is
                // passed as the async state so EndReload can call EndInvoke on it.
                if (ReloadeDataNeed != null)
                    ReloadeDataNeed.BeginInvoke(this, EventArgs.Empty, EndReload, ReloadeDataNeed);
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Ends the reload handler's call on the thread that ran it, and shows what it threw.
        /// </summary>
        private void EndReload(IAsyncResult result)
        {
            try
            {
                ((EventHandler)result.AsyncState).EndInvoke(result);
            }
            catch (Exception ex)
            {
                // This callback runs on the thread-pool thread, and ShowError queues the message
                // box back onto the UI thread.
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Exports every race into the chosen folder, using the default comma separator of
        /// OnExportRaces.
        /// </summary>
        private void tsmiExportAllRaces_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                dlg.Description = "Export All Races";
                dlg.ShowNewFolderButton = true;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    OnExportRaces(dlg.SelectedPath, ExportType.AllRaces);
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
                mLogger.Error(ex.Message);
            }
        }

        private void tsmiExportAllRacesSingleFile_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.DefaultExt = ".csv";
                // FileDialog.FilterIndex is 1-based, so index 2, checked below, is the second
                // entry, the semicolon format; both entries use the same *.csv pattern.
                dlg.Filter = "csv file with commas|*.csv|csv file with semicolons|*.csv";
                dlg.FilterIndex = 0;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    char fileCommas = ',';

                    if (dlg.FilterIndex == 2)
                    {
                        fileCommas = ';';
                    }

                    OnExportRaces(dlg.FileName, ExportType.AllRaceAsSingleFile, fileCommas);
                }
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Exports only the race shown in the grid, to the chosen file.
        /// </summary>
        private void tsmiExportCSV_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.DefaultExt = ".csv";
                dlg.Filter = "csv file with commas|*.csv|csv file with semicolons|*.csv";
                dlg.FilterIndex = 0;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    char fileCommas = ',';

                    if (dlg.FilterIndex == 2)
                    {
                        fileCommas = ';';
                    }

                    OnExportRaces(dlg.FileName, ExportType.CurrentRace, fileCommas);
                }
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                ShowError(ex.Message);
            }
        }

        private void tsmiExportWithExtending_Click(object sender, EventArgs e)
        {
            try
            {
                // An open dialog is used because this mode adds to an existing file, and by
                // default OpenFileDialog accepts only files that exist.
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.DefaultExt = ".csv";
                dlg.Filter = "csv file with commas|*.csv|csv file with semicolons|*.csv";
                dlg.FilterIndex = 0;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    char fileCommas = ',';

                    if (dlg.FilterIndex == 2)
                    {
                        fileCommas = ';';
                    }

                    OnExportRaces(dlg.FileName, ExportType.AllRaceAsSingleFileExtending, fileCommas);
                }
            }
            catch (Exception ex)
            {
                mLogger.Error(string.Format("Error {0} {1}", ex.Message, ex.StackTrace));
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Raises ExportRacesNeeded synchronously on the UI thread. Anything its handler throws
        /// reaches the calling click handler's catch.
        /// </summary>
        private void OnExportRaces(string filename, ExportType exportType, char commas = ',')
        {
            if (this.ExportRacesNeeded != null)
            {
                ExportRacesNeeded(this, new FileNameEventArgs(filename, exportType, commas));
            }
        }

        /// <summary>
        /// Short view hides the jockey column and the 4th, 3rd and 2nd last start ratings, and
        /// leaves the last start and average ratings visible. The designer starts the box checked
        /// with those columns already hidden.
        /// </summary>
        private void chShortView_CheckedChanged(object sender, EventArgs e)
        {
            bool isShortView = chShortView.Checked;

            ColumnJokey.Visible = !isShortView;
            ColumnLast3Rating.Visible = !isShortView;
            ColumnLast2Rating.Visible = !isShortView;
            ColumnLast4Rating.Visible = !isShortView;
        }

        /// <summary>
        /// Runs when the form is first shown. It asks for the dates in a modal dialog, fills cbDate
        /// with the chosen ones in Today-then-Tomorrow order, and then asks for data. Example:
        /// choosing both flags gives two items and Filter.Date = Today, with the default bar
        /// maximum. Choosing Tomorrow alone gives one item, Filter.Date = Tomorrow, and a maximum
        /// of 50.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            FormDateSelect dateSelect = new FormDateSelect();
            dateSelect.ShowDialog(this);

            Date date = dateSelect.Date;
            dateSelect.Dispose();

            cbDate.Items.Clear();
            // Tomorrow is the fallback and is replaced by Today whenever Today was chosen, so
            // Today wins when both are chosen. If neither flag is set, cbDate stays empty and the
            // filter keeps Tomorrow.
            Filter.Date = Date.Tomorrow;
            if (date.HasFlag(Date.Today))
            {
                cbDate.Items.Add(Date.Today);
                Filter.Date = Date.Today;
            }

            if (date.HasFlag(Date.Tomorrow))
            {
                cbDate.Items.Add(Date.Tomorrow);
            }

            // With a single date the bar's top is 50, so a reported 50 percent already fills the
            // bar.
            if (cbDate.Items.Count == 1)
            {
                tspbProcessProgress.Maximum = 50;
            }

            VisibleDate = date;

            // cbDate is filled and VisibleDate set before this, so NeedLoadData handlers can read
            // both. No date item is selected yet; UpdateFilter(filter) does that.
            OnNeedLoadData();
        }

        /// <summary>
        /// Shows a modal FormShortNames for the given name pairs and returns the pairs it produces.
        /// Off-thread callers block on Invoke until the dialog closes. The result is an empty list
        /// when the handle does not exist yet, the dialog is not accepted with OK, or an error is
        /// caught.
        /// </summary>
        public List<Tuple<string, string>> SetMissingNames(List<Tuple<string, string>> names)
        {
            List<Tuple<string, string>> list = new List<Tuple<string, string>>();

            if (!IsHandleCreated)
                return list;

            if (InvokeRequired)
            {
                list = (List<Tuple<string, string>>)Invoke(new Func<List<Tuple<string, string>> ,List<Tuple<string, string>>>(SetMissingNames), names);
            }
            else
            {
                try
                {
            
                    FormShortNames form = new FormShortNames();
                    form.Owner = this;
                    form.SetNames(names);

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        list = form.GetNames();
                    }
                    form.Dispose();
                }
                catch (Exception e)
                {
                    mLogger.Error(string.Format("Error {0} {1}", e.Message, e.StackTrace));
                    ShowError(e.Message);
                }
            }
            return list;
        }

        private void OnNeedLoadData()
        {
            if (NeedLoadData != null)
            {
                NeedLoadData(this, EventArgs.Empty);
            }
        }
    }
}
