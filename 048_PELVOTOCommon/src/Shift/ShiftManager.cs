/*
 * Computes and records a shift handover for a parking workstation and operator in SQL Server.
 * QueryShift gets from TotalShift the period since the workstation's last handover and the stored
 * procedure's totals, wraps them in a ShiftMaster, and looks up the shift ID from the configured
 * shift times when none is given. Shift then writes that master and its details and stamps the
 * period's charge records with the shift ID, all in one transaction. Each query opens its own
 * DbContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TordeNia.Common.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Configuration;

namespace PELVOTO.Common.Shift
{
    public class ShiftManager
    {
        #region fields
        private string _connstr;
        #endregion

        #region property
        public string ConnectionString
        {
            get
            {
                // The DBConnection app setting is read on first use and cached; a blank value is
                // looked up again on each access.
                if (string.IsNullOrWhiteSpace(this._connstr))
                {
                    this._connstr = ConfigurationManager.AppSettings["DBConnection"];
                }
                return this._connstr;
            }
        }
        #endregion

        public ShiftMaster QueryShift(string workstationNo, int operID)
        {
            // MinValue tells TotalShift to use the database's current time as the end of the
            // period; the resolved time reaches the master as ExchangeDate.
            DateTime end = DateTime.MinValue;
            return this.QueryShift(workstationNo, operID, ref end, null);
        }
        
        /// <summary>
        /// 交班结账
        /// </summary>
        /// <param name="workstationNo"></param>
        /// <param name="operID">操作员</param>
        /// <returns>交班信息</returns>
        public ShiftMaster QueryShift(string workstationNo, int operID,ref DateTime end,string shiftID=null)
        {
            // Single quotes are doubled because the workstation number is formatted straight into
            // SQL text later; the doubled value is also what is stored on the master.
            workstationNo = workstationNo.Replace("'", "''");
            DateTime begin;
            var results = this.TotalShift(workstationNo, operID,out begin, ref end);
            ShiftMaster master = ShiftMaster.Create(results);
            master.OperID = operID;
            master.WorkDate = begin;
            master.ExchangeDate = end;
            master.WorkstationNo = workstationNo;
            if (shiftID == null)
            {
                // When no shift ID is passed, it is looked up from the time of day of the
                // handover.
                master.ExchangeID = this.ComputeShift(master.ExchangeDate);
            }
            else
            { 
                master.ExchangeID = shiftID.Replace("'","''");
            }
            return master;
        }

        /// <summary>
        /// 交班统计
        /// </summary>
        /// <param name="workstationNo"></param>
        /// <param name="operID"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IEnumerable<dynamic> TotalShift(string workstationNo,int operID,out DateTime begin, ref DateTime end)
        {
            // One round trip returns the server time and the latest handover date for the
            // workstation; the subquery yields NULL when there has been no handover yet.
            string curtimeSql =
                @" Select GETDATE() [End],
                              (select Max(ExchangeDate) [Begin]
                                          from Park_ExchangeWorkMaster
                                          where workstationno = '{0}'
                                          group by WorkStationNo) [Begin]";
            string curSql = string.Format(curtimeSql, workstationNo);
            IEnumerable<dynamic> results = null;
            using (DbContext db = new DbContext(this.ConnectionString))
            {
                dynamic period = db.Query(curSql).First();
                //开始时间为上次交班时间加一秒,或者为1900-01-01
                begin = (period.Begin == null) ? new DateTime(1900, 1, 1) : period.Begin.AddSeconds(1);
                string sBegin = begin.ToString("yyyy-MM-dd HH:mm:ss");
                // A caller-supplied end is kept; otherwise the server time is used and written
                // back through ref end.
                end = (end==DateTime.MinValue) ? period.End : end;
                string sEnd = end.ToString("yyyy-MM-dd HH:mm:ss");
                SqlParameter[] parameters = new SqlParameter[]
                    {
                        new SqlParameter("@cStTime",SqlDbType.VarChar,30),
                        new SqlParameter("@cEndTime",SqlDbType.VarChar,30),
                        new SqlParameter("@WSNo",SqlDbType.VarChar,30),
                        new SqlParameter("@Charger",SqlDbType.SmallInt,2),
                    };
                parameters[0].Value = sBegin;
                parameters[1].Value = sEnd;
                parameters[2].Value = workstationNo;
                parameters[3].Value = operID;
                // The stored procedure receives the period as text, plus the workstation and
                // operator; its rows feed ShiftMaster.Create.
                results = db.Query("GetExchangeList2",parameters);
            }
            return results;
        }

        private string ConvertDateTimeToString(DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }
        private string ConvertToUnixTime(DateTime dt)
        {
            // Only the time of day is kept, on a fixed date, so it can be compared with the shift
            // times in Park_ExchangeSet; a handover at 14:30:05 on any day becomes 1970-01-01
            // 14:30:05.
            return "1970-01-01 " + dt.ToString("HH:mm:ss");
        }

        private dynamic ComputeDiscount(string workstationNo, int operID, DateTime begin, DateTime end)
        {
            // Sums record counts, park time and discount amounts for the operator's charges at
            // this workstation within the period, excluding RecordType 3; isnull makes an empty
            // match return zeros rather than nulls.
            string disSql =
                @"select isnull(Sum(RecordCount),0) as DiscountCount
                ,isnull(Sum(DiscountParkTime),0) as DiscountParkTime 
                ,isnull(Sum(DiscountMoney),0) as DiscountCharge
                ,isnull(Sum(Discount),0) as DiscountReality 
                from Park_InOutDataDetail A 
                inner join (
	                select CardInOutId,Count(*) as RecordCount 
	                from Park_OutTollData  
	                group by CardInOutID) B 
	                on A.CardInOutID=B.CardInOutId 
                where a.ChargeWorkStationNo='{0}'
                    and isnull(a.RecordType,0) <> 3 and (a.ChargeDateTime >= '{1}') 
                    and (A.ChargeDateTime <= '{2} ') 
                    and (a.Charger = {3})";
            string dissql = string.Format(disSql, workstationNo, this.ConvertDateTimeToString(begin),
                this.ConvertDateTimeToString(end), operID);
            dynamic discount = null;
            using (DbContext db = new DbContext(this.ConnectionString))
            {
                discount = db.Query(dissql).First();
            }
            return discount;
        }

        private string ComputeShift(DateTime date)
        {
            string sql =
                @"select T.ExchangeID
                    from (
                        select ExchangeID, FromTime
                        ,(case when ToTime<FromTime then DATEADD(DAY,1,ToTime) else ToTime end) ToTime
                        from Park_ExchangeSet)T
                    where T.FromTime<'{0}' and T.ToTime>='{0}'";
            string exchangeIdSql = string.Format(sql, ConvertToUnixTime(date));
            string id = null;
            using (DbContext db = new DbContext(this.ConnectionString))
            {
                id = db.GetSingle<string>(exchangeIdSql);
            }
            return id ?? string.Empty;
        }
        /// <summary>
        /// 交班 
        /// </summary>
        /// <param name="master"></param>
        public void Shift(ShiftMaster master)
        {
            // Only a workstation and a non-zero operator are required; other fields are not
            // checked.
            if (string.IsNullOrWhiteSpace(master.WorkstationNo) || master.OperID == 0)
                throw new ArgumentException("交班信息不完整");
            // Everything written inside this block is kept or undone as a unit by the Commit and
            // RollBack calls below.
            using (DbContextPro db = new DbContextPro(this.ConnectionString, true))
            {
                try
                {
                    /*insert park_exchangmaster*/
                    string sql = db.BuildInsertSql(master, new string[] 
                        { "ExchangeWorkID","Items","CashPayAmount","TotalAmount" }, true, "Park_ExchangeWorkMaster");
                    // @@IDENTITY returns the new master row's key, which is read as a decimal and
                    // stored back on the master.
                    sql = sql + ";Select @@IDENTITY ;";
                    decimal O_id = db.GetSingle<decimal>(sql);
                    master.ExchangeWorkID = (long)O_id;
                    StringBuilder detailBuilder = new StringBuilder();
                    /*insert park_exchange_detail*/
                    foreach (ShiftDetail detail in master.Items)
                    {
                        // Each detail is inserted without the listed totals; the statements are
                        // collected and run together later.
                        string detailSql = db.BuildInsertSql(detail, new string[] 
                            { "PTFYXAmount","PTFAlipayAmount","CashPayAmount","TotalReceivable","TotalAmount",
                              "TotalConsume","ScoreCardDiscountReality"}, true, "Park_ExchangeWorkDetail");
                        detailBuilder.AppendFormat("{0};", detailSql);
                    }
                    /*更新车场(出入)流水交班ID*/
                    string fmt =
                        @"Update {5} 
                        set ExchangeId='{0}'
                        where  Charger={1} 
                        and ChargeDateTime >='{2}' 
                        and ChargeDateTime <='{3}'
                        and ChargeWorkStationNo='{4}';";
                    // The same template updates both charge tables for this operator, workstation
                    // and period.
                    string inChargeSql = string.Format(fmt, master.ExchangeID, master.OperID, master.WorkDate,
                        master.ExchangeDate, master.WorkstationNo, "Park_InChargeCenter");
                    detailBuilder.AppendFormat("{0};", inChargeSql);
                    string outChargeSql = string.Format(fmt, master.ExchangeID, master.OperID, master.WorkDate,
                        master.ExchangeDate, master.WorkstationNo, "Park_InOutChargeCenter");
                    detailBuilder.AppendFormat("{0};", outChargeSql);
                    
                    // All detail inserts and both updates run as one batch, and the transaction is
                    // committed only after the batch succeeds.
                    db.Excute(detailBuilder.ToString());
                    db.Commit();
                }
                catch (Exception ex)
                {
                   // Any failure also undoes the master insert, and the exception is then rethrown
                   // to the caller.
                   db.RollBack();
                   throw ex;
                }
            }
        }
    }
}
