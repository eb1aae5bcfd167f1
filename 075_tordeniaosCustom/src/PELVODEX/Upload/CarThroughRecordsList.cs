/*
 * Holds one gate pass record as auto-implemented properties: string identifiers, GateTime and
 * ImageUrl, plus the ints FX, ZCWS and SYCWS, which default to 0 when unset.
 */
namespace tordenia.os.Custom.PELVODEX.Upload
{
    public class CarThroughRecordsList
    {
        public string LSH { get; set; }
        public string GateId { get; set; }
        public string GateTime { get; set; }

        public string HPHM { get; set; }
        public string HPYS { get; set; }
        public int FX { get; set; }
        public string SJHM { get; set; }
        public string LXR { get; set; }
        public int ZCWS { get; set; }
        public int SYCWS { get; set; }
        public string CSYS { get; set; }
        public string ImageUrl { get; set; }
    }
}
