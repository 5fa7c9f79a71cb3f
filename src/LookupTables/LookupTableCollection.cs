/*
 * Builds and holds the lookup tables that rating needs, each loaded from the Data path that
 * Settings.Default gives for it. Construct it with the short names list, then call Load before
 * reading any property, since every table property is null until then. Load creates and loads the
 * tables one after another in a fixed order, so a failure leaves the tables after the failing one
 * unset and reaches the caller as a FileLoadException that names the file.
 */
using System;
using BigBoy.Properties;

namespace BigBoy.LookupTables
{
    /// <summary>
    /// All the lookup tables that RatingCalculator rates a runner through, each loaded from the
    /// file that Properties.Settings names for it.
    /// </summary>
    internal class LookupTableCollection
    {
        #region Fields and Properties

        /// <summary>
        /// Handed to VLookupTable, which needs it to turn a last start's track name into the name
        /// heading its vlookup column.
        /// </summary>
        private ShortNamesList mShortNamesList;

        public TrackTable TrackTable { get; private set; }
        public VLookupTable VLookupTable { get; private set; }
        public JockeyTable JockeyTable { get; private set; }
        public RangeTable PrizeMoneyTable { get; private set; }
        public TrackDistanceBonus TrackDistanceBonus { get; private set; }
        public RangeTable PlaceStrikeRateTable { get; private set; }
        public RangeTable BarrierTable { get; private set; }
        /// <summary>
        /// These four tables give a factor by a value, today's distance and which of the last four
        /// starts is being rated.
        /// </summary>
        public StartRangeTable DaysSinceStartTable { get; private set; }
        public StartRangeTable DistanceChangeTable { get; private set; }
        public StartRangeTable AllocatedWeightTable { get; private set; }
        public StartRangeTable BeatenDistanceTable { get; private set; }
        public CpmTable CpmTable { get; private set; }

        #endregion

        #region Constructors

        public LookupTableCollection(ShortNamesList shortNamesList)
        {
            mShortNamesList = shortNamesList;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads every table; the first file that fails stops the load with its FileLoadException.
        /// </summary>
        public void Load()
        {
            Settings settings = Settings.Default;
            TrackTable = new TrackTable();
            // TrackTable.Load takes no file name, unlike the CSV tables loaded below.
            TrackTable.Load();
            VLookupTable = new VLookupTable(mShortNamesList);
            try
            {
                // VLookupTable.Load takes no file name either, so the catch names
                // settings.VLookupTable itself and uses the message form that LoadError gives
                // every CSV table.
                VLookupTable.Load();
            }
            catch (Exception e)
            {
                throw CsvLookupTable.LoadError(settings.VLookupTable, e);
            }
            JockeyTable = new JockeyTable();
            JockeyTable.Load(settings.JockeyDB);
            PrizeMoneyTable = new RangeTable();
            PrizeMoneyTable.Load(settings.PrizeMoneyDB);
            TrackDistanceBonus = new TrackDistanceBonus();
            TrackDistanceBonus.Load(settings.TrackDistanceDB);
            PlaceStrikeRateTable = new RangeTable();
            PlaceStrikeRateTable.Load(settings.PlaceStrikeRateDB);
            BarrierTable = new RangeTable();
            BarrierTable.Load(settings.TodayBarrierDB);
            DaysSinceStartTable = new StartRangeTable();
            DaysSinceStartTable.Load(settings.DaysSinceStartDB);
            DistanceChangeTable = new StartRangeTable();
            DistanceChangeTable.Load(settings.DistanceChangeDB);
            AllocatedWeightTable = new StartRangeTable();
            AllocatedWeightTable.Load(settings.AllocatedWeightDB);
            BeatenDistanceTable = new StartRangeTable();
            BeatenDistanceTable.Load(settings.BeatenDistanceDB);
            CpmTable = new CpmTable();
            CpmTable.Load(settings.CpmDB);
        }

        #endregion
    }
}
