/*
 * Builds the JSON reply to a query for paid orders. The caller sets Code, Message, PageSize,
 * ResMsgId and ResJsonData, where ResJsonData is a JSON array of paid-order records. PackBody
 * checks Code and PageSize, turns the records with status 1 into the reply's order list, works out
 * a page count, and serializes head and data with Json.NET into SendStr and the returned UTF-8
 * bytes. A blank Code or PageSize gives a head-only failure reply. Any exception gives a failure
 * head that keeps whatever data had already been built. ToXml prints the packed text for logging.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Custom.SYVENEX
{
    /// <summary>
    /// 查询已缴费订单应答报文
    /// </summary>
    public class SYVENEXQueryPayedOrderResPackage : SYVENEXQueryPayedOrderReqPackage
    {
        #region 属性定义
        /// <summary>
        /// 订单号
        /// </summary>
        private string orderId;
        public string OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }
        /// <summary>
        ///  响应代码:响应代码，成功返回success，失败返回error，
        /// </summary>
        private string code;
        /// <summary>
        /// Code must be non-blank, together with PageSize, for a normal reply, and it goes into the
        /// head unchanged.
        /// </summary>
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        /// <summary>
        ///  1.6.	响应消息:响应消息，成功为空，失败则描述原因
        /// </summary>
        private string message;
        /// <summary>
        /// Copied into head.describle on a normal reply. It may be null, and Json.NET then writes
        /// null.
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
        /// <summary>
        /// 字符串形式的应答报文体
        /// </summary>
        private string sendStr;
        private string SendStr
        {
            get { return sendStr; }
            set { sendStr = value; }
        }

        /// <summary>
        /// 应答的报文ID
        /// </summary>
        private string resMsgId;
        /// <summary>
        /// Echoed as head.msgId in all three reply variants: normal, parameter failure and
        /// exception.
        /// </summary>
        public string ResMsgId
        {
            get { return resMsgId; }
            set { resMsgId = value; }
        }

        /// <summary>
        /// 应答的数据字符串(来自最近一次查询已缴费未离开车场订单数据结果的字符串，json形式）
        /// </summary>
        private JToken resJsonData;
        /// <summary>
        /// Converted to a list of PayedOrdersData. A null value, or one without child values, still
        /// gives a normal reply, but with no data object and no page total.
        /// </summary>
        public JToken ResJsonData
        {
            get { return resJsonData; }
            set { resJsonData = value; }
        }

        /// <summary>
        /// 应答的包大小
        /// </summary>
        private string pageSize;
        /// <summary>
        /// Kept as text and parsed with Convert.ToInt32 only when records exist. Non-numeric text
        /// throws, and 0 causes a division by zero, so both end in the exception reply.
        /// </summary>
        public string PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }

        /// <summary>
        /// 应答报文的数据包主体
        /// </summary>
        private SYVENEXQueryPayedOrderResData responseData;
        /// <summary>
        /// Recreated on every PackBody call, so a previous reply's head and data never carry into
        /// the next one. ToXml reads it afterwards.
        /// </summary>
        private SYVENEXQueryPayedOrderResData ResData
        {
            get { return responseData; }
            set { responseData = value; }
        }
        #endregion

        #region 私有应答包体类定义
        /// <summary>
        /// 应答报文的数据包主体
        /// </summary>
        private class SYVENEXQueryPayedOrderResData
        {
            /// <summary>
            /// 批量数据体(当未处理结果时为空)
            /// </summary>
            private QueryPayedOrderResHeadData _data;
            public QueryPayedOrderResHeadData data
            {
                get { return _data; }
                set { _data = value; }
            }
            /// <summary>
            /// 报文头信息
            /// </summary>
            private QueryPayedOrderResHead _head;
            public QueryPayedOrderResHead head
            {
                get { return _head; }
                set { _head = value; }
            }
        }
        /// <summary>
        /// 应答数据包的数据体定义
        /// </summary>
        private class QueryPayedOrderResHeadData
        {
            /// <summary>
            /// 批量数据体
            /// </summary>
            private List<QueryPayedOrderResHeadDataList> _list;
            /// <summary>
            /// Only records with status 1 are added, so the list can be empty, or shorter than the
            /// record count that pageTotal is based on.
            /// </summary>
            public List<QueryPayedOrderResHeadDataList> list
            {
                get { return _list; }
                set { _list = value; }
            }
        }

        /// <summary>
        /// 数据包应答头的数据定义
        /// </summary>
        private class QueryPayedOrderResHeadDataList
        {
            /// <summary>
            /// 订单ID，同一个车场编号，需要唯一，字符串
            /// </summary>
            private string _orderID;
            public string orderID
            {
                get { return _orderID; }
                set { _orderID = value; }
            }

            /// <summary>
            /// 用户当前的车牌号
            /// </summary>
            private string _plate;
            public string plate
            {
                get { return _plate; }
                set { _plate = value; }
            }
            /// <summary>
            /// 进场时间：车辆进入停车场的时间
            /// </summary>
            private string _startDate;
            /// <summary>
            /// Filled from calcstarttime, not from the enter time of the record.
            /// </summary>
            public string startDate
            {
                get { return _startDate; }
                set { _startDate = value; }
            }
            /// <summary>
            /// 离场时间：车辆离开停车场的时间(2030-12-31: 15:02:00)格式
            /// </summary>
            private string _endDate;
            /// <summary>
            /// Filled from calcendtime.
            /// </summary>
            public string endDate
            {
                get { return _endDate; }
                set { _endDate = value; }
            }

            /// <summary>
            ///  应收金额
            /// </summary>
            private string _receivableMoney;
            /// <summary>
            /// Copied from parkcost as text.
            /// </summary>
            public string receivableMoney
            {
                get { return _receivableMoney; }
                set { _receivableMoney = value; }
            }

            /// <summary>
            /// 实收金额
            /// </summary>
            private string _fee;
            public string fee
            {
                get { return _fee; }
                set { _fee = value; }
            }
            
            /// <summary>
            /// 优惠金额
            /// </summary>
            private string _discountMoney;
            /// <summary>
            /// Computed as parkcost minus amount.
            /// </summary>
            public string discountMoney
            {
                get { return _discountMoney; }
                set { _discountMoney = value; }
            }

            /// <summary>
            ///  补缴费标志：为空或0代表补缴费操作；为1代表已缴费无应缴金额，0和1都不做推送人工通道。2代表专家模式重算的应收金额
            /// </summary>
            private string _remark;
            /// <summary>
            /// PackBody always sets this to an empty string.
            /// </summary>
            public string remark
            {
                get { return _remark; }
                set { _remark = value; }
            }
        }
        /// <summary>
        /// 数据包的应答头
        /// </summary>
        private class QueryPayedOrderResHead
        {
            /// <summary>
            /// 消息ID：唯一的标识请求,字符串
            /// </summary>
            private string _msgId;
            public string msgId
            {
                get { return _msgId; }
                set { _msgId = value; }
            }
            /// <summary>
            ///  响应代码:响应代码，成功返回success，失败返回error，
            /// </summary>
            private string _code;
            /// <summary>
            /// Set to Code on a normal reply and to the Failed code on both failure replies.
            /// </summary>
            public string code
            {
                get { return _code; }
                set { _code = value; }
            }
            /// <summary>
            /// 服务器时间:毫秒
            /// </summary>
            private string _serverDate;
            /// <summary>
            /// Set only on a normal reply, so both failure heads leave it null.
            /// </summary>
            public string serverDate
            {
                get { return _serverDate; }
                set { _serverDate = value; }
            }
            /// <summary>
            ///  1.6.	响应消息:响应消息，成功为空，失败则描述原因
            /// </summary>
            private string _describle;
            public string describle
            {
                get { return _describle; }
                set { _describle = value; }
            }
            /// <summary>
            /// 总页数:多少页
            /// </summary>
            private string _pageTotal;
            /// <summary>
            /// Set only when the record list has at least one entry, and left null otherwise.
            /// </summary>
            public string pageTotal
            {
                get { return _pageTotal; }
                set { _pageTotal = value; }
            }
        }

        /// <summary>
        /// 已缴费订单数据的定义结构
        /// </summary>
        private class PayedOrdersData
        {
            /// <summary>
            /// 唯一流水号(停车订单id)
            /// </summary>
            private string _orderNo;
            /// <summary>
            /// Json.NET's ToObject matches these property names against the keys of each
            /// ResJsonData record, and unmatched keys are ignored.
            /// </summary>
            public string orderNo
            {
                get { return _orderNo; }
                set { _orderNo = value; }
            }
            /// <summary>
            /// 卡折内码
            /// </summary>
            private string _cardInId;
            public string cardInId
            {
                get { return _cardInId; }
                set { _cardInId = value; }
            }
            /// <summary>
            /// 充值序列号
            /// </summary>
            private string _chargeSeqNo;
            public string chargeSeqNo
            {
                get { return _chargeSeqNo; }
                set { _chargeSeqNo = value; }
            }
            /// <summary>
            /// 卡/折编号
            /// </summary>
            private string _numno;
            public string numno
            {
                get { return _numno; }
                set { _numno = value; }
            }
            /// <summary>
            /// 车牌号
            /// </summary>
            private string _carno;
            public string carno
            {
                get { return _carno; }
                set { _carno = value; }
            }
            /// <summary>
            /// 入场时间
            /// </summary>
            private string _entertime;
            public string entertime
            {
                get { return _entertime; }
                set { _entertime = value; }
            }
            /// <summary>
            /// 停车时长
            /// </summary>
            private string _parktime;
            public string parktime
            {
                get { return _parktime; }
                set { _parktime = value; }
            }
            /// <summary>
            /// 停车费用
            /// </summary>
            private string _parkcost;
            /// <summary>
            /// Kept as text and converted with Convert.ToDecimal when the discount is computed.
            /// </summary>
            public string parkcost
            {
                get { return _parkcost; }
                set { _parkcost = value; }
            }
            /// <summary>
            /// 缴费金额
            /// </summary>
            private string _amount;
            public string amount
            {
                get { return _amount; }
                set { _amount = value; }
            }
            /// <summary>
            /// 开始计算时间
            /// </summary>
            private string _calcstarttime;
            /// <summary>
            /// Passed through unchanged as the reply's startDate.
            /// </summary>
            public string calcstarttime
            {
                get { return _calcstarttime; }
                set { _calcstarttime = value; }
            }
            /// <summary>
            /// 结束计算时间
            /// </summary>
            private string _calcendtime;
            public string calcendtime
            {
                get { return _calcendtime; }
                set { _calcendtime = value; }
            }
            /// <summary>
            /// 支付方式
            /// </summary>
            private int _payType;
            public int payType
            {
                get { return _payType; }
                set { _payType = value; }
            }
            /// <summary>
            /// 支付流水号
            /// </summary>
            private string _tradeNo;
            public string tradeNo
            {
                get { return _tradeNo; }
                set { _tradeNo = value; }
            }
            /// <summary>
            /// 支付时间
            /// </summary>
            private DateTime _tradeTime;
            /// <summary>
            /// Json.NET must read this value as a DateTime. A value it cannot convert makes
            /// ToObject throw, which ends in the exception reply.
            /// </summary>
            public DateTime tradeTime
            {
                get { return _tradeTime; }
                set { _tradeTime = value; }
            }
            /// <summary>
            /// 状态：1 支付成功 0 未支付
            /// </summary>
            private int _status;
            /// <summary>
            /// Only records with 1 reach the reply. Any other value, including a missing one that
            /// stays 0, is skipped.
            /// </summary>
            public int status
            {
                get { return _status; }
                set { _status = value; }
            }
        }

        /// <summary>
        /// PayedOrdersData的列表类结构
        /// </summary>
        private class PayedOrdersDataList
        {
            /// <summary>
            /// 已缴费订单的列表
            /// </summary>
            private List<PayedOrdersData> payedordersList;
            public List<PayedOrdersData> PayedOrdersList
            {
                get { return payedordersList; }
                set { payedordersList = value; }
            }
        }
        #endregion

        protected override byte[] PackBody()
        {
            // Every path below assigns this through PackData.
            byte[] reqData = null;
            // Created before the try so the catch block can fill it.
            ResData = new SYVENEXQueryPayedOrderResData();
            try
            {
                //验证应答参数是否有效
                if (!string.IsNullOrWhiteSpace(Code) && !string.IsNullOrWhiteSpace(PageSize))
                {
                    //这里需要构造应答报文
                    ResData.head = new QueryPayedOrderResHead();
                    ResData.head.msgId = ResMsgId;
                    ResData.head.code = Code;
                    ResData.head.describle = Message;
                    // Only the normal reply gets a server time.
                    ResData.head.serverDate = DateUtil.GetTimestampFromLocal(DateTime.Now).ToString();
                    
                    //构造实际的应答数据
                    if (ResJsonData != null && ResJsonData.HasValues)
                    {
                        // This throws when ResJsonData is not an array of objects or a value does
                        // not fit its property type. Control then passes to the exception reply.
                        List<PayedOrdersData> resData = ResJsonData.ToObject<List<PayedOrdersData>>();
                        // The page count is the ceiling of record count over page size. For
                        // example, 23 records with PageSize 10 give (23 + 10 - 1) / 10 = 3. It
                        // counts every record, paid or not, and the list built below is sent
                        // whole, not split into pages.
                        if (resData != null && resData.Count > 0)
                        {
                            //获取到应答分包的总数量
                            ResData.head.pageTotal = ((resData.Count + Convert.ToInt32(PageSize) - 1) / Convert.ToInt32(PageSize)).ToString();
                            ResData.data = new QueryPayedOrderResHeadData();
                            ResData.data.list = new List<QueryPayedOrderResHeadDataList>();
                            foreach (PayedOrdersData data in resData)
                            {
                                //仅取缴费成功的记录
                                if (data.status == 1)
                                {
                                    QueryPayedOrderResHeadDataList temp = new QueryPayedOrderResHeadDataList();
                                    temp.orderID = data.orderNo;
                                    temp.plate = data.carno;
                                    temp.startDate = data.calcstarttime;
                                    temp.endDate = data.calcendtime;
                                    temp.fee = data.amount;
                                    // The discount is computed in decimal: a parkcost of 10.00 and
                                    // an amount of 8.50 give 1.50. Null text converts to 0, while
                                    // non-numeric text throws and jumps to the exception reply.
                                    temp.discountMoney = (Convert.ToDecimal(data.parkcost) - Convert.ToDecimal(data.amount)).ToString();
                                    temp.receivableMoney = data.parkcost;
                                    temp.remark = string.Empty;
                                    ResData.data.list.Add(temp);
                                }
                            }
                        }
                    }
                    
                    // Reached even when there are no records, in which case the reply has a head
                    // with no pageTotal and a null data.
                    reqData = PackData(ResData);

                }
                else
                {
                    //这里需要构造应答报文(错误应答)
                    ResData.head = new QueryPayedOrderResHead();
                    // This parameter failure reply has only a head, with no server time and no
                    // page total.
                    ResData.head.msgId = ResMsgId;
                    ResData.head.code = SYVENEXServerResCode.Failed;
                    ResData.head.describle = "查询已交费订单数据参数验证失败:(原因:传入无效参数!)";
                    
                    reqData = PackData(ResData);
                }
            }
            catch (Exception ex)
            {
                //这里需要构造应答报文(错误应答)
                ResData.head = new QueryPayedOrderResHead();
                // An exception raised in the middle of the loop leaves ResData.data as already
                // filled. The failure reply can therefore still carry the orders added before the
                // error.
                ResData.head.msgId = ResMsgId;
                ResData.head.code = SYVENEXServerResCode.Failed;
                ResData.head.describle = "应答查询已缴费订单应答时接口程序出错";
                reqData = PackData(ResData);
                // Logged at Info level with only the exception message.
                Logger.GetRoot().Info(string.Format("应答查询已缴费订单报文时出错:......[{0}]", ex.Message));
            }
            return reqData;
        }

        /// <summary>
        /// 将应答数据转换为发送到客户端的字符串
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private byte[] PackData(SYVENEXQueryPayedOrderResData model)
        {
            //将数据序列化为JSON字符串
            string resStr = JsonConvert.SerializeObject(model);
            // A serialized object starts with { and ends with }, so neither trim changes it. The
            // trims would remove every leading [ and every trailing ].
            string temp = resStr.TrimStart('[');
            SendStr = temp.TrimEnd(']');
            return Encoding.UTF8.GetBytes(SendStr);
        }

        public override string GetPackageName()
        {
            return "查询已缴费订单应答报文";
        }

        /// <summary>
        /// Reads ResData.head, which PackBody sets. Before that, ResData is null and the message
        /// Id is left empty.
        /// </summary>
        public override string ToXml()
        {
            string xml = string.Empty;
            xml += string.Format("{0}: \r\n", GetPackageName());
            xml += string.Format("{0} = {1}\r\n", "应答消息Id:", ResData?.head?.msgId);
            // SendStr stays null until PackBody has run, so the content is then printed empty.
            xml += string.Format("{0} = {1}\r\n", "应答内容:", SendStr);
            xml += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);
            return xml;
        }
    }
}
