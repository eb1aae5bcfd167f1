/*
 * Copies unsynced visitor reservations into parking booking orders on a background loop that
 * repeats every _interval milliseconds. DoWork reads every Reservation row whose IsAsync is 0 or
 * null, drops rows whose plate fails the regex check, builds an order from each remaining row,
 * inserts it through AddOrder, and then flags the row as synced with UpdateReservation. All SQL
 * goes through the one shared DbContext. Text values are placed into the SQL with their single
 * quotes doubled by EscapeSql.
 */
using TordeNia.Common.Data;
using TordeNia.Common.Extensions;
using TordeNia.Common.Job;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using tordenia.os.Util;

namespace ALROREN.Center.Jobs
{
    public class AsyncLzlgdxReservationJob : JobBase
    {
        private Thread _thread;
        private string _status;
        protected override string Name { get { return "AsyncLzlgdxReservationJob"; } }

        //默认间隔30分钟
        private int _interval = 30 * 60 * 1000;

        /// <summary>
        /// One connection context, built from the DBConnection app setting, is used for every query
        /// this job runs.
        /// </summary>
        private DbContext _db = new DbContext(ConfigurationManager.AppSettings["DBConnection"]);

        /// <summary>
        /// An "interval" argument replaces the default wait and is read as milliseconds, because
        /// Run passes it to Thread.Sleep unchanged.
        /// </summary>
        public AsyncLzlgdxReservationJob(string args)
            : base(args)
        {
           
            if (Dic.ContainsKey("interval"))
            {
                this._interval = Args.interval;
            }
            
        }

        public override  void Run()
        {
         
            // A failed pass is logged and stored in _status, and the loop still sleeps and tries
            // again. The thread is a background thread, so it does not keep the process alive.
            _thread = new Thread(() =>
            {
                while(true)
                {
                    try
                    {
                        DoWork();
                    }
                    catch (Exception ex)
                    {
                        var msg = ex.GetAllMessage();
                        _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(string.Format("AsyncLzlgdxReservationJob:{0}\t\t{1}", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + System.Environment.NewLine));
                    }
                    Thread.Sleep(_interval);
                }
            }); 
            _thread.Name = Name;
            _thread.IsBackground = true;
            _thread.Start();
       
        }


        public override  void Stop()
        {
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }

        public override  string GetStatus()
        {
            return _status;
        }

        private void DoWork()
        {
            // Returns an empty list when no unsynced rows exist, and then nothing is logged.
            var reservations = GetReservations();
            if (reservations.Any())
            {
                int k = 0;
                foreach (var item in reservations)
                {
                    // A row whose plate fails the check is left with IsAsync unset, so the next
                    // pass reads it again.
                    if (!IsValidChineseLicensePlate(item.licenseplate))
                    {
                        continue;
                    }
                   
                    //使用离开时间（截止时间==开始时间情况下,增加一天）
                    if (item.endtime.CompareTo(item.starttime)==0)
                    {
                        // A null start and end both stay DateTime.MinValue, so they compare equal
                        // and also get the extra day. For example, 09:00 to 09:00 becomes 09:00 to
                        // 09:00 the next day.
                        item.endtime=item.endtime.AddDays(1);
                    }
                   
                    // The lgp value is used when it is non-blank; otherwise pjp is used, even if
                    // pjp is also blank.
                    var inControllerNo = string.IsNullOrWhiteSpace(item.lgp) ? item.pjp : item.lgp;

                    // 1 means free and 2 means charged. An empty sfmf or the value "否" gives 2,
                    // and any other text, such as "是", gives 1.
                    var isFree = (!String.IsNullOrWhiteSpace(item.sfmf) && item.sfmf != "否") ? 1 : 2;

                    AddOrder(item.id, item.licenseplate, item.starttime, item.endtime, isFree, inControllerNo);

                    // The row is flagged even when AddOrder inserted nothing, whether through its
                    // start-after-end return or the duplicate-plate guard.
                    UpdateReservation(item.id);
                    k = k + 1;
                }

                Logger.GetRoot().Info("同步访客数据量："+k);
                
            }
        }


