/*
 * Handles an inbound message that pushes payment records to the park. SetBody decodes the UTF-8
 * body and parses it as JSON, then for each record commits either a temporary parking charge or a
 * monthly-card renewal to the charge center through CaCenterUtil, collecting one result per
 * record. Response then sends those results, the request key and the cleaned request_data text
 * back on the upload topic. SetBody must run before Response, because it is the only place that
 * fills SendMsgId, Code, RequestDataStr and the result list.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Park.Car;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using tordenia.os.Park.Deal;
using tordenia.os.Park.Card;
using tordenia.os.Common;

namespace tordenia.os.Custom.PELRIRIO
{
    public class PELRIRIOPaymentRecardsReqPack : ServerReqPackageMq
    {
        private string ServerReqPackText { get; set; }//完整的电文请求包
        private string SendMsgId { get; set; }//发送收到信息Id
        private string carParkId { get; set; }//车场ID
        private string Code { get; set; }//返回状态
        public string RequestDataStr { get; set; }//下发缴费数据请求报文data必备参数

        /// <summary>
        /// One entry per handled record, in processing order; SetBody creates a new list each time
        /// it runs, so results never carry over between messages.
        /// </summary>
        List<PELRIRIOPaymentRecardsResPack.DownPaymentDatas> exResultList { get; set; }//执行结果数据
        /// <summary>
        /// The reply carries whatever Code the last processed record left behind. A send exception
        /// is only logged, and no reply is retried.
        /// </summary>
        public override void Response(ClientCommunicatorMQ clientCommunicator)
        {
            try
            {
                PELRIRIOPaymentRecardsResPack mResPack = new PELRIRIOPaymentRecardsResPack();
                mResPack.ReqMsgId = SendMsgId;
                mResPack.Code = Code;
                mResPack.DownResponseDataList = exResultList;
                mResPack.RequestDataStrRev = RequestDataStr;
                clientCommunicator.Send(mResPack, PELRIRIOConfig.TopicUpLoad, PELRIRIOConfig.Download_PaymentRecards, 1);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"应答下发缴费数据请求报文时程序发生错误:......[{ex.Message}]");
            }
        }
        public override void SetBody(byte[] body, ref string objectId)
        {
            try
            {
                // The body is read as UTF-8 and passed through BJNetComm.decString before JSON
                // parsing; the resulting text is kept whole for ToXml and for the format-error
                // log.
                ServerReqPackText = BJNetComm.decString(System.Text.Encoding.GetEncoding("UTF-8").GetString(body));
                JObject tRRObj = (JObject)JsonConvert.DeserializeObject(ServerReqPackText);//解析ServerReqPackText为一个JObject
                // request_data is turned back into text with carriage returns, line feeds and
                // backslashes removed, so the copy echoed in RequestDataStrRev is one line; a
                // missing request_data key throws here and lands in the catch.
                RequestDataStr = tRRObj["request_data"].ToString().Replace("\r", "").Replace("\n", "").Replace("\\", "").Trim();
                exResultList = new List<PELRIRIOPaymentRecardsResPack.DownPaymentDatas>();
                // The same text is parsed a second time into the private typed classes below; the
                // loose JObject pass serves only the raw echo.
                var dRCRPackData = JsonConvert.DeserializeObject<DownTPaymentRecardsReqData>(ServerReqPackText);// 拆箱得到请求报文对象数据
                SendMsgId = dRCRPackData.request_key;
                // The ref objectId handed back to the caller is the request_key, the same value
                // later sent as ReqMsgId.
                objectId = SendMsgId;
                DealService DealService = ObjectFactory.GetService<DealService>();
                CarService CarService = ObjectFactory.GetService<CarService>();
                CardService CardService = ObjectFactory.GetService<CardService>();
                DealService DealServiceLongTerm = ObjectFactory.GetService<DealService>();
                // Only messages whose biz_type equals Download_PaymentRecards are processed; any
                // other message is only logged, leaving Code unset and the result list empty.
                if (!string.IsNullOrWhiteSpace(dRCRPackData.biz_type) && dRCRPackData.biz_type.Equals(PELRIRIOConfig.Download_PaymentRecards)
                    && !string.IsNullOrWhiteSpace(dRCRPackData.park_id.ToString()))
                {
                    // A null or empty data list produces no result entries and leaves Code unset.
                    if (dRCRPackData.request_data.data != null && dRCRPackData.request_data.data.Count > 0)
                    {
                        foreach (var item in dRCRPackData.request_data.data)
                        {
                            // oldRecordId must be numeric: Convert.ToInt32 throws otherwise, which
                            // ends the loop through the catch while keeping the results already
                            // added.
                            CarInModel carindata = CarService.GetCarIn(Convert.ToInt32(item.oldRecordId));
                            // payType 0 is committed as a temporary parking charge; payType 3 goes
                            // to the monthly-card path; any other payType adds no result.
                            if (item.payType == 0)
                            {
                                InChargeCenterModel model = new InChargeCenterModel();
                                model.ChargeType = 1;
                                model.PayType = 10;
                                model.Charger = 0;
                                model.IsFree = false;
                                model.BillSN = item.orderId;
                                model.CenterCharge = false;
                                model.DeviceCharge = false;
                                model.CardNo = item.licensePlateNumber;
                                model.CardInId = long.Parse(item.oldRecordId.ToString());
                                model.ChargeDateTime = Convert.ToDateTime(item.payTime);
                                model.ChargeWorkStationNo = string.Empty;
                                // Incoming amounts are integers divided by 100, so a tollCost of
                                // 1250 becomes a Charge of 12.50; cost maps into Amount the same
                                // way.
                                model.Charge = Convert.ToDecimal(item.tollCost) / Convert.ToDecimal(100);
                                model.Amount = Convert.ToDecimal(item.cost) / Convert.ToDecimal(100);
                                // deadline is used as the start of the charged period and payTime
                                // as its end.
                                model.ChargeInDateTime = Convert.ToDateTime(item.deadline);
                                model.ChargeOutDateTime = Convert.ToDateTime(item.payTime);
                                model.Aeceivable = Convert.ToDecimal(item.tollCost) / Convert.ToDecimal(100);
                                model.PayDateTime = Convert.ToDateTime(item.payTime);
                                model.DiscountMoney = decimal.Parse("0.00");
                                // Minutes are rounded up: a stay from inTime to payTime of 90
                                // minutes 20 seconds is 90.33 minutes, stored as 91. ChargeTime is
                                // worked out the same way, but measured from deadline.
                                model.ParkTime = long.Parse(Math.Ceiling((Convert.ToDateTime(item.payTime) - Convert.ToDateTime(item.inTime)).TotalMinutes).ToString());
                                model.ChargeTime = long.Parse(Math.Ceiling((Convert.ToDateTime(item.payTime) - Convert.ToDateTime(item.deadline)).TotalMinutes).ToString());
                                // For each discount entry, DiscountMoney takes that entry's amount
                                // divided by 100. Entries whose discount_key is "1" also set
                                // DiscountParktime, so discount_value must then parse as an int.
                                if (item.discounts != null && item.discounts.Count > 0)
                                {
                                    foreach (var di in item.discounts)
                                    {
                                        model.DiscountMoney = Convert.ToDecimal(di.discount_amount) / Convert.ToDecimal(100);
                                        if (di.discount_key.Equals("1"))
                                        {
                                            model.DiscountParktime = Convert.ToInt32(di.discount_value);
                                        }
                                    }
                                }
                                string serverAddress = CaCenterUtil.ServerAddress;
                                string centerPK = Config.Get("center.pk");
                                // Aeceivable and Amount were assigned above, so .Value never meets
                                // null here. The plate number is passed both as the plate and,
                                // through model.CardNo, as the card number.
                                ResJsonPacket tResPackMon = CaCenterUtil.CommitParkChargeInfo(serverAddress, centerPK, 1, item.licensePlateNumber, model.ChargeInDateTime, model.CardNo, item.licensePlateNumber, Convert.ToDateTime(item.inTime), model.Aeceivable.Value, model.Amount.Value,
                                                                                               10, model.BillSN, 0, item.paytradeNo, model.PayDateTime, 0, 0);
                                // A null reply or a false Status counts as failure. Code is
                                // overwritten for every record, so after the loop it reflects only
                                // the last record committed.
                                if (tResPackMon != null && tResPackMon.Status)
                                {
                                    Code = "0";
                                    PELRIRIOPaymentRecardsResPack.DownPaymentDatas d = new PELRIRIOPaymentRecardsResPack.DownPaymentDatas();
                                    d.index = item.index.ToString();
                                    d.orderId = item.orderId;
                                    d.result = "0";
                                    exResultList.Add(d);
                                }
                                else
                                {
                                    Code = "1";
                                    PELRIRIOPaymentRecardsResPack.DownPaymentDatas d = new PELRIRIOPaymentRecardsResPack.DownPaymentDatas();
                                    d.index = item.index.ToString();
                                    d.orderId = item.orderId;
                                    d.result = "1";
                                    exResultList.Add(d);
                                }
                            }
                            else if (item.payType == 3)//云账户支付当长期处理
                            {
                                // Cloud-account payments look up a member card using the plate
                                // number as the card number; only cards whose ParkCardTypeID
                                // equals 26 are renewed.
                                CardModel cardModel = CardService.GetMemberCardByID(item.licensePlateNumber, IDType.CardNo);
                                if (cardModel != null && cardModel.ParkCardTypeID == 26)
                                {
                                    MonthlyPaymentModel monPay = new MonthlyPaymentModel();
                                    monPay.CardNo = cardModel.CardNo;
                                    // cost is divided by 100 here as well, so 30000 becomes a
                                    // Receivable of 300.00.
                                    monPay.Receivable = Convert.ToDecimal(item.cost)/ Convert.ToDecimal(100);
                                    monPay.PaymentType = 10;
                                    monPay.ChargeType = "10";
                                    // Whole days are truncated and then integer-divided by 30
                                    // before the decimal conversion: 95.7 days gives 95, then 95 /
                                    // 30 = 3, so PayMonth is 3 and any remainder under 30 days is
                                    // dropped.
                                    monPay.PayMonth = Convert.ToDecimal(Convert.ToInt32(Math.Truncate((Convert.ToDateTime(item.deadline) - Convert.ToDateTime(item.inTime)).TotalDays)) / 30);
                                    monPay.PayDateTime = Convert.ToDateTime(item.payTime);
                                    monPay.PreExpiry = Convert.ToDateTime(item.inTime);
                                    monPay.CurExpiry = Convert.ToDateTime(item.deadline);
                                    monPay.PrvBasementExpiry = Convert.ToDateTime(item.inTime);
                                    monPay.CurBasementExpiry = Convert.ToDateTime(item.deadline);
                                    // The call receives the plate and the month count converted
                                    // back to int.
                                    ResJsonPacket tResPackMon = CaCenterUtil.CommitMonthCardCharge(CaCenterUtil.ServerAddress, Config.Get("center.pk"), 1, item.licensePlateNumber, Convert.ToInt32(monPay.PayMonth), 10,
                                                                              false, 0, "", "", null, 0, 0, null);
                                    if (tResPackMon != null && tResPackMon.Status)
                                    {
                                        Code = "0";
                                        PELRIRIOPaymentRecardsResPack.DownPaymentDatas d = new PELRIRIOPaymentRecardsResPack.DownPaymentDatas();
                                        d.index = item.index.ToString();
                                        d.orderId = item.orderId;
                                        d.result = "0";
                                        exResultList.Add(d);
                                        Logger.GetRoot().Info($"长期用户缴费信息更新成功!");
                                    }
                                    else
                                    {
                                        Code = "1";
                                        PELRIRIOPaymentRecardsResPack.DownPaymentDatas d = new PELRIRIOPaymentRecardsResPack.DownPaymentDatas();
                                        d.index = item.index.ToString();
                                        d.orderId = item.orderId;
                                        d.result = "1";
                                        exResultList.Add(d);
                                        Logger.GetRoot().Error($"长期用户缴费信息更新失败:{tResPackMon?.Message}");
                                    }
                                }
                                else
                                {
                                    // Reached when no card matches the plate, or the matching card
                                    // has a different type; the case is logged at info level.
                                    Code = "1";
                                    PELRIRIOPaymentRecardsResPack.DownPaymentDatas d = new PELRIRIOPaymentRecardsResPack.DownPaymentDatas();
                                    d.index = item.index.ToString();
                                    d.orderId = item.orderId;
                                    d.result = "0";
                                    exResultList.Add(d);
                                    Logger.GetRoot().Info($"使用传入车牌:[{item.licensePlateNumber}]查询传入的长期用户信息,月租续费变更失败!不存在此长期用户信息");
                                }
                            }
                        }
                    }
                }
                else
                {
                    Logger.GetRoot().Error($"下发缴费数据请求报文格式不正确:......[{ServerReqPackText}]");
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in parsing or in the loop appends one failure entry with
                // an empty index and orderId after any entries already added.
                Code = "1";
                PELRIRIOPaymentRecardsResPack.DownPaymentDatas d = new PELRIRIOPaymentRecardsResPack.DownPaymentDatas();
                d.index = string.Empty;
                d.orderId = string.Empty;
                d.result = "1";
                // The list may not exist yet if the exception came before it was created; creating
                // it here means Response never receives a null list from this path.
                if (exResultList == null)
                {
                    exResultList = new List<PELRIRIOPaymentRecardsResPack.DownPaymentDatas>();
                }
                exResultList.Add(d);
                Logger.GetRoot().Error($"解析下发缴费数据报文时程序发生错误:......[{ex.Message}]");
            }
            
        }
        /// <summary>
        /// Only the overload with objectId parses the body; this one leaves all state unchanged.
        /// </summary>
        public override void SetBody(byte[] body)
        {
        }
        protected override byte[] PackBody()
        {
            return null;
        }
        public override string GetPackageName()
        {
            return "下发缴费数据报文";
        }
        /// <summary>
        /// Builds a multiline text summary holding the message id and the decoded request text; the
        /// time shown is when ToXml is called, not when the message arrived.
        /// </summary>
        public override string ToXml()
        {
            string ex = string.Empty;
            ex += $"{GetPackageName()}: \r\n";
            ex += $"{"请求消息Id:"} = {SendMsgId}\r\n";
            ex += $"{"请求内容:"} = {ServerReqPackText}\r\n";
            ex += $"{"请求时间:"} = {System.DateTime.Now}\r\n";
            return ex;
        }
        /// <summary>
        /// Property names match the JSON keys so Newtonsoft can bind them. park_id is an int, so a
        /// non-numeric value fails deserialization and goes to the catch.
        /// </summary>
        private class DownTPaymentRecardsReqData
        {
            public string biz_type { get; set; }
            public string group_id { get; set; }
            public int park_id { get; set; }
            public RequestData request_data { get; set; }
            public string request_key { get; set; }
            public string request_time { get; set; }
        }
        /// <summary>
        /// Holds the payment records under request_data; only data is read by SetBody.
        /// </summary>
        private class RequestData
        {
            public int parkId { get; set; }
            public int count { get; set; }
            public List<Datas> data { get; set; }
        }
        /// <summary>
        /// One payment record. cost and tollCost are integers later divided by 100, the time fields
        /// are strings parsed with Convert.ToDateTime, and index and orderId are echoed back in the
        /// result entry.
        /// </summary>
        private class Datas
        {
            public int cost { get; set; }
            public string paytradeNo { get; set; }
            public string oldRecordId { get; set; }
            public string payTime { get; set; }
            public string src { get; set; }
            public string orderId { get; set; }
            public int carParkId { get; set; }
            public string charge_terminal { get; set; }
            public string index { get; set; }
            public string recordId { get; set; }
            public string inTime { get; set; }
            public string imgName { get; set; }
            public int tollCost { get; set; }
            public string licensePlateNumber { get; set; }
            public int payType { get; set; }
            public string createTime { get; set; }
            public string charge_channel { get; set; }
            public string leaveCode { get; set; }
            public string deadline { get; set; }
            public List<DiscountsList> discounts { get; set; }
        }
        /// <summary>
        /// Every field arrives as text; discount_amount and discount_value are converted only when
        /// SetBody reads them.
        /// </summary>
        public class DiscountsList
        {
            public string discount_code { get; set; }
            public string discount_name { get; set; }
            public string discount_type { get; set; }
            public string discount_key { get; set; }
            public string discount_value { get; set; }
            public string mch_id { get; set; }
            public string mch_name { get; set; }
            public string card_id { get; set; }
            public string card_name { get; set; }
            public string discount_amount { get; set; }
        }
    }
}
