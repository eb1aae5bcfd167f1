/*
 * Describes one door point: the controller and door numbers that identify it, its names, type,
 * position, picture and gateway ID. Every property is virtual, so subclasses such as
 * DoorStatusModel can override them. MonDeviceNo combines the controller and door numbers into a
 * key, and From builds a door from a JSON object, filling only the identifying fields and RoomID.
 */
using System.Runtime.Serialization;
using tordenia.os.Acss.Card;
using tordenia.os.Common;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Acss.Door
{
    /// <summary>
    /// 门禁点模型基类
    /// </summary>
    [DataContract]
    public class DoorModel : ResultData, ClientSyncCommunicatorRequest
    {
        long _AutoID;
        /// <summary>
        /// 唯一编码
        /// </summary>
        [DataMember]
        public long AutoID { get { return _AutoID; } set { _AutoID = value; } }

        string _ControllerNo;
        /// <summary>
        /// 控制器编号
        /// </summary>
        [DataMember]
        public virtual string ControllerNo { get { return _ControllerNo; } set { _ControllerNo = value; } }

        string _ControllerName;
        /// <summary>
        /// 控制器名称
        /// </summary>
        [DataMember]
        public virtual string ControllerName { get { return _ControllerName; } set { _ControllerName = value; } }

        int _DoorNo;
        /// <summary>
        /// 门编号
        /// </summary>
        [DataMember]
        public virtual int DoorNo { get { return _DoorNo; } set { _DoorNo = value; } }

        string _DoorName;
        /// <summary>
        /// 门名称
        /// </summary>
        [DataMember]
        public virtual string DoorName { get { return _DoorName; } set { _DoorName = value; } }

        /// <summary>
        /// One int holds both the old and the newer meanings, and no conversion happens here, so
        /// the caller decides which list a value follows.
        /// </summary>
        int _DoorType;
        /// <summary>
        /// 门型号（0：未知，1:出 ， 2:进，3：工作状态，4：一体化门禁）
        /// 新定义：通行方向（1：进，2：出）
        /// </summary>
        [DataMember]
        public virtual int DoorType { get { return _DoorType; } set { _DoorType = value; } }

        string _Model;
        /// <summary>
        /// 门型号
        /// </summary>
        [DataMember]
        public virtual string Model { get { return _Model; } set { _Model = value; } }

        string _OtherID;
        /// <summary>
        /// 门其他编号
        /// </summary>
        [DataMember]
        public virtual string OtherID { get { return _OtherID; } set { _OtherID = value; } }

        /// <summary>
        /// 状态（0：开启 1：关闭）
        /// </summary>
        int _IOFlag;

        /// <summary>
        /// 状态（0：开启 1：关闭）
        /// </summary>
        [DataMember]
        public virtual int IOFlag
        {
            get { return _IOFlag; }
            set { _IOFlag = value; }
        }

        /// <summary>
        /// Stored as decimal, so coordinates keep their exact decimal digits instead of being
        /// rounded as binary floating point.
        /// </summary>
        decimal _Longitude;
        /// <summary>
        /// 经度
        /// </summary>
        [DataMember]
        public virtual decimal Longitude { get { return _Longitude; } set { _Longitude = value; } }

        decimal _Latitude;
        /// <summary>
        /// 纬度
        /// </summary>
        [DataMember]
        public virtual decimal Latitude { get { return _Latitude; } set { _Latitude = value; } }

        string _Picture;
 
        /// <summary>
        /// 缩略图
        /// </summary>
        [DataMember]
        public virtual string Picture { get { return _Picture; } set { _Picture = value; } }

        string _Remark;
        /// <summary>
        /// 备注信息
        /// </summary>
        [DataMember]
        public virtual string Remark { get { return _Remark; } set { _Remark = value; } }

        public virtual string MonDeviceNo
        {
            get
            {
                // Uses the same format as IORecordModel.MonDeviceNo, so ControllerNo "C01" with
                // DoorNo 5 gives "3_C01_5". Because ControllerNo and DoorNo are virtual, an
                // override of either also changes the key.
                return string.Format("3_{0}_{1}", this.ControllerNo, this.DoorNo); ;
            }
        }

        /// <summary>
        /// 网关ID
        /// </summary>
        int _RoomID;
        /// <summary>
        /// 网关ID
        /// </summary>
        [DataMember]
        public virtual int RoomID
        {
            get { return _RoomID; }
            set { _RoomID = value; }
        }

        /// <summary>
        /// 从Json对象创建门禁点对象
        /// </summary>
        /// <param name="jToken"></param>
        /// <returns></returns>
        public static DoorModel From(JToken jToken)
        {
            // Only ControllerNo, DoorNo, DoorName and RoomID are set, and every other property
            // keeps its default, such as AutoID 0 and a null Remark.
            DoorModel doorModel = new DoorModel();

            // The keys controllerno, doorno and doorname are required. A missing key makes the
            // indexer return null and the ToString call then throws, and a doorno that is not an
            // integer makes int.Parse throw a FormatException.
            doorModel.ControllerNo = jToken["controllerno"].ToString();
            doorModel.DoorNo = int.Parse(jToken["doorno"].ToString());
            doorModel.DoorName = jToken["doorname"].ToString();
            // The key roomid is optional: when it is absent or empty, RoomID stays 0. For example,
            // {"roomid":""} skips the parse, while "12" sets RoomID to 12.
            if (jToken["roomid"] != null && jToken["roomid"].ToString() != "")
            {
                doorModel.RoomID = int.Parse(jToken["roomid"].ToString());
            }
            return doorModel;
        }
    }
}
