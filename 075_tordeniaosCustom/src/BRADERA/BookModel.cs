/*
 * Holds one record as eight plain auto-properties of integer, 64-bit integer, DateTime and string
 * types, with no attributes, defaults or logic of its own.
 */
using System;
using Newtonsoft.Json;
using tordenia.os.Pub;
using tordenia.os.Util;
using tordenia.os.Communicator;

namespace tordenia.os.Custom.BRADERA
{
    public class BookModel
    {
        public int ID { get; set; }
        public Int64 JBR { get; set; }
        public int JBBM { get; set; }
        public DateTime SQRQ { get; set; }
        public string CPH { get; set; }
        public string LFRXM { get; set; }
        public DateTime LFRQ { get; set; }
        public DateTime JZRQ { get; set; }
    }
}
