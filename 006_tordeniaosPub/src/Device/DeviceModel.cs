/*
 * Describes a device as a node in a tree, extending DeviceBase with a type string, status, start
 * date and remark. Children holds the nodes below this one, and Parent points upward.
 */
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.Device
{
    [System.Runtime.Serialization.DataContract]
    public class DeviceModel : DeviceBase
    {
        private string _DeviceType;
        [System.Runtime.Serialization.DataMember]
        public string DeviceType
        {
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }

        private int _Status;
        [System.Runtime.Serialization.DataMember]
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private DateTime _StartDate;
        [System.Runtime.Serialization.DataMember]
        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        private string _Remark;
        [System.Runtime.Serialization.DataMember]
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        /// <summary>
        /// Parent has no DataMember mark, so it is not serialized and is null after
        /// deserialization. Serializing it together with Children would form a cycle whenever a
        /// child's Parent points back to the node that lists it.
        /// </summary>
        private DeviceModel _Parent;
        public DeviceModel Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        /// <summary>
        /// Children starts out null, not as an empty list, so code that walks the tree must check
        /// for null.
        /// </summary>
        private List<DeviceModel> _Children;
        [System.Runtime.Serialization.DataMember]
        public List<DeviceModel> Children
        {
            get { return _Children; }
            set { _Children = value; }
        }
    }
}