        /// <summary>
        /// 更新同步信息
        /// </summary>
        /// <param name="id"></param>
        public int UpdateReservation(string id)
        {
            // Matches the reservation by id. A null id becomes an empty quoted string, because
            // string.Format writes null as empty.
            string sql =
                string.Format(@"
                update Reservation 
                   set IsAsync=1 
                 where id='{0}' ", EscapeSql(id));
            return this._db.Excute(sql);
        }


        /// <summary>
        /// 添加预约单
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <param name="licensePlate">车牌</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">截止时间</param>
        /// <param name="isFree">是否免费：1=免费;2=收费</param>
        /// <param name="inControllerNoGroup">入口控制器编号组</param>
        public void AddOrder(string orderNo, string licensePlate, DateTime startDate, DateTime endDate,int isFree, string inControllerNoGroup)
        {
            // An order whose start is later than its end is dropped without any message. Equal
            // times never reach here, because DoWork has already added a day to the end.
            if (startDate > endDate)
            {
                return;
            }
                
            // Because it is written as INSERT ... SELECT ... WHERE NOT EXISTS, no row is written
            // if the plate already has a type-1 booking with Status 0 or 1. InOutCount comes from
            // the AllowEnterTimes4ParkBooking setting. It falls back to 1000 when that row is
            // missing or its value is null, empty or '0'.
            string sql =
                 string.Format(
                 @"
                INSERT INTO Park_BookingOrder(
                    [InControllerNoGroup],[IsFree],[OrderNo],[StoreNo],[Credential],[CredentialType],[StartTime],[EndTime],[Type],[Status],[CDateTime],[LMDateTime],[CardInId],InOutCount)
                select
                    '{5}' as InControllerNoGroup
                    ,{4} as  IsFree
                    ,'{0}' as OrderNo
                    ,'' as StoreNo
                    ,'{1}' as Credential
                    ,1 as CredentialType
                    ,'{2}' as StartTime
                    ,'{3}' as EndTime
                    ,1 as Type
                    ,1 as Status
                    ,getdate() as CDateTime
                    ,null LMDateTime
                    ,0 as CardInId
                    ,(cast(isnull((Select top 1 (case when ItemValue is null or ItemValue='' or ItemValue='0' then '1000' else ItemValue end) from sys_infoset where SysType='Parking' and ItemName='AllowEnterTimes4ParkBooking'),'1000') as int)) as InOutCount
                where not exists (
                    select Credential 
                    from Park_BookingOrder 
                    where Credential='{1}' 
                    and CredentialType=1
                    and Status in (0,1)
                );",
                EscapeSql(orderNo), EscapeSql(licensePlate), DateUtil.Format(startDate), DateUtil.Format(endDate), isFree, EscapeSql(inControllerNoGroup));

            this._db.Excute(sql);
           
        }

        private List<Reservation> GetReservations()
        {
            string sql = "select * from reservation where isnull(IsAsync,0) = 0 ";
            DataTable table = this._db.QueryTable(sql);
            List<Reservation> lists = new List<Reservation>();
            // A null table or a table with no rows gives an empty list rather than null.
            if (table != null && table.Rows.Count > 0)
            {
                Reservation model;
                foreach (DataRow row in table.Rows)
                {
                    model = new Reservation();
                    GetReservationModel(row, model);
                    lists.Add(model);
                }
            }
            return lists;
        }

        /// <summary>
        /// Each column that is DBNull keeps the model's default, which is null for the strings and
        /// DateTime.MinValue for the two times.
        /// </summary>
        private void GetReservationModel(DataRow row, Reservation model)
        {
            if (DBNull.Value != row["id"])
            {
                model.id = Convert.ToString(row["id"]);
            }
            if (DBNull.Value != row["xq"])
            {
                model.xq = Convert.ToString(row["xq"]);
            }
            if (DBNull.Value != row["lgp"])
            {
                model.lgp = Convert.ToString(row["lgp"]);
            }
            if (DBNull.Value != row["pjp"])
            {
                model.pjp = Convert.ToString(row["pjp"]);
            }
            if (DBNull.Value != row["licenseplate"])
            {
                model.licenseplate = Convert.ToString(row["licenseplate"]);
            }
            if (DBNull.Value != row["starttime"])
            {
                model.starttime = Convert.ToDateTime(row["starttime"]);
            }
            if (DBNull.Value != row["endtime"])
            {
                model.endtime = Convert.ToDateTime(row["endtime"]);
            }
            if (DBNull.Value != row["sign"])
            {
                model.sign = Convert.ToString(row["sign"]);
            }

            if (DBNull.Value != row["sfmf"])
            {
                model.sfmf = Convert.ToString(row["sfmf"]);
            }
        }

        private  bool IsValidChineseLicensePlate(string plate)
        {
            if (string.IsNullOrEmpty(plate))
            {
                return false;
            }
            string pattern = "^[京津沪渝冀豫云辽黑湘皖鲁新苏浙赣鄂桂甘晋蒙陕吉闽粤川贵琼藏宁青台港澳][A-Z][A-HJ-NP-Z0-9]{5}[挂学]?$";
            return Regex.IsMatch(plate, pattern);
        }

        private static string EscapeSql(string value)
        {
            // Only single quotes are doubled, so O'Neil becomes O''Neil. A null value passes
            // through as null.
            return value == null ? null : value.Replace("'", "''");
        }

    }

}
