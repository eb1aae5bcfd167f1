/*
 * Describes the body of a query request sent to the bank's outreach platform, with the same
 * upper-case element names for both the data-contract serializer and XmlSerializer. The query
 * window is split into separate date, hour and minute strings. The query kind, card-payment flag,
 * page size, page number and status are integers. The default constructor gives those integers
 * starting values, and the order-number constructor chains to it, so a query by order only needs
 * the order number. Fields inherited from CcbOutreachRequestBody are not touched here.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// 建行外联平台查询请求确认（7038）说明:银企联终端支付状态分为撤销、冲正、已支付、未支付、超时五种状态。
    /// 建行接口文档6.2.2IB外联平台查询请求确认报文
    /// 返回码中明确注明已支付则不需要进行冲正处理；如果返回码SUCCESS（成功）或UNPAID（已支付工行未返回应答）需要对该笔交易进行冲正。
    /// </summary>
    [Serializable]
    [DataContract]
    public class CcbOutreachQueryRequestBody : CcbOutreachRequestBody
    {
        /// <summary>
        /// 查询起始时间
        /// </summary>
        [DataMember(Name = "START")]
        [XmlElement(ElementName = "START")]
        public string Start { get; set; }
        /// <summary>
        /// 查询起始时钟
        /// </summary>
        [DataMember(Name = "STARTHOUR")]
        [XmlElement(ElementName = "STARTHOUR")]
        public string StartHour { get; set; }
        /// <summary>
        /// 查询起始分钟
        /// </summary>
        [DataMember(Name = "STARTMIN")]
        [XmlElement(ElementName = "STARTMIN")]
        public string StartMin { get; set; }
        /// <summary>
        /// 查询终止时间
        /// </summary>
        [DataMember(Name = "END")]
        [XmlElement(ElementName = "END")]
        public string End { get; set; }
        /// <summary>
        /// 查询终止时间的时钟
        /// </summary>
        [DataMember(Name = "ENDHOUR")]
        [XmlElement(ElementName = "ENDHOUR")]
        public string EndHour { get; set; }
        /// <summary>
        /// 查询终止时间的分钟
        /// </summary>
        [DataMember(Name = "ENDMIN")]
        [XmlElement(ElementName = "ENDMIN")]
        public string EndMin { get; set; }
        /// <summary>
        /// 值定义为：
        /// 1为按日期和订单号进行查询，2为按时间和订单号查询，3为按本代理商代理的POS机查询，4为按分行查询
        /// </summary>
        [DataMember(Name = "KIND")]
        [XmlElement(ElementName = "KIND")]
        public int Kind { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember(Name = "ORDER")]
        [XmlElement(ElementName = "ORDER")]
        public string OrderNo { get; set; }
        /// <summary>
        /// 建行卡号
        /// </summary>
        [DataMember(Name = "ACCOUNT")]
        [XmlElement(ElementName = "ACCOUNT")]
        public string Account { get; set; }
        /// <summary>
        /// 同上也可查询无卡支付订单（无卡支付状态）
        /// </summary>
        [DataMember(Name = "DEXCEL")]
        [XmlElement(ElementName = "DEXCEL")]
        public int Dexcel { get; set; }
        /// <summary>
        /// 支付的实际金额
        /// </summary>
        [XmlElement(ElementName = "MONEY")]
        [DataMember(Name = "MONEY")]
        public string Money { get; set; }
        /// <summary>
        /// 按卡号取分页记录个数，与下面的页码配合使用
        /// </summary>
        [DataMember(Name = "NORDERBY")]
        [XmlElement(ElementName = "NORDERBY")]
        public int NOrderBy { get; set; }
        /// <summary>
        /// 页码
        /// </summary>
        [XmlElement(ElementName = "PAGE")]
        [DataMember(Name = "PAGE")]
        public int Page { get; set; }
        /// <summary>
        /// 行内机器的特殊编码，由建行在POS开通后产生
        /// </summary>
        [XmlElement(ElementName = "POS_CODE")]
        [DataMember(Name = "POS_CODE")]
        public string PosCode { get; set; }
        /// <summary>
        /// 订单状态：
        /// 1为已撤销交易，2为已冲正交易，3为已支付（均为银行主机响应待进一步处理的交易）；4为已到银行主机的交易；5为应用端未发出交易，或者到银行主机发生应用端通讯但未到主机未知交易，此情况下需要间隔5分钟钟后重试。
        /// 只有3和5状态出现需要冲正，状态3会在2分钟内变为已撤销2，5则是已冲正2这时不需冲正处理。
        /// </summary>
        [XmlElement(ElementName = "STATUS")]
        [DataMember(Name = "STATUS")]
        public int Status { get; set; }
        /// <summary>
        /// These defaults apply only to objects created in code, because the data-contract
        /// serializer skips constructors when it deserializes.
        /// </summary>
        public CcbOutreachQueryRequestBody()
        {
            // Kind 1 selects the query by date and order number, following the KIND notes above.
            Kind = 1;
            Dexcel = 1;
            // NOrderBy 1 with Page 1 asks for the first page with one record per page, following
            // the paging notes.
            NOrderBy = 1;
            Page = 1;
            // Status 3 is the already-paid state in the STATUS notes; a query for another state
            // has to overwrite it after construction.
            Status = 3;
        }

        /// <summary>
        /// Only OrderNo is added on top of the defaults; Start, End and their hour and minute
        /// fields stay null unless the caller sets them.
        /// </summary>
        public CcbOutreachQueryRequestBody(string orderNo)
            : this()
        {
            // The order number is stored as given, and a null value is serialized as an absent or
            // empty ORDER element, depending on the serializer.
            OrderNo = orderNo;
        }
    }
}
