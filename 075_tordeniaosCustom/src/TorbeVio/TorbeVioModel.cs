/*
 * Message models for the TorbeVio exchange. One is a data item with snake_case wire names for
 * person, card and face values. The other is a child-device message that reports a door as a
 * discovered child of a parent device.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.TorbeVio
{
    [System.Runtime.Serialization.DataContract]
    public class TorbeVioDownMsgDataValue
    {
        /// <summary>
        /// Members are omitted when null, and wire names differ from property names; for example,
        /// CardNo travels as card_num.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "personnel_identification", IsRequired = false, EmitDefaultValue = false)]
        public string Identification { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "name", IsRequired = false, EmitDefaultValue = false)]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "card_num", IsRequired = false, EmitDefaultValue = false)]
        public string CardNo { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "faceBase64", IsRequired = false, EmitDefaultValue = false)]
        public string FaceBase64 { get; set; }
    }


    #region 上报之子设备模型
    [System.Runtime.Serialization.DataContract]
    public class TorbeVioChildDeviceMsg : TorbeVioActMsg
    {
        /// <summary>
        /// Fixed header values for every child-device report: flow direction "1", an empty control
        /// type and message type "discovery".
        /// </summary>
        public TorbeVioChildDeviceMsg()
        {
            this.FlowDirection = "1";
            this.ControlType = "";
            this.MessageType = "discovery";
        }

        public static TorbeVioChildDeviceMsg From(string parentDeviceId, Pub.Room.RoomModel roomInfo, Acss.Door.DoorModel doorInfo, Acss.DoorStatus.DoorStatusModel doorStatus)
        {
            // The entry combines the room's full name, the door name and OtherID, and a "state"
            // field holding the door's Connected value as text.
            TorbeVioUpChildDeviceMsgData childData = new TorbeVioUpChildDeviceMsgData(roomInfo.FullName, doorInfo.DoorName, doorInfo.OtherID, "state", doorStatus.Connected.ToString());
            childData.ParentDeviceId = parentDeviceId;

            TorbeVioChildDeviceMsg msg = new TorbeVioChildDeviceMsg();
            msg.Data.Add(childData); 
            return msg;
        }
    }

    #endregion
}
