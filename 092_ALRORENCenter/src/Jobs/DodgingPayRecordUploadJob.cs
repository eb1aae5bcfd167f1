/*
 * Runs a background loop that uploads unpaid-exit payment records to a central web service and
 * marks them as uploaded. Each pass reads unuploaded Park_Recharge rows from the last few days
 * with BuildType 2 and a plate number, turns each into an OrderModel, and sends them all in one
 * DodgingPayRecordUpload call. Only when that call returns ErrCode 0 is each order marked, both
 * through IOrderService and by setting recordUpStatus to 1, so rows that fail are picked up again
 * on a later pass. The constructor's interval and lastDays settings must be in place before Run
 * starts the thread, and _status is written by that thread and read by GetStatus.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Threading;
using ALROREN.Center.Comm;
using ALROREN.Center.Notify;
using ALROREN.Center.WSModel;
using ALROREN.Park.Io;
using ALROREN.Park.Order;
using TordeNia.Common.Cmd;
using TordeNia.Common.Data;
using TordeNia.Common.Debug;
using ALROREN.Pub;
using TordeNia.Common.Job;
using TordeNia.Common.Extensions;
using ALROREN.Center.WSProxy;
using ALROREN.Park;

namespace ALROREN.Center.Jobs {
    /// <summary>
    /// 逃费订单数据同步任务
    /// </summary>
    public class DodgingPayRecordUploadJob : JobBase {
        protected override string Name {
            get { return "DodgingPayRecordUploadJob"; }
        }

        /// <summary>
        /// 是否固定远程IP（即验证IP白名单，但指令中没有ip参数，需要根据配置文件获取CA.Service的远程IP）
        /// </summary>
        protected virtual bool IsFixedRemoteIp {
            get {
                // If the key is missing, t is null, so Equals throws and the catch returns false;
                // the match is case-sensitive, so "True" also yields false.
                string t = ConfigurationManager.AppSettings["IsFixedRemoteIp"];
                try {
                    return t.Equals("true");
                } catch (Exception) {
                    return false;
                }
            }
        }

        /// <summary>
        /// Created by Run and aborted by Stop.
        /// </summary>
        private Thread _thread = null;
        /// <summary>
        /// Holds the last success message or error text with a timestamp.
        /// </summary>
        private string _status;
        /// <summary>
        /// Held in seconds; the loop multiplies it by 1000, so this default yields a pause of 60
        /// seconds.
        /// </summary>
        private int _interval = 60; //同步间隔时间 
        /// <summary>
        /// How far back GetRecharges looks; with 10, rows paid from ten days ago up to now are
        /// selected.
        /// </summary>
        public int _lastDayd = 10; //获取过去10天

        public DodgingPayRecordUploadJob(string args)
            : base(args) {
            // Each setting is only overridden when its key appears in the job arguments; otherwise
            // the field default stays.
            if (this.Dic.ContainsKey("interval")) {
                this._interval = this.Args.interval;
            }
            
            if (this.Dic.ContainsKey("lastDays")) {
                this._lastDayd = this.Args.lastDays;
            }
        }  

        public override void Run() {
            _thread = new Thread(() => {
                // The loop has no exit of its own; it ends only through Stop's Abort or when the
                // process exits.
                while (true) {
                    try {
                        DoWork();
                    }
                    catch (Exception e) {
                        // Catching here keeps the thread alive, so a failed pass is retried after
                        // the next sleep with its rows still unmarked.
                        string msg = e.GetAllMessage();
                        _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        this.Log(string.Format("DodgingPayRecordUploadJob:{0}\t\t{1}", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + System.Environment.NewLine));
                    }
                    // The pause follows every pass, whether it succeeded, failed or found nothing.
                    Thread.Sleep(_interval * 1000);
                }
            });
            _thread.Name = Name;
            // A background thread does not keep the process running at shutdown.
            _thread.IsBackground = true;
            _thread.Start();
        }

        public override void Stop() {
            // Abort is skipped if Run was never called or the thread was already aborted.
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }
        public override string GetStatus() {
            return _status;
        }

        /// <summary>
        /// 一次同步
        /// </summary>
        private void DoWork() {
            // int.Parse throws if the setting is missing or not numeric; the Run loop catches
            // that, so no upload happens until the setting is valid.
            int areaID = int.Parse(ConfigurationManager.AppSettings["CatAreaID"]);//逃费订单统计接口强制重置“智系统”areaID

            //获取待同步的数据
            var service = WSProxyFactory.GetEllaZaParkWebService();
            ResResult resResult = null;
            var models = new List<OrderModel>();

            var parkFactory = new ParkFactory();
            // The factory is disposed at the end of the block, including on the early return for
            // an empty list.
            using (parkFactory)
            {
            var orderService = parkFactory.GetService<IOrderService>();

            var list = GetRecharges();
            // With no pending rows, the pass ends before any web service call.
            if (!list.Any()) {
                return;
            }

            OrderModel model;
            foreach (var item in list) {
                model = new OrderModel();
                // OrderNo carries the Park_Recharge ID as text; after upload it is parsed back to
                // an int to mark the row.
                model.OrderNo = item.Id;//订单的ID
                model.BarCode = item.LicensePlateNo;//车牌号;
                model.CardInId = item.CardInOutID;
                model.Amount =item.ActualMoney;//实际支付金额
                model.Status = OrderStatus.Payed;
                model.ChargeType = 0;//收费类型（int）， 0：代表普通订单（停车订单）,1：表示停车延时订单；
                model.PayType = PayType.QrECPay; ;
                model.TradeTime = item.BuildDateTime;
                model.AreaID  =areaID;
                model.PayRequestSource = 0;
                model.InDate = item.InDateTime;
                // OutDate uses the payment time because the query matches in/out records whose
                // LeaveDateTime equals BuildDateTime.
                model.OutDate = item.BuildDateTime;
                models.Add(model);
            }

            // The whole batch goes in one call, so one result decides the marking of every row in
            // it.
            resResult = service.DodgingPayRecordUpload(areaID, models);
            // With a non-zero ErrCode nothing is logged or marked, and the same rows are sent
            // again on the next pass.
            if (resResult.ErrCode == 0) {
                string msg = resResult.ErrMsg;
                _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                this.Log(string.Format("DodgingRecordUploadJob:{0}\r\n{1}", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + System.Environment.NewLine));
                //更新数据状态
                foreach (var order in models) {
                    // Each order is marked in two places; if a call throws partway through, the
                    // remaining orders stay unmarked and are uploaded again later.
                    orderService.UpdateWithoutEllazaOrderUploadStatus(order.OrderNo);
                    int rID;
                    // A non-numeric OrderNo skips the Park_Recharge update but still gets the
                    // order-service update.
                    if (int.TryParse(order.OrderNo,out rID)) {
                        UpdateRecharge(rID);
                    }
                }
            }
            }
        }

        private void UpdateRecharge(int id) {
            using (DbContext ctx = new DbContext(ConfigurationManager.AppSettings["DBConnection"])) {
                string sql = string.Format("update Park_Recharge set recordUpStatus = 1 where id = {0}", id);
                ctx.Excute(sql);
            }
        }

        private List<Recharge> GetRecharges() {
            var list = new List<Recharge>();
            using (DbContext ctx = new DbContext(ConfigurationManager.AppSettings["DBConnection"])) {
                // In/out fields come from park_inoutdata2 when it has a match, otherwise from
                // park_inoutdata, matched on card number and a leave time equal to the payment
                // time; the time window compares style-120 text, which sorts in time order,
                // against bounds built by DateUtil.Format.
                string t = string.Format(@"select a.ID,a.ActualMoney,b.LicensePlateNo,a.BuildDateTime,(case when ISNULL(c.InDateTime,'') = '' then e.InDateTime else c.InDateTime end) InDateTime 
                              ,(case when ISNULL(c.CardInOutID,0) = 0 then e.CardInOutID else c.CardInOutID end) CardInOutID
                         from Park_Recharge a
                    left join park_carinfo b on a.cardno = b.cardno
                    left join park_inoutdata2 c on a.cardno = c.cardno and c.LeaveDateTime = a.BuildDateTime
                    left join park_inoutdata e on a.cardno = e.cardno and e.LeaveDateTime = a.BuildDateTime
                        where isnull(a.recordUpStatus,0) = 0 and isnull(b.LicensePlateNo,'') <> '' and a.BuildType=2 " +
                     " and  CONVERT(varchar,a.BuildDateTime,120)>='{0}' and CONVERT(varchar,a.BuildDateTime,120) <='{1}'  ",
                                   ALROREN.Center.Comm.DateUtil.Format(DateTime.Now.AddDays(-_lastDayd)), ALROREN.Center.Comm.DateUtil.Format(DateTime.Now));
                var table = ctx.QueryTable(t);
                Recharge model;
                // A null or empty table yields an empty list, which makes DoWork return early.
                if (table != null && table.Rows.Count > 0) {
                    foreach (DataRow row in table.Rows) {
                        model = new Recharge();
                        GetRecharge(row, model);
                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Only non-null columns are copied; a DBNull leaves the default, such as a null string, 0
        /// or DateTime.MinValue.
        /// </summary>
        private void GetRecharge(DataRow row, Recharge model) {           

            if (DBNull.Value != row["LicensePlateNo"]) {
                model.LicensePlateNo = Convert.ToString(row["LicensePlateNo"]);
            }

            if (DBNull.Value != row["ActualMoney"]) {
                // The stored amount is made positive, so -5.00 is uploaded as 5.00.
                model.ActualMoney = Math.Abs(Convert.ToDecimal(row["ActualMoney"]));
            }

            if (DBNull.Value != row["BuildDateTime"]) {
                model.BuildDateTime = Convert.ToDateTime(row["BuildDateTime"]);
            }

            if (DBNull.Value != row["InDateTime"]) {
                model.InDateTime = Convert.ToDateTime(row["InDateTime"]);
            }

            if (DBNull.Value != row["ID"]) {
                model.Id = Convert.ToString(row["ID"]);
            }
            if (DBNull.Value != row["CardInOutID"]) {
                model.CardInOutID =Convert.ToInt64(row["CardInOutID"]);
            }
        }

    }

    /// <summary>
    /// 出场订单
    /// </summary>
    public class Recharge {
        /// <summary>
        /// 离场订单ID
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 车牌
        /// </summary>
        public string LicensePlateNo { get; set; }
        /// <summary>
        /// 实际付款金额
        /// </summary>
        public decimal ActualMoney { get; set; }

        /// <summary>
        /// 缴费时间
        /// </summary>
        public DateTime BuildDateTime { get; set; }

        /// <summary>
        /// 入场时间
        /// </summary>
        public DateTime InDateTime { get; set; }

        /// <summary>
        /// 停车记录ID
        /// </summary>
        public long CardInOutID { get; set; }
    }
}
