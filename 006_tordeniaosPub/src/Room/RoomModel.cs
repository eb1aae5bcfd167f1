/*
 * Data-contract model of a room in the uptown structure. It extends UptownStructModel with the
 * IDs, names and codes of the uptown, building, floor and cell that hold the room, plus house and
 * owner details. LivingSituationType is a second name for the inherited StructType, and
 * RoomFullName builds a display path from the location names. The parameterless constructor sets
 * CID to 5, while the copy constructor takes the base-level fields, CID included, from an existing
 * UptownStructModel.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Room
{
    [DataContract]
    public class RoomModel : UptownStructModel
    {
        /// <summary>
        /// Reads and writes the inherited StructType, so setting either property changes the value
        /// the other returns.
        /// </summary>
        [DataMember]
        public virtual int LivingSituationType
        {
            get { return this.StructType; }
            set { this.StructType = value; }
        }

        private int uptownId;

        [DataMember]
        public virtual int UptownID
        {
            get { return uptownId; }
            set { uptownId = value; }
        }

        private string uptown;

        [DataMember]
        public virtual string Uptown
        {
            get { return uptown; }
            set { uptown = value; }
        }

        private string uptownCode;

        [DataMember]
        public virtual string UptownCode
        {
            get { return uptownCode; }
            set { uptownCode = value; }
        }

        private int buildId;

        [DataMember]
        public virtual int BuildID
        {
            get { return buildId; }
            set { buildId = value; }
        }

        private string building;

        [DataMember]
        public virtual string Building
        {
            get { return building; }
            set { building = value; }
        }

        private string buildingCode;

        [DataMember]
        public virtual string BuildingCode
        {
            get { return buildingCode; }
            set { buildingCode = value; }
        }

        private int floorId;

        [DataMember]
        public virtual int FloorID
        {
            get { return floorId; }
            set { floorId = value; }
        }

        private string floorNo;

        [DataMember]
        public virtual string FloorNo
        {
            get { return floorNo; }
            set { floorNo = value; }
        }

        private string floorCode;

        [DataMember]
        public virtual string FloorCode
        {
            get { return floorCode; }
            set { floorCode = value; }
        }

        private int floorSeqNo;

        [DataMember]
        public virtual int FloorSeqNo
        {
            get { return floorSeqNo; }
            set { floorSeqNo = value; }
        }

        private int cellId;

        [DataMember]
        public virtual int CellID
        {
            get { return cellId; }
            set { cellId = value; }
        }

        private string cells;

        [DataMember]
        public virtual string Cells
        {
            get { return cells; }
            set { cells = value; }
        }

        private string cellCode;

        [DataMember]
        public virtual string CellCode
        {
            get { return cellCode; }
            set { cellCode = value; }
        }

        private int houseType;

        [DataMember]
        public virtual int HouseType
        {
            get { return houseType; }
            set { houseType = value; }
        }

        private int houseUse;

        [DataMember]
        public virtual int HouseUse
        {
            get { return houseUse; }
            set { houseUse = value; }
        }

        private int houseRightType;

        [DataMember]
        public virtual int HouseRightType
        {
            get { return houseRightType; }
            set { houseRightType = value; }
        }

        private string ownerName;

        [DataMember]
        public virtual string OwnerName
        {
            get { return ownerName; }
            set { ownerName = value; }
        }

        private int ownerCountry;

        [DataMember]
        public virtual int OwnerCountry
        {
            get { return ownerCountry; }
            set { ownerCountry = value; }
        }

        private int ownerIdentityType;
        
        [DataMember]
        public virtual int OwnerIdentityType
        {
            get { return ownerIdentityType; }
            set { ownerIdentityType = value; }
        }

        private string ownerIdentityNo;

        [DataMember]
        public virtual string OwnerIdentityNo
        {
            get { return ownerIdentityNo; }
            set { ownerIdentityNo = value; }
        }

        private string ownerPhone;

        [DataMember]
        public virtual string OwnerPhone
        {
            get { return ownerPhone; }
            set { ownerPhone = value; }
        }

        /// <summary>
        /// This property is not marked DataMember, so it is computed locally and is not part of the
        /// data contract. It starts with Uptown and appends "-&gt;" plus each non-empty part among
        /// Building, Cells, FloorNo and FullName, in that order. For example, Uptown "A", Building
        /// "B1", empty Cells, FloorNo "3" and FullName "301" give "A-&gt;B1-&gt;3-&gt;301".
        /// </summary>
        public virtual string RoomFullName
        {
            get
            {
                // Uptown is used even when null or empty: with only Building "B1" set the result
                // is "->B1", and with nothing set the property returns Uptown itself, possibly
                // null.
                string fullname = this.Uptown;
                if (!string.IsNullOrEmpty(this.Building))
                {
                    fullname = fullname + "->" + this.Building;
                }
                if (!string.IsNullOrEmpty(this.Cells))
                {
                    fullname = fullname + "->" + this.Cells;
                }
                if (!string.IsNullOrEmpty(this.FloorNo))
                {
                    fullname = fullname + "->" + this.FloorNo;
                }
                if (!string.IsNullOrEmpty(this.FullName))
                {
                    fullname = fullname + "->" + this.FullName;
                }
                return fullname;
            }
        }

        /// <summary>
        /// New rooms default to CID 5; the copy constructor below does not apply this default.
        /// </summary>
        public RoomModel()
        {
            CID = 5;
        }

        /// <summary>
        /// Copies only the base UptownStructModel fields, so UptownID, Building, the owner fields
        /// and the other room-specific properties keep their defaults. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public RoomModel(UptownStructModel uptownStruct)
        {
            AutoID = uptownStruct.AutoID;
            FullName = uptownStruct.FullName;
            PID = uptownStruct.PID;
            CID = uptownStruct.CID;
            Code = uptownStruct.Code;
            ObjectID = uptownStruct.ObjectID;

            Longitude = uptownStruct.Longitude;
            Latitude = uptownStruct.Latitude;
            StructType = uptownStruct.StructType;
            Remark = uptownStruct.Remark;
        }
    }
}
