/*
 * Tests plate matching with CombinationFinder: a partial or misread plate is matched against known
 * plates, exactly at level 0 and with more tolerance at higher levels. Letters and digits that
 * look alike count as equal only when the look-alike map is set.
 */
using System.Collections.Generic;
using System.Linq;
using PELVOTO.Common.PlateRecognize;
using Xunit;

namespace PELVOTO.Tests
{
    // The plate finder as the mobile centre's GetCars uses it: CombinationFinder with the
    // predefined look-alike map (I->1, O->0), tried at level 0, 1, 2 until something matches.
    public class PlateFinderTests
    {
        /// <summary>
        /// Tries levels 0, 1, 2 in turn and returns the first non-empty result. The loop also stays
        /// below the plate's length, so "BI02" may try 0 to 2, while an empty plate never calls
        /// Find and gets null.
        /// </summary>
        static IEnumerable<string> FindLikeGetCars(IEnumerable<string> plates, string plate)
        {
            var finder = new CombinationFinder(plates);
            finder.SimilitudeCharacterProvider = new SimilitudeCharacterProvider(null, true);
            IEnumerable<string> lps = null;
            for (var i = 0; i < plate.Length && i < 3; i++)
            {
                lps = finder.Find(plate, i);
                if (lps != null && lps.Count() > 0)
                    break;
            }
            return lps;
        }

        [Fact]
        public void PartOfAPlateFindsItWithLookAlikeLettersAndDigitsEqual()
        {
            var found = FindLikeGetCars(new[] { "B1O234", "C77881" }, "BI02");

            Assert.Equal(new[] { "B1O234" }, found.ToArray());
        }

        [Fact]
        public void OneMisreadCharacterIsToleratedAtLevelOne()
        {
            var finder = new CombinationFinder(new[] { "AB1234", "XY9876" });

            Assert.Empty(finder.Find("AK1234", 0));
            // Distinct lets the check hold even if level 1 returns the same plate more than once.
            Assert.Equal(new[] { "AB1234" }, finder.Find("AK1234", 1).Distinct().ToArray());
        }

        [Fact]
        public void WithoutTheLookAlikeMapLetterOAndDigitZeroDiffer()
        {
            var finder = new CombinationFinder(new[] { "B1O234" });

            Assert.Empty(finder.Find("B10", 0));
        }

        [Fact]
        public void CombinationLevelMustLieWithinThePlate()
        {
            var finder = new CombinationFinder(new[] { "AB1234" });

            // Level 4 lies outside a plate of three characters.
            Assert.Throws<System.ArgumentOutOfRangeException>(() => finder.Find("AB1", 4));
        }
    }
}
