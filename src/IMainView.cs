/*
 * Defines the contract between the main window and the code that drives it. Events tell the driver
 * that the user changed the date, track or race, asked for a reload or a data load, or chose an
 * export file. The current selection is read back through Filter and VisibleDate. Results go out
 * through setters for tracks, races, ratings, status and progress, and errors. SetMissingNames
 * takes short and long name pairs and returns a list of pairs.
 */
using System;
using System.Collections.Generic;
using BigBoy.Core.Scrappers;
using BigBoy.Core.Data;
namespace BigBoy
{
    /// <summary>
    /// Values are powers of two so they can be combined, e.g. Today | Tomorrow gives 3.
    /// </summary>
    [Flags]
    public enum Date
    {
        Today = 1,
        Tomorrow = 2
    }

    public enum ExportType { AllRaces = 0, AllRaceAsSingleFile = 1, CurrentRace = 2, AllRaceAsSingleFileExtending = 3 }

    interface IMainView
    {
        event EventHandler DateChanged;
        event EventHandler TrackChanged;
        event EventHandler RaceChanged;
        event EventHandler ReloadeDataNeed;
        event EventHandler<FileNameEventArgs> ExportRacesNeeded;
        event EventHandler NeedLoadData;

        RatingsFilter Filter { get; }
        Date VisibleDate { get; }

        

        void SetTracks(List<string> tracks);
        void SetRaces(List<Race> races); 
        void SetRatings(List<ParticipantRating> ratings);
        void SetStatusMessage(string message, bool isError = false, double percentComplete = 0, bool isProgressBarVisible = false);
        void ShowError(string message);
        void UpdateFilter(RatingsFilter filter);
        void SetFilterEnables(bool isEnable);
        List<Tuple<string, string>> SetMissingNames(List<Tuple<string, string>> shortLongNames);
        
    }
  
}
