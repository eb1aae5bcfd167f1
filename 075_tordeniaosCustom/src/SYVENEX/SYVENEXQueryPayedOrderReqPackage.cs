/*
 * Answers a SYVENEX query for paid parking orders in a date range, one page at a time. SetBody
 * decodes and validates the UTF-8 JSON request and copies its fields into a fresh request object.
 * It turns pageNo and pageSize into a skip count, asks CaCenterUtil for the park's order list, and
 * keeps the outcome in Code, Message and ResJsonData. Response then hands those, with MsgId and
 * PageSize, to a SYVENEXQueryPayedOrderResPackage and sends it, so SetBody must run first. Every
 * path through SetBody, including the catch, sets Code and Message, so a reply is produced even
 * for bad input.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util.CaCenter;
using tordenia.os.Util;

namespace tordenia.os.Custom.SYVENEX
{
    public class SYVENEXQueryPayedOrderReqPackage : ServerReqPackageWebSocket
    {
        /// <summary>
        /// Parsed request; it is null if deserialization failed, which ToXml tolerates through the
        /// null-conditional reads.
        /// </summary>
        SYVENEXQueryPayedOrderReqData ReqData { get; set; }
        private string ServerReqPackText { get; set; }

        private string Code{get;set;}
        private string Message{get;set;}
        public string MsgId{get;set;}
        public string PageSize {get; set;}
        /// <summary>
        /// Order data returned by the center on success; no failure path assigns it, so it stays
        /// unset and the reply then carries no data.
        /// </summary>
        private JToken ResJsonData{get;set;}
        /// <summary>
        /// 行为:应答终端。
        /// <br>
        /// 条件:当此包体已被解析为软件可识别的结构，并等待应答时执行。
        /// <br>
        /// 结果:应答终端，返回解析结果。
        /// </summary>
        /// <param name="clientCommunicator">客户端通信器</param>
        public override void Response(ClientCommunicatorWebSocket clientCommunicator)
        {
            var package = new SYVENEXQueryPayedOrderResPackage();
            package.Code = this.Code;
            package.Message = this.Message;
            package.ResJsonData = ResJsonData;
            package.ResMsgId = MsgId;
            package.PageSize = PageSize;
            clientCommunicator.Send(package);
        }

        /// <summary>
        /// 行为:解析数据包包体
        /// <br>
        /// 条件:当包体的数据数组已被存储后执行。
        /// <br>
        /// 结果:将包体的数据数组内容解析为软件可读数据。
        /// </summary>
        /// <param name="body">包体</param>
        public override void SetBody(byte[] body)
        {
            try
            {
                ServerReqPackText = Encoding.GetEncoding("UTF-8").GetString(body);
                // A body that does not fit this shape, or a date Json.NET cannot read into
                // DateTime, throws here and is reported by the catch as a format error.
                ReqData = Newtonsoft.Json.JsonConvert.DeserializeObject<SYVENEXQueryPayedOrderReqData>(ServerReqPackText);
                // startDate and endDate are DateTime, so their text is never blank; the real
                // checks are head, parameter, pageNo, pageSize and a parkNo equal to
                // SYVENEXConfig.ParkId. A null parkNo throws here and lands in the catch.
                if (ReqData.head != null &&
                    ReqData.parameter != null &&
                    !string.IsNullOrWhiteSpace(ReqData.parameter.startDate.ToString()) &&
                    !string.IsNullOrWhiteSpace(ReqData.parameter.endDate.ToString()) &&
                    !string.IsNullOrWhiteSpace(ReqData.parameter.pageNo.ToString()) &&
                    !string.IsNullOrWhiteSpace(ReqData.parameter.pageSize.ToString()) &&
                    ReqData.parameter.parkNo.Equals(SYVENEXConfig.ParkId)   )
                {
                    // The request values are copied into a separate object that feeds the center
                    // query, while ReqData stays as received for logging.
                    var sendData = new SYVENEXQueryPayedOrderReqData();
                    sendData.head = new QueryPayedOrderReqHead();
                    sendData.parameter = new QueryPayedOrderReqParameter();
                    sendData.head.functionId = ReqData.head.functionId;
                    sendData.head.msgId = ReqData.head.msgId;
                    this.MsgId = ReqData.head.msgId;
                    // startDate and endDate are already DateTime, so Convert.ToDateTime passes the
                    // values through unchanged.
                    sendData.parameter.startDate = Convert.ToDateTime(ReqData.parameter.startDate);
                    sendData.parameter.endDate = Convert.ToDateTime(ReqData.parameter.endDate);
                    sendData.parameter.pageNo = ReqData.parameter.pageNo.ToString();
                    sendData.parameter.pageSize = ReqData.parameter.pageSize.ToString();
                    sendData.parameter.parkNo = ReqData.parameter.parkNo.ToString();
                    // Stored so Response can tell the client which page size was applied.
                    this.PageSize = sendData.parameter.pageSize;
                    // numSkip is 0 for page 1 and (pageNo-1)*pageSize for any later page; for
                    // example page 3 with size 20 gives 2*20 = 40.
                    int numSkip=0;
                    // Page "0" is rejected as invalid input; any other page text goes on, and
                    // non-numeric text throws and is reported as a format error.
                    if(!ReqData.parameter.pageNo.ToString().Equals("0"))
                    {
                        if(!ReqData.parameter.pageNo.ToString().Equals("1"))
                        {
                            // Both page texts are parsed here; text that is not an integer throws
                            // into the catch.
                            numSkip =(Int32.Parse(sendData.parameter.pageNo)-1)* Int32.Parse(sendData.parameter.pageSize);
                        }
                        // Queries the center at CaCenterUtil.ServerAddress with the center.pk
                        // setting, the two dates, the literals 0 and 10 as given, the skip count
                        // and the page size. parkNo only gates validation and is not passed on.
                        var res = CaCenterUtil.GetParkOrderListByQueryFormat(CaCenterUtil.ServerAddress, Config.Get("center.pk"),sendData.parameter.startDate, sendData.parameter.endDate, 0, 10, numSkip, Convert.ToInt32(sendData.parameter.pageSize));
                        // Success needs a non-null result whose Status is true and whose Data is
                        // present; only then is Data kept for the reply and Message cleared.
                        if (res != null && res.Status && res.Data != null)
                        {
                            this.Code = SYVENEXServerResCode.Success;
                            this.Message = string.Empty;
                            this.ResJsonData = res.Data;                            
                        }
                        else
                        {
                            this.Code = SYVENEXServerResCode.Failed;
                            // Missing Data gives a fixed no-orders message; otherwise the center's
                            // own Message is passed on to the client.
                            if (res.Data == null)
                            {
                                this.Message = "未查询到已缴费订单数据";
                            }
                            else
                            {
                                this.Message = res.Message;
                            }
                        }
                    }
                    else
                    {
                        // Reached only when the page text is exactly "0".
                        this.Code = SYVENEXServerResCode.Failed;
                        this.Message = "查询已缴费订单请求报文数据验证不通过!...(原因:传入参数无效!)";                        
                    }                 
                     
                }
                else
                {
                    // Ends here when the head or parameter is missing or when parkNo differs from
                    // SYVENEXConfig.ParkId.
                    this.Code = SYVENEXServerResCode.Failed;
                    this.Message = "查询已缴费订单请求报文数据验证不通过!...(原因:传入参数无效!)";                    
                }
            }
            catch (Exception ex)
            {
                // Also catches failures from page parsing and the center query, so all of these
                // reach the client as a format error; only the exception text is logged.
                this.Code = SYVENEXServerResCode.Failed;
                this.Message = "查询已缴费订单请求报文数据验证不通过!...(原因:查询已缴费订单请求报文格式不正确.)";                
                Logger.GetRoot().Info(string.Format("查询已缴费订单请求报文格式不正确:......[{0}]", ex.Message));
            }
        }
        /// <summary>
        /// 行为:打包数据包包体
        /// <br>
        /// 条件:当数据包被被创建，并等待打包包体时执行。
        /// <br>
        /// 结果:将包体的数据转换为数据数组，并返回包体的数据数组。
        /// </summary>
        /// <returns>包体的数据数组</returns>
        protected override byte[] PackBody()
        {
            // Request packages carry no body of their own; the reply is packed by
            // SYVENEXQueryPayedOrderResPackage.
            return null;
        }

        /// <summary>
        /// 行为:获取数据包名称
        /// <br>
        /// 条件:当调用此方法时执行。
        /// <br>
        /// 结果:返回数据包名称。
        /// </summary>
        /// <returns>数据包名称</returns>
        public override string GetPackageName()
        {
            return "查询已缴费订单请求报文请求报文";
        }
        /// <summary>
        /// 行为:把数据包转为XML字符
        /// <br>
        /// 条件:当此方法被调用时，并且，数据已经被成功解析后执行。
        /// <br>
        /// 结果:返回组合了数据包的XML字符。
        /// </summary>
        /// <returns>组合了数据包的XML字符</returns>
        public override string ToXml()
        {
            string xml = string.Empty;
            xml += string.Format("{0}: \r\n", GetPackageName());
            // ReqData is null when the body failed to deserialize, so the message Id is then left empty.
            xml += string.Format("{0} = {1}\r\n", "请求消息Id:", ReqData?.head?.msgId);
            xml += string.Format("{0} = {1}\r\n", "请求内容:", ServerReqPackText);
            // Logs the time of logging, because this request's head carries no date field.
            xml += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);

            return xml;
        }

        private class SYVENEXQueryPayedOrderReqData
        {
            public QueryPayedOrderReqParameter parameter {get;set;}
            public QueryPayedOrderReqHead head {get;set;}
        }
        private class QueryPayedOrderReqParameter
        {
            public string parkNo {get;set;}
            public DateTime startDate {get;set;}
            public DateTime endDate{get;set;}
            public string pageNo{get;set;}
            public string pageSize{get;set;}
        }       
        private class QueryPayedOrderReqHead
        {
            public string functionId{get;set;}
            public string msgId{get;set;}
        }   
    }
}
