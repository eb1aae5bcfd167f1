/*
 * Describes one controller device: its settings, its place in a parent/child tree and its audit
 * fields, and converts it into a TerminalModel. It extends ControllerBase and implements
 * ClientSyncCommunicatorRequest. Through that inheritance come SyncType, SyncVersion, DeviceID,
 * FullName, InOutFlag, ControllerNo and Description, which ToTerminalModel reads but this class
 * does not declare. Everything else here is plain get/set state. ToTerminalModel is the only
 * behaviour: it copies a handful of fields and maps the in/out flag to a terminal type.
 */
namespace tordenia.os.Park.Controller
{
    using tordenia.os.Park.Terminal;
    using tordenia.os.Util;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Most properties carry [DataMember] with no explicit name, so their data-contract keys are
    /// the PascalCase property names.
    /// </summary>
    [DataContract]
    public class ControllerModel : ControllerBase, ClientSyncCommunicatorRequest
    {
        private string deviceType;
        private int status;
        private DateTime startDate;
        private string remark;
        private ControllerModel parent;
        private List<ControllerModel> children;
        private bool isSubParking;
        private bool isCharge;
        private int ctrlCounterType;
        private int ctrlVideoGroup;
        private bool hasImage;
        private bool hasCardDevice;
        private bool checkCard;
        private bool mcPhotoPerson;
        private bool mcPhotoCar;
        private int cardCount;
        private int controlType;
        private int captureMode;
        private string ctrlRemark;
        private double ctrlLng;
        private double ctrlLat;
        private int direction;
        private string picture;
        private int vehicleLaneType;
        private string installAddress;
        private int createOperID;
        private DateTime createDate;
        private int updateOperID;
        private DateTime updateDate;
        /// <summary>
        /// workStationID and workStationName are stored independently, so setting one does not
        /// update the other.
        /// </summary>
        private int workStationID;
        private string workStationName;
        private string displaySeqNo;
        private string itemId;

        [DataMember]
        public string DeviceType
        {
            get { return deviceType; }
            set { deviceType = value; }
        }

        /// <summary>
        /// Status is an unchecked int that ToTerminalModel copies straight into the terminal's
        /// Status.
        /// </summary>
        [DataMember]
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        [DataMember]
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        [DataMember]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }


        /// <summary>
        /// Parent has no [DataMember], so only the downward Children links are serialized. A
        /// serialized tree therefore holds no child-to-parent back references, and a deserialized
        /// tree comes back with Parent null until code sets it.
        /// </summary>
        public ControllerModel Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Children is null until assigned because the field has no initializer, so walking the
        /// tree needs a null check at each node.
        /// </summary>
        [DataMember]
        public List<ControllerModel> Children
        {
            get { return children; }
            set { children = value; }
        }

        [DataMember]
        public bool IsSubParking
        {
            get { return isSubParking; }
            set { isSubParking = value; }
        }

        [DataMember]
        public bool IsCharge
        {
            get { return isCharge; }
            set { isCharge = value; }
        }

        [DataMember]
        public int CtrlCounterType
        {
            get { return ctrlCounterType; }
            set { ctrlCounterType = value; }
        }

        [DataMember]
        public int CtrlVideoGroup
        {
            get { return ctrlVideoGroup; }
            set { ctrlVideoGroup = value; }
        }

        [DataMember]
        public bool HasImage
        {
            get { return hasImage; }
            set { hasImage = value; }
        }

        [DataMember]
        public bool HasCardDevice
        {
            get { return hasCardDevice; }
            set { hasCardDevice = value; }
        }

        [DataMember]
        public bool CheckCard
        {
            get { return checkCard; }
            set { checkCard = value; }
        }

        [DataMember]
        public bool MCPhotoPerson
        {
            get { return mcPhotoPerson; }
            set { mcPhotoPerson = value; }
        }

        [DataMember]
        public bool MCPhotoCar
        {
            get { return mcPhotoCar; }
            set { mcPhotoCar = value; }
        }

        [DataMember]
        public int CardCount
        {
            get { return cardCount; }
            set { cardCount = value; }
        }

        [DataMember]
        public int ControlType
        {
            get { return controlType; }
            set { controlType = value; }
        }

        [DataMember]
        public int CaptureMode
        {
            get { return captureMode; }
            set { captureMode = value; }
        }

        [DataMember]
        public string CtrlRemark
        {
            get { return ctrlRemark; }
            set { ctrlRemark = value; }
        }

        /// <summary>
        /// Longitude and latitude are stored as given with no range check, and a controller whose
        /// position was never set has 0 for both.
        /// </summary>
        [DataMember]
        public double CtrlLng
        {
            get { return ctrlLng; }
            set { ctrlLng = value; }
        }

        [DataMember]
        public double CtrlLat
        {
            get { return ctrlLat; }
            set { ctrlLat = value; }
        }

        [DataMember]
        public int Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        [DataMember]
        public string Picture
        {
            get { return picture; }
            set { picture = value; }
        }

        [DataMember]
        public int VehicleLaneType
        {
            get { return vehicleLaneType; }
            set { vehicleLaneType = value; }
        }

        [DataMember]
        public string InstallAddress
        {
            get { return installAddress; }
            set { installAddress = value; }
        }

        [DataMember]
        public int CreateOperID
        {
            get { return createOperID; }
            set { createOperID = value; }
        }

        /// <summary>
        /// Unset dates hold default(DateTime), which is DateTime.MinValue, and are serialized as
        /// that value; nothing here treats them as missing.
        /// </summary>
        [DataMember]
        public DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        [DataMember]
        public int UpdateOperID
        {
            get { return updateOperID; }
            set { updateOperID = value; }
        }

        [DataMember]
        public DateTime UpdateDate
        {
            get { return updateDate; }
            set { updateDate = value; }
        }

        /// <summary>
        /// 工位编号
        /// </summary>
        [DataMember]
        public int WorkStationID
        {
            get { return workStationID; }
            set { workStationID = value; }
        }

        [DataMember]
        public string WorkStationName
        {
            get { return workStationName; }
            set { workStationName = value; }
        }

        [DataMember]
        public string DisplaySeqNo
        {
            get { return displaySeqNo; }
            set { displaySeqNo = value; }
        }

        [DataMember]
        public string ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }

        /// <summary>
        /// Builds a new TerminalModel from the identity, sync, status and description fields only.
        /// Workstation, location, lane, capture and audit settings are not carried over.
        /// </summary>
        public TerminalModel ToTerminalModel()
        {
            var model = new TerminalModel();
            model.SyncType = SyncType;
            model.SyncVersion = SyncVersion;
            model.TerminalID = DeviceID;
            model.TerminalName = FullName;
            // InOutFlag maps 1 to TerminalType 1, 2 to 2 and 3 to 5. Any other value, such as 0,
            // leaves TerminalType unassigned by this method.
            switch (InOutFlag)
            {
                case 1:
                    model.TerminalType = 1;
                    break;
                case 2:
                    model.TerminalType = 2;
                    break;
                case 3:
                    model.TerminalType = 5;
                    break;
            }
            // The result's property named TerminalModel receives ControllerNo; it shares its name
            // with the class but is a separate member.
            model.TerminalModel = ControllerNo;
            // Status and StartDate are copied as they are, so an unset StartDate passes through as
            // DateTime.MinValue.
            model.Status = Status;
            model.StartDate = StartDate;
            model.Description = Description;
            return model;
        }
    }
}
