/*
 * Searches a stored list of plate strings for ones that resemble a given plate. Find passes the
 * query and each stored plate through an optional similar-character provider, then keeps plates
 * containing the query as a substring. When level is non-zero, it adds matches for each pattern
 * that the subclass's BuildRegex produces. DefaultFinder's single pattern lets any word characters
 * appear between the query's characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace PELVOTO.Common.PlateRecognize
{
    public abstract partial class FinderBase
    {
        ISimilitudeCharacterProvider _similitudeCharacterProvider;
        public ISimilitudeCharacterProvider SimilitudeCharacterProvider
        {
            get { return _similitudeCharacterProvider; }
            set { _similitudeCharacterProvider = value; }
        }

        /// <summary>
        /// 相似处理
        /// </summary>
        /// <param name="plate"></param>
        /// <returns></returns>
        string SimilitudePlate(string plate)
        {
            return SimilitudeCharacterProvider == null ? plate : SimilitudeCharacterProvider.Apply(plate);
        }

        IEnumerable<string> GetPlatesByRegex(string regex)
        {
            Regex r = new Regex(regex, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
            List<string> platesMatched = new List<string>();
            foreach (string p in this._plates)
            {
                var pp = SimilitudePlate(p);
                if (r.IsMatch(pp))
                {
                    // Matching runs against the normalised plate, but the stored original is what
                    // is returned.
                    platesMatched.Add(p);
                }
            }
            return platesMatched;
        }

        public virtual IEnumerable<string> Find(string plate, int level)
        {
            List<string> result = new List<string>();
            if (string.IsNullOrWhiteSpace(plate))
                throw new ArgumentNullException("plate cannot be null");
            var plate_similitude = this.SimilitudePlate(plate);
            // Because \w* may match nothing, this amounts to a case-insensitive substring search
            // on the normalised plate.
            string regex = @"\w*" + plate_similitude + @"\w*";
            var results = this.GetPlatesByRegex(regex);
            if (results != null && results.Count() > 0)
                result.AddRange(results);
            if (level == 0)
            {
                return result;
            }

            // Level-zero matches stay in the list, so a plate matched both here and by a
            // BuildRegex pattern appears twice.
            var regexes = BuildRegex(plate_similitude, level);
            // A null from BuildRegex discards the substring matches already collected as well.
            if (regexes == null)
                return null;
            foreach (var r in regexes)
            {
                result.AddRange(this.GetPlatesByRegex(r));
            }
            return result;
        }
    }

    public class DefaultFinder : FinderBase
    {
        public DefaultFinder(IEnumerable<string> plates) : base(plates) { }

        protected override IEnumerable<string> BuildRegex(string plate, int level)
        {
            //e.g. plate "ABC" returns '\w*A\w*B\w*C\w*'
            string joinedChar = string.Join(@"\w*", plate.Select(i => i.ToString()));
            string reg = @"\w*" + joinedChar + @"\w*";
            // The level is ignored, and exactly one pattern is returned.
            return Enumerable.Repeat<string>(reg,1);
        } 
    }
}
