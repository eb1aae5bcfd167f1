/*
 * Carries a batch of JFTCCYZKTItem records in one dataItems list.
 */
using System.Collections.Generic;
using tordenia.os.Park;
using tordenia.os.Util;
using RestSharp;

namespace tordenia.os.Custom.DORVIREL
{
    public class JFTCCYZKTParm
    {

        public JFTCCYZKTParm()
        {
            // Starts empty, not null, so items can be added at once; the public setter can still
            // assign null.
            dataItems = new List<JFTCCYZKTItem>();
        }
        public List<JFTCCYZKTItem> dataItems { get; set; }

    }
}
