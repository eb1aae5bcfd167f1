/*
 * Answers a park-cost query that arrives over MQ. SetBody(byte[], ref string) decodes the body and
 * parses it into GetParkCostReqPackReqData. It hands request_key back through objectId. When
 * biz_type equals PELRIRIOConfig.Down_GetParkCost, it asks CaCenterUtil.CalcParkChargeInfo for the
 * charge of each plate and stores the outcome in Code and exResultData. Response then copies that
 * state into a PELRIRIOGetParkCostResPack and sends it, so it replies with whatever the last
 * SetBody left behind. Parse and lookup failures become a result with code "1" and zero amounts
 * instead of being thrown.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 查询停车费请求报文类
    /// </summary>
    public class PELRIRIOGetParkCostReqPack : ServerReqPackageMq
    {
        /// <summary>
        /// 请求报文内容
        /// </summary>
        private string ServerReqPackText { get; set; }

        /// <summary>
        /// 发送消息Id
        /// </summary>
        private string SendMsgId { get; set; }

        /// <summary>
        /// 停车原始请求数据类
        /// </summary>
        private GetParkCostReqPackReqData ServerReqData { get; set; }

        /// <summary>
        /// 查询停车费执行结果
        /// </summary>
        private PELRIRIOGetParkCostResPack.ExecResult exResultData { get; set; }

        /// <summary>
        /// 原始请求报文中的request_data节点
        /// </summary>
        public string RequestDataStr { get; set; }

        /// <summary>
        /// 应答状态码
        /// </summary>
        private string Code { get; set; }

        /// <summary>
        /// 应答查询停车费请求报文
        /// </summary>
        /// <param name="clientCommunicator"></param>
        public override void Response(ClientCommunicatorMQ clientCommunicator)
        {
            // Copies the message id, status code, result and cleaned request_data text from
            // SetBody into the reply; any of them that SetBody did not set goes out as null. Any
            // exception while building or sending is logged and swallowed.
            try {
                PELRIRIOGetParkCostResPack pack = new PELRIRIOGetParkCostResPack();
                pack.ReqMsgId = this.SendMsgId;
                pack.Code = this.Code;
                pack.ExecResultData = exResultData;
                pack.RequestDataStrRev = this.RequestDataStr;

                // Passes Down_GetParkCost, the same value that SetBody compared biz_type against,
                // along with the upload topic.
                clientCommunicator.Send(pack, PELRIRIOConfig.TopicUpLoad, PELRIRIOConfig.Down_GetParkCost, 1);
            } catch(Exception ex) {
                Util.Logger.GetRoot().Error(string.Format("应答查询停车费请求报文时程序发生错误:......[{0}]", ex.Message));
            }
        }

        /// <summary>
        /// Does nothing; processing happens only in the overload that also returns objectId.
        /// </summary>
        public override void SetBody(byte[] body)
        {
            return;
        }

        /// <summary>
        /// 下发收到的请求报文进行处理
        /// </summary>
        /// <param name="body"></param>
        public override void SetBody(byte[] body, ref string objectId)
        {
            try
            {
                // The bytes are read as UTF-8 and then passed through BJNetComm.decString. The
                // result is kept for ToXml and parsed twice below.
                ServerReqPackText = BJNetComm.decString(Encoding.GetEncoding("UTF-8").GetString(body)); ;
                JObject jsonData = (JObject)JsonConvert.DeserializeObject(ServerReqPackText);
                // Keeps request_data as compact text, with CR, LF and every backslash removed, for
                // echoing back in the reply. If the node is missing, the indexer yields null and
                // ToString throws, which lands in the catch.
                RequestDataStr = jsonData["request_data"].ToString().Replace("\r", "").Replace("\n", "").Replace("\\", "").Trim();
                // Parses the same text a second time, now into the typed request class, binding
                // JSON keys such as biz_type and request_key to properties of the same name.
                ServerReqData = JsonConvert.DeserializeObject<GetParkCostReqPackReqData>(ServerReqPackText);
                SendMsgId = ServerReqData.request_key;
                // Handed back to the caller through the ref parameter; if an exception occurs
                // before this line, objectId keeps the caller's value.
                objectId = SendMsgId;

                // Created before the biz_type check, so a request with another or empty biz_type,
                // or with no data entries, leaves an empty result and Code as it was.
                exResultData = new PELRIRIOGetParkCostResPack.ExecResult();
                // String.Equals here is ordinal and case-sensitive.
                if (!string.IsNullOrWhiteSpace(ServerReqData.biz_type) && ServerReqData.biz_type.Equals(PELRIRIOConfig.Down_GetParkCost))
                {
                    // A null request_data throws here and is handled by the catch. An empty list
                    // passes this check but fails the count test below, so the loop is skipped.
                    if (ServerReqData.request_data.data != null)
                    {
                        //解析请求报文，对业务数据请求报文处理并返回
                        if (ServerReqData.request_data.data != null && ServerReqData.request_data.data.Count() > 0)
                        {


                            #region 停车费查询优化
                            // Each plate is looked up in turn, and each pass assigns a new
                            // response_data, so after several plates the reply holds only the
                            // outcome of the last one.
                            foreach (Datas data in ServerReqData.request_data.data)
                            {
                                PELRIRIOGetParkCostResPack.ExecResultRepoanDataList exResultRepoanData = new PELRIRIOGetParkCostResPack.ExecResultRepoanDataList();
                                // Makes one charge calculation per plate through the CaCenter
                                // service, using the center.pk setting and the plate from the
                                // request; the other arguments are fixed.
                                ResJsonPacket resJsonPakcket = CaCenterUtil.CalcParkChargeInfo(CaCenterUtil.ServerAddress, Util.Config.Get("center.pk"), 1, data.license_plate_number, "", 0, 0, 0);
                                // A null reply or a false Status goes to the failure branch at the
                                // end of the loop body.
                                if (resJsonPakcket != null && resJsonPakcket.Status)
                                {
                                    // Data is turned back into text and parsed. If it is not a
                                    // JSON object the cast throws and the catch takes over, while
                                    // JSON null gives a null jsonCalRtn.
                                    JObject jsonCalRtn = (JObject)JsonConvert.DeserializeObject(resJsonPakcket.Data.ToString());
                                    if (jsonCalRtn != null && jsonCalRtn.HasValues)
                                    {


                                        // The presence of orderNo alone marks a successful
                                        // calculation; its value is not read.
                                        if (jsonCalRtn["orderNo"] != null)
                                        {
                                            Code = "0";
                                            exResultData.response_data = new PELRIRIOGetParkCostResPack.ExecResultRepoanDataList();
                                            exResultData.response_code = "0";
                                            exResultData.response_msg = "查询停车费成功!";

                                            // Amounts are multiplied by 100 and converted to whole
                                            // numbers, so parkcost "12.5" becomes "1250".
                                            // Convert.ToInt32 rounds any remaining fraction to the
                                            // nearest integer, with ties going to even. A missing
                                            // parkcost or amount key throws and ends in the catch.
                                            exResultData.response_data.amount_receivable = Convert.ToInt32(Convert.ToDecimal(jsonCalRtn["parkcost"].ToString()) * 100).ToString();//应收费用
                                            exResultData.response_data.amount_received = Convert.ToInt32(Convert.ToDecimal(jsonCalRtn["amount"].ToString()) * 100).ToString();//已收费
                                            exResultData.response_data.amount_received_history = "0";//车辆累计已缴费用
                                            // Set from the same amount value as amount_received,
                                            // so the two are always equal.
                                            exResultData.response_data.amount_total = Convert.ToInt32(Convert.ToDecimal(jsonCalRtn["amount"].ToString()) * 100).ToString();//缴费金额=实收费用
                                            exResultData.response_data.car_park_id = PELRIRIOConfig.ParkId.ToString();
                                            // The discount is parkcost minus amount, also scaled
                                            // by 100: parkcost 12.5 and amount 10 give "250".
                                            exResultData.response_data.discount_amount = Convert.ToInt32((Convert.ToDecimal(jsonCalRtn["parkcost"].ToString()) - Convert.ToDecimal(jsonCalRtn["amount"].ToString())) * 100).ToString();
                                            // The time strings are copied as the calculation
                                            // service returned them, not reformatted.
                                            exResultData.response_data.due_datetime = jsonCalRtn["calcendtime"].ToString();
                                            exResultData.response_data.in_time = jsonCalRtn["entertime"].ToString();
                                            exResultData.response_data.license_plate_number = jsonCalRtn["carno"].ToString();
                                            // The park name comes from local configuration, not
                                            // from the calculation reply.
                                            exResultData.response_data.car_park_name = Util.Config.Get("system.parkName");
                                            exResultData.response_data.old_parking_record_id = string.Empty;


                                        }
                                        else
                                        {
                                            // The reply parsed but carried no orderNo. This is
                                            // treated as a failure with zero amounts, the current
                                            // local time for both times, and the plate echoed from
                                            // the request.
                                            Code = "1";
                                            exResultData.response_data = new PELRIRIOGetParkCostResPack.ExecResultRepoanDataList();
                                            exResultData.response_code = "1";
                                            exResultData.response_msg = string.Format("查询停车费失败:未返回计费数据!");

                                            exResultData.response_data.amount_receivable = "0";
                                            exResultData.response_data.amount_received = "0";
                                            exResultData.response_data.amount_received_history = "0";
                                            exResultData.response_data.amount_total = "0";
                                            exResultData.response_data.car_park_id = PELRIRIOConfig.ParkId.ToString();
                                            exResultData.response_data.discount_amount = "0";
                                            exResultData.response_data.due_datetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                            exResultData.response_data.in_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                            exResultData.response_data.license_plate_number = data.license_plate_number;
                                            exResultData.response_data.car_park_name = Util.Config.Get("system.parkName");
                                            exResultData.response_data.old_parking_record_id = string.Empty;
                                        }

                                    }
                                    else
                                    {
                                        // Reached when Data parsed to JSON null or to an object
                                        // without properties; the result is filled the same way as
                                        // in the no-orderNo case above.
                                        Code = "1";
                                        exResultData.response_data = new PELRIRIOGetParkCostResPack.ExecResultRepoanDataList();
                                        // Here and in the branch below, Code and response_code
                                        // are both "1", so the two status fields agree
                                        // on these failure paths.
                                        exResultData.response_code = "1";
                                        exResultData.response_msg = string.Format("查询停车费失败:未返回计费数据!");

                                        exResultData.response_data.amount_receivable = "0";
                                        exResultData.response_data.amount_received = "0";
                                        exResultData.response_data.amount_received_history = "0";
                                        exResultData.response_data.amount_total = "0";
                                        exResultData.response_data.car_park_id = PELRIRIOConfig.ParkId.ToString();
                                        exResultData.response_data.discount_amount = "0";
                                        exResultData.response_data.due_datetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                        exResultData.response_data.in_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                        exResultData.response_data.license_plate_number = data.license_plate_number;
                                        exResultData.response_data.car_park_name = Util.Config.Get("system.parkName");
                                        exResultData.response_data.old_parking_record_id = string.Empty;

                                    }



                                }
                                else
                                {
                                    // The service call itself failed, and its Message goes into
                                    // response_msg.
                                    Code = "1";
                                    exResultData.response_code = "1";
                                    exResultData.response_data = new PELRIRIOGetParkCostResPack.ExecResultRepoanDataList();
                                    exResultData.response_msg = string.Format("查询停车费失败:{0}", resJsonPakcket.Message);

                                    exResultData.response_data.amount_receivable = "0";
                                    exResultData.response_data.amount_received = "0";
                                    exResultData.response_data.amount_received_history = "0";
                                    exResultData.response_data.amount_total = "0";
                                    exResultData.response_data.car_park_id = PELRIRIOConfig.ParkId.ToString();
                                    exResultData.response_data.discount_amount = "0";
                                    exResultData.response_data.due_datetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    exResultData.response_data.in_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    exResultData.response_data.license_plate_number = data.license_plate_number;
                                    exResultData.response_data.car_park_name = Util.Config.Get("system.parkName");
                                    exResultData.response_data.old_parking_record_id = string.Empty;

                                }
                            }
                            #endregion
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception above, including a missing JSON node or key, ends here and yields
                // a failure result with zero amounts, so Response can still send a reply.
                Code = "1";

                // exResultData is still null when the failure happens before it is created on the
                // first use of this instance. On a reused instance the old object is kept and its
                // fields are overwritten below.
                if (exResultData == null)
                    exResultData = new PELRIRIOGetParkCostResPack.ExecResult();
                exResultData.response_code = "1";
                exResultData.response_data = new PELRIRIOGetParkCostResPack.ExecResultRepoanDataList();
                exResultData.response_msg = string.Format("解析查询停车费请求报文时接口程序发生错误:......[{0}]", ex.Message);

                exResultData.response_data.amount_receivable = "0";
                exResultData.response_data.amount_received = "0";
                exResultData.response_data.amount_received_history = "0";
                exResultData.response_data.amount_total = "0";
                exResultData.response_data.car_park_id = PELRIRIOConfig.ParkId.ToString();
                exResultData.response_data.discount_amount = "0";
                exResultData.response_data.due_datetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                exResultData.response_data.in_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The plate is not known at this point, so it is left empty.
                exResultData.response_data.license_plate_number = string.Empty;
                exResultData.response_data.car_park_name = Util.Config.Get("system.parkName");
                exResultData.response_data.old_parking_record_id = string.Empty;

                // The same message is also written to the root logger.
                Util.Logger.GetRoot().Error(string.Format("解析查询停车费请求报文时接口程序发生错误:......[{0}]", ex.Message));

            }
        }

        protected override byte[] PackBody()
        {
            // Returns no body bytes.
            return null;
        }

        public override string GetPackageName()
        {
            // This name is used as the heading of the ToXml summary.
            return "停车费查询请求报文";
        }

        public override string ToXml()
        {
            // Despite the method name, builds a plain-text summary with CRLF line breaks. The time
            // shown is when ToXml runs, not when the request arrived.
            string summary = string.Empty;
            summary += string.Format("{0}: \r\n", GetPackageName());
            summary += string.Format("{0} = {1}\r\n", "请求消息Id:", SendMsgId);
            summary += string.Format("{0} = {1}\r\n", "请求内容:", ServerReqPackText);
            summary += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);
            return summary;
        }

        //请求数据实体类
        #region 请求数据实体类

        /// <summary>
        /// 请求数据实体类
        /// </summary>
        private class GetParkCostReqPackReqData
        {
            /// <summary>
            /// 业务类型
            /// </summary>
            public string biz_type { get; set; }

            /// <summary>
            /// 企业Id
            /// </summary>
            public string group_id { get; set; }

            /// <summary>
            /// 停车场Id
            /// </summary>
            public int park_id { get; set; }

            /// <summary>
            /// 请求时间
            /// </summary>
            public string request_time { get; set; }

            /// <summary>
            /// 请求key
            /// </summary>
            public string request_key { get; set; }

            /// <summary>
            /// 请求data数据
            /// </summary>
            public RequestData request_data { get; set; }
        }

        /// <summary>
        /// Shape of the request_data node; SetBody iterates its data list.
        /// </summary>
        private class RequestData
        {
            /// <summary>
            /// 停车场Id
            /// </summary>
            public int park_id { get; set; }

            /// <summary>
            /// 查询停车费数量
            /// </summary>
            public int count { get; set; }

            /// <summary>
            /// 查询停车费具体数据
            /// </summary>
            public List<Datas> data { get; set; }
        }


        /// <summary>
        /// One entry of request_data.data; SetBody reads license_plate_number from it for the
        /// charge lookup.
        /// </summary>
        public class Datas
        {
            /// <summary>
            /// 车场Id
            /// </summary>
            public string car_park_id { get; set; }

            /// <summary>
            /// 1：legal_car，合法车，2：illegal_car，违法车，3：black_list，黑名单
            /// </summary>
            public string parking_type { get; set; }

            /// <summary>
            ///  进场时间
            /// </summary>
            public string in_time { get; set; }
            /// <summary>
            /// 车牌号
            /// </summary>
            public string license_plate_number { get; set; }
            /// <summary>
            /// 优惠折扣数组
            /// </summary>
            public List<DiscountsList> discounts { get; set; }
        }

        /// <summary>
        /// 优惠折扣数组 
        /// </summary>
        public class DiscountsList
        {
            /// <summary>
            /// 折扣编码
            /// </summary>
            public string discount_code { get; set; }
            /// <summary>
            /// 名称
            /// </summary>
            public string discount_name { get; set; }
            /// <summary>
            /// card_fix_period 卡券固定期;card_free_discount 免费折扣定时;card_free_period：免费时段，
            /// </summary>
            public string discount_type { get; set; }
            /// <summary>
            /// 折扣码
            /// </summary>
            public string discount_key { get; set; }
            /// <summary>
            /// 额度
            /// </summary>
            public string discount_value { get; set; }
            /// <summary>
            /// 商户Id
            /// </summary>
            public string mch_id { get; set; }
            /// <summary>
            /// 商户名称
            /// </summary>
            public string mch_name { get; set; }
            /// <summary>
            /// 优惠券Id
            /// </summary>
            public string card_id { get; set; }
            /// <summary>
            /// 优惠券名称
            /// </summary>
            public string card_name { get; set; }
        }
        #endregion
    }
}
