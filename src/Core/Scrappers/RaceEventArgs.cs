/*
 * Event data carrying one Race object, fixed once passed to the constructor.
 */
using System;
using BigBoy.Core.Data;

namespace BigBoy.Core.Scrappers
{
    internal class RaceEventArgs : EventArgs
    {
        public Race Race { get; private set; }

        public RaceEventArgs(Race race)
        {
            Race = race;
        }
    }
}
