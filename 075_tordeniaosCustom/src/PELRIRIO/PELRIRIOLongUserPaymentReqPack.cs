/*
 * Handles a renewal request for long-term parking users that arrives over MQ, and answers it.
 * SetBody decodes and parses the incoming JSON. It renews each listed plate whose card has the
 * long-term type through CaCenterUtil, and stores Code, the request key and a result object on the
 * instance. Response must run after SetBody: it copies those values into a
 * PELRIRIOLongUserPaymentResPack and sends it on the upload topic. Parsing and renewal errors
 * never escape either method; they become a failed result.
 */
using tordenia.os.Common;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Park.Card;
using tordenia.os.Park.Deal;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 长期用户续费pos主动下发请求报文 
    /// </summary>
    public class PELRIRIOLongUserPaymentReqPack : ServerReqPackageMq
    {
        /// <summary>
        /// Decoded request text, kept only for ToXml logging.
        /// </summary>
        private string ServerReqPackText { get; set; }
        /// <summary>
        /// request_key of the incoming message, echoed back as the reply's message id.
        /// </summary>
        private string SendMsgId { get; set; }

        /// <summary>
        /// The request_data section as flattened JSON text, returned unchanged in the reply.
        /// </summary>
        public string RequestDataStr { get; set; }

        DownLongUserInfoReqData ServerReqData { get; set; }
        private PELRIRIOLongUserPaymentResPack.ExecResult exResultData { get; set; }
        /// <summary>
        /// "0" after a successful renewal and "1" on any failure. It stays unset when no item has
        /// the long-term card type.
        /// </summary>
        private string Code { get; set; }
        /// <summary>
        /// Shape of the whole incoming message for Json.NET; the property names must match the JSON
        /// keys.
        /// </summary>
        class DownLongUserInfoReqData
        {
            public string biz_type { get; set; }
            public string group_id { get; set; }
            public int park_id { get; set; }
            public string request_time { get; set; }
            public string request_key { get; set; }
            public RequestData request_data { get; set; }

        }

        class RequestData
        {
            public int park_id { get; set; }
            public int count { get; set; }
            public List<Datas> data { get; set; }
        }

        /// <summary>
        /// One renewal entry. All values arrive as strings and are converted with Convert, so a
        /// malformed date or amount throws and ends in the catch block of SetBody.
        /// </summary>
        public class Datas {
            public string car_park_id { get; set; }
            public string plate_no { get; set; }
            public string start_time { get; set; }
            public string end_time { get; set; }
            public string amount { get; set; }
            public string create_time { get; set; }
            public string pay_type { get; set; }
            public string remarks1 { get; set; }
            public string remarks2 { get; set; }
            public string new_rule_id { get; set; }
            public string operater { get; set; }
            public string charge_channel { get; set; }
            public string charge_terminal { get; set; }
        }

        /// <summary>
        /// Builds the reply from the state left by SetBody and sends it; a send error is only
        /// logged.
        /// </summary>
        public override void Response(ClientCommunicatorMQ clientCommunicator)
        {
            try
            {
                PELRIRIOLongUserPaymentResPack resPack = new PELRIRIOLongUserPaymentResPack();
                resPack.ReqMsgId = this.SendMsgId;
                resPack.Code = this.Code;
                resPack.exResultData = this.exResultData;
                resPack.RequestDataStrRev = this.RequestDataStr;
                clientCommunicator.Send(resPack, PELRIRIOConfig.TopicUpLoad, PELRIRIOConfig.Download_LongUserPayment, 1);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("应答长期用户续费请求报文时程序发生错误:......[{0}]", ex.Message));
            }
        }

        public override void SetBody(byte[] body)
        {
        }

        /// <summary>
        /// The overload that handles incoming messages; it also returns request_key through
        /// objectId.
        /// </summary>
        public override void SetBody(byte[] body, ref string objectId)
        {
            try
            {
                // The body bytes are read as UTF-8 and passed through BJNetComm.decString before
                // JSON parsing.
                ServerReqPackText = BJNetComm.decString(Encoding.GetEncoding("UTF-8").GetString(body));
                var ddtemp = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(ServerReqPackText);
                // Keeps request_data as text with CR, LF and backslashes removed, so it can be
                // echoed back.
                this.RequestDataStr = ddtemp["request_data"].ToString().Replace("\r", "").Replace("\n", "").Replace("\\", "").Trim(); 
                ServerReqData = Newtonsoft.Json.JsonConvert.DeserializeObject<DownLongUserInfoReqData>(ServerReqPackText);
                SendMsgId = ServerReqData.request_key;
                objectId = SendMsgId;
                // Created before any check so that every later path has a result object to fill.
                exResultData = new PELRIRIOLongUserPaymentResPack.ExecResult();
                // Only this biz_type is processed. A matching message without request_data throws
                // here and is handled by the catch block.
                if (!string.IsNullOrWhiteSpace(ServerReqData.biz_type) && ServerReqData.biz_type.Equals(PELRIRIOConfig.Download_LongUserPayment) && ServerReqData.request_data.data != null)
                {
                    if (ServerReqData.request_data.data != null && ServerReqData.request_data.data.Count > 0)
                    {
                        // rsult follows the latest processed item, while failed stays set once any
                        // item fails. If no item has a matching card, the result stays "0" with an
                        // empty message.
                        bool rsult = false;
                        bool failed = false;
                        string msg = string.Empty;
                        CardService cardService = ObjectFactory.GetService<CardService>();
                        DealService dealService = ObjectFactory.GetService<DealService>();
                        foreach (Datas item in ServerReqData.request_data.data)
                        {
                            CardModel cardModel = cardService.GetMemberCardByID(item.plate_no, IDType.LicensePlate);
                            if (cardModel != null && cardModel.ParkCardTypeID == 26)//长期用户卡类型id == 26
                            {
                                MonthlyPaymentModel monthlyPaymentModel = new MonthlyPaymentModel();
                                monthlyPaymentModel.CardNo = cardModel.CardNo;
                                // The amount arrives multiplied by 100, so "3000" becomes 30.
                                monthlyPaymentModel.Receivable = Convert.ToDecimal(item.amount) / 100;
                                monthlyPaymentModel.PaymentType = 10; 
                                monthlyPaymentModel.ChargeType = "10";
                                // Whole days between start and end are integer-divided by 30
                                // before conversion to decimal: 95 days gives 3, and 59 days gives
                                // 1.
                                monthlyPaymentModel.PayMonth = Convert.ToDecimal(Convert.ToInt32(Math.Truncate((Convert.ToDateTime(item.end_time) - Convert.ToDateTime(item.start_time)).TotalDays)) / 30);
                                monthlyPaymentModel.PayDateTime = Convert.ToDateTime(item.create_time);
                                monthlyPaymentModel.PreExpiry = Convert.ToDateTime(item.start_time);
                                monthlyPaymentModel.CurExpiry = Convert.ToDateTime(item.end_time);
                                monthlyPaymentModel.PrvBasementExpiry = Convert.ToDateTime(item.start_time);
                                monthlyPaymentModel.CurBasementExpiry = Convert.ToDateTime(item.end_time);
                                // Commits the renewal through CaCenterUtil by plate and whole
                                // month count; a null or unsuccessful reply counts as failure.
                                ResJsonPacket rp = CaCenterUtil.CommitMonthCardCharge(CaCenterUtil.ServerAddress, Config.Get("center.pk"), 1, item.plate_no
                                                                , Convert.ToInt32(monthlyPaymentModel.PayMonth), 10, false
                                                                , 0, "", "", default(DateTime?), 0, 0, default(DateTime?));
                                if (rp != null && rp.Status)
                                {
                                    Code = "0";
                                    rsult = true;
                                    msg = string.Format("长期用户续费成功！"); 
                                    Logger.GetRoot().Info(string.Format("长期用户续费成功!"));
                                }
                                else
                                {
                                    Code = "1";
                                    rsult = false;
                                    failed = true;
                                    msg = string.Format("续费失败！");
                                    Logger.GetRoot().Error(string.Format("长期用户续费失败:{0}", rp != null ? rp.Message : string.Empty));
                                }

                            }
                        }
                        // Reapplies the failure after the loop, because a later success would
                        // otherwise overwrite Code and rsult.
                        if (failed)
                        {
                            Code = "1";
                            rsult = false;
                            msg = string.Format("续费失败！");
                        }
                        // result is "1" for success and "0" for failure, the reverse of Code.
                        exResultData.result = rsult ? "1" : "0";
                        exResultData.msg = msg;
                        Logger.GetRoot().Info(string.Format("下发长期用户共[{0}]条数据,续费:{1}", ServerReqData.request_data.data.Count, rsult ? "成功!" : "失败!"));
                    }
                }
                else
                {
                    Code = "1";
                    exResultData.result = "0";
                    exResultData.msg = "续费失败！";
                    Logger.GetRoot().Error(string.Format("长期用户续费请求报文格式不正确:......[{0}]", ServerReqPackText));
                }
            }
            catch (Exception ex)
            {
                Code = "1";
                // Parsing can fail before exResultData exists, so it is created here when needed.
                if (exResultData == null)
                    exResultData = new PELRIRIOLongUserPaymentResPack.ExecResult();
                exResultData.result = "0";
                exResultData.msg = "续费失败！";
                Logger.GetRoot().Error(string.Format("解析长期用户续费请求报文时接口程序发生错误:......[{0}]", ex.Message));
            }
        }

        /// <summary>
        /// Returns no body; the reply body is built by PELRIRIOLongUserPaymentResPack.
        /// </summary>
        protected override byte[] PackBody()
        {
            return null;
        }

        public override string GetPackageName()
        {
            return "长期用户续费请求报文";
        }

        /// <summary>
        /// Log text. The time shown is when ToXml runs, not when the message arrived.
        /// </summary>
        public override string ToXml()
        {
            string info = string.Empty;

            info += string.Format("{0}: \r\n", GetPackageName());
            info += string.Format("{0} = {1}\r\n", "请求消息Id:", this.SendMsgId);
            info += string.Format("{0} = {1}\r\n", "请求内容:", ServerReqPackText);
            info += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);
            return info;
        }
    }
}
