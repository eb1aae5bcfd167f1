/*
 * Serializable set of query criteria; the dates, FaceContrast and CompareType are nullable, so
 * each can be left without a value, just as the strings can be null.
 */
using System;

namespace MELTERIA.Entity
{
    [Serializable]
    public class Acss_VIORecordQuery
    {
        public string UserName { get; set; }
        public DateTime? BeginCompareDateTime { get; set; }
        public DateTime? EndCompareDateTime { get; set; }
        public string CardID { get; set; }
        public string ControllerNo { get; set; }
        public bool? FaceContrast { get; set; }
        public short? CompareType { get; set; }
        public string ModuleType { get; set; }
    }
}
