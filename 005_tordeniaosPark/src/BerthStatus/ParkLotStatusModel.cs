/*
 * Carries one parking space's status record as a serializable data object: map, area, floor and
 * space identifiers, a status code, a plate and an entry time, plus optional image bytes or an
 * image location. It holds no logic. Every property just reads or writes its own backing field, so
 * whatever a caller stores is what gets serialized.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.BerthStatus
{
    /// <summary>
    /// Both attributes matter here: [DataContract] drives DataContractSerializer, which writes only
    /// the [DataMember] properties, while [Serializable] lets field-based formatters copy the
    /// private fields directly.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ParkLotStatusModel:ResultData
    {      
        private String mapName;
        [DataMember]
        public String MapName
        {
            get { return this.mapName; }
            set { this.mapName = value; }
        }

        private Int32 areaID;
        /// <summary>
        /// With EmitDefaultValue false, an AreaID of 0 is left out of the output. Because
        /// IsRequired is false, a reader that finds it missing simply keeps 0, so the value still
        /// round-trips.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public Int32 AreaID
        {
            get { return this.areaID; }
            set { this.areaID = value; }
        }

        private String areaNo;
        [DataMember]
        public String AreaNo
        {
            get { return this.areaNo; }
            set { this.areaNo = value; }
        }

        private String areaName;
        [DataMember]
        public String AreaName
        {
            get { return this.areaName; }
            set { this.areaName = value; }
        }

        private Int32 floorNo;
        [DataMember]
        public Int32 FloorNo
        {
            get { return this.floorNo; }
            set { this.floorNo = value; }
        }

        private String floorName;
        [DataMember]
        public String FloorName
        {
            get { return this.floorName; }
            set { this.floorName = value; }
        }

        private String parkLotNo;
        [DataMember]
        public String ParkLotNo
        {
            get { return this.parkLotNo; }
            set { this.parkLotNo = value; }
        }

        private String parkLotName;
        [DataMember]
        public String ParkLotName
        {
            get { return this.parkLotName; }
            set { this.parkLotName = value; }
        }

        private Int32 status;
        [DataMember]
        public Int32 Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        private String licensePlate;
        [DataMember]
        public String LicensePlate
        {
            get { return this.licensePlate; }
            set { this.licensePlate = value; }
        }

        private DateTime inDate;
        [DataMember]
        public DateTime InDate
        {
            get { return this.inDate; }
            set { this.inDate = value; }
        }

        /// <summary>
        /// Both image arrays are skipped when null. Otherwise DataContractSerializer writes them as
        /// base64 text, so a 30,000-byte image becomes about 40,000 characters on the wire.
        /// </summary>
        private Byte[] imgData;
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public virtual Byte[] ImgData
        {
            get { return this.imgData; }
            set { this.imgData = value; }
        }

        private Byte[] imgThumsData;
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public virtual Byte[] ImgThumsData
        {
            get { return this.imgThumsData; }
            set { this.imgThumsData = value; }
        }

        /// <summary>
        /// The path and URL are likewise omitted when null, and like the image arrays they are
        /// virtual, so a subclass can override how they are read and written.
        /// </summary>
        private String imgDataPath;
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public virtual String ImgDataPath
        {
            get { return this.imgDataPath; }
            set { this.imgDataPath = value; }
        }

        private String imgUrl;
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public virtual String ImgUrl
        {
            get { return this.imgUrl; }
            set { this.imgUrl = value; }
        }
     }
}
