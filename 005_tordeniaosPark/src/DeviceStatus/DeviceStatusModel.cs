/*
 * Holds one status reading for a controller: an id, the controller number, a time and an int
 * status code. Unlike the models beside it, it has no DataContract or DataMember attributes, and
 * each property simply wraps its field.
 */
using System;

namespace tordenia.os.Park.DeviceStatus
{
    public class DeviceStatusModel
    {
        private int autoId;

        public int AutoId
        {
            get { return autoId; }
            set { autoId = value; }
        }

        private string controllerNo;

        public string ControllerNo
        {
            get { return controllerNo; }
            set { controllerNo = value; }
        }

        private DateTime statusTime;

        public DateTime StatusTime
        {
            get { return statusTime; }
            set { statusTime = value; }
        }

        private int deviceStatus;

        public int DeviceStatus
        {
            get { return deviceStatus; }
            set { deviceStatus = value; }
        }
    }
}
