/*
 * Holds one self-service event record as settable properties with no logic: an identity, source
 * and workstation strings, two integer codes, text fields and a timestamp.
 */
using System;

namespace TordeNia.Touch.Models
{
    public class Model_Park_SelfServiceEvent
    {
        public int AutoID { get; set; }
        public string Source { get; set; }
        public string WorkStationNo { get; set; }
        public int Type1 { get; set; }
        public int Type2 { get; set; }
        public string Description { get; set; }
        public string Data { get; set; }
        public DateTime CDateTime { get; set; }
    }
}
