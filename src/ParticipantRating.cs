/*
 * Holds one runner's display data and computed rating figures: an image, per-start arrays and
 * several rank fields, all plain settable properties.
 */
using System.Drawing;

namespace BigBoy
{
    public class ParticipantRating
    {
        public int TabNo { get; set; }
        public string FormLine { get; set; }
        public string HorseName { get; set; }
        public string HorseJockey { get; set; }

        public double Rating { get; set; }
        public int RatingRank { get; set; }

        public double[] LastStartRatings { get; set; }

        public double AverageRating { get; set; }

        public Image Graph { get; set; }

        public bool CalculationFailed { get; set; }

        public int AverageRatingRank { get; set; }

        public int[] LastStartRanks { get; set; }

        public double RatedPrice { get; set; }

        public ParticipantRating()
        {
            // Both per-start arrays get four zero-filled slots, so their valid indices run 0 to 3.
            int noOfStarts = 4;
            this.LastStartRatings = new double[noOfStarts];
            this.LastStartRanks = new int[noOfStarts];
        }
    }
}
