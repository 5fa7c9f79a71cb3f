/*
 * Rates each runner in a race using factors read from one shared LookupTableCollection, the only
 * state the calculator holds. Calculate multiplies a base of 100 by eight factors, rates each past
 * start against a par time, averages those ratings and draws a small graph. The parameters set the
 * call order: CalculateTotalAPM gives the field average that Calculate needs for each runner.
 * Afterwards CalculateRanks ranks the field in place, and CalculateTotalRating provides the total
 * that CalculateRatedPrices turns into prices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using BigBoy.Core.Data;
using BigBoy.LookupTables;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BigBoy
{
    class RatingCalculator
    {
        #region Fields and Properties

        /// <summary>
        /// Source of every factor and par time; all the bonus helpers read from it and nothing in
        /// this class changes it.
        /// </summary>
        private LookupTableCollection mLookupTableCollection;

        #endregion

        #region Constructors

        public RatingCalculator(LookupTableCollection tableCollection)
        {
            mLookupTableCollection = tableCollection;
        }
        #endregion

        #region Methods

        public ParticipantRating Calculate(Participant participant, Race race, Meeting meeting,double totalApm)
        {
            double rating = 0;

            double beatenDistanceBouns = 1;
            double allocatedWeightChangeBouns = 1;
            double distanceChangeBouns = 1;
            double daysSinceLastStartBouns = 1;
            double barrierBouns = 1;
            double horseHistoryBouns = 1;
            double prizeMoneyBonus = 1;
            double jockeyRatingBonus = 1;

            
            // Each helper returns a multiplier: 1 leaves the rating unchanged, a value above 1
            // raises it and a value below 1 lowers it.
            beatenDistanceBouns = GetBeatenDistanceBonus(participant, meeting, race);
            allocatedWeightChangeBouns = GetAllocatedWeightChangeBonus(participant, race);
            distanceChangeBouns = GetDistanceChangeBonus(participant, race);
            daysSinceLastStartBouns = GetDaysSinceLastStartBonus(participant, race);
            barrierBouns = GetBarrierBonus(participant);
            horseHistoryBouns = GetHorseHistoryBonus(participant);
            prizeMoneyBonus = GetPrizeMoneyBonus(participant,totalApm);
            jockeyRatingBonus = GetJockeyRatingBonus(participant);

            // In a flat race, a horse with any jump start in its history has its three past-run
            // comparison factors (margin with venue class, weight change, distance change) reset
            // to 1. Days since start, barrier, history, prize money and jockey still count.
            if (IsJumpRace(race.Class) == false)
            {
                if (IsJumpStarts(participant) == true)
                {                    
                    beatenDistanceBouns = 1;
                    allocatedWeightChangeBouns = 1;
                    distanceChangeBouns = 1;
                }
            }

            // Product of base 100 and all factors, e.g. barrier 1.05 and jockey 0.9 with all
            // others at 1 give 100 × 1.05 × 0.9 = 94.5.
            rating = 100 * beatenDistanceBouns *
                allocatedWeightChangeBouns *
                distanceChangeBouns *
                daysSinceLastStartBouns *
                barrierBouns *
                horseHistoryBouns *
                prizeMoneyBonus *
                jockeyRatingBonus;




            ParticipantRating participantRanting = new ParticipantRating();

            double allRatingSum = 0;

            List<double> calculatedRatings = new List<double>();

            // Each past start is rated on its own. A start that can't be rated is stored as 0 and
            // marks the whole result as failed, but the loop carries on.
            for (int i = 0, count = participant.LastStarts.Count; i < count; i++)
            {
                double? startRanting = CalculateRating(participant.LastStarts[i]);

                double calculatedRanting = 0;

                if (startRanting.HasValue == true)
                {
                    calculatedRanting = startRanting.Value;
                    calculatedRatings.Add(calculatedRanting);

                    allRatingSum += calculatedRanting;

                }
                else
                {
                    participantRanting.CalculationFailed = true;
                }

                participantRanting.LastStartRatings[i] = calculatedRanting;
            }

            // The average covers only rated starts, e.g. 102, unrated, 98 gives 200 / 2 = 100
            // while the stored list reads 102, 0, 98. With no rated starts it is 0 instead of a
            // division by zero.
            if (calculatedRatings.Count == 0)
            {
                participantRanting.AverageRating = 0;
            }
            else
            {
                participantRanting.AverageRating = allRatingSum / calculatedRatings.Count;
            }
            
            participantRanting.FormLine = participant.FormLine;
            participantRanting.HorseName = participant.Horse;
            participantRanting.TabNo = participant.TabNumber;
            participantRanting.Rating = rating;
            participantRanting.FormLine = participant.FormLine;
            participantRanting.HorseJockey = participant.Jokey;
            participantRanting.TabNo = participant.TabNumber;
            // The graph is drawn from the stored list, so unrated starts show as gaps.
            participantRanting.Graph = CreateGraph(participantRanting.LastStartRatings);
              
            return participantRanting;
        }

        /// <summary>
        /// True when any past start's class names a jump race; a horse with no starts gives false.
        /// </summary>
        private bool IsJumpStarts(Participant participant)
        {
            for (int i = 0; i < participant.LastStarts.Count; i++)
            {
                if (IsJumpRace(participant.LastStarts[i].Class) == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive substring test against full and shortened jump words, so classes such
        /// as "Maiden Hurdle" or "HDLE" match.
        /// </summary>
        private static bool IsJumpRace(string className)
        {
            string[] jumpNames = { "hurdle", "steeple", "hdle", "stple" };
            string lowerCaseClassName = className.ToLower();

            for(int i =0;i < jumpNames.Length;i++)
            {
                if (lowerCaseClassName.Contains(jumpNames[i]) == true)
                {
                    return true;
                }
            }
           
            return false;
        }

        /// <summary>
        /// Fills three independent rank sets in place. Rating, LastStartRatings and AverageRating
        /// must already be filled by Calculate.
        /// </summary>
        public void CalculateRanks(ParticipantRating[] ratings)
        {
            CalculateIVRatingRank(ratings);
            CalculateLastStartsRanks(ratings);
            CalculateAverageRanks(ratings);
        }

        /// <summary>
        /// Sorts an index array by Rating, highest first, then writes 1-based ranks back. Each
        /// outer pass swaps in any later item that beats the current one, so position i ends with
        /// the largest remaining item. Because the comparison is strict, ties keep the earlier item
        /// first and still get different ranks. Example: ratings 90, 120, 100 give the order 1, 2,
        /// 0, so the ranks are 3, 1, 2.
        /// </summary>
        private void CalculateIVRatingRank(ParticipantRating[] ratings)
        {
            int itemCount = ratings.Length;

            int[] itemIndices = new int[itemCount];
            for (int i = 0; i < itemCount; i++)
            {
                itemIndices[i] = i;
            }

            for (int i = 0; i < itemCount; i++)
            {
                int index1 = itemIndices[i];

                for (int j = i + 1; j < itemCount; j++)
                {
                    int index2 = itemIndices[j];

                    if (ratings[index1].Rating < ratings[index2].Rating)
                    {
                        itemIndices[i] = index2;
                        itemIndices[j] = index1;
                        // Carries the new leader forward so that later items are compared against
                        // it.
                        index1 = index2;
                    }
                }
            }

            for (int i = 0; i < itemCount; i++)
            {
                int index = itemIndices[i];
                ratings[index].RatingRank = i + 1;
            }
        }

        private double GetJockeyRatingBonus(Participant participant)
        {
            double jockeyBonus = mLookupTableCollection.JockeyTable.GetFactor(participant.Jokey);
            return jockeyBonus;
        }

        /// <summary>
        /// Compares a runner's prize money per start with the field average from CalculateTotalAPM,
        /// e.g. 50000 over 10 starts is 5000, and against a field average of 4000 gives a ratio of
        /// 1.25 to look up. A runner with no starts, or a field average not above 0, gives a ratio
        /// of 0.
        /// </summary>
        private double GetPrizeMoneyBonus(Participant participant, double totalApm)
        {
            double apm = 0;

            if (participant.TotalStarts > 0)
            {
                apm = (double)participant.TotalPrizemoney / participant.TotalStarts;
            }

            double relativeApm = 0;
            if (totalApm > 0)
            {
                relativeApm = apm / totalApm;
            }

            double prizeMoneyBouns = mLookupTableCollection.PrizeMoneyTable.GetFactor(relativeApm);

            return prizeMoneyBouns;
        }

        /// <summary>
        /// Picks one fixed bonus by whether the horse has wins at the distance, at the track, at
        /// both or at neither, then scales it by the factor for its place strike rate.
        /// </summary>
        private double GetHorseHistoryBonus(Participant participant)
        {
            double horseHistoryBouns = 1;

            TrackDistanceBonus horseHistoryLookupTable = mLookupTableCollection.TrackDistanceBonus;

            if (participant.DistaceWins > 0 && participant.TrackWins > 0)
            {
                horseHistoryBouns = horseHistoryLookupTable.TrackAndDistanceBonus;
            }
            else if (participant.DistaceWins > 0)
            {
                horseHistoryBouns = horseHistoryLookupTable.DistanceBounus;
            }
            else if (participant.TrackWins > 0)
            {
                horseHistoryBouns = horseHistoryLookupTable.TrackBonus;
            }
            else
            {
                horseHistoryBouns = horseHistoryLookupTable.NoBonus;
            }

            double strikeRate = participant.PlaceStrikeRate / 100;

            double strikeRateMultiplyer = mLookupTableCollection.PlaceStrikeRateTable.GetFactor(strikeRate);

            horseHistoryBouns *= strikeRateMultiplyer;

            return horseHistoryBouns;
        }

        private double GetBarrierBonus(Participant participant)
        {
            double barrierBouns = mLookupTableCollection.BarrierTable.GetFactor(participant.Barrier);



            return barrierBouns;
        }

        /// <summary>
        /// Multiplies one factor per past start, looked up by the days between that start and this
        /// race, the race distance and the start's position in the list. A horse with no starts
        /// gives 1.
        /// </summary>
        private double GetDaysSinceLastStartBonus(Participant participant, Race race)
        {

            double dssls = 1;

            // Only calendar dates are compared, so the time of day adds no fraction, e.g. a start
            // two weeks earlier gives 14.
            DateTime raceDate = race.Date.Date;

            var lastStarts = participant.LastStarts;

            for (int i = 0; i < lastStarts.Count; i++)
            {
                var startInfo = lastStarts[i];
                TimeSpan span = raceDate - startInfo.Date.Date;

                int days = (int)span.TotalDays;

                double dsslsmp = mLookupTableCollection.DaysSinceStartTable.GetFactor(days, (int)race.Distance, i);

                dssls *= dsslsmp;
            }

            return dssls;

        }


        /// <summary>
        /// The difference is positive when the horse steps up in distance, e.g. 1400 now after 1200
        /// gives 200. One factor per start, looked up by difference, race distance and position,
        /// and all are multiplied together.
        /// </summary>
        private double GetDistanceChangeBonus(Participant participant, Race race)
        {
            double distaneChagneBouns = 1;

            double raceDistance = race.Distance;

            var lastStarts = participant.LastStarts;

            for (int i = 0; i < lastStarts.Count; i++)
            {
                var startInfo = lastStarts[i];

                double diff = raceDistance - startInfo.Distance;

                double distanceChangeMultiplyer = mLookupTableCollection.DistanceChangeTable.GetFactor(diff, (int)raceDistance, i);

                distaneChagneBouns *= distanceChangeMultiplyer;

            }

            return distaneChagneBouns;
        }

        /// <summary>
        /// Same pattern for weight: today's weight minus each start's weight, e.g. 57 after 55
        /// gives 2, looked up with race distance and position.
        /// </summary>
        private double GetAllocatedWeightChangeBonus(Participant participant, Race race)
        {
            double weightChangeBouns = 1;

            double currentWeight = participant.Weight;

            var lastStarts = participant.LastStarts;

            int distance = (int)race.Distance;

            for (int i = 0; i < lastStarts.Count; i++)
            {
                var startInfo = lastStarts[i];
                double weightDiff = currentWeight - startInfo.Weight;

                double awMultiplyer = mLookupTableCollection.AllocatedWeightTable.GetFactor(weightDiff, distance, i);

                weightChangeBouns *= awMultiplyer;
            }

            return weightChangeBouns;
        }

        

        /// <summary>
        /// Combines two products over past starts: a margin factor for each start, and a class
        /// value from today's venue location against that start's venue location. Example: margin
        /// factor 1.1, class value 0.95 and a Tuesday country start give 1.1 × 0.95 × 0.975 ≈
        /// 1.019.
        /// </summary>
        private double GetBeatenDistanceBonus(Participant participant, Meeting meeting, Race race)
        {
            Location raceLocation =  mLookupTableCollection.TrackTable.GetTrackLocationByTrackName(meeting.Name);

            double beatenDistanceBouns = 1;
            double cpmBouns = 1;


            var lastStarts = participant.LastStarts;
            var beatenDistanceLookupTable = mLookupTableCollection.BeatenDistanceTable;

            

            int distance = (int)race.Distance;

            for (int i = 0; i < lastStarts.Count; i++)
            {
                var startInfo = lastStarts[i];

                double beatenDistanceMultiplyer = beatenDistanceLookupTable.GetFactor(startInfo.Margin,
                               distance, i);

                beatenDistanceBouns *= beatenDistanceMultiplyer;

                Location location = mLookupTableCollection.TrackTable.GetTrackLocationByCode(startInfo.Venue);
                double cpm = mLookupTableCollection.CpmTable.GetValue(raceLocation, location);

                cpmBouns *= cpm;

                bool IsSaturdayRace = startInfo.Date.DayOfWeek == DayOfWeek.Saturday;

                // A start that was neither on a Saturday nor at a metropolitan venue is marked
                // down a further 2.5%.
                if (IsSaturdayRace == false && location != Location.Metropolitan)
                {
                    cpmBouns *= 0.975;
                }
            }

            double finalBouns = beatenDistanceBouns * cpmBouns;

            return finalBouns;
        }

        /// <summary>
        /// Draws an 80×26 line graph of past-start ratings. Values of 0, as stored for unrated
        /// starts, count as missing and are left out of min/max, points and lines. Fewer than two
        /// values give a blank bitmap; the caller owns the returned image.
        /// </summary>
        private Image CreateGraph(double[] ratings)
        {
            Color graphColor = Color.DodgerBlue;

            double min = Double.MaxValue;
            double max = Double.MinValue;

            for (int i = 0; i < ratings.Length; i++)
            {
                double r = ratings[i];
                if (Math.Abs(r) > Double.Epsilon)
                {
                    max = r > max ? r : max;
                    min = r < min ? r : min;
                }
            }

            var delta = max - min;

            Bitmap image = new Bitmap(80, 26);
            var points = new List<Point>();

            int step = 24;
            // Index 0 is drawn at x=76 and each later start 24 pixels further left: 76, 52, 28, 4.
            int x = 76;

            // Maps the range of values onto 18 pixels, so the lowest rating sits at y=22 and the
            // highest at y=4. Example: 100, 0, 90, 110 give min 90, delta 20, scale 0.9 and y =
            // 13, gap, 22, 4.
            double GridSize = 18 / delta;

            // When all values are equal, 18/delta is infinite; a scale of 0 places every point at
            // y=22 instead.
            if (Math.Abs(delta) <= double.Epsilon)
                GridSize = 0;


            int availValueCount = 0;

            for (int i = 0; i < ratings.Length; i++)
            {
                double rating = ratings[i];

                if (Math.Abs(rating) > Double.Epsilon)
                {
                    int y = 22 - (int)((rating - min) * GridSize);
                    points.Add(new Point(x, y));
                    availValueCount++;
                }
                else
                {
                    points.Add(Point.Empty);
                }

                x -= step;
            }

            if (availValueCount > 1)
            {
                Pen pen = new Pen(graphColor, 2f);
                Brush brush = new SolidBrush(graphColor);
                Graphics g = Graphics.FromImage(image);
                g.SmoothingMode = SmoothingMode.HighQuality;

                // PreviousPoint only moves to non-empty points, so a line bridges a gap from the
                // last drawn point to the next one.
                Point PreviousPoint = points[0];
                for (int i = 1; i < points.Count; i++)
                {
                    Point CurPoint = PreviousPoint;
                    Point NextPoint = points[i];

                    if (!CurPoint.IsEmpty && !NextPoint.IsEmpty)
                    {
                        g.DrawLine(pen, CurPoint, NextPoint);
                    }

                    if (NextPoint.IsEmpty == false) { PreviousPoint = NextPoint; }
                }

                // Dots 6 pixels across are centred on each point and drawn after the lines so they
                // sit on top.
                for (int i = 0; i < points.Count; i++)
                {
                    Point p = points[i];
                    if (p.IsEmpty == false)
                    {
                        int x1 = p.X - 3;
                        int y = p.Y - 3;

                        g.FillEllipse(brush, x1, y, 6, 6);
                    }
                }
                pen.Dispose();
                brush.Dispose();
                g.Dispose();
            }
            return image;
        }

        /// <summary>
        /// Rates one past start against the par time for its venue, track and distance: 100, minus
        /// 10 for each second slower than par, plus barrier/5, plus 1 when the weight is over 55.
        /// Example: 70.5 s against a par of 70.0 from barrier 10 at 56 gives 100 − 5 + 2 + 1 = 98.
        /// Null when there is no par time.
        /// </summary>
        private double? CalculateRating(LastStartInfo startInfo)
        {
            double? rating = null;

            double time = startInfo.TimeSeconds;

            double? targetTime = mLookupTableCollection.VLookupTable.GetRaceParTime(startInfo.Venue, startInfo.Track, (int)startInfo.Distance);

            double barrier = startInfo.Barrier;

            int weightOver55 = startInfo.Weight > 55 ? 1 : 0;

            if (targetTime.HasValue == true)
            {
                rating = 100 - ((time - targetTime.Value) * 10) + (barrier / 5) + weightOver55;
            }

            // A time of 1 second or less counts as no recorded time and gives null even when a par
            // time exists.
            if (time <= 1)
            {
                rating = null;
            }

            return rating;
        }

        /// <summary>
        /// Ranks the field separately for each of the first four past starts, best rating first.
        /// Unrated starts hold 0 and so rank below any positive rating.
        /// </summary>
        private void CalculateLastStartsRanks(ParticipantRating[] ratings)
        {
            for (int k = 0; k < 4; k++)
            {
                int[] startRanks = GetStartRanks(ratings,k);

                for (int i = 0; i < ratings.Length; i++)
                {
                    ratings[startRanks[i]].LastStartRanks[k] = i + 1;
                }
            }
        }

        /// <summary>
        /// Same index sort as CalculateIVRatingRank, keyed on one past-start slot. It returns
        /// indices in rank order, not the ranks themselves.
        /// </summary>
        private int[] GetStartRanks(ParticipantRating[] raceRatings, int startIndex)
        {
            int itemCount = raceRatings.Length;

            int[] itemIndices = new int[itemCount];
            for (int i = 0; i < itemCount; i++)
            {
                itemIndices[i] = i;
            }

            for (int i = 0; i < itemCount; i++)
            {
                int index1 = itemIndices[i];

                for (int j = i + 1; j < itemCount; j++)
                {
                    int index2 = itemIndices[j];

                    if (raceRatings[index1].LastStartRatings[startIndex] < raceRatings[index2].LastStartRatings[startIndex])
                    {
                        itemIndices[i] = index2;
                        itemIndices[j] = index1;
                        index1 = index2;
                    }
                }
            }

            return itemIndices;
        }

        /// <summary>
        /// Same index sort keyed on AverageRating, writing 1-based ranks back.
        /// </summary>
        private void CalculateAverageRanks(ParticipantRating[] raceRatings)
        {
            int itemCount = raceRatings.Length;

            int[] itemIndices = new int[itemCount];
            for (int i = 0; i < itemCount; i++)
            {
                itemIndices[i] = i;
            }

            for (int i = 0; i < itemCount; i++)
            {
                int index1 = itemIndices[i];

                for (int j = i + 1; j < itemCount; j++)
                {
                    int index2 = itemIndices[j];

                    if (raceRatings[index1].AverageRating < raceRatings[index2].AverageRating)
                    {
                        itemIndices[i] = index2;
                        itemIndices[j] = index1;
                        index1 = index2;
                    }
                }
            }

            for (int i = 0; i < raceRatings.Length; i++)
            {
                raceRatings[itemIndices[i]].AverageRatingRank = i + 1;
            }
        }

        /// <summary>
        /// Field average of each runner's prize money per start. Runners with no starts add 0 but
        /// still count in the divisor, e.g. 5000 and a runner with no starts give 2500. An empty
        /// list gives 0/0, which is NaN, and GetPrizeMoneyBonus treats that as not above 0.
        /// </summary>
        public double CalculateTotalAPM(List<Participant> participants)
        {
            double total = 0;

            for (int i = 0; i < participants.Count; i++)
            {
                Participant p = participants[i];

                if (p.TotalStarts > 0)
                {
                    total += (double)p.TotalPrizemoney / p.TotalStarts;
                }
            }

            total = total / participants.Count;

            return total;
        }

        /// <summary>
        /// Sum of all Rating values, used as the total for CalculateRatedPrices.
        /// </summary>
        public double CalculateTotalRating(ParticipantRating[] ratings)
        {
            double totalRating = 0;

            for (int i = 0; i < ratings.Length; i++)
            {
                totalRating += ratings[i].Rating;
            }

            return totalRating;
        }

        /// <summary>
        /// Turns each runner's share of the total into a price, total / rating: ratings 100, 60 and
        /// 40 with a total of 200 give 2.0, 3.33 and 5.0. Passing the sum of these same ratings
        /// makes the chances 1/price add up to 1. A rating of 0 gives an infinite price.
        /// </summary>
        public void CalculateRatedPrices(ParticipantRating[] participantRatings, double totalRating)
        {
            for (int i = 0; i < participantRatings.Length; i++)
            {
                ParticipantRating participantRating = participantRatings[i];

                double normalizedRating = participantRating.Rating / totalRating;

                participantRating.RatedPrice = 1 / normalizedRating;
            }
        }

        #endregion
    }
}
