using System.Runtime.Serialization;

namespace tordenia.os.Custom.MIBEVIK
{
    /// <summary>
    /// 停车数据-已缴费临时车数据项
    /// </summary>
    [DataContract()]
    public class ParkOutData
    {
        
        /// <summary>
        /// 停车记录ID，为原始数据的ID值，必须字段。
        /// </summary>
        [DataMember(Name = "itemId")]
        public string ItemId { get; set; }

        /// <summary>
        /// 停车场名称。
        /// </summary>
        [DataMember(Name = "parkName")]
        public string ParkName { get; set; }


        /// <summary>
        /// 停车场编号，由双方商定规则。
        /// </summary>
        [DataMember(Name = "parkCode")]
        public string ParkCode { get; set; }


        /// <summary>
        /// 车牌号码。
        /// </summary>
        [DataMember(Name = "carNumber")]
        public string CarNumber { get; set; }


        /// <summary>
        /// 车牌颜色 蓝色 黄色 黑色 白色 绿色 新能源。
        /// </summary>
        [DataMember(Name = "carColor")]
        public string CarColor { get; set; }


        /// <summary>
        /// 出场时间(缴费时间)。
        /// </summary>
        [DataMember(Name = "outTime")]
        public string OutTime { get; set; }

        /// <summary>
        /// 应收金额。
        /// </summary>
        [DataMember(Name = "ysMoney")]
        public decimal YsMoney { get; set; }


        /// <summary>
        /// 优惠金额。
        /// </summary>
        [DataMember(Name = "yhMoney")]
        public string YhMoney { get; set; }


        /// <summary>
        /// 实收金额。
        /// </summary>
        [DataMember(Name = "ssMoney")]
        public decimal SsMoney { get; set; }


        /// <summary>
        /// 免费金额。
        /// </summary>
        [DataMember(Name = "freeMoney")]
        public decimal FreeMoney { get; set; }


        /// <summary>
        /// 欠费金额。
        /// </summary>
        [DataMember(Name = "hgMoney")]
        public decimal HgMoney { get; set; }

        /// <summary>
        ///  进场时间。
        /// </summary>
        [DataMember(Name = "inTime")]
        public string InTime { get; set; }


        /// <summary>
        /// 入口设备编号。
        /// </summary>
        [DataMember(Name = "inEquipCode")]
        public string InEquipCode { get; set; }


        /// <summary>
        /// 入口设备名称。
        /// </summary>
        [DataMember(Name = "inEquipName")]
        public string InEquipName { get; set; }


        /// <summary>
        /// 进场记录ID。
        /// </summary>
        [DataMember(Name = "inRecordId")]
        public long InRecordId { get; set; }


        /// <summary>
        /// 放行方式 期望值 ：识别放行 扫码放行 卡放行 人工放行 遥控放行 远程放行 ETC放行。
        /// </summary>
        [DataMember(Name = "outMode")]
        public string OutMode { get; set; }


        /// <summary>
        /// 操作人，放行人员。
        /// </summary>
        [DataMember(Name = "outOperator")]
        public string OutOperator { get; set; }
        
        /// <summary>
        /// 出口设备编号。
        /// </summary>
        [DataMember(Name = "outEquipCode")]
        public int OutEquipCode { get; set; }

        /// <summary>
        /// 出口设备名称。
        /// </summary>
        [DataMember(Name = "outEquipName")]
        public string OutEquipName { get; set; }

        /// <summary>
        /// 缴费方式 期望值：现金 二维码 IC卡。
        /// </summary>
        [DataMember(Name = "payTypeName")]
        public string PayTypeName { get; set; }

        /// <summary>
        /// 备注。
        /// </summary>
        [DataMember(Name = "attach")]
        public string Attach { get; set; }
    }
}
