/*
 * Event data holding one error message string, fixed at construction.
 */
using System;

namespace BigBoy.Core.Scrappers
{
    public class ErrorEventArgs : EventArgs 
    {
        public string Error { get; private set; }

        public ErrorEventArgs(string error)
        {
            Error = error;
        }
    }
}
