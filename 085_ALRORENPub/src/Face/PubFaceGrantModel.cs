/*
 * A plain serializable grant record for a user. ExpiryTime and GrantID are nullable, so "not set"
 * is kept apart from a default value. IsDeliverToFace is held as a string, not a bool.
 */
using System;

namespace ALROREN.Pub.Face
{
    [Serializable]
    public class PubFaceGrantModel
    {
        public string UUID { get; set; }
        public string UserID { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime? ExpiryTime { get; set; }
        public bool AllGrant { get; set; }
        public int? GrantID { get; set; }
        public string ModuleType { get; set; }
        public string IsDeliverToFace { get; set; }
        public string GrantStr { get; set; }
        public PubFaceGrantModel()
        {
        }
    }
}
