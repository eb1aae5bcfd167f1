/*
 * Describes one device as a node in a tree. Children lists the nodes below it and Parent points
 * back up, and both are set by whoever builds the tree.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace ALROREN.Pub.Device {
    [DataContract]
    public class DeviceModel : DeviceBase {
        private string _deviceType;
        private int _status;
        private DateTime _startDate;
        private string _remark;
        private DeviceModel _parent;
        private List<DeviceModel> _children;
        [DataMember]
        public String DeviceType {
            get { return _deviceType; }
            set { _deviceType = value; }
        }
        [DataMember]
        public Int32 Status {
            get { return _status; }
            set { _status = value; }
        }
        [DataMember]
        public DateTime StartDate {
            get { return _startDate; }
            set { _startDate = value; }
        }
        [DataMember]
        public string Remark {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// Parent has no DataMember, so only the downward Children links are serialized. A
        /// deserialized tree has a null Parent on every node until code links the nodes again.
        /// </summary>
        public DeviceModel Parent {
            get { return _parent; }
            set { _parent = value; }
        }

        [DataMember]
        public List<DeviceModel> Children {
            get { return _children; }
            set { _children = value; }
        }
    }
}
