/*
 * Holds one device record: identity and naming strings, a network address and port, string ids for
 * a parent, park and area, capability flags, counts and a timestamp. Every property is a direct
 * pass-through to its field with no validation, so an unset record keeps null strings, false flags
 * and zero counts. Nothing here ties parkId, areaId or parentId to any other record, so keeping
 * those ids consistent rests with whoever fills the record.
 */
using System;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELEquipInfoItem
    {
        private string _itemId;
        private string _code;
        private string _name;
        private string _typeClass;
        private string _parentId;
        private string _ipAddress;
        /// <summary>
        /// The port is kept as a string rather than a number and is not checked for format or
        /// range.
        /// </summary>
        private string _port;
        /// <summary>
        /// Deletion is a bool here, as on the area and park records.
        /// </summary>
        private bool _isDeleted;
        private string _parkId;
        private string _bluetoothMac;
        private Int32 _maxLinkNum;
        private bool _supportVisitor;
        private bool _supportBluetooth;
        private bool _supportVideo;
        private bool _supportSpeak;
        private string _voipId;
        private bool _commonFloor;
        private Int32 _doorCount;
        private string _equipOnlyCode;
        private long _timestamp;
        /// <summary>
        /// inOutSign and isAdGate are integer codes, not bools like the support flags, and are
        /// exposed as int, which is the same type as Int32.
        /// </summary>
        private Int32 _inOutSign;
        private Int32 _isAdGate;
        private string _areaId;

        public string itemId { get => _itemId; set => _itemId = value; }
        public string code { get => _code; set => _code = value; }
        public string name { get => _name; set => _name = value; }
        public string typeClass { get => _typeClass; set => _typeClass = value; }
        public string parentId { get => _parentId; set => _parentId = value; }
        public string ipAddress { get => _ipAddress; set => _ipAddress = value; }
        public string port { get => _port; set => _port = value; }
        public bool isDeleted { get => _isDeleted; set => _isDeleted = value; }
        public string parkId { get => _parkId; set => _parkId = value; }
        public string bluetoothMac { get => _bluetoothMac; set => _bluetoothMac = value; }
        public Int32 maxLinkNum { get => _maxLinkNum; set => _maxLinkNum = value; }
        public bool supportVisitor { get => _supportVisitor; set => _supportVisitor = value; }
        public bool supportBluetooth { get => _supportBluetooth; set => _supportBluetooth = value; }
        public bool supportVideo { get => _supportVideo; set => _supportVideo = value; }
        public bool supportSpeak { get => _supportSpeak; set => _supportSpeak = value; }
        public string voipId { get => _voipId; set => _voipId = value; }
        public bool commonFloor { get => _commonFloor; set => _commonFloor = value; }
        public Int32 doorCount { get => _doorCount; set => _doorCount = value; }
        public string equipOnlyCode { get => _equipOnlyCode; set => _equipOnlyCode = value; }
        public long timestamp { get => _timestamp; set => _timestamp = value; }
        public int inOutSign { get => _inOutSign; set => _inOutSign = value; }
        public int isAdGate { get => _isAdGate; set => _isAdGate = value; }
        public string areaId { get => _areaId; set => _areaId = value; }
    }
}
