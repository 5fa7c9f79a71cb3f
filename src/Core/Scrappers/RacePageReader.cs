using System;
using System.Globalization;
using System.Linq;
using BigBoy.Core.Data;
using HtmlAgilityPack;

namespace BigBoy.Core.Scrappers
{
    /// <summary>
    /// Reads the races of one meeting page of the racing web site and hands each race on with
    /// RaceRead. A race is a section of class "race" with its distance, class and prize money in
    /// data attributes and its name in a heading; its table holds a "runner" row for each runner,
    /// followed by a "start" row for each of that runner's starts, the latest first.
    /// </summary>
    internal class RacePageReader
    {
        #region Fields and Properties

        /// <summary>
        /// A runner keeps this many of its latest starts, as many as ParticipantRating holds.
        /// </summary>
        private const int MAX_LAST_STARTS = 4;
        private static readonly CultureInfo mCulture = CultureInfo.InvariantCulture;

        public event EventHandler<RaceEventArgs> RaceRead;

        #endregion

        #region Methods

        /// <summary>
        /// Every race read is dated with the day it was fetched for.
        /// </summary>
        public void Read(string html, DateTime date)
        {
            var document = new HtmlDocument();
            document.LoadHtml(html);
            HtmlNodeCollection sections = document.DocumentNode.SelectNodes("//section[@class='race']");
            if (sections == null)
            {
                return;
            }
            foreach (HtmlNode section in sections)
            {
                var race = new Race();
                race.Date = date;
                race.Name = GetText(section.SelectSingleNode(".//h2"));
                race.Distance = double.Parse(section.GetAttributeValue("data-distance", "0"), mCulture);
                race.Class = section.GetAttributeValue("data-class", string.Empty);
                race.Prizemoney = int.Parse(section.GetAttributeValue("data-prizemoney", "0"), mCulture);
                Participant participant = null;
                foreach (HtmlNode row in section.SelectNodes(".//tr") ?? Enumerable.Empty<HtmlNode>())
                {
                    string[] cells = row.Elements("td").Select(GetText).ToArray();
                    string rowClass = row.GetAttributeValue("class", string.Empty);
                    if (rowClass == "runner")
                    {
                        participant = ReadParticipant(cells);
                        race.Participants.Add(participant);
                    }
                    else if (rowClass == "start" && participant != null && participant.LastStarts.Count < MAX_LAST_STARTS)
                    {
                        participant.LastStarts.Add(ReadLastStart(cells));
                    }
                }
                if (RaceRead != null)
                {
                    RaceRead(this, new RaceEventArgs(race));
                }
            }
        }

        /// <summary>
        /// Cells: tab number, horse, jockey, form line, barrier, weight, starts, prize money,
        /// place strike rate in percent, distance wins and track wins.
        /// </summary>
        private static Participant ReadParticipant(string[] cells)
        {
            var participant = new Participant();
            participant.TabNumber = int.Parse(cells[0], mCulture);
            participant.Horse = cells[1];
            participant.Jokey = cells[2];
            participant.FormLine = cells[3];
            participant.Barrier = int.Parse(cells[4], mCulture);
            participant.Weight = double.Parse(cells[5], mCulture);
            participant.TotalStarts = int.Parse(cells[6], mCulture);
            participant.TotalPrizemoney = int.Parse(cells[7], mCulture);
            participant.PlaceStrikeRate = double.Parse(cells[8], mCulture);
            participant.DistaceWins = int.Parse(cells[9], mCulture);
            participant.TrackWins = int.Parse(cells[10], mCulture);
            return participant;
        }

        /// <summary>
        /// Cells: date (yyyy-MM-dd), track code, track condition, distance, class, barrier,
        /// weight, margin in lengths and time as m:ss.ff or ss.ff.
        /// </summary>
        private static LastStartInfo ReadLastStart(string[] cells)
        {
            var start = new LastStartInfo();
            start.Date = DateTime.ParseExact(cells[0], "yyyy-MM-dd", mCulture);
            start.Venue = cells[1];
            start.Track = cells[2];
            start.Distance = double.Parse(cells[3], mCulture);
            start.Class = cells[4];
            start.Barrier = int.Parse(cells[5], mCulture);
            start.Weight = double.Parse(cells[6], mCulture);
            start.Margin = double.Parse(cells[7], mCulture);
            string[] timeParts = cells[8].Split(':');
            start.TimeSeconds = double.Parse(timeParts[timeParts.Length - 1], mCulture);
            if (timeParts.Length > 1)
            {
                start.TimeSeconds += 60 * int.Parse(timeParts[0], mCulture);
            }
            return start;
        }

        /// <summary>
        /// The trimmed text of a node with its entities decoded, empty for no node.
        /// </summary>
        internal static string GetText(HtmlNode node)
        {
            return node == null ? string.Empty : HtmlEntity.DeEntitize(node.InnerText).Trim();
        }

        #endregion
    }
}
