/*
 * Test helpers that set up the program around a test. TestSettings resets the shared
 * Settings.Default and gives each test a temporary folder. StandIn runs Python's http.server on a
 * loopback port to serve the site files. RecordingView takes the main window's place, so a test
 * can raise the view's events and read back what MainController shows. A test creates StandIn
 * first, passes its Url to TestSettings and disposes both at the end.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BigBoy.Core.Data;
using BigBoy.Properties;
using Xunit;

// The settings are one static object, and WinForms wants one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BigBoy.Tests
{
    /// <summary>
    /// Points the program's settings at a test's files: the Data paths with '/', as App.config
    /// gives them (under Mono the test host does not read BigBoy's config), a copy of
    /// shortnames.txt that the test may change, and the racing site's stand-in.
    /// </summary>
    internal sealed class TestSettings : IDisposable
    {
        public string Folder { get; private set; }

        public TestSettings(string webSiteUrl = null)
        {
            // Every setting goes back to its default on each construction, so a value that one
            // test changed does not carry into the next; the cast holds only while each default is
            // a string.
            foreach (SettingsProperty property in Settings.Default.Properties)
            {
                Settings.Default[property.Name] = ((string)property.DefaultValue).Replace('\\', '/');
            }
            // A GUID name gives each test a folder of its own, which Dispose deletes with
            // everything in it.
            Folder = Path.Combine(Path.GetTempPath(), "bigboy-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // Only the short names file is copied, because tests save to it; the other Data files
            // are read where their default paths point.
            Settings.Default["ShortNamesTable"] = Copy(Settings.Default.ShortNamesTable);
            if (webSiteUrl != null)
            {
                Settings.Default["WebSiteUrl"] = webSiteUrl;
            }
        }

        public string PathOf(string name)
        {
            return Path.Combine(Folder, name);
        }

        /// <summary>
        /// Returns the full path, so a test can put the result straight into a setting.
        /// </summary>
        public string Write(string name, string text)
        {
            File.WriteAllText(PathOf(name), text);
            return PathOf(name);
        }

        private string Copy(string file)
        {
            File.Copy(file, PathOf(Path.GetFileName(file)));
            return PathOf(Path.GetFileName(file));
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// The racing web site's stand-in of stubs/, served by Python's http.server on 127.0.0.1.
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        private Process mProcess;

        public string Url { get; private set; }

        public static string SiteFolder
        {
            get
            {
                // Walks up from the folder the test assembly runs in until it finds one that holds
                // stubs/site, so the site files are found at any build output depth.
                var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!Directory.Exists(Path.Combine(folder.FullName, "stubs", "site")))
                {
                    folder = folder.Parent;
                }
                return Path.Combine(folder.FullName, "stubs", "site");
            }
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose an unused loopback port; the listener is stopped at
            // once so that http.server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string UrlOf(int port)
        {
            return string.Format("http://127.0.0.1:{0}/", port);
        }

        public StandIn(string folder = null, int port = 0)
        {
            port = port == 0 ? FreePort() : port;
            Url = UrlOf(port);
            var info = new ProcessStartInfo("python3", string.Format("-m http.server {0} --bind 127.0.0.1 --directory \"{1}\"", port, folder ?? SiteFolder));
            info.UseShellExecute = false;
            // Both outputs are redirected and read asynchronously into empty handlers, so the
            // server's log lines are drained instead of filling the pipe.
            info.RedirectStandardError = true;
            info.RedirectStandardOutput = true;
            mProcess = Process.Start(info);
            mProcess.ErrorDataReceived += (s, e) => { };
            mProcess.OutputDataReceived += (s, e) => { };
            mProcess.BeginErrorReadLine();
            mProcess.BeginOutputReadLine();
            // Tries to connect up to 100 times, 100 ms apart, and returns on the first accepted
            // connection; after 100 refusals it throws.
            for (int i = 0; i < 100; ++i)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("The stand-in did not start");
        }

        public void Dispose()
        {
            // Kill is skipped if the server has already exited; WaitForExit then waits until the
            // process is gone.
            if (!mProcess.HasExited)
            {
                mProcess.Kill();
            }
            mProcess.WaitForExit();
        }
    }

    /// <summary>
    /// A main view that records what the controller shows and raises the view's events on a
    /// test's call. Ask for short names answers LongName for each.
    /// </summary>
    internal class RecordingView : IMainView
    {
        /// <summary>
        /// Becomes true once a status message equal to "Ready" arrives, and stays true; SetRatings
        /// signals mLoaded only after that, so ratings shown earlier do not end WaitLoaded.
        /// </summary>
        private bool mReady;
        private ManualResetEventSlim mLoaded = new ManualResetEventSlim();

#pragma warning disable 67 // the controller listens to these; no test raises them
        public event EventHandler DateChanged;
        public event EventHandler TrackChanged;
#pragma warning restore 67
        public event EventHandler RaceChanged;
        public event EventHandler ReloadeDataNeed;
        public event EventHandler<FileNameEventArgs> ExportRacesNeeded;
        public event EventHandler NeedLoadData;

        public RatingsFilter Filter { get; set; }
        public Date VisibleDate { get; set; }
        public List<string> Tracks { get; private set; }
        public List<ParticipantRating> Ratings { get; private set; }
        public List<Tuple<string, string>> MissingNames { get; private set; }
        public List<string> Errors { get; private set; }
        public ManualResetEventSlim Failed { get; private set; }
        public string ErrorStatus { get; private set; }
        /// <summary>
        /// The long name that SetMissingNames gives for every short name it is asked about; a test
        /// can change it before the load.
        /// </summary>
        public string LongName { get; set; }

        public RecordingView(Date date)
        {
            VisibleDate = date;
            Filter = new RatingsFilter(Date.Today, -1, -1);
            Errors = new List<string>();
            Failed = new ManualResetEventSlim();
            LongName = "Sandown";
        }

        public void SetTracks(List<string> tracks)
        {
            Tracks = tracks;
        }

        public void SetRaces(List<Race> races)
        {
        }

        public void SetRatings(List<ParticipantRating> ratings)
        {
            Ratings = ratings;
            if (mReady)
            {
                mLoaded.Set();
            }
        }

        public void SetStatusMessage(string message, bool isError = false, double percentComplete = 0, bool isProgressBarVisible = false)
        {
            mReady |= message == "Ready";
            if (isError)
            {
                ErrorStatus = message;
            }
        }

        public void ShowError(string message)
        {
            lock (Errors)
            {
                Errors.Add(message);
            }
            Failed.Set();
        }

        public void UpdateFilter(RatingsFilter filter)
        {
            Filter = filter;
        }

        public void SetFilterEnables(bool isEnable)
        {
        }

        public List<Tuple<string, string>> SetMissingNames(List<Tuple<string, string>> shortLongNames)
        {
            MissingNames = shortLongNames;
            // Each pair keeps its short name and takes LongName, so ("Sand", "") comes back as
            // ("Sand", "Sandown") with the default LongName.
            return shortLongNames.Select(pair => Tuple.Create(pair.Item1, LongName)).ToList();
        }

        /// <summary>
        /// Starts a controller on this view, loads the days and waits until the ratings show.
        /// </summary>
        public static RecordingView Load(Date date)
        {
            // Initialize comes before LoadData, because LoadData raises NeedLoadData without a
            // null check and so needs a handler already attached.
            var view = new RecordingView(date);
            new MainController().Initialize(view);
            view.LoadData();
            view.WaitLoaded();
            return view;
        }

        public void WaitLoaded()
        {
            // Fails the test if no ratings arrive after Ready within 30 seconds, and lists the
            // errors that ShowError recorded.
            Assert.True(mLoaded.Wait(TimeSpan.FromSeconds(30)), "The load did not end: " + string.Join("; ", Errors));
        }

        public void LoadData()
        {
            NeedLoadData(this, EventArgs.Empty);
        }

        public void Reload()
        {
            ReloadeDataNeed(this, EventArgs.Empty);
        }

        public void Export(string filename, ExportType exportType, char commas)
        {
            ExportRacesNeeded(this, new FileNameEventArgs(filename, exportType, commas));
        }

        /// <summary>
        /// The filter is set before RaceChanged is raised, so it is already in place for the
        /// handler; the indices count from 0, so (0, 2) picks the first track's third race.
        /// </summary>
        public void ShowRace(Date date, int trackIndex, int raceIndex)
        {
            Filter = new RatingsFilter(date, trackIndex, raceIndex);
            RaceChanged(this, EventArgs.Empty);
        }
    }
}
