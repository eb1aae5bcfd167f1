using System;
using System.Collections.Generic;

namespace ALROREN.Report.Models {
    /// <summary>
    /// Describes one report column; options are key/value pairs added one at a time through
    /// AddOption.
    /// </summary>
    public class ColumnHeader : Header {
        public ColumnHeader() {
            _options = new List<KeyValuePair<string, string>>();
        }
        private List<KeyValuePair<string, string>> _options;

        public virtual string Field { get; set; }

        public bool Filter { get; set; }

        /// <summary>
        /// Get or set data type associate with the column, 
        /// NEED to specific boolean value when using date type query filter
        /// </summary>
        public Type DataType { get; set; }

        public string DefaultValue { get; set; }

        /// <summary>
        /// Exposes the live option list, so callers see options added later; duplicate keys are
        /// kept.
        /// </summary>
        public IEnumerable<KeyValuePair<string,string>> Options{
            get{
                return _options;
            }
        }

        public bool Hidden { get; set; }

        public bool Total { get; set; }

        public bool Order { get; set; }

        public bool Merge { get; set; }

        public string Json { get; set; }

        public string DesFormat { get; set; }

        /// <summary>
        /// Appends in call order, which is the order options are listed.
        /// </summary>
        public void AddOption(string key, string value) {
            _options.Add(new KeyValuePair<string, string>(key, value));
        }
    }
}
