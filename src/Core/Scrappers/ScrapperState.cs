/*
 * Mutable progress snapshot made of a state type, a message and a completion percentage.
 */
using System;

namespace BigBoy.Core.Scrappers
{
    public class ScrapperState
    {
        public ScrapperStateType State { set; get; }
        public string Message { set; get; }
        public double PercentCompleted { set; get; }

        /// <summary>
        /// A new snapshot starts idle, with an empty message and zero percent.
        /// </summary>
        public ScrapperState()
        {
            State = ScrapperStateType.Idle;
            Message = String.Empty;
            PercentCompleted = 0.0;
        }
    }
}
