/*
 * Extends CarBase with optional condition fields for car queries. Each added member is nullable,
 * so a caller can leave it null, which a plain int or bool in CarBase cannot express. The
 * serializer sends CarBase's members before these.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Park.Car
{
    [DataContract]
    public class CarConditionModel : CarBase
    {
        /// <summary>
        /// TopCount is a DataMember, so a value set by a client is serialized and carried over WCF.
        /// </summary>
        private int? topCount;

        [DataMember]
        public int? TopCount
        {
            get { return topCount; }
            set { topCount = value; }
        }

        private int? uploadStatus;

        [DataMember]
        public int? UploadStatus
        {
            get { return uploadStatus; }
            set { uploadStatus = value; }
        }

        /// <summary>
        /// HasCardNo and HasCarDot have three states: null, true and false.
        /// </summary>
        private bool? hasCardNo;

        [DataMember]
        public bool? HasCardNo
        {
            get { return hasCardNo; }
            set { hasCardNo = value; }
        }

        private int? dotUploadStatus;

        [DataMember]
        public int? DotUploadStatus
        {
            get { return dotUploadStatus; }
            set { dotUploadStatus = value; }
        }

        private bool? hasCarDot;

        [DataMember]
        public bool? HasCarDot
        {
            get { return hasCarDot; }
            set { hasCarDot = value; }
        }
    }
}
