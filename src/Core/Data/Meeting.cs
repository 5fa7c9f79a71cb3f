using System.Collections.Generic;

namespace BigBoy.Core.Data
{
    /// <summary>
    /// A race meeting of one day. Name is the plain track name that the track table knows, and
    /// FullName the name as the web site lists it, such as "Flemington (VIC)".
    /// </summary>
    public class Meeting
    {
        public string Name { get; set; }
        public string FullName { get; set; }
        public List<Race> Races { get; set; }

        public Meeting()
        {
            Races = new List<Race>();
        }
    }
}
