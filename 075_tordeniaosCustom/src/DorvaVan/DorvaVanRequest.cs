using System.Runtime.Serialization;

namespace tordenia.os.Custom.DorvaVan
{
    /// <summary>
    /// 请求基类
    /// </summary>
    [DataContract]
    public class DorvaVanRequest
    {
    }
    /// <summary>
    /// 进出场记录
    /// </summary>
    [DataContract]
    public class DorvavanRecordReq:DorvaVanRequest
    {
        /// <summary>
        /// 公众号生成的唯一号（必须）
        /// </summary>
        [DataMember(Name = "dataProviderId")]
        public string DataProviderId { get; set; }

        /// <summary>
        /// 公众号生成的那边的停车场id（必须）
        /// </summary>
        [DataMember(Name = "parkId")]
        public string ParkId { get; set; }

        /// <summary>
        /// 入口通行记录总数（不是必须，有些车场获取不到的话就不传）
        /// </summary>
        [DataMember(Name = "norps")]
        public int Norps { get; set; }

        /// <summary>
        /// 出口通行记录总数（不是必须，有些车场获取不到的话就不传）
        /// </summary>
        [DataMember(Name = "noops")]
        public int Noops { get; set; }

        /// <summary>
        /// 入口限行记录总数（不是必须，有些车场获取不到的话就不传）
        /// </summary>
        [DataMember(Name = "nopsrafc")]
        public int Nopsrafc { get; set; }

        /// <summary>
        /// 出口限行记录总数（不是必须，有些车场获取不到的话就不传）
        /// </summary>
        [DataMember(Name = "noopsafc")]
        public int Noopsafc { get; set; }

        /// <summary>
        /// 入口异常记录总数（不是必须，有些车场获取不到的话就不传）
        /// </summary>
        [DataMember(Name = "nopsrfr")]
        public int Nopsrfr { get; set; }

        /// <summary>
        /// 出口异常记录总数（不是必须，有些车场获取不到的话就不传）
        /// </summary>
        [DataMember(Name = "noopsfr")]
        public int Noopsfr { get; set; }

        /// <summary>
        /// 停车入场时间
        /// </summary>
        [DataMember(Name = "entryTime")]
        public string EntryTime { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "lpn")]
        public string Lpn { get; set; }

        /// <summary>
        /// 入口方式
        /// </summary>
        [DataMember(Name = "entryWay")]
        public string EntryWay { get; set; }

        /// <summary>
        /// 车位id( 非必须，没有可不填 )
        /// </summary>
        [DataMember(Name = "spaceId")]
        public string SpaceId { get; set; }

        /// <summary>
        /// 停车出场时间（非必须，没有可不填）
        /// </summary>
        [DataMember(Name = "exitTime")]
        public string ExitTime { get; set; }

        /// <summary>
        /// 停车时长
        /// </summary>
        [DataMember(Name = "duration")]
        public double Duration { get; set; }

        /// <summary>
        /// 支付渠道
        /// </summary>
        [DataMember(Name = "payMethod")]
        public string PayMethod { get; set; }

        /// <summary>
        /// 收费规则
        /// </summary>
        [DataMember(Name = "chargesType")]
        public string ChargesType { get; set; }

        /// <summary>
        /// 停车费
        /// </summary>
        [DataMember(Name = "totalCost")]
        public double TotalCost { get; set; }

        /// <summary>
        /// 出场流水号
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }
    }
}
