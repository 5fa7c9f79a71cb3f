/*
 * Holds the view's current selection as a date flag plus track and race positions, set together by
 * the constructor and changeable afterwards.
 */
namespace BigBoy
{
    public class RatingsFilter
    {
        #region Properties 

        public Date Date { get; set; }

        public int TrackIndex { get; set; }

        public int RaceIndex { get; set; }
        #endregion

        #region Constructors 

        public RatingsFilter(Date date, int trackIndex, int raceIndex)
        {
            this.Date = date;
            this.TrackIndex = trackIndex;
            this.RaceIndex = raceIndex;
        }
        #endregion
    }
}
