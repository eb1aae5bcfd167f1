/*
 * Builds the payload that reports parking-space occupancy under a park ID. A list wrapper holds
 * BaiduParkLotStatus entries, and each entry carries the space ID, floor, status, sensor time,
 * space type, sensor ID, plate, plate colour and pictures. Both types are data contracts whose
 * DataMember names give the JSON keys, e.g. carplot_id rather than CarPlotID. The convenience
 * constructor of the list creates exactly one status entry from its arguments, while ParkID must
 * be assigned separately before sending.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using tordenia.os.Util;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;

namespace tordenia.os.Custom.Baidu
{
    [DataContract]
    public class BaiduParkLotStatusList
    {
        private string parkID;
        /// <summary>
        /// Serialized as infoList; the argument-taking constructor always fills it with exactly one
        /// entry.
        /// </summary>
        private List<BaiduParkLotStatus> infoList;

        /// <summary>
        /// Leaves both ParkID and InfoList null, so callers using this constructor must assign
        /// InfoList before adding entries to it.
        /// </summary>
        public BaiduParkLotStatusList()
        {

        }

        /// <summary>
        /// Wraps a single space reading: the arguments go unchanged to the BaiduParkLotStatus
        /// constructor, and the result becomes the only element of a new list. ParkID is not set
        /// here.
        /// </summary>
        public BaiduParkLotStatusList(string carPlotId, string floor, int status, DateTime equipTime, int carPlotType, string equipId, string plate, string carPlotPic)
        {
            BaiduParkLotStatus status1 = new BaiduParkLotStatus( carPlotId,  floor,  status,  equipTime,  carPlotType,  equipId,  plate,  carPlotPic);
            this.InfoList = new List<BaiduParkLotStatus>();
            InfoList.Add(status1);
        }

        [DataMember(Name = "park_id")]
        public string ParkID
        {
            get { return parkID; }
            set { parkID = value; }
        }

        [DataMember(Name = "infoList")]
        public List<BaiduParkLotStatus> InfoList
        {
            get { return infoList; }
            set { infoList = value; }
        }
    }

    [DataContract]
    public class BaiduParkLotStatus
    {
        private string carPlotID;
        private string floor;
        private int status;
        private string equipTime;
        private int carPlotType;
        private string equipID;
        private string plate;
        /// <summary>
        /// Neither constructor sets this, so it keeps the int default 0 unless a caller assigns it.
        /// </summary>
        private int color;
        private string[] carPlotPics;

        /// <summary>
        /// Defaults for an entry built empty: Status is -1 and the picture array is empty instead
        /// of null.
        /// </summary>
        public BaiduParkLotStatus()
        {
            this.Status = -1;
            this.CarPlotPics = new string[0];
        }

        public BaiduParkLotStatus(string carPlotId, string floor, int status, DateTime equipTime, int carPlotType, string equipId, string plate, string carPlotPic)
        {
            this.CarPlotID = carPlotId;
            this.Floor = floor;
            this.Status = status;
            // The DateTime becomes the timestamp returned by DateUtil.GetTimestamp and is stored
            // as text, because equip_time is a string member.
            this.EquipTime = DateUtil.GetTimestamp(equipTime).ToString();
            this.CarPlotType = carPlotType;
            this.EquipID = equipId;
            this.Plate = plate;

            // A null or empty picture path yields an empty array; otherwise the array holds
            // exactly that one picture, e.g. "a.jpg" gives ["a.jpg"].
            if (string.IsNullOrEmpty(carPlotPic))
                this.CarPlotPics = new string[0];
            else
            {
                this.CarPlotPics = new string[1];
                this.CarPlotPics[0] = carPlotPic;
            }


        }

        /// <summary>
        /// 车位唯一标识
        /// </summary>
        [DataMember(Name = "carplot_id")]
        public string CarPlotID
        {
            get { return carPlotID; }
            set { carPlotID = value; }
        }

        /// <summary>
        /// 所在楼层编号
        /// </summary>
        [DataMember(Name = "floor")]
        public string Floor
        {
            get { return floor; }
            set { floor = value; }
        }

        /// <summary>
        /// 占用状态，有效枚举：
        /// <para>-1：未知</para>
        /// <para>0：空闲，即空闲状态下调用</para>
        /// <para>1：占用</para>
        /// </summary>
        [DataMember(Name = "status")]
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 传感器感知时间，此条状态对应的实时每秒传感器触发时间均可，以秒为单位的unixstamp
        /// </summary>
        [DataMember(Name = "equip_time")]
        public string EquipTime
        {
            get { return equipTime; }
            set { equipTime = value; }
        }

        /// <summary>
        /// 车位最大类型，有效枚举：
        /// <para>0:大车车位 </para>
        /// <para>1:中型车车位 </para>
        /// <para>2:小型车车位 </para>
        /// <para>3:子母车车位 </para>
        /// <para>4:子车车位 </para>
        /// <para>5:非标车位 </para>
        /// <para>6：摩托车车位 </para>
        /// <para>7：标准车车位</para>
        /// </summary>
        [DataMember(Name = "carplot_type")]
        public int CarPlotType
        {
            get { return carPlotType; }
            set { carPlotType = value; }
        }

        /// <summary>
        /// 传感器ID 若是有摄像头，需要有与plate对应的摄像头id，用于请求是否有图片返回
        /// </summary>
        [DataMember(Name = "equip_id")]
        public string EquipID
        {
            get { return equipID; }
            set { equipID = value; }
        }

        /// <summary>
        /// 识别出的车牌号，若摄像头也识别到该车牌好要求车牌号相同
        /// </summary>
        [DataMember(Name = "plate")]
        public string Plate
        {
            get { return plate; }
            set { plate = value; }
        }

        /// <summary>
        /// 识别出的车牌对应的颜色 0蓝 1黄 2黑 3白 4红 5未识别到颜色
        /// </summary>
        [DataMember(Name = "color")]
        public int Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// 车位图片 图片个数 限制:2张照片
        /// </summary>
        [DataMember(Name = "carplot_pics")]
        public string[] CarPlotPics
        {
            get { return carPlotPics; }
            set { carPlotPics = value; }
        }
    }
}
