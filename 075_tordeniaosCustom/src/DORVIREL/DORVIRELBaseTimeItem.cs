/*
 * Pairs a string source value with a long timestamp; both are stored exactly as given, with no
 * parsing.
 */
using System.Linq;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELBaseTimeItem
    {
        private string _from;
        private long _timestamp;

        public string from { get => _from; set => _from = value; }
        public long timestamp { get => _timestamp; set => _timestamp = value; }
    }
}
