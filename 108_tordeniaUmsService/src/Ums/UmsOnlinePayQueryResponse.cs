namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 银联交易查询响应
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class UmsOnlinePayQueryResponse : UmsOnlinePayResponseBase
    {
        /// <summary>
        /// 交易日期
        /// </summary>
        [System.Xml.Serialization.XmlElement("ShoppingDate")]
        [System.Runtime.Serialization.DataMember(Name = "ShoppingDate")]
        public string ShoppingDate { get; set; }          

        /// <summary>
        /// 交易金额
        /// </summary>
        [System.Xml.Serialization.XmlElement("OrderAmount")]
        [System.Runtime.Serialization.DataMember(Name = "OrderAmount")]
        public string OrderAmount { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "OrderNo")]
        [System.Xml.Serialization.XmlElement("OrderNo")]
        public string OrderNo { get; set; }

        /// <summary>
        /// 终端编号
        /// </summary>
        [System.Xml.Serialization.XmlElement("TermNo")]
        [System.Runtime.Serialization.DataMember(Name = "TermNo")]
        public string TermNo { get; set; }

        /// <summary>
        /// 系统参考号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "SystemSSN")]
        [System.Xml.Serialization.XmlElement("SystemSSN")]
        public string SystemSSN { get; set; }

        /// <summary>
        /// 应答码
        /// </summary>
        [System.Xml.Serialization.XmlElement("RespCode")]
        [System.Runtime.Serialization.DataMember(Name = "RespCode")]
        public string RespCode { get; set; }

        /// <summary>
        /// 清分日期
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "SettDate")]
        [System.Xml.Serialization.XmlElement("SettDate")]
        public string SettDate { get; set; }

        /// <summary>
        /// 保留域1
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "Reserved01")]
        [System.Xml.Serialization.XmlElement("Reserved01")]
        public string Reserved01 { get; set; }

        /// <summary>
        /// 保留域2
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "Reserved02")]
        [System.Xml.Serialization.XmlElement("Reserved02")]
        public string Reserved02 { get; set; }
    }
}
