/*
 * Builds the request that pushes a parking lot's berth counts to the Ixvofen side. The base
 * request fills the shared envelope on construction: a fresh GUID as business id, the project code
 * from IxvofenConfig and a timestamp from DateUtil. A subclass constructor runs after the base one
 * and adds its business type code. From turns an area's realtime stall snapshot into the nested
 * ParkingLotInfoData, which is serialized under the key datas. No code here fills Sign, so it
 * stays null until it is set.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using tordenia.os.Custom.Ixvofen;
using tordenia.os.Util;


namespace tordenia.os.Custom.Ixvofen
{
    /// <summary>
    /// 请求
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class IxvofenRequest:ResultData
    {
        #region 字段
        /// <summary>
        /// Each field backs one DataMember property. The wire keys are busiId, projectCode,
        /// busiTypeCode, sign and timeStamp, taken from the attribute names rather than the
        /// property names.
        /// </summary>
        private string busiId;
        private string projectCode;
        private string busiTypeCode;
        private string sign;
        /// <summary>
        /// The constructor stores DateUtil.CreateTimestamp's value here unchanged, so the wire
        /// carries whatever unit that helper produces.
        /// </summary>
        private long timeStamp;
        #endregion

        #region 属性
        /// <summary>
        /// 业务唯一id，建议采用uuid实现
        /// </summary>
        [DataMember(Name = "busiId")]
        public string BusiId
        {
            get { return busiId; }
            set { busiId = value; }
        }

        /// <summary>
        /// 项目唯一编码
        /// </summary>
        [DataMember(Name = "projectCode")]
        public string ProjectCode
        {
            get { return projectCode; }
            set { projectCode = value; }
        }
        /// <summary>
        /// 业务类型编码
        /// </summary>
        [DataMember(Name = "busiTypeCode")]
        public string BusiTypeCode
        {
            get { return busiTypeCode; }
            set { busiTypeCode = value; }
        }
        /// <summary>
        /// 数字签名
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }
        /// <summary>
        /// 请求时间戳
        /// </summary>
        [DataMember(Name = "timeStamp")]
        public long TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }
        #endregion

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public IxvofenRequest()
        {
            // Every new request gets its own GUID string, so two requests built from the same
            // snapshot still differ in busiId. Code that must resend under the same id has to copy
            // BusiId rather than construct a new request.
            BusiId = System.Guid.NewGuid().ToString();
            // Project code and timestamp are read at construction time. A request that is built
            // now and sent later therefore carries the moment it was created, not the moment it is
            // sent.
            ProjectCode = IxvofenConfig.ProjectCode;
            TimeStamp = DateUtil.CreateTimestamp();
        }
    }

    /// <summary>
    /// 泊位数信息推送请求
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class IxvofenParkingLotInfoRequest:IxvofenRequest
    {
        #region 字段
        private ParkingLotInfoData data;
        #endregion

        #region 属性
        /// <summary>
        /// 业务数据
        /// </summary>
        [DataMember(Name = "datas")]
        public ParkingLotInfoData Data
        {
            get { return data; }
            set { data = value; }
        }
        #endregion

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public IxvofenParkingLotInfoRequest()
        {
            // The base constructor has already set the id, project code and timestamp, so this
            // only adds the type code that marks the datas payload as berth-count information.
            BusiTypeCode = "PARKING_parking_lot_info";
        }

        /// <summary>
        /// 从AreaRealtimeStallInfo模型创建BjzhParkingLotInfoRequest
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static IxvofenParkingLotInfoRequest From(Park.Area.AreaRealtimeStallInfo model)
        {
            IxvofenParkingLotInfoRequest request = new IxvofenParkingLotInfoRequest();
            // A null model returns null rather than a request with empty Data, so callers must
            // check the result before serializing it.
            if (model == null)
                return null;

            // Only the overall and temporary-car counts come from the snapshot, and every other
            // category is sent as 0, so the whole lot is reported as temporary-car berths.
            // Example: Total 120 and Available 35 give totalLot 120, idleLot 35, totalTempCarLot
            // 120 and idleTempCarTotalLot 35. The fixed, VIP, visitor and new-energy counts are
            // all 0.
            ParkingLotInfoData data = new ParkingLotInfoData();

            // Parking code and name come from IxvofenConfig rather than from the snapshot, so
            // every area pushed through From reports the same lot identity.
            data.ParkingCode = IxvofenConfig.ParkCode; //停车场编码，对接正式环境时以支队确认编码为准
            data.ParkingName = IxvofenConfig.ParkName; // 停车场名称
            // Available is copied as it is, with no check against Total, so any rule tying idle
            // berths to total berths depends on the snapshot.
            data.TotalLot = model.Total; //总泊位数
            data.IdleLot = model.Available; //空余泊位数
            data.TotalFixedCarLot = 0; // 固定车泊位数
            data.IdleFixedCarTotalLot = 0; //固定车空余泊位数
            data.TotalTempCarLot = model.Total; //临时车泊位数
            data.IdleTempCarTotalLot = model.Available; // 临时车空余泊位数
            data.TotalVipLot = 0; //政府订制泊位数
            data.IdleVipLot = 0; //政府订制空余泊位数
            data.TotalVisitorLot = 0; //访客泊位数
            data.IdleVisitorLot = 0; //访客空余泊位数
            data.TotalNewEnergyLot = 0; //新能源车位数
            data.IdleNewEnergyLot = 0; //新能源车空余位数
            // From always writes 0 here, so pushed data is never marked as historical.
            data.State = 0; //数据库状态（0：正常生成数据 1：历史数据）
            // The data source id reuses the park code, so it equals ParkingCode in every request
            // built by From.
            data.DataSourceId = IxvofenConfig.ParkCode; //数据来源编号，为了区分是从哪个eb取来的数据，eb的置value指
            request.Data = data;

            return request;
        }

        /// <summary>
        /// 车位信息业务数据
        /// </summary>
        [DataContract]
        public class ParkingLotInfoData
        {
            #region 字段
            /// <summary>
            /// Holds the payload serialized under datas: two strings for the lot identity, one for
            /// the data source, a state flag and twelve berth counts. The counts come in total/idle
            /// pairs for all, fixed, temporary, VIP, visitor and new-energy berths.
            /// </summary>
            private string parkingCode;
            private string parkingName;
            private int totalLot;
            private int idleLot;
            private int totalFixedCarLot;
            private int idleFixedCarTotalLot;
            private int totalTempCarLot;
            private int idleTempCarTotalLot;
            private int totalVipLot;
            private int idleVipLot;
            private int totalVisitorLot;
            private int idleVisitorLot;
            private int totalNewEnergyLot;
            private int idleNewEnergyLot;
            private int state;
            private string dataSourceId;
            #endregion

            #region 属性
            /// <summary>
            /// 停车场编码
            /// </summary>
            [DataMember(Name = "parkingCode")]
            public string ParkingCode
            {
                get { return parkingCode; }
                set { parkingCode = value; }
            }
            /// <summary>
            /// 停车场名称
            /// </summary>
            [DataMember(Name = "parkingName")]
            public string ParkingName
            {
                get { return parkingName; }
                set { parkingName = value; }
            }
            /// <summary>
            /// 总泊位数
            /// </summary>
            [DataMember(Name = "totalLot")]
            public int TotalLot
            {
                get { return totalLot; }
                set { totalLot = value; }
            }
            /// <summary>
            /// 空余泊位数
            /// </summary>
            [DataMember(Name = "idleLot")]
            public int IdleLot
            {
                get { return idleLot; }
                set { idleLot = value; }
            }
            /// <summary>
            /// 固定车泊位数
            /// </summary>
            [DataMember(Name = "totalFixedCarLot")]
            public int TotalFixedCarLot
            {
                get { return totalFixedCarLot; }
                set { totalFixedCarLot = value; }
            }
            /// <summary>
            /// 固定车空余泊位数
            /// </summary>
            [DataMember(Name = "idleFixedCarTotalLot")]
            public int IdleFixedCarTotalLot
            {
                get { return idleFixedCarTotalLot; }
                set { idleFixedCarTotalLot = value; }
            }
            /// <summary>
            /// 临时车泊位数
            /// </summary>
            [DataMember(Name = "totalTempCarLot")]
            public int TotalTempCarLot
            {
                get { return totalTempCarLot; }
                set { totalTempCarLot = value; }
            }
            /// <summary>
            /// 临时车空余泊位数
            /// </summary>
            [DataMember(Name = "idleTempCarTotalLot")]
            public int IdleTempCarTotalLot
            {
                get { return idleTempCarTotalLot; }
                set { idleTempCarTotalLot = value; }
            }
            /// <summary>
            /// 政府订制泊位数
            /// </summary>
            [DataMember(Name = "totalVipLot")]
            public int TotalVipLot
            {
                get { return totalVipLot; }
                set { totalVipLot = value; }
            }
            /// <summary>
            /// 政府订制空余泊位数
            /// </summary>
            [DataMember(Name = "idleVipLot")]
            public int IdleVipLot
            {
                get { return idleVipLot; }
                set { idleVipLot = value; }
            }
            /// <summary>
            /// 访客泊位数
            /// </summary>
            [DataMember(Name = "totalVisitorLot")]
            public int TotalVisitorLot
            {
                get { return totalVisitorLot; }
                set { totalVisitorLot = value; }
            }
            /// <summary>
            /// 访客空余泊位数
            /// </summary>
            [DataMember(Name = "idleVisitorLot")]
            public int IdleVisitorLot
            {
                get { return idleVisitorLot; }
                set { idleVisitorLot = value; }
            }
            /// <summary>
            /// 新能源车位数
            /// </summary>
            [DataMember(Name = "totalNewEnergyLot")]
            public int TotalNewEnergyLot
            {
                get { return totalNewEnergyLot; }
                set { totalNewEnergyLot = value; }
            }
            /// <summary>
            /// 新能源车空余位数
            /// </summary>
            [DataMember(Name = "idleNewEnergyLot")]
            public int IdleNewEnergyLot
            {
                get { return idleNewEnergyLot; }
                set { idleNewEnergyLot = value; }
            }
            /// <summary>
            /// 数据库状态（0：正常生成数据1：历史数据）
            /// </summary>
            [DataMember(Name = "state")]
            public int State
            {
                get { return state; }
                set { state = value; }
            }
            /// <summary>
            /// 数据来源编号，为了区分是从哪个eb取来的数据，eb的置value指
            /// </summary>
            [DataMember(Name = "dataSourceId")]
            public string DataSourceId
            {
                get { return dataSourceId; }
                set { dataSourceId = value; }
            }
            #endregion
        }        
    }
}
