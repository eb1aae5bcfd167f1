/*
 * Builds the visitor record uploaded for a guest order. The constructor sets defaults: event type
 * 0, the configured community code and the current time. From then fills a record from the order's
 * first guest and the host user. First it checks that the host has a room, that the room loads and
 * that the guest has a photo. Failed checks throw exceptions with Chinese messages; null comes
 * back only for a null order.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;
using System;
using tordenia.os.Pub.User;
using tordenia.os.Pub.Guest;
using tordenia.os.Pub.Room;

namespace tordenia.os.Custom.Obverel
{
    /// <summary>
    /// 来访记录
    /// </summary>
    [DataContract]
    public class ObverelGuestRecord : ResultData
    {
        /// <summary>
        /// 来访者信息ID
        /// <para>数据类型：</para>
        /// <para>长度：50</para>
        /// <para>描述:该记录的的农建数据ID，保证唯一性。访客登记系统时用来业务表与记录表的关联</para>
        /// </summary>
        private string _DataSourceID;

        /// <summary>
        /// 业务ID
        /// <para>数据类型：</para>
        /// <para>长度：50</para>
        /// <para>描述:与业务系统一致</para>
        /// </summary>
        private string _VisitorEventID;

        /// <summary>
        /// 姓名
        /// <para>数据类型：</para>
        /// <para>长度：30</para>
        /// <para>描述:访客姓名</para>
        /// </summary>
        private string _Name;

        /// <summary>
        /// 性别
        /// <para>数据类型：</para>
        /// <para>长度：</para>
        /// <para>描述:访客性别0未知 1男 2女 9未服务</para>
        /// </summary>
        private int _Gender;

        /// <summary>
        /// 证件号
        /// <para>数据类型：</para>
        /// <para>长度：30</para>
        /// <para>描述:访客证件信息</para>
        /// </summary>
        private string _VisitorCertificateNumber;

        /// <summary>
        /// 证件类型
        /// <para>数据类型：</para>
        /// <para>长度：</para>
        /// <para>描述:参照1.1 附录：证件类型编码</para>
        /// </summary>
        private int _VisitorCertificateType;

        /// <summary>
        /// 联系电话
        /// <para>数据类型：</para>
        /// <para>长度：30</para>
        /// <para>描述:访客联系方式</para>
        /// </summary>
        private string _VisitorLXDH;

        /// <summary>
        /// 小区房间DATASOURCEID
        /// <para>数据类型：</para>
        /// <para>长度：50</para>
        /// <para>描述:访客所在的小区房间DATASOURCE，通过映射农健房间</para>
        /// </summary>
        private string _HouseID;

        /// <summary>
        /// 业主DATASOURCEID
        /// <para>数据类型：</para>
        /// <para>长度：50</para>
        /// <para>描述:访客对应的业主的DATASOURCE，</para>
        /// </summary>
        private string _OwnerID;

        /// <summary>
        /// 业主姓名
        /// <para>数据类型：</para>
        /// <para>长度：30</para>
        /// <para>描述:业主姓名</para>
        /// </summary>
        private string _OwnerName;

        /// <summary>
        /// 访客车牌
        /// <para>数据类型：</para>
        /// <para>长度：20</para>
        /// <para>描述:访客带的车，不能为空，如果写了车牌则要上传车辆图片数据</para>
        /// </summary>
        private string _VisitorPlateNo;

        /// <summary>
        /// 访客照片
        /// <para>数据类型：</para>
        /// <para>长度：</para>
        /// <para>描述:访客送审时的照片</para>
        /// </summary>
        private ObverelImageEventInfo _PhotoDate;

        /// <summary>
        /// 车辆照片
        /// <para>数据类型：</para>
        /// <para>长度：</para>
        /// <para>描述:访客送审时的照片</para>
        /// </summary>
        private ObverelImageEventInfo _PicData;

        /// <summary>
        /// 来访目的
        /// <para>数据类型：</para>
        /// <para>长度：200</para>
        /// <para>描述:访客来访事由</para>
        /// </summary>
        private string _Purpose;

        /// <summary>
        /// 访客登记的时间
        /// <para>数据类型：</para>
        /// <para>长度：</para>
        /// <para>描述:时间按照记录本条数据时记录的时间。需要精确到秒</para>
        /// </summary>
        private string _EventTime;

        /// <summary>
        /// 访客类型
        /// <para>数据类型：</para>
        /// <para>长度：</para>
        /// <para>描述:0自然来访 1商铺 2快递 3物业 4工程 5 其他</para>
        /// </summary>
        private int _VisitorEventType;

        /// <summary>
        /// Sent under the name Community_Code; every other member uses its own property name.
        /// </summary>
        private string _CommunityCode;

        [DataMember]
        public string DataSourceID { get => _DataSourceID; set => _DataSourceID = value; }
        [DataMember]
        public string VisitorEventID { get => _VisitorEventID; set => _VisitorEventID = value; }
        [DataMember]
        public string Name { get => _Name; set => _Name = value; }
        [DataMember]
        public int Gender { get => _Gender; set => _Gender = value; }
        [DataMember]
        public string VisitorCertificateNumber { get => _VisitorCertificateNumber; set => _VisitorCertificateNumber = value; }
        [DataMember]
        public int VisitorCertificateType { get => _VisitorCertificateType; set => _VisitorCertificateType = value; }
        [DataMember]
        public string VisitorLXDH { get => _VisitorLXDH; set => _VisitorLXDH = value; }
        [DataMember]
        public string HouseID { get => _HouseID; set => _HouseID = value; }
        [DataMember]
        public string OwnerID { get => _OwnerID; set => _OwnerID = value; }
        [DataMember]
        public string OwnerName { get => _OwnerName; set => _OwnerName = value; }
        /// <summary>
        /// With EmitDefaultValue false, a null plate number is left out of the payload instead of
        /// being sent as null.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string VisitorPlateNo { get => _VisitorPlateNo; set => _VisitorPlateNo = value; }
        [DataMember]
        public ObverelImageEventInfo PhotoDate { get => _PhotoDate; set => _PhotoDate = value; }
        /// <summary>
        /// From never sets PicData, so records it builds omit the vehicle photo.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public ObverelImageEventInfo PicData { get => _PicData; set => _PicData = value; }
        [DataMember]
        public string Purpose { get => _Purpose; set => _Purpose = value; }
        [DataMember]
        public string EventTime { get => _EventTime; set => _EventTime = value; }
        [DataMember]
        public int VisitorEventType { get => _VisitorEventType; set => _VisitorEventType = value; }
        [DataMember(Name = "Community_Code")]
        public string CommunityCode { get => _CommunityCode; set => _CommunityCode = value; }


        /// <summary>
        /// From overwrites EventTime and VisitorEventType, so these defaults only survive on
        /// records filled some other way.
        /// </summary>
        public ObverelGuestRecord()
        {
            VisitorEventType = 0;
            CommunityCode = ObverelConfig.CommunityCode;
            EventTime = DateUtil.ToLongText(DateTime.Now);
        }

        /// <summary>
        /// Returns null only when uploadData is null. userInfo is read with no null check, so it
        /// must be non-null, and every later problem throws.
        /// </summary>
        public static ObverelGuestRecord From(GuestOrderModel uploadData, UserModel userInfo)
        {
            if (uploadData == null)
            {
                return null;
            }

            //查找访客第一个用户关联的房间信息
            if (userInfo.RoomID <= 0)
            {
                throw new Exception("受访人未设置房间");
            }

            // The room service is resolved through ObjectFactory on each call.
            RoomService roomService = ObjectFactory.GetService<RoomService>();
            RoomModel roomInfo = null;
            try
            {
                roomInfo = roomService.GetRoomInfo(userInfo.RoomID);

            }
            catch (Exception ex)
            {
                // The lookup failure is rethrown with the original exception kept as the inner
                // exception, so its cause stays visible.
                throw new Exception("获取受访人的房间信息时出现错误", ex);
            }

            // A lookup that runs but finds no room is handled apart from one that throws.
            if (roomInfo == null)
            {
                throw new Exception("受访人房间不存在");
            }

            // Only GuestList[0] feeds the visitor fields. The list must hold at least one entry,
            // because index 0 is read without a count check.
            if (string.IsNullOrEmpty(uploadData.GuestList[0].Photo))
            {
                throw new Exception("访客证件相片为空");
            }

            ObverelGuestRecord tmp = new ObverelGuestRecord();
            // DataSourceID and VisitorEventID both take the order number, so one order gives one
            // record id.
            tmp.DataSourceID = uploadData.OrderNo;
            tmp.VisitorEventID = uploadData.OrderNo;
            tmp.Name = uploadData.GuestList[0].UserName;
            tmp.Gender = uploadData.GuestList[0].Gender;
            tmp.VisitorCertificateNumber = uploadData.GuestList[0].IdentityNo;
            // The credential type is converted by ObverelUtil into this record's code instead of
            // being copied.
            tmp.VisitorCertificateType = ObverelUtil.ConvertCredentialTypeToObverel(uploadData.GuestList[0].IdentityType);
            tmp.VisitorLXDH = uploadData.GuestList[0].Mobile;

            // House and owner ids come from the DataSourceID values that ObverelHouseInfo.From and
            // ObverelPersonInfo.From produce, not from the raw room and user ids.
            tmp.HouseID = ObverelHouseInfo.From(roomInfo).DataSourceID;
            tmp.OwnerID = ObverelPersonInfo.From(userInfo).DataSourceID;
            tmp.OwnerName = userInfo.FstName;

            // The photo is wrapped as a jpg image tagged with the host's CreateDate and the
            // record's DataSourceID, which is set above and must stay set before this line.
            tmp.PhotoDate = new ObverelImageEventInfo(1, uploadData.GuestList[0].Photo, null, "jpg", userInfo.CreateDate, tmp.DataSourceID);
            // An empty or null ApplyCausation falls back to the host's first name as the purpose.
            tmp.Purpose = string.IsNullOrEmpty(uploadData.ApplyCausation) ? userInfo.FstName : uploadData.ApplyCausation;
            // EventTime becomes the order's ApplyDate, replacing the constructor's current time.
            tmp.EventTime = DateUtil.ToLongText(uploadData.ApplyDate);
            // The order's CallBackState is copied as is into VisitorEventType, replacing the
            // default 0.
            tmp.VisitorEventType = uploadData.CallBackState;

            return tmp;
        }
    }
}
